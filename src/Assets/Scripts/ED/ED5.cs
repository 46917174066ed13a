/*
 * Plays an ending on background 17. StartStg stops all sound, registers the bad BGM plus boat and
 * machine-gun effects, builds the base and option layers of background 17, hides the header, loads
 * ending CSV data and starts scFirstAction. After two seconds, scFirstAction starts bgm_bad and
 * opens talk 1. When talk ID "2" ends, the footer menu is locked and showLogoTitle starts; every
 * talk end also clears the still and full-body images.
 */
using UnityEngine;
using System.Collections;
using MyLib;

public class ED5 : StgBase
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
        AudioManager.instance._SetData("boat", enumSoundType.SE, false, 1.0f, false);
        AudioManager.instance._SetData("machinegun", enumSoundType.SE, false, 1.0f, false);
        //基準となるGameObjectを持ってくる
        iNowBg = 17;
        setObjBaseBg17();
        setObjOpteBg17();

        GC_GameManager.goHeader.SetActive(false);

		setEDCsvData();
		
		StartCoroutine("scFirstAction");

		Destroy(GameObject.Find("Question1-6"));		//チェックボックスを非表示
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
		// Only the exact string "2" reaches the ending branch; other IDs get just the cleanup.
		switch(strArrArg[0].ToString()){	//もし会話IDが2で会話終了してたら
			case"2":
				bEndFooterMenuLock = true;
                StartCoroutine("showLogoTitle");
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
	#endregion
}
