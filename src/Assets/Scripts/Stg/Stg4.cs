/*
 * Runs stage 4 of a view-by-view exploration game on top of StgBase. It does this by overriding
 * the base class's hooks: start-up audio and title, per-background setup, collider taps,
 * end-of-talk handling, and footer arrow wiring. Taps on bg14, bg15 and bg16 set bChara1Talk,
 * bChara2Talk and bChara3Talk. Those flags open new arrow routes in setFooterBtnParamOpt and gate
 * one-shot delayed talks in the setObjOpteBg hooks, which go through scTimeLagTalk. The end of
 * each talk returns through setEndTalkOption, which chains follow-up coroutines by talk number and
 * then rebuilds the footer and mask.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System;
using MyLib;

public class Stg4 : StgBase
{
    private bool bItem8Action = false;
    /// <summary>
    /// Set only once bChara1Talk and bChara2Talk are both true on a bg11 setup, so talk 33 fires on
    /// the first such visit; this class never sets it back to false.
    /// </summary>
    private bool bFirstTalk11 = false;
    /// <summary>
    /// Becomes true in setObjOpteBg4 once all three character talks are done; from then on every
    /// bg2 setup queues talk 38, whose end starts scGoToResult.
    /// </summary>
    private bool bBg04EventTalk = false;

    protected override void AwakeStg()
    {
        
    }

    /// <summary>
    /// Registers every BGM and SE name with AudioManager before scShowTitle and the tap handlers
    /// play them by name; the BGM entries pass true as the last argument and the SE entries pass
    /// false.
    /// </summary>
    protected override void StartStg()
    {
        AudioManager.instance._SetData("bgm_chara1", enumSoundType.BGM, false, 1f, true);
        AudioManager.instance._SetData("bgm_main", enumSoundType.BGM, false, 1f, true);
        AudioManager.instance._SetData("bgm_chara2", enumSoundType.BGM, false, 1f, true);
        AudioManager.instance._SetData("bgm_chara3", enumSoundType.BGM, false, 1f, true);
        AudioManager.instance._SetData("bgm_danger", enumSoundType.BGM, false, 1f, true);
        AudioManager.instance._SetData("bgm_shikou", enumSoundType.BGM, false, 1f, true);

        AudioManager.instance._SetData("chain", enumSoundType.SE, false, 1,false);
        AudioManager.instance._SetData("kagi", enumSoundType.SE, false, 1,false);
        AudioManager.instance._SetData("tobira", enumSoundType.SE, false, 1,false);
        AudioManager.instance._SetData("dota", enumSoundType.SE, false, 1,false);
        AudioManager.instance._SetData("kagi", enumSoundType.SE, false, 1,false);
        AudioManager.instance._SetData("futa", enumSoundType.SE, false, 1,false);

        // Starting view is bg01; setFooterBtnOn and setFooterBtnParamOpt in this class both branch
        // on iNowBg.
        iNowBg = (int)ENUM_BG_NOW_N.n01_h_bg01;

        setObjBaseBg1();//背景初期設定
        setObjOpteBg1();//背景初期設定

        // Stays hidden until scShowTitle turns it back on, which it does only when a challenge
        // stage number is set.
        GC_GameManager.goHeader.SetActive(false);
        setCsvData ();//CSV設定
        iOdokasiKakuritu = 10;

        // Started by name, so the string must match the coroutine method's name exactly.
        StartCoroutine("scFirstAction");
    }

    /// <summary>
    /// Waits 2 seconds and then shows title "4" for 3 seconds, so scShowTitle builds the sprite
    /// name "stagetitle04".
    /// </summary>
    private IEnumerator scFirstAction()
    {
        yield return new WaitForSeconds(2);
        StartCoroutine(scShowTitle(3,"4"));
    }

    //ポップアップを閉じた際の動作
    protected override void closePopUpOpt()
    {
        // Closing any popup in this stage replays talk 1.
        ctrlTalk(1, 0, true, true);
    }

    //背景での追加動作
    protected override void setObjOpteBg1()
    {
        // The blanket on bg1 is switched to its second sprite on each setup of that background.
        goBg.transform.Find("moufu").gameObject.GetComponent<UISprite>().spriteName = "bg01_moufu_2";
    }

    //背景での追加動作
    protected override void setObjOpteBg2()
    {
        // The footer lock is set before the delayed talk so setFooterBtnOn hides the footer;
        // scTimeLagTalk clears the lock 2 seconds later, when talk 38 starts.
        if (bBg04EventTalk)
        {
            bEndFooterMenuLock = true;
            StartCoroutine("scTimeLagTalk", 38);
        }
        // These three objects are enabled on every bg2 setup, whether or not the event talk runs.
        goBg.transform.Find("toBg04").gameObject.SetActive(true);
        goBg.transform.Find("gokan").gameObject.SetActive(true);
        goBg.transform.Find("water").gameObject.SetActive(true);
    }
    
    //背景での追加動作
    protected override void setObjOpteBg4()
    {
        // Talk 37 plays only on the first bg4 setup after all three character talks; setting
        // bBg04EventTalk then arms talk 38 for bg2.
        if (bChara1Talk && bChara2Talk && bChara3Talk && !bBg04EventTalk)
        {
            bEndFooterMenuLock = true;
            StartCoroutine("scTimeLagTalk", 37);
            bBg04EventTalk = true;
        }
    }

    //背景での追加動作
    protected override void setObjOpteBg7()
    {
        goBg.transform.Find("toBg08").gameObject.SetActive(true);

        // GetString returns an empty string when the key is missing, and GetInt returns 0, which
        // keeps the hidden item off.
        String strTempArchive = PlayerPrefs.GetString("ArchiveItem");
        // Because && short-circuits, Substring runs only when the ending flag is 1 and
        // bArchiveItem3a is false. The archive string must then be at least five characters long,
        // and its fifth character (index 4) must be "0" for the item to show.
        if (PlayerPrefs.GetInt("EDKaihouShow") == 1 && !bArchiveItem3a && (strTempArchive.Substring(4, 1) == "0"))
        {
            goBg.transform.Find("kakusiItem").gameObject.SetActive(true);
        }
    }
    //背景での追加動作
    protected override void setObjOpteBg9()
    {
        // Talk 29 follows the first character talk exactly once, because bChara1TalkAfter is set
        // in the same branch.
        if (bChara1Talk && !bChara1TalkAfter)
        {
            bEndFooterMenuLock = true;
            StartCoroutine("scTimeLagTalk", 29);
            bChara1TalkAfter = true;
        }
    }
    //背景での追加動作
    protected override void setObjOpteBg10()
    {
        // The path to bg15 is shown or hidden on every setup, so it follows bChara1Talk even if
        // that flag changes between visits.
        if (bChara1Talk)
        {
            goBg.transform.Find("toBg15").gameObject.SetActive(true);
        }
        else
        {
            goBg.transform.Find("toBg15").gameObject.SetActive(false);
        }

        // Talk 32 plays on the first bg10 setup after the second character talk, guarded by
        // bChara2TalkAfter.
        if (bChara2Talk && !bChara2TalkAfter)
        {
            bEndFooterMenuLock = true;
            StartCoroutine("scTimeLagTalk", 32);
            bChara2TalkAfter = true;
        }
    }
    //背景での追加動作
    protected override void setObjOpteBg11()
    {
        // On the first visit with both earlier talks done, talk 33 is queued, the bg16 path is
        // opened, and the return skips the chara3 check below for this visit.
        if (bChara1Talk && bChara2Talk && !bFirstTalk11)
        {
            bEndFooterMenuLock = true;
            StartCoroutine("scTimeLagTalk", 33);
            goBg.transform.Find("toBg16").gameObject.SetActive(true);
            bFirstTalk11 = true;
            return;
        }
        else if (bChara1Talk && bChara2Talk)
        {
            goBg.transform.Find("toBg16").gameObject.SetActive(true);
        }
        else
        {
            goBg.transform.Find("toBg16").gameObject.SetActive(false);
        }

        // Talk 36 follows the third character talk once, guarded by bChara3TalkAfter.
        if (bChara3Talk && !bChara3TalkAfter)
        {
            bEndFooterMenuLock = true;
            StartCoroutine("scTimeLagTalk", 36);
            bChara3TalkAfter = true;
        }
    }
    //背景での追加動作
    protected override void setObjOpteBg13()
    {
        // Resets both lid flags on each bg13 setup, so the next tap on either lid takes the
        // opening branch in setBgCollider.
        bFuta1Open = false;
        bFuta2Open = false;
    }

    /// <summary>
    /// Runs when a talk ends, with the finished talk's number in strArrArg[0]. scAutoFadeMoveTalk
    /// is started for every talk first. The switch then sets bEndFooterMenuLock for the talks that
    /// chain further, and it must run before setFooterBtnOn and setMaskOn at the end, which read
    /// that lock.
    /// </summary>
    protected override void setEndTalkOption(string[] strArrArg)
    {
        StartCoroutine("scAutoFadeMoveTalk", strArrArg);
        switch (strArrArg[0].ToString())
        {
            // Talk 11 is the one queued by scFadeMoveViewOpt after arriving at bg03; its end fades
            // straight to the bg14 view in the n03 slot.
            case "11":
                bEndFooterMenuLock = true;
                GC_GameManager.goMask.SetActive(false);
                fadeMoveView(new String[] { ((int)ENUM_BG_NOW_N.n03_h_bg14).ToString() });
                break;
            case "38":
                bEndFooterMenuLock = true;
                
                // Talk 38, reached from the bg4 then bg2 event chain, ends the stage through
                // scGoToResult.
                StartCoroutine("scGoToResult");
                break;
            case "39":
                bEndFooterMenuLock = true;
                // Talk 39 comes from scOdokasiGimikOpt; its end starts scOdokasiGimikEnd.
                StartCoroutine("scOdokasiGimikEnd");
                break;
            case "40":
                bEndFooterMenuLock = true;
                // Talk 40 comes from scOdokasiGimikEndOpt; its end starts scAdViewPanel.
                StartCoroutine("scAdViewPanel");
                break;
            case "41":
                bEndFooterMenuLock = true;
                // Talk 41 comes from setGameOverTalk; a scLotteryGimmik(2) result of 0 opens the
                // continue popup, and any other value opens the GameOver popup.
                if (scLotteryGimmik(2) == 0)
                {
                    StartCoroutine("setPopUp", "continue");
                }
                else
                {
                    StartCoroutine("setPopUp", "GameOver");
                }
                break;
            default:
                break;
        }

        //立ち絵削除
        if (goStill != null && !bStillLock)
        {
            Destroy(goStill);
            goStill = null;
        }
        if (GC_GameManager.goFullBody.activeSelf)
        {
            GC_GameManager.goFullBody.SetActive(false);
        }

        // Rebuilds footer visibility and arrow targets for the current iNowBg, then hides the mask
        // only if no chained coroutine holds the lock.
        setFooterBtnOn();
        setFooterBtnParamOpt();
        setMaskOn();
    }

    protected override void setGameOverTalk()
    {
        // Hides the ad button before talk 41 so it is not shown during the game-over talk.
        if (GC_GameManager.goAdButton.activeSelf)
        {
            GC_GameManager.goAdButton.SetActive(false);
        }

        ctrlTalk(41, 0, true, true);
    }

    protected override void scOdokasiGimikOpt()
    {
        ctrlTalk(39, 0, true, true);
    }

    protected override void scOdokasiGimikEndOpt()
    {
        ctrlTalk(40, 0, true, true);
    }

    protected override void fadeMoveViewOpt()
    {
        // Only arriving at the bg03 view (n05 slot) triggers extra work.
        if (iNowBg == (int)ENUM_BG_NOW_N.n05_h_bg03)
        {
            StartCoroutine("scFadeMoveViewOpt");
        }
    }

    /// <summary>
    /// After 1 second, the path back to bg03 is hidden and talk 11 plays; its end moves the player
    /// to bg14.
    /// </summary>
    private IEnumerator scFadeMoveViewOpt()
    {
        yield return new WaitForSeconds(1);
        goBg.transform.Find("toBg03").gameObject.SetActive(false);

        ctrlTalk(11, 0, true, true);
    }

    /// <summary>
    /// Public entry point that only starts scYarisugosu by name.
    /// </summary>
    public void setYarisugosu()
    {
        StartCoroutine("scYarisugosu");
    }


    /// <summary>
    /// With the lock set, the mask stays on, because a delayed talk or follow-up coroutine still
    /// owns the screen.
    /// </summary>
    private void setMaskOn()
    {
        if (!bEndFooterMenuLock)
        {
            GC_GameManager.goMask.SetActive(false);
        }
    }

    /// <summary>
    /// Timeline: the title shows for fInterval seconds, then there are 2 more seconds before the
    /// main BGM. From StartStg's call that is 2 + 3 + 2 = 7 seconds until opening talk 26.
    /// </summary>
    protected override IEnumerator scShowTitle(float fInterval, String strStgTitleNum)
    {
        AudioManager.instance._Play("subtitle");
        GC_GameManager.goStgTitle.SetActive(true);
        GC_GameManager.goStgTitleBar.SetActive(true);
        GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle0" + strStgTitleNum;

        yield return new WaitForSeconds(fInterval);

        GC_GameManager.goStgTitle.SetActive(false);
        yield return new WaitForSeconds(2);
        setBGM("bgm_main");

        // The native ad is enabled only when bkakinNoAd is false.
        if (!AppManager.instance.bkakinNoAd)
        {
            GC_GameManager.goNativeAd.SetActive(true);
        }

        // A non-zero challenge stage number shows the header and fills the item box.
        if (AppManager.instance.iChallengeStgNum != 0)
        {
            GC_GameManager.goHeader.SetActive(true);
            setItemBox();
        }

        // Deactivated just before the opening talk, so no taps are handled during the title
        // sequence.
        GC_GameManager.goAllNotActive.SetActive(false);

        ctrlTalk(26, 0, true, true);
    }

    //選択肢ボタンで押したときの動作　追加用
    protected override void setNextTalkOpt(string[] strArrArgs)
    {
        switch (iNowBg)
        {
            default:
                break;
        }
    }

    //バックグラウンドのコライダー判定
    protected override void setBgCollider(string[] strArrArgs)
    {


        // Taps are ignored while a talk runs, which also skips the item reset at the end of this
        // method.
        if (bTalkingFlg)
        {
            return;
        }
        // Dispatches on the tapped collider's name. Most cases play the button sound and start one
        // talk number, and some names share a talk, such as "kaidan" and "Bg06kabe" with 17, or
        // "sikakuimizo" and "mizo" with 10.
        switch (strArrArgs[0].ToString())
        {
            case "gokan":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(23, 0, true, true);
                break;
            case "water":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(24, 0, true, true);
                break;
            case "tetugousi":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(22, 0, true, true);
                break;
            
            case "event_tetugoushi_3":
                break;
            case "bed":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(19, 0, true, true);
                break;
            case "kagami":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                // Opens the mirror zoom view, then shows "bis" and hides "buriki" and "jibun"
                // inside it.
                setBgZm("Zm_kagami");
                goZmBg.transform.Find("biscol/bis").gameObject.SetActive(true);
                goZmBg.transform.Find("buriki").gameObject.SetActive(false);
                goZmBg.transform.Find("jibun").gameObject.SetActive(false);
                break;
            case "Zm_kagami":
                break;
            case "mado":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(20, 0, true, true);
                break;
            case "benki":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(21, 0, true, true);
                break;
            case "moufu":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(12, 0, true, true);
                break;
            case "jibun":
                break;
            case "bis":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(18, 0, true, true);
                break;
            // The first tap on each of bg14, bg15 and bg16 plays its first talk and sets its flag;
            // later taps play the following talk number. These flags drive the setObjOpteBg hooks
            // and the arrow routes.
            case "bg14":
                if (!bChara1Talk)
                {
                    ctrlTalk(27, 0, true, true);
                    bChara1Talk = true;
                }
                else { ctrlTalk(28, 0, true, true); }
                break;
            case "bg15":
                if (!bChara2Talk)
                {
                    ctrlTalk(30, 0, true, true);
                    bChara2Talk = true;
                }
                else { ctrlTalk(31, 0, true, true); }
                break;
            case "bg16":
                if (!bChara3Talk)
                {
                    ctrlTalk(34, 0, true, true);
                    bChara3Talk = true;
                }
                else { ctrlTalk(35, 0, true, true); }
                break;
            case "eri":
                break;
            case "honou":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(25, 0, true, true);
                break;
            case "kaidan":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(17, 0, true, true);
                break;
            case "kabe":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(13, 0, true, true);
                break;
            case "Bg06tobira":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(16, 0, true, true);
                break;
            case "Bg06kabe":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(17, 0, true, true);
                break;
            case "neko":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(15, 0, true, true);
                break;
            case "Bg04tenjyou":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(14, 0, true, true);
                break;
            case "taru":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(1, 0, true, true);
                break;
            case "tyoutyonosu":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(2, 0, true, true);
                break;
            case "Bg10oku":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(3, 0, true, true);
                break;
            case "syanderia":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(4, 0, true, true);
                break;
            case "bg11isi":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(5, 0, true, true);
                break;
            case "Bg12door":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(6, 0, true, true);
                break;
            case "syoukaykuro":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(7, 0, true, true);
                break;
            case "tyosui":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(8, 0, true, true);
                break;
            case "haisuikou":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(9, 0, true, true);
                break;
            case "sikakuimizo":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(10, 0, true, true);
                break;
            // Each tap on a lid toggles its sprite between the _1 and _2 variants and flips its
            // flag, so two taps return it to the start; bg13 setup resets both flags.
            case "bg13futa1":
                AudioManager.instance._Play(EnumAudioName.futa.ToString());
                if (!bFuta1Open)
                {
                    goBg.transform.Find("syoukaykuro/futa1").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa1_2";
                    bFuta1Open = true;
                }
                else
                {
                    goBg.transform.Find("syoukaykuro/futa1").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa1_1";
                    bFuta1Open = false;
                }
                break;
            case "bg13futa2":
                AudioManager.instance._Play(EnumAudioName.futa.ToString());
                if (!bFuta2Open)
                {
                    goBg.transform.Find("syoukaykuro/futa2").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa2_2";
                    bFuta2Open = true;
                }
                else
                {
                    goBg.transform.Find("syoukaykuro/futa2").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa2_1";
                    bFuta2Open = false;
                }
                break;
            case "bg13futa3":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(43, 0, true, true);
                break;
            case "mizo":
                AudioManager.instance._Play(EnumAudioName.button.ToString());
                ctrlTalk(10, 0, true, true);
                break;
            // These taps move to the three character views, where setFooterBtnOn hides both
            // arrows.
            case "bg14move":
                fadeMoveView(new String[] { ((int)ENUM_BG_NOW_N.n014_h_bg14).ToString() });
                break;
            case "bg15move":
                fadeMoveView(new String[] { ((int)ENUM_BG_NOW_N.n015_h_bg15).ToString() });
                break;
            case "bg16move":
                fadeMoveView(new String[] { ((int)ENUM_BG_NOW_N.n016_h_bg16).ToString() });
                break;
            default:
                break;
        }

        // After any tap that gets past the talk check, an active item selection is cleared.
        if (GC_GameManager.bItemSelect)
        {
            resetItemUse();
        }
    }

    //アイテム入手トーク共通部部分
    protected override void setItemTalkCommon(string strItemName)
    {    }

    //フッターボタン　背景によって制御
    protected override void setFooterBtnOn()
    {
        // A lock hides the footer. Otherwise it is shown only outside zoom mode, and in zoom mode
        // it is left as it was.
        if (bEndFooterMenuLock)
        {
            GC_GameManager.goFooter.SetActive(false);
        }
        else if (!GC_GameManager.bZmBgSelect) //拡大モードでなければ
        {
            GC_GameManager.goFooter.SetActive(true);
        }

        // Arrows are hidden on the bg03, bg06 and bg14 to bg16 views, which have no targets in
        // setFooterBtnParamOpt; bg01 leaves them untouched.
        switch (iNowBg)
        {
            case (int)ENUM_BG_NOW_N.n01_h_bg01:
                break;
            case (int)ENUM_BG_NOW_N.n02_h_bg02:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case (int)ENUM_BG_NOW_N.n03_h_bg14:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case (int)ENUM_BG_NOW_N.n04_h_bg04:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case (int)ENUM_BG_NOW_N.n05_h_bg03:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case (int)ENUM_BG_NOW_N.n06_h_bg06:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case (int)ENUM_BG_NOW_N.n07_h_bg07:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case (int)ENUM_BG_NOW_N.n08_h_bg08:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case (int)ENUM_BG_NOW_N.n09_h_bg09:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case (int)ENUM_BG_NOW_N.n010_h_bg10:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case (int)ENUM_BG_NOW_N.n011_h_bg11:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case (int)ENUM_BG_NOW_N.n012_h_bg12:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case (int)ENUM_BG_NOW_N.n013_h_bg13:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case (int)ENUM_BG_NOW_N.n014_h_bg14:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case (int)ENUM_BG_NOW_N.n015_h_bg15:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case (int)ENUM_BG_NOW_N.n016_h_bg16:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Sets bTalkTimeLag and turns on the mask and the input blocker, waits 2 seconds, then starts
    /// the talk. Callers set bEndFooterMenuLock first, and it is cleared only once the talk has
    /// started, so the footer stays hidden for the whole delay. It is started by name with the talk
    /// number as its single argument.
    /// </summary>
    private IEnumerator scTimeLagTalk(int iTalkNo)
    {
        bTalkTimeLag = true;
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.goMask.SetActive(true);
        yield return new WaitForSeconds(2);

        ctrlTalk(iTalkNo, 0, true, true);
        bEndFooterMenuLock = false;
        bTalkTimeLag = false;
    }

    private void anserQuesion(String[] strArrArgs)
    {
        Destroy(goQuestion);
        goQuestion = null;

        switch (strArrArgs[0])
        {
            case "1":

                break;
            case "2":

                break;
            case "3":

                break;
            default:
                break;
        }
    }

    public IEnumerator scYarisugosu()
    {
        // Blocks input and hides the footer and the second ad button for the whole sequence, which
        // lasts about 5 seconds.
        AudioManager.instance._Play(EnumAudioName.ashi.ToString());
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.goFooter.SetActive(false);
        GC_GameManager.goAdButton2.SetActive(false);
        yield return new WaitForSeconds(1);
        goBg.transform.Find("kansyu").gameObject.SetActive(true);
        // Rewinding the tween before enabling it makes each run fade from its first color;
        // PlayReverse 2 seconds later fades it back before the object is hidden.
        goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().ResetToBeginning();
        goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().enabled = true;
        yield return new WaitForSeconds(2);
        goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().PlayReverse();
        yield return new WaitForSeconds(2);
        goBg.transform.Find("kansyu").gameObject.SetActive(false);
        GC_GameManager.goFooter.SetActive(true);
        GC_GameManager.goAllNotActive.SetActive(false);

        // The flag is set and the power recovery call gets "1.0" only after the footer and input
        // are restored.
        bYarisugosuBtn = true;
        setPowerRecovery(new String[] { "1.0" });
    }

    //フットボタンのパラメータ設定
    protected override void setFooterBtnParamOpt()
    {
        // For each view, passes setBm the method name moveView and a destination view number as a
        // string. bg01 and bg02 point only at each other, and bg14 (n03), bg04 and bg07 form a
        // three-view loop: from n03, left goes to 7 and right to 4.
        switch (iNowBg)
        {
            case (int)ENUM_BG_NOW_N.n01_h_bg01:
                MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n02_h_bg02).ToString() }, false);
                MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n02_h_bg02).ToString() }, false);
                break;
            case (int)ENUM_BG_NOW_N.n02_h_bg02:
                MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n01_h_bg01).ToString() }, false);
                MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n01_h_bg01).ToString() }, false);
                break;
            case (int)ENUM_BG_NOW_N.n03_h_bg14:
                MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n07_h_bg07).ToString() }, false);
                MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n04_h_bg04).ToString() }, false);
                break;
            case (int)ENUM_BG_NOW_N.n04_h_bg04:
                MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n03_h_bg14).ToString() }, false);
                MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n07_h_bg07).ToString() }, false);
                break;
            case (int)ENUM_BG_NOW_N.n05_h_bg03:
                break;
            case (int)ENUM_BG_NOW_N.n06_h_bg06:
                break;
            case (int)ENUM_BG_NOW_N.n07_h_bg07:
                MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n04_h_bg04).ToString() }, false);
                MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n03_h_bg14).ToString() }, false);
                break;
            case (int)ENUM_BG_NOW_N.n08_h_bg08:
                MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n013_h_bg13).ToString() }, false);
                MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n09_h_bg09).ToString() }, false);
                break;
            // Before the first character talk, right from bg09 skips to bg12, making the loop 8,
            // 9, 12, 13, 8; after it, bg10 is reached.
            case (int)ENUM_BG_NOW_N.n09_h_bg09:
                MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n08_h_bg08).ToString() }, false);
                if (bChara1Talk)
                {
                    MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n010_h_bg10).ToString() }, false);
                }
                else
                {
                    MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n012_h_bg12).ToString() }, false);
                }
                break;
            case (int)ENUM_BG_NOW_N.n010_h_bg10:
                MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n09_h_bg09).ToString() }, false);
                // Right from bg10 leads to bg11 only after the second character talk; until then
                // it skips to bg12.
                if (bChara2Talk)
                {
                    MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n011_h_bg11).ToString() }, false);
                }
                else
                {
                    MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n012_h_bg12).ToString() }, false);
                }
                break;
            case (int)ENUM_BG_NOW_N.n011_h_bg11:
                MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n010_h_bg10).ToString() }, false);
                MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n012_h_bg12).ToString() }, false);
                break;
            // Left from bg12 goes back to the furthest view already open: bg11 with both talks,
            // bg10 with only the first, and bg09 otherwise. Right always goes to bg13.
            case (int)ENUM_BG_NOW_N.n012_h_bg12:
                if (bChara2Talk)
                {
                    MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n011_h_bg11).ToString() }, false);
                    MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n013_h_bg13).ToString() }, false);
                }
                else if (bChara1Talk)
                {
                    MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n010_h_bg10).ToString() }, false);
                    MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n013_h_bg13).ToString() }, false);
                }
                else
                {
                    MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n09_h_bg09).ToString() }, false);
                    MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n013_h_bg13).ToString() }, false);
                }
                break;
            case (int)ENUM_BG_NOW_N.n013_h_bg13:
                MyMethod.setBm(ref GC_GameManager.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n012_h_bg12).ToString() }, false);
                MyMethod.setBm(ref GC_GameManager.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new String[] { ((int)ENUM_BG_NOW_N.n08_h_bg08).ToString() }, false);
                break;
            case (int)ENUM_BG_NOW_N.n014_h_bg14:
                break;
            case (int)ENUM_BG_NOW_N.n015_h_bg15:
                break;
            case (int)ENUM_BG_NOW_N.n016_h_bg16:
                break;
            default:
                break;
        }
    }
}
