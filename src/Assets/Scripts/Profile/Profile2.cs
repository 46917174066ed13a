/*
 * Plays the second character profile. StartStg stops all audio, registers bgm_chara2, builds
 * background 23, hides the header, loads profile data and starts scFirstAction. That coroutine
 * waits two seconds, plays the BGM and opens talk 1. When talk "1" ends, the footer is locked, the
 * profile flag is cleared and nextSceneNoSound moves to Gallery. Each talk end also destroys any
 * still and hides the full-body sprite.
 */
using UnityEngine;
using System.Collections;
using MyLib;

public class Profile2 : StgBase
{
    #region Unity固有メソッド
    protected override void AwakeStg()
    {

    }

    protected override void StartStg()
    {
        AudioManager.instance._ALLSoundStop();  //全ての音を止める

        //使うサウンドの宣言
        AudioManager.instance._SetData("bgm_chara2", enumSoundType.BGM, false, 1.0f, true);
        //基準となるGameObjectを持ってくる
        iNowBg = 23;
        setObjBaseBg23();
        setObjOpteBg23();


        GC_GameManager.goHeader.SetActive(false);

        setProfileCsvData();

        StartCoroutine("scFirstAction");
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
        setBGM("bgm_chara2");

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
        switch (strArrArg[0].ToString())
        {   //もし会話IDが1で会話終了してたら
            case "1":
                bEndFooterMenuLock = true;
                // Clearing the flag before changing scene keeps the app from treating a profile as
                // still running once the Gallery loads.
                AppManager.instance.bProfileFlg = false;
                nextSceneNoSound(new string[] { "Gallery" });
                break;
        }
        if (goStill != null)
        {
            Destroy(goStill);
            goStill = null;
        }
        if (GC_GameManager.goFullBody.activeSelf)
        {
            GC_GameManager.goFullBody.SetActive(false);
        }
    }

    /// <summary>
    /// マスクを元に戻す
    /// </summary>
    private void setMaskOn()
    {
        if (!bEndFooterMenuLock) GC_GameManager.goMask.SetActive(false);
    }

    private IEnumerator scBloodEffect()
    {
        setBottomObj("Effect/bloodEffect", ref this.goEffect);
        this.goEffect.transform.Find("bloodEffect").gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        base.StartCoroutine("showLogoTitle");
    }
    #endregion
}
