using UnityEngine;
using System.Collections;
using MyLib;

public class Gojitu : StgBase
{
    #region Unity固有メソッド
    protected override void AwakeStg()
    {
        
    }

    protected override void StartStg()
    {
        AudioManager.instance._ALLSoundStop();	//全ての音を止める

        //使うサウンドの宣言
        AudioManager.instance._SetData("bgm_true", enumSoundType.BGM, false, 1.0f, true);
        AudioManager.instance._SetData("bgm_gojitu", enumSoundType.BGM, false, 1.0f, true);
        AudioManager.instance._SetData("damage", enumSoundType.SE, false, 1.0f, true);
        //基準となるGameObjectを持ってくる
        iNowBg = 24;
		setObjBaseBg24();
		setObjOpteBg24();

		GC_GameManager.goHeader.SetActive(false);

        // Uses the after-story data set instead of the ending one that the ED scenes load.
        setGojituCsvData();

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
        setBGM("bgm_true");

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
		switch(strArrArg[0].ToString()){	//もし会話IDが2で会話終了してたら
			case"2":
				bEndFooterMenuLock = true;
				if( goStillEvent == null ){	//タイトルは最後でなく途中に出る
					setBottomObj("Gallery/chara4-3", ref this.goStillEvent);
				}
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
	
	/// <summary>
	/// 演出を作るなら
	/// </summary>
	/// <param name="strArrArgs">String arr arg.</param>
	protected override void setNextTalkOpt(string[] strArrArgs){
		// For example, arguments {"2","5"} create the chara4-3 still and enable its TweenAlpha to
		// fade it in; {"2","4"} or any other talk does nothing.
		switch(strArrArgs[0].ToString()){	//もし会話IDが2の5番目で会話継続してたら
			case"2":
			if(strArrArgs[1].ToString() == "5"){
				setBottomObj("Gallery/chara4-3", ref this.goStillEvent);
				this.goStillEvent.GetComponent<TweenAlpha>().enabled = true;
			}
			break;
		}
		return;
	}

    private IEnumerator scBloodEffect()
    {
        AudioManager.instance._Play("damage");	//再生
        setBottomObj("Effect/bloodEffect", ref this.goEffect);
        this.goEffect.transform.Find("bloodEffect").gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        base.StartCoroutine("showLogoTitle");
    }

    /// <summary>
    /// ロゴとタイトルボタンを表示させる
    /// </summary>
    /// <returns>The logo title.</returns>
    protected override IEnumerator showLogoTitle()
    {
        setBottomObj("Common/Ending", ref goEndLogo);
        goEndLogo.transform.Find("Bg").gameObject.SetActive(false);

        yield return new WaitForSeconds(3);

        goEndLogo.transform.Find("EndingLog").gameObject.SetActive(true);
        goEndLogo.transform.Find("EndingLog").gameObject.GetComponent<UISprite>().spriteName = "end_logo11";
        yield return new WaitForSeconds(1);
        goEndLogo.transform.Find("titlebtn").gameObject.SetActive(true);
        goEndLogo.transform.Find("titlebtn").gameObject.GetComponent<UISprite>().spriteName = "button_back";
        // setBm takes the button by ref, so it is copied into goTmp first.
        goTmp = goEndLogo.transform.Find("titlebtn").gameObject;

        MyMethod.setBm(ref goTmp, "setFadeInGallery", MyDT.EnumBtnTarget.SceneManager,new string[]{"Gallery"}, false);

        // The key is written only once the button is shown, so leaving before that point does not
        // set it.
        PlayerPrefs.SetString("gojitudan", "1");
    }

    /// <summary>
    /// フェードインしてGalley画面に移動させる
    /// </summary>
    /// <param name="strArrArgs">String arr arg.</param>
    private void setFadeInGallery(string[] strArrArgs)
    {
        // The first argument is the scene name bound by setBm, here "Gallery".
        StartCoroutine("scFadeInGallery", strArrArgs[0].ToString());
    }

    /// <summary>
    /// Clears the after-story flag, plays the button sound and overlays a fade, then waits four
    /// seconds. strLoadScene must be set before moving to Load, as that value names the scene to
    /// open next.
    /// </summary>
    public IEnumerator scFadeInGallery(string nextSceneName)
    {
        AppManager.instance.bGojituFlg = false;
        AudioManager.instance._Play("button");
        setBottomObj("Common/FadeOut");
        yield return new WaitForSeconds(4);
        AppManager.instance.strLoadScene = nextSceneName;
        AppManager.instance.setMoveScene("Load");
    }

    /// <summary>
    /// ここでBGMを止める
    /// </summary>
    /// <param name="iEndTalkNum">I end talk number.</param>
    protected override void scAutoFadeMoveTalkOpt(int iEndTalkNum)
    {
        // Talk 2 is the last conversation, so bgm_true fades over one second while the logo
        // sequence begins.
        switch(iEndTalkNum){
            case 2:
                AudioManager.instance._StopEffect("bgm_true", 1.0f);
                break;
        }
        return;
    }

    #endregion
}
