/*
 * Plays one ending scene. StartStg silences all audio, registers the bad-ending BGM, places the
 * common gyakkou wording object with only gyakkou_4 shown, hides the header, loads ending CSV data
 * and starts scFirstAction. That coroutine waits two seconds, starts the BGM and opens talk 1.
 * Each talk end runs setEndTalkOption, which starts the base fade coroutine and clears the still
 * and full-body images. Only talk ID "1" also locks the footer menu and chains scBloodEffect,
 * which ends in showLogoTitle.
 */
using UnityEngine;
using System.Collections;
using MyLib;

public class ED2 : StgBase
{
	#region Unity固有メソッド
	protected override void AwakeStg()
	{

	}

	protected override void StartStg()
	{
		AudioManager.instance._ALLSoundStop();	//全ての音を止める

		//使うサウンドの宣言
		AudioManager.instance._SetData("bgm_bad", enumSoundType.BGM, false, 1.0f, true);

		//基準となるGameObjectを持ってくる


		setBottomObj("Common/gyakkou", ref this.goStillEvent);	//文言
		// Of the four wording children only gyakkou_4 stays visible; transform.Find returns null
		// for a missing child name, so these lines throw if the prefab's children are renamed.
		this.goStillEvent.transform.Find("gyakkou_2").gameObject.SetActive(false);
		this.goStillEvent.transform.Find("gyakkou_3a").gameObject.SetActive(false);
		this.goStillEvent.transform.Find("gyakkou_3b").gameObject.SetActive(false);
		this.goStillEvent.transform.Find("gyakkou_4").gameObject.SetActive(true);

		GC_GameManager.goHeader.SetActive(false);

		setEDCsvData();

		StartCoroutine("scFirstAction");

		Destroy(GameObject.Find("Question1-5"));		//チェックボックスを非表示
	}

    /// <summary>
	/// 演出開始
	/// </summary>
	/// <returns>The first action.</returns>
	private IEnumerator scFirstAction()
	{
        //表示完了まで演出待ち
        yield return new WaitForSeconds(2.0f);
        //BGM始動
        setBGM("bgm_bad");

        //会話開始
        ctrlTalk(1, 0, true, true);
		yield break;
	}
	#endregion

	#region オーバーライド
	protected override void setObjOpteBg1() { }
	
	protected override void setEndTalkOption(string[] strArrArg)
	{
		StartCoroutine("scAutoFadeMoveTalk", strArrArg);
		// The ID is matched as text, so "1" must be the exact string; any other ID skips the
		// ending branch and gets only the cleanup below.
		switch(strArrArg[0].ToString()){	//もし会話IDが1で会話終了してたら
			case"1":
				bEndFooterMenuLock = true;
				StartCoroutine("scBloodEffect");
				break;
		}
		if( goStill != null ){
			Destroy(goStill);
			goStill=null;
		}
		if( GC_GameManager.goFullBody.activeSelf ){
			GC_GameManager.goFullBody.SetActive(false);
		}
	}
	
	/// <summary>
	/// マスクを元に戻す
	/// </summary>
	private void setMaskOn(){
		if( !bEndFooterMenuLock )	GC_GameManager.goMask.SetActive(false);
	}

    private IEnumerator scBloodEffect()
    {
        // The damage sound plays first, then the blood effect stays on screen for two seconds
        // before the logo and title coroutine starts.
        AudioManager.instance._Play("damage");	//再生
        setBottomObj("Effect/bloodEffect", ref this.goEffect);
        this.goEffect.transform.Find("bloodEffect").gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        base.StartCoroutine("showLogoTitle");
    }
	#endregion
}
