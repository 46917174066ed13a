/*
 * Runs stage 5 by filling in the StgBase hooks. StartStg registers the stage's music and effects,
 * sets up background 1, loads the CSV data and starts a timed chain: title card, main BGM, then
 * talk 26. Background clicks in setBgCollider become talk numbers through ctrlTalk, and
 * setEndTalkOption reacts to whichever talk just ended. It drives the three character question
 * flows, the scare, ad and game-over chains, and the move to the result. Flags shared across these
 * steps (bQuestionComp, the bFirstQuestionAns flags, the bChara*TalkComp flags,
 * bEndFooterMenuLock) carry progress from one step to the next.
 */
using UnityEngine;
using System.Collections;

public class Stg5 : StgBase
{
    private bool bFirstTalk11 = false;
    private bool bQuestionAllComp = false;

    /// <summary>
    /// One flag per character question flow. The setObjOpteBg9, setObjOpteBg10 and setObjOpteBg11
    /// overrides set these once a question is complete. setObjOpteBg1 checks that all three are set
    /// before it starts talk 46.
    /// </summary>
    public bool bChara1TalkComp = false;
    public bool bChara2TalkComp = false;
    public bool bChara3TalkComp = false;

    #region 専用定義

    public Stg5()
    {
    }
    #endregion

    protected override void AwakeStg()
    {

    }

    /// <summary>
    /// The setup order matters: iNowBg is set to 1 before the background setup methods run, so they
    /// work on background 1. Because the three completion flags start false, setObjOpteBg1 does not
    /// start talk 46 here.
    /// </summary>
    protected override void StartStg()
    {
        //SEBGM登録----------------------------
        AudioManager.instance._SetData("bgm_chara1", enumSoundType.BGM, false, 1.0f, true);
        AudioManager.instance._SetData("bgm_main", enumSoundType.BGM, false, 1.0f, true);
        AudioManager.instance._SetData("bgm_chara2", enumSoundType.BGM, false, 1.0f, true);
        AudioManager.instance._SetData("bgm_chara3", enumSoundType.BGM, false, 1.0f, true);
        AudioManager.instance._SetData("bgm_shikou", enumSoundType.BGM, false, 1.0f, true);
        AudioManager.instance._SetData("futa", enumSoundType.SE, false, 1.0f, false);
        AudioManager.instance._SetData("chain2", enumSoundType.SE, false, 1.0f, false);
        //----------------------------SEBGM登録

        iNowBg = 1;
        //背景の初期化
        setObjBaseBg1();
        setObjOpteBg1();

        // The header stays hidden until scShowTitle turns it back on, and it does so only in
        // challenge mode.
        GC_GameManager.goHeader.SetActive(false);

        //CSVデータの初期化
        setCsvData();

        //おどかしの設定
        iOdokasiKakuritu = 20;

        // Starts the opening sequence: a 2 second pause, then scShowTitle with a 3 second
        // interval.
        StartCoroutine("scFirstAction");
    }

    /// <summary>
    /// Waits 2 seconds and then shows the title for stage "5", so with scShowTitle's own waits,
    /// talk 26 begins about 7 seconds after StartStg.
    /// </summary>
    IEnumerator scFirstAction()
    {
        yield return new WaitForSeconds(2.0f);
        StartCoroutine(scShowTitle(3.0f, "5"));
    }

    //ポップアップが閉じられた時の処理
    protected override void closePopUpOpt()
    {
        // When a popup is closed, the stage plays talk 1, the same talk the "taru" background
        // object opens.
        ctrlTalk(1, 0, true, true);
    }

    //---------------------------------
    //イベントオブジェクトの表示初期化
    //---------------------------------
    protected override void setObjOpteBg1()
    {
        // Always swaps the blanket sprite. The result check below then runs every time background
        // 1 is set up, not only at stage start.
        goBg.transform.Find("moufu").gameObject.GetComponent<UISprite>().spriteName = "bg01_moufu_2";
        // All three character questions must be done. The footer is locked, and after
        // scTimeLagTalk's 2 second delay talk 46 plays. When talk 46 ends, setEndTalkOption starts
        // scGoToResult.
        if(bChara1TalkComp&&bChara2TalkComp&&bChara3TalkComp)
        {
            bEndFooterMenuLock = true;
            StartCoroutine("scTimeLagTalk", 46);
        }
    }

    protected override void setObjOpteBg2()
    {
        // Background 2 shows the link to background 4 and the "gokan" and "water" objects. The
        // click handlers for those objects start talks 23 and 24.
        goBg.transform.Find("toBg04").gameObject.SetActive(true);
        goBg.transform.Find("gokan").gameObject.SetActive(true);
        goBg.transform.Find("water").gameObject.SetActive(true);     
    }

    protected override void setObjOpteBg4()
    {
    }

    protected override void setObjOpteBg7()
    {
        // Background 7 shows the link to background 8.
        goBg.transform.Find("toBg08").gameObject.SetActive(true);
    }

    protected override void setObjOpteBg8()
    {
        // The hidden item shows only when EDKaihouShow is 1, bArchiveItem1b is false, and the
        // character at index 1 of the saved ArchiveItem string is "0".
        string strArchiveItem = PlayerPrefs.GetString("ArchiveItem");
        // The && chain short-circuits, so Substring runs only after the first two tests pass. At
        // that point the string needs at least two characters for Substring(1, 1).
        if(PlayerPrefs.GetInt("EDKaihouShow")==1 && !bArchiveItem1b && strArchiveItem.Substring(1, 1) == "0")
        {
            goBg.transform.Find("kakusiItem").gameObject.SetActive(true);
        }
    }

    protected override void setObjOpteBg9()
    {
        // Every setup of background 9 clears the first answer flag. If a question was just
        // completed, the completion moves into bChara1TalkComp, bQuestionComp is cleared for the
        // next question flow, and the main BGM comes back.
        bFirstQuestionAns1 = false;
        if (bQuestionComp)
        {
            bQuestionComp = false;
            bChara1TalkComp = true;
            setBGM("bgm_main");
        }
    }

    /// <summary>
    /// Same hand-off as background 9, but for the second character. Unlike background 9, it leaves
    /// the answer flags as they are.
    /// </summary>
    protected override void setObjOpteBg10()
    {
        if (bQuestionComp)
        {
            bQuestionComp = false;
            bChara2TalkComp = true;
            setBGM("bgm_main");
        }
    }

    /// <summary>
    /// Same hand-off for the third character. Once this and the other two flags are set, the next
    /// setup of background 1 leads toward the result.
    /// </summary>
    protected override void setObjOpteBg11()
    {
        if (bQuestionComp)
        {
            bQuestionComp = false;
            bChara3TalkComp = true;
            setBGM("bgm_main");
        }
    }

    protected override void setObjOpteBg13()
    {
        // Entering background 13 resets both lid flags to closed. The sprite toggles in
        // setBgCollider then start from the closed state again.
        bFuta1Open = false;
        bFuta2Open = false;
    }
    //---------------------------------
    //EVENT前などの、トーク終了挙動
    //---------------------------------
    protected override void setEndTalkOption(string[] strArrArg)
    {
        // The auto fade coroutine gets the same arguments and is started before any case runs. The
        // cleanup after the switch runs for every talk number, including ones not listed.
        this.StartCoroutine("scAutoFadeMoveTalk", strArrArg);

        // The first argument is the number of the talk that just ended, as a string. Each case
        // picks what follows that talk.
        switch (strArrArg[0].ToString())
        {
            // Talk 11 locks the footer, removes the mask and moves the view to 3. Talk 11 itself
            // comes from scFadeMoveViewOpt.
            case "11":
                bEndFooterMenuLock = true;
                GC_GameManager.goMask.SetActive(false);
                fadeMoveView(new string[] { "3" });
                break;
            // Final talk: the footer stays locked while scGoToResult runs.
            case "46":
                bEndFooterMenuLock = true;
                StartCoroutine("scGoToResult");
                break;
            // Answers 38, 43 and 44 belong to Question1-3, which talk 37 opens. Each one marks its
            // own answer slot (38 is Ans1, 43 is Ans2, 44 is Ans3) and reopens the question. Once
            // bQuestionComp is set, the question is not reopened.
            case "44":
                if (!bQuestionComp)
                {
                    bFirstQuestionAns3 = true;
                    setQuiestion("Question1-3");
                }
                break;
            case "43":
                if (!bQuestionComp)
                {
                    bFirstQuestionAns2 = true;
                    setQuiestion("Question1-3");
                }
                break;
            case "38":
                if (!bQuestionComp)
                {
                    bFirstQuestionAns1 = true;
                    setQuiestion("Question1-3");
                }
                break;
            // Talk 37 is the third character's first talk (bg16), and it always opens Question1-3
            // without setting any answer flag.
            case "37":
                setQuiestion("Question1-3");
                break;
            // Talk 32 is the second character's first talk (bg15). Answers 33, 34 and 35 map to
            // Ans1, Ans2 and Ans3 of Question1-2.
            case "32":
                setQuiestion("Question1-2");
                break;
            case "33":
                if (!bQuestionComp)
                { 
                    bFirstQuestionAns1 = true;
                    setQuiestion("Question1-2");
                }
                break;
            case "34":
                if (!bQuestionComp)
                {
                    bFirstQuestionAns2 = true;
                    setQuiestion("Question1-2");
                }
                break;
            case "35":
                if (!bQuestionComp)
                {
                    bFirstQuestionAns3 = true;
                    setQuiestion("Question1-2");
                }
                break;
            // Talk 27 is the first character's first talk (bg14). Answers 28, 29 and 30 map to
            // Ans1, Ans2 and Ans3 of Question1-1.
            case "27":
                setQuiestion("Question1-1");
                break;
            case "28":
                if (!bQuestionComp)
                {
                    bFirstQuestionAns1 = true;
                    setQuiestion("Question1-1");
                }
                break;
            case "29":
                if (!bQuestionComp)
                {
                    bFirstQuestionAns2 = true;
                    setQuiestion("Question1-1");
                }
                break;
            case "30":
                if (!bQuestionComp)
                {
                    bFirstQuestionAns3 = true;
                    setQuiestion("Question1-1");
                }
                break;
            // The scare chain runs talk 39, then scOdokasiGimikEnd. scOdokasiGimikEndOpt then
            // plays talk 40, and the end of talk 40 opens the ad panel here.
            case "39":
                //おどかしイベント
                bEndFooterMenuLock = true;
                
                StartCoroutine("scOdokasiGimikEnd");
                break;
            case "40":
                //広告視聴
                bEndFooterMenuLock = true;
                StartCoroutine("scAdViewPanel");
                break;
            case "41":
                //ゲームオーバー
                bEndFooterMenuLock = true;
                // Talk 41 comes from setGameOverTalk. scLotteryGimmik(2) decides the popup: a
                // result of 0 offers the continue popup, and any other result goes straight to the
                // GameOver popup.
                if (scLotteryGimmik(2) == 0)
                {
                    //復活の見込み有
                    this.StartCoroutine("setPopUp", "continue");
                }
                else
                {
                    //復活の見込み無
                    this.StartCoroutine("setPopUp", "GameOver");
                }
                break;



        }

        // A still image shown during the talk is destroyed and its reference cleared, unless
        // bStillLock keeps it on screen.
        if (goStill != null && !bStillLock)
        {
            Destroy(goStill);
            goStill = null;
        }

        if (GC_GameManager.goFullBody.activeSelf)
        {
            GC_GameManager.goFullBody.SetActive(false);
        }

        // These must run after the switch, because the cases may have just set bEndFooterMenuLock.
        // A locked footer stays hidden, and setMaskOn leaves the mask alone while locked.
        setFooterBtnOn();
        setFooterBtnParamOpt();
        setMaskOn();
    }

    //--------------
    //解答ボタン
    //-------------
    protected override void setAnswerBtn()
    {
        // Hides every answer button already tried and counts them. iCnt only counts flags that are
        // set, so its range is 0 to 3.
        int iCnt = 0;
        if(bFirstQuestionAns1)
        {
            goQuestionMenu.transform.Find("Ans1").gameObject.SetActive(false);
            iCnt++;
        }
        if(bFirstQuestionAns2)
        {
            goQuestionMenu.transform.Find("Ans2").gameObject.SetActive(false);
            iCnt++;
        }
        if(bFirstQuestionAns3)
        {
            goQuestionMenu.transform.Find("Ans3").gameObject.SetActive(false);
            iCnt++;
        }
        // Two answers tried means only one is left. For example, choosing 28 and then 29 sets Ans1
        // and Ans2, which gives a count of 2. bQuestionComp is then set and all three flags are
        // cleared. The remaining answer still shows, but when its talk ends, setEndTalkOption no
        // longer reopens the question.
        if(iCnt == 2)
        {
            bQuestionComp = true;
            bFirstQuestionAns1 = false;
            bFirstQuestionAns2 = false;
            bFirstQuestionAns3 = false;
        }
    }
  
    /// <summary>
    /// Handles an answer choice. It plays the button sound and blocks all input with
    /// goAllNotActive. It fades the other answers that are still visible, waits 1.5 seconds,
    /// destroys the menu and plays the talk whose number is the answer id.
    /// </summary>
    IEnumerator clickAns(string[] strArrArgs)
    {
        AudioManager.instance._Play("button");
        GC_GameManager.goAllNotActive.SetActive(true);

        // In each case the two answers not chosen get their TweenAlpha turned on. Buttons already
        // hidden by setAnswerBtn are skipped. For example, answer "29" fades Ans1 and Ans3.
        switch (strArrArgs[0].ToString())
        {
            case "28":
                if (goQuestionMenu.transform.Find("Ans2").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans2").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                if (goQuestionMenu.transform.Find("Ans3").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans3").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                break;
            case "29":
                if (goQuestionMenu.transform.Find("Ans1").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans1").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                if (goQuestionMenu.transform.Find("Ans3").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans3").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                break;
            case "30":
                if (goQuestionMenu.transform.Find("Ans1").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans1").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                if (goQuestionMenu.transform.Find("Ans2").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans2").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                break;
            case "33":
                if (goQuestionMenu.transform.Find("Ans2").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans2").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                if (goQuestionMenu.transform.Find("Ans3").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans3").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                break;
            case "34":
                if (goQuestionMenu.transform.Find("Ans1").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans1").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                if (goQuestionMenu.transform.Find("Ans3").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans3").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                break;
            case "35":
                if (goQuestionMenu.transform.Find("Ans1").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans1").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                if (goQuestionMenu.transform.Find("Ans2").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans2").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                break;
            case "38":
                if (goQuestionMenu.transform.Find("Ans2").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans2").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                if (goQuestionMenu.transform.Find("Ans3").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans3").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                break;
            case "43":
                if (goQuestionMenu.transform.Find("Ans1").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans1").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                if (goQuestionMenu.transform.Find("Ans3").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans3").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                break;
            case "44":
                if (goQuestionMenu.transform.Find("Ans1").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans1").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                if (goQuestionMenu.transform.Find("Ans2").gameObject.activeSelf == true)
                {
                    goQuestionMenu.transform.Find("Ans2").gameObject.GetComponent<TweenAlpha>().enabled = true;
                }
                break;

        }

        // The 1.5 second wait leaves time for the fade before the menu object is destroyed. Input
        // stays blocked during this time.
        yield return new WaitForSeconds(1.5f);

        Destroy(goQuestionMenu);
        goQuestionMenu = null;
        GC_GameManager.goAllNotActive.SetActive(false);
        // The answer id doubles as the talk number, so "33" plays talk 33. When talk 33 ends,
        // setEndTalkOption comes back to mark Ans1 and reopen Question1-2.
        ctrlTalk(int.Parse(strArrArgs[0]), 0, true, true);
    }

    //--------------
    //ゲームオーバー設定
    //-------------
    protected override void setGameOverTalk()
    {
        // The ad button is hidden before game-over talk 41 starts. Talk 41 ending then leads to
        // the continue or GameOver popup.
        if (GC_GameManager.goAdButton.activeSelf)
        {
            GC_GameManager.goAdButton.SetActive(false);
        }
        ctrlTalk(41, 0, true, true);
    }

    protected override void scOdokasiGimikOpt()
    {
        // The first step of the scare chain. When talk 39 ends, setEndTalkOption starts
        // scOdokasiGimikEnd.
        ctrlTalk(39, 0, true, true);
    }

    /// <summary>
    /// Plays talk 40. Its end triggers the ad view panel through setEndTalkOption.
    /// </summary>
    protected override void scOdokasiGimikEndOpt()
    {
        //広告視聴
        ctrlTalk(40, 0, true, true);
    }


    //---------------------------------
    //視点移動ボタン（会話後に着火）
    //---------------------------------
    protected override void fadeMoveViewOpt()
    {
        // Only background 5 has an extra step after a view move. The other backgrounds do nothing
        // here.
        switch (iNowBg)
        {
            case  5:
                StartCoroutine("scFadeMoveViewOpt");
                break;
         }
    }

    /// <summary>
    /// After 1 second, the mask and the link back to background 3 are hidden, and talk 11 starts.
    /// When talk 11 ends, the view is moved to 3.
    /// </summary>
    IEnumerator scFadeMoveViewOpt()
    {
        yield return new WaitForSeconds(1.0f);
        GC_GameManager.goMask.SetActive(false);
        goBg.transform.Find("toBg03").gameObject.SetActive(false);
        ctrlTalk(11, 0, true, true);
    }

    /// <summary>
    /// Public entry point that starts the scYarisugosu coroutine.
    /// </summary>
    public void setYarisugosu()
    {
        StartCoroutine("scYarisugosu");
    }

    /// <summary>
    /// Clears the mask only while the footer is not locked. Locked endings keep the mask until
    /// their own coroutine deals with it.
    /// </summary>
    private void setMaskOn()
    {
        if (!bEndFooterMenuLock)
        {
            GC_GameManager.goMask.SetActive(false);
        }
    }

    /// <summary>
    /// Plays the subtitle sound and shows the title card for fInterval seconds. After 2 more
    /// seconds it starts the main BGM, sets up ads and the header, unblocks input and opens talk
    /// 26.
    /// </summary>
    protected override IEnumerator scShowTitle(float fInterval, string strStgTitleNum)
    {
        AudioManager.instance._Play("subtitle");
        GC_GameManager.goStgTitle.SetActive(true);
        GC_GameManager.goStgTitleBar.SetActive(true);
        // The sprite name is built by appending the number to "stagetitle0", so "5" gives
        // "stagetitle05".
        GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle0" + strStgTitleNum;
        yield return new WaitForSeconds(fInterval);
        GC_GameManager.goStgTitle.SetActive(false);
        yield return new WaitForSeconds(2.0f);
        setBGM("bgm_main");
        // The native ad shows only when bkakinNoAd is false.
        if(!AppManager.instance.bkakinNoAd)
        {
            GC_GameManager.goNativeAd.SetActive(true);
        }
        // A nonzero iChallengeStgNum brings back the header that StartStg hid and sets up the item
        // box.
        if (AppManager.instance.iChallengeStgNum != 0)
        {
            GC_GameManager.goHeader.SetActive(true);
            setItemBox();
        }

        GC_GameManager.goAllNotActive.SetActive(false);
        // Input is unblocked just before the stage's first talk, 26.
        ctrlTalk(26, 0, true, true);
    }


    protected override void setNextTalkOpt(string[] strArrArgs)
    {
    }

    //---------------------------
    //背景（マスク含むクリック時）処理
    //---------------------------
    protected override void setBgCollider(string[] strArrArgs)
    {
        // Clicks are ignored while a talk is running, including the item reset at the end of this
        // method.
        if (bTalkingFlg)
        {
            return;
        }
        //C5用専用クリック時処理
        switch (strArrArgs[0].ToString())
        {
            //---------------
            //変更イベント
            //---------------
            case "gokan":
                AudioManager.instance._Play("button");
                ctrlTalk(23, 0, true, true);
                break;
            case "water":
                AudioManager.instance._Play("button");
                ctrlTalk(24, 0, true, true);
                break;
            //------------
            //鉄格子
            //------------
            case "tetugousi":
                AudioManager.instance._Play("button");
                ctrlTalk(22, 0, true, true);
                break;

            //-------------
            //クリック時処理
            //-------------
            case "event_tetugoushi_3":
                // Some object names match a case on purpose and do nothing.
                break;

            //----------————
            //メインイベント
            //----------————
            //ベッド
            case "bed":
                AudioManager.instance._Play("button");
                ctrlTalk(19, 0, true, true);
                break;
            //全身鏡
            case "kagami":
                AudioManager.instance._Play("button");
                // The mirror opens the "Zm_kagami" zoom view. Inside it, "biscol/bis" is shown and
                // "buriki" and "jibun" are hidden. Clicking "bis" then plays talk 18.
                setBgZm("Zm_kagami");
                goZmBg.transform.Find("biscol/bis").gameObject.SetActive(true);
                goZmBg.transform.Find("buriki").gameObject.SetActive(false);
                goZmBg.transform.Find("jibun").gameObject.SetActive(false);
                break;
            case "Zm_kagami":
                break;
            //窓
            case "mado":
                AudioManager.instance._Play("button");
                ctrlTalk(20, 0, true, true);
                break;
            //便器
            case "benki":
                AudioManager.instance._Play("button");
                ctrlTalk(21, 0, true, true);
                break;
            case "moufu":
                AudioManager.instance._Play("button");
                ctrlTalk(12, 0, true, true);
                break;
            case "jibun":
                break;
            case "bis":
                AudioManager.instance._Play("button");
                ctrlTalk(18, 0, true, true);
                break;
            //---------------
            //会話後の判定
            //---------------
            case "bg14":
                // The first click on a character plays that character's question talk and sets
                // bChara1Talk. Later clicks play talk 31 instead. bg15 (32, then 36) and bg16 (37,
                // then 45) follow the same pattern.
                if (!bChara1Talk)
                {
                    ctrlTalk(27, 0, true, true);
                    bChara1Talk = true;
                }
                else
                {
                    ctrlTalk(31, 0, true, true);
                }
                break;
            case "bg15":
                if (!bChara2Talk)
                {
                    ctrlTalk(32, 0, true, true);
                    bChara2Talk = true;
                }
                else
                {
                    ctrlTalk(36, 0, true, true);
                }
                break;
            case "bg16":
                if (!bChara3Talk)
                {
                    ctrlTalk(37, 0, true, true);
                    bChara3Talk = true;
                }
                else
                {
                    ctrlTalk(45, 0, true, true);
                }
                break;
            case "eri":
                break;
            //蝋燭
            case "honou":
                AudioManager.instance._Play("button");
                ctrlTalk(25, 0, true, true);
                break;
            //------------
            //背景切り替え
            //-------------
            case "kaidan":
                AudioManager.instance._Play("button");
                ctrlTalk(17, 0, true, true);
                break;
            //壁
            case "kabe":
                AudioManager.instance._Play("button");
                ctrlTalk(13, 0, true, true);
                break;
            //扉
            case "Bg06tobira":
                AudioManager.instance._Play("button");
                ctrlTalk(16, 0, true, true);
                break;
            //飾り壁
            case "Bg06kabe":
                AudioManager.instance._Play("button");
                ctrlTalk(17, 0, true, true);
                break;
            //猫
            case "neko":
                AudioManager.instance._Play("button");
                ctrlTalk(15, 0, true, true);
                break;
            //天井
            case "Bg04tenjyou":
                AudioManager.instance._Play("button");
                ctrlTalk(14, 0, true, true);
                break;
            //---------------
            //プラマイ判定
            //---------------
            //樽
            case "taru":
                AudioManager.instance._Play("button");
                ctrlTalk(1, 0, true, true);
                break;
            case "tyoutyonosu":
                AudioManager.instance._Play("button");
                ctrlTalk(2, 0, true, true);

                break;
            case "Bg10oku":
                AudioManager.instance._Play("button");
                ctrlTalk(3, 0, true, true);
                break;
            //シャンデリア
            case "syanderia":
                AudioManager.instance._Play("button");
                ctrlTalk(4, 0, true, true);
                break;
            case "bg11isi":
                AudioManager.instance._Play("button");
                ctrlTalk(5, 0, true, true);
                break;
            //ドア
            case "Bg12door":
                AudioManager.instance._Play("button");
                ctrlTalk(6, 0, true, true);
                break;
            case "syoukaykuro":
                AudioManager.instance._Play("button");
                ctrlTalk(7, 0, true, true);
                break;
            //貯水
            case "tyosui":
                AudioManager.instance._Play("button");
                ctrlTalk(8, 0, true, true);
                break;
            //排水口
            case "haisuikou":
                AudioManager.instance._Play("button");
                ctrlTalk(9, 0, true, true);
                break;
            //蓋１
            case "bg13futa1":
                AudioManager.instance._Play("futa");
                // Each click on a lid flips its sprite between _1 and _2 and flips its flag to
                // match. The first click after entering background 13 opens the lid, because
                // setObjOpteBg13 resets the flag.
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
            //蓋２
            case "bg13futa2":
                AudioManager.instance._Play("futa");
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
            //蓋３
            case "bg13futa3":
                // The third lid has no open state. It only plays talk 49.
                AudioManager.instance._Play("button");
                ctrlTalk(49, 0, true, true);
                break;
            //床下部屋
            case "mizo":
                AudioManager.instance._Play("button");
                ctrlTalk(10, 0, true, true);
                break;
            //---------------
            //視点移動のみのボタン
            //---------------
            case "bg14move":
                // These three move the view to backgrounds 14, 15 and 16 without starting a talk.
                fadeMoveView(new string[] { "14" });
                break;
            case "bg15move":
                fadeMoveView(new string[] { "15" });
                break;
            case "bg16move":
                fadeMoveView(new string[] { "16" });
                break;
            default:
                break;
        }

        // If an item was selected, the selection is reset after any background click that passes
        // the bTalkingFlg check, whether or not the object matched a case.
        if (GC_GameManager.bItemSelect)
        {
            resetItemUse();
        }
    }

    //---------------------------
    //道具使用の時の会話
    //---------------------------
    protected override void setItemTalkCommon(string strItemName)
    {
    }

    //---------------
    //フッターの矢印の設定
    //---------------
    protected override void setFooterBtnOn()
    {
        // The footer stays hidden while bEndFooterMenuLock is set. Otherwise it is shown unless a
        // zoom view is open, and in that case it is left as it is.
        if (bEndFooterMenuLock)
        {
            GC_GameManager.goFooter.SetActive(false);
        }

        else if (!GC_GameManager.bZmBgSelect)
        {
            GC_GameManager.goFooter.SetActive(true);
        }

        //フッターメニューの矢印制御
        switch (iNowBg)
        {
            // Backgrounds 2–4 and 7–13 show both arrows. Backgrounds 5, 6 and 14–16 hide them.
            case 2:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 3:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 4:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 5:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case 6:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case 7:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 8:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 9:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 10:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 11:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 12:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 13:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 14:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case 15:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case 16:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;


            // Any background not listed, including 1, leaves the arrows as they were.
            default:
                break;
        }
    }

    /// <summary>
    /// Blocks input and shows the mask, waits 2 seconds, then plays the given talk. After that it
    /// clears bEndFooterMenuLock, and it holds bTalkTimeLag for the whole delay.
    /// </summary>
    IEnumerator scTimeLagTalk(int iTalkNo)
    {
        bTalkTimeLag = true;
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.goMask.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        ctrlTalk(iTalkNo, 0, true, true);
        // The lock is cleared right after ctrlTalk starts the talk. When the talk later ends,
        // setEndTalkOption runs again and can lock it again (talk 46 does).
        bEndFooterMenuLock = false;

        bTalkTimeLag = false;
    }

    /// <summary>
    /// Destroys the question object and clears its reference. The switch on the chosen number has
    /// no action for any value.
    /// </summary>
    void anserQuesion(string[] strArrArgs)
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
    //---------------
    //ヤリスゴスボタン
    //---------------
    public IEnumerator scYarisugosu()
    {
        // Plays the footstep sound, blocks input and hides the footer and the second ad button for
        // the whole sequence, which takes about 5 seconds.
        AudioManager.instance._Play("ashi");
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.goFooter.SetActive(false);
        GC_GameManager.goAdButton2.SetActive(false);

        yield return new WaitForSeconds(1f);
        // After 1 second, "kansyu" is shown and its TweenColor is reset to its start before being
        // enabled, so it plays from the beginning each time.
        goBg.transform.Find("kansyu").gameObject.SetActive(true);
        goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().ResetToBeginning();
        goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().enabled = true;

        yield return new WaitForSeconds(2f);
        // After 2 seconds the colour tween plays in reverse. After 2 more seconds the object is
        // hidden.
        goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().PlayReverse();
        yield return new WaitForSeconds(2f);
        goBg.transform.Find("kansyu").gameObject.SetActive(false);

        GC_GameManager.goFooter.SetActive(true);
        GC_GameManager.goAllNotActive.SetActive(false);
        // Only after the animation are the footer and input restored. bYarisugosuBtn is then set
        // and setPowerRecovery is called with "1.0".
        bYarisugosuBtn = true ;
        setPowerRecovery(new string[] { "1.0" });
    }
}
