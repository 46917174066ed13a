/// <summary>
/// Runs one stage from its start to its endings. StartStg registers the stage's sounds, sets up
/// background 1 and loads the talk data, and two seconds later the title sequence starts talk 30. A
/// tap on a background collider goes to setBgCollider, which starts a numbered talk, grants an
/// item, toggles a lid sprite or moves to another background. When a talk ends, setEndTalkOption
/// picks the next event from the talk's number: a timed coroutine, a question menu, an item, a
/// popup or a move. The flags bChara1Talk, bChara2Talk and bChara3Talk are set by taps on bg14,
/// bg15 and bg16, and several background setups and fadeMoveViewOpt read them to hide exits and to
/// choose talk 36, 44 or 52 on background 18. setNextTalkOpt shows or hides scene objects at set
/// steps inside certain talks.
/// </summary>
public class Stg7 : StgBase {
    private bool bFirstTalk11;
    private bool bQuestionAllComp;
    public bool bChara1TalkComp;
    public bool bChara2TalkComp;
    public bool bChara3TalkComp;
    private bool bBg03Event;
    private bool bItem15AfterTalk;
    private bool bItem4GetAfterTalk;
    private bool bBg06DoorTalk;
    /// <summary>
    /// Set when the key is used on nankinjyou. After that, setObjOpteBg13 keeps nankinjyou hidden,
    /// and the bg13futa3 lid can be opened and closed instead of starting talk 28.
    /// </summary>
    private bool bNankinjyouOpen;

    public Stg7() {
        
    }

    protected override void AwakeStg() {
        
    }

    /// <summary>
    /// Registers every sound the stage plays by name. The three BGM entries pass true as the last
    /// argument and the sound effects pass false. The view then starts on background 1 before the
    /// talk data is loaded.
    /// </summary>
    protected override void StartStg() {
        AudioManager.instance._SetData("bgm_danger", enumSoundType.BGM, false, 1f, true);
        AudioManager.instance._SetData("bgm_main", enumSoundType.BGM, false, 1f, true);
        AudioManager.instance._SetData("bgm_title", enumSoundType.BGM, false, 1f, true);
        AudioManager.instance._SetData("kick", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("biribiri", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("spotlight", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("down", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("stone", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("boat", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("boat2", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("water", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("tokasu", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("kagi", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("futa", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("nankin", enumSoundType.SE, false, 1f, false);
        this.iNowBg = 1;
        this.setObjBaseBg1();
        this.setObjOpteBg1();
        // The header stays hidden until scShowTitle turns it back on, which it does only when
        // iChallengeStgNum is not zero.
        GC_GameManager.goHeader.SetActive(false);
        this.setCsvData();
        this.iOdokasiKakuritu = 20;
        // The coroutine is started by name. The title appears after scFirstAction's 2-second wait.
        this.StartCoroutine("scFirstAction");
    }

    /// <summary>
    /// Waits 2 seconds, then runs the title sequence for 3 seconds with title number "7", so the
    /// sprite name becomes "stagetitle07".
    /// </summary>
    private System.Collections.IEnumerator scFirstAction() {
        yield return new UnityEngine.WaitForSeconds(2f);
        this.StartCoroutine(this.scShowTitle(3f, "7"));
    }

    /// <summary>
    /// Closing the option popup starts talk 1, the same talk the bg05tana collider opens.
    /// </summary>
    protected override void closePopUpOpt() {
        this.ctrlTalk(1, 0, true, true);
    }

    /// <summary>
    /// Every time background 1 is set up, the moufu sprite is switched to "bg01_moufu_2".
    /// </summary>
    protected override void setObjOpteBg1() {
        this.goBg.transform.Find("moufu").gameObject.GetComponent<UISprite>().spriteName = "bg01_moufu_2";
    }

    protected override void setObjOpteBg2() {
        this.goBg.transform.Find("toBg04").gameObject.SetActive(true);
    }

    /// <summary>
    /// Once any of the three character flags is set, background 3 hides both toBg06 and toBg05.
    /// With no flag set, the exits are not touched.
    /// </summary>
    protected override void setObjOpteBg3() {
        if (this.bChara1Talk || this.bChara2Talk || this.bChara3Talk) {
            this.goBg.transform.Find("toBg06").gameObject.SetActive(false);
            this.goBg.transform.Find("toBg05").gameObject.SetActive(false);
        }
    }

    protected override void setObjOpteBg4() {
        
    }

    protected override void setObjOpteBg5() {
        
    }

    /// <summary>
    /// With any character flag set, background 6 clears the tobira sprite name and hides toBg03, so
    /// toBg03 is not offered as a way out of background 6.
    /// </summary>
    protected override void setObjOpteBg6() {
        if (this.bChara1Talk || this.bChara2Talk || this.bChara3Talk) {
            this.goBg.transform.Find("tobira").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
            this.goBg.transform.Find("toBg03").gameObject.SetActive(false);
        }
    }

    protected override void setObjOpteBg7() {
        this.goBg.transform.Find("toBg08").gameObject.SetActive(true);
    }

    /// <summary>
    /// Calls setBGM only when bgm_main is not already playing, so entering backgrounds 9, 10 or 11
    /// while it plays does not call it again.
    /// </summary>
    protected override void setObjOpteBg9() {
        if (!AudioManager.instance.isPlaySound("bgm_main")) {
            this.setBGM("bgm_main");
        }
    }

    protected override void setObjOpteBg10() {
        if (!AudioManager.instance.isPlaySound("bgm_main")) {
            this.setBGM("bgm_main");
        }
    }

    protected override void setObjOpteBg11() {
        if (!AudioManager.instance.isPlaySound("bgm_main")) {
            this.setBGM("bgm_main");
        }
    }

    /// <summary>
    /// Each setup of background 13 resets all three lid flags, so the next tap on each lid takes
    /// its opening branch. nankinjyou is shown when item18 or item19 has not been taken. Because
    /// the bNankinjyouOpen check runs last, it still hides nankinjyou in every case once the lock
    /// has been opened.
    /// </summary>
    protected override void setObjOpteBg13() {
        this.bFuta1Open = false;
        this.bFuta2Open = false;
        this.bFuta3Open = false;
        if (!this.bItem18Get) {
            this.goBg.transform.Find("nankinjyou").gameObject.SetActive(true);
        }
        if (!this.bItem19Get) {
            this.goBg.transform.Find("nankinjyou").gameObject.SetActive(true);
        }
        if (this.bNankinjyouOpen) {
            this.goBg.transform.Find("nankinjyou").gameObject.SetActive(false);
        }
    }

    protected override void setObjOpteBg16() {
        
    }

    /// <summary>
    /// strArrArgs[0] holds the number of the talk that just ended, and scAutoFadeMoveTalk gets the
    /// same arguments before the switch. After the switch, an unlocked still is destroyed, the
    /// full-body image is hidden and the footer is refreshed. setMaskOn clears the mask only when
    /// bEndFooterMenuLock is false, so the cases that set the lock leave input masked until their
    /// follow-up event runs.
    /// </summary>
    protected override void setEndTalkOption(string[] strArrArg) {
        this.StartCoroutine("scAutoFadeMoveTalk", strArrArg);
        switch (strArrArg[0].ToString()) {
            // Talk 15 is started by scFadeMoveViewOpt on background 5. Its end locks the footer,
            // drops the mask and moves to background 3.
            case "15": {
                this.bEndFooterMenuLock = true;
                GC_GameManager.goMask.SetActive(false);
                this.fadeMoveView(new string[] {
                    "3"
                });
                break;
            }
            // Talks 32, 40 and 48 each hide kansyu and Bg03tobira when they end. This leaves the
            // same state as step 9 of those talks in setNextTalkOpt.
            case "32": {
                this.goBg.transform.Find("kansyu").gameObject.SetActive(false);
                this.goBg.transform.Find("Bg03tobira").gameObject.SetActive(false);
                break;
            }
            // Talks 33, 41 and 49 each chain to the next talk number through scWaterAttack. For
            // example, the end of talk 33 starts scWaterAttack(34), which begins talk 34 after 2
            // seconds.
            case "33": {
                this.bEndFooterMenuLock = true;
                this.StartCoroutine("scWaterAttack", 34);
                break;
            }
            // Talks 35, 43 and 51 unlock the footer and move to background 6 with bNonOdokasiGimik
            // set.
            case "35": {
                this.bEndFooterMenuLock = false;
                this.bNonOdokasiGimik = true;
                this.fadeMoveView(new string[] {
                    "6"
                });
                break;
            }
            // The end of talk 38 rebuilds the gyakkou still with only gyakkou_4 visible, then
            // opens Question1-5. Ans3 appears only when the PlayerPrefs int SyoukoED is 1; a
            // missing key reads as 0, so the answer stays hidden.
            case "38": {
                UnityEngine.Object.Destroy(this.goStillEvent);
                this.goStillEvent = null;
                this.setBottomObj("Common/gyakkou", ref this.goStillEvent);
                this.goStillEvent.transform.Find("gyakkou_2").gameObject.SetActive(false);
                this.goStillEvent.transform.Find("gyakkou_3a").gameObject.SetActive(false);
                this.goStillEvent.transform.Find("gyakkou_3b").gameObject.SetActive(false);
                this.goStillEvent.transform.Find("gyakkou_4").gameObject.SetActive(true);
                this.setBottomObj("Question/Question1-5", ref this.goQuestionMenu);
                if (UnityEngine.PlayerPrefs.GetInt("SyoukoED") == 1) {
                    this.goQuestionMenu.transform.Find("Ans3").gameObject.SetActive(true);
                }
                break;
            }
            case "40": {
                this.goBg.transform.Find("kansyu").gameObject.SetActive(false);
                this.goBg.transform.Find("Bg03tobira").gameObject.SetActive(false);
                break;
            }
            case "41": {
                this.bEndFooterMenuLock = true;
                this.StartCoroutine("scWaterAttack", 42);
                break;
            }
            case "43": {
                this.bEndFooterMenuLock = false;
                this.bNonOdokasiGimik = true;
                this.fadeMoveView(new string[] {
                    "6"
                });
                break;
            }
            // Opens Question1-6 after talk 46. Ans3 appears only when NatukiED is stored as 1.
            case "46": {
                this.setBottomObj("Question/Question1-6", ref this.goQuestionMenu);
                if (UnityEngine.PlayerPrefs.GetInt("NatukiED") == 1) {
                    this.goQuestionMenu.transform.Find("Ans3").gameObject.SetActive(true);
                }
                break;
            }
            case "48": {
                this.goBg.transform.Find("kansyu").gameObject.SetActive(false);
                this.goBg.transform.Find("Bg03tobira").gameObject.SetActive(false);
                break;
            }
            case "49": {
                this.bEndFooterMenuLock = true;
                this.StartCoroutine("scWaterAttack", 50);
                break;
            }
            case "51": {
                this.bEndFooterMenuLock = false;
                this.bNonOdokasiGimik = true;
                this.fadeMoveView(new string[] {
                    "6"
                });
                break;
            }
            // The end of talk 54 fades in the boat through scBoatFuwato, which starts talk 55 one
            // second later.
            case "54": {
                this.bEndFooterMenuLock = true;
                this.StartCoroutine("scBoatFuwato");
                break;
            }
            // The end of talk 55 opens Question1-7. Ans3 appears only when KatoreaED is 1.
            case "55": {
                this.setBottomObj("Question/Question1-7", ref this.goQuestionMenu);
                if (UnityEngine.PlayerPrefs.GetInt("KatoreaED") == 1) {
                    this.goQuestionMenu.transform.Find("Ans3").gameObject.SetActive(true);
                }
                break;
            }
            // Talk 57 is the item19 pickup talk. Its end grants item18 only if item18 is not yet
            // held, and the footer is locked only in that branch.
            case "57": {
                if (!this.bItem18Get) {
                    this.bEndFooterMenuLock = true;
                    this.ctrlGetItem(new string[] {
                        "item18"
                    });
                }
                break;
            }
            // Talk 58 is started by setGameOverTalk. If scLotteryGimmik(2) returns 0, the continue
            // popup opens; any other result opens the game-over popup.
            case "58": {
                this.bEndFooterMenuLock = true;
                if (this.scLotteryGimmik(2) == 0) {
                    this.StartCoroutine("setPopUp", "continue");
                } else {
                    this.StartCoroutine("setPopUp", "GameOver");
                }
                break;
            }
            // Talk 59 is started by scOdokasiGimikOpt, and its end starts the scOdokasiGimikEnd
            // coroutine. Talk 60 is started by scOdokasiGimikEndOpt, and its end starts
            // scAdViewPanel.
            case "59": {
                this.bEndFooterMenuLock = true;
                this.StartCoroutine("scOdokasiGimikEnd");
                break;
            }
            case "60": {
                this.bEndFooterMenuLock = true;
                this.StartCoroutine("scAdViewPanel");
                break;
            }
            // The katorea collider hides katorea before it starts talk 62 when item 19 is used on
            // it. The end of the talk shows katorea again.
            case "62": {
                this.goBg.transform.Find("katorea").gameObject.SetActive(true);
                break;
            }
        }
        // A still marked with bStillLock survives the end of the talk. Any other still is
        // destroyed.
        if (this.goStill != null && !this.bStillLock) {
            UnityEngine.Object.Destroy(this.goStill);
            this.goStill = null;
        }
        if (GC_GameManager.goFullBody.activeSelf) {
            GC_GameManager.goFullBody.SetActive(false);
        }
        this.setFooterBtnOn();
        this.setFooterBtnParamOpt();
        this.setMaskOn();
    }

    /// <summary>
    /// Enables the boat's TweenAlpha, waits 1 second for the fade, then starts talk 55.
    /// </summary>
    private System.Collections.IEnumerator scBoatFuwato() {
        this.goBg.transform.Find("boat").gameObject.GetComponent<TweenAlpha>().enabled = true;
        yield return new UnityEngine.WaitForSeconds(1f);
        this.ctrlTalk(55, 0, true, true);
        yield break;
    }

    /// <summary>
    /// Plays biribiri and shows kuwagatabiribiri for 3 seconds, then hides it and starts talk 35.
    /// </summary>
    private System.Collections.IEnumerator scWaterBiribiri() {
        AudioManager.instance._Play("biribiri");
        this.goBg.transform.Find("kuwagatabiribiri").gameObject.SetActive(true);
        yield return new UnityEngine.WaitForSeconds(3f);
        this.goBg.transform.Find("kuwagatabiribiri").gameObject.SetActive(false);
        this.ctrlTalk(35, 0, true, true);
        yield break;
    }

    /// <summary>
    /// Plays kick and then water, and shows jyaguti and mizutamari, which stay visible afterwards.
    /// After 2 seconds it starts the talk whose number was passed in, for example 34 from the end
    /// of talk 33.
    /// </summary>
    private System.Collections.IEnumerator scWaterAttack(int iTalkNo) {
        AudioManager.instance._Play("kick");
        this.goBg.transform.Find("jyaguti").gameObject.SetActive(true);
        this.goBg.transform.Find("mizutamari").gameObject.SetActive(true);
        AudioManager.instance._Play("water");
        yield return new UnityEngine.WaitForSeconds(2f);
        this.ctrlTalk(iTalkNo, 0, true, true);
        yield break;
    }

    /// <summary>
    /// Wires the Ans1 button of the open question menu according to the current background.
    /// Background 14 leads to talk 31, background 15 to talk 39, and background 16 to showKatorea.
    /// On any other background, Ans1 is left as the prefab set it.
    /// </summary>
    protected override void setAnswerBtn() {
        this.goTmp = this.goQuestionMenu.transform.Find("Ans1").gameObject;
        if (this.iNowBg == 14) {
            MyLib.MyMethod.setBm(ref this.goTmp, "clickAns", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] {
                "31"
            }, false);
            return;
        }
        if (this.iNowBg == 15) {
            MyLib.MyMethod.setBm(ref this.goTmp, "clickAns", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] {
                "39"
            }, false);
            return;
        }
        if (this.iNowBg == 16) {
            MyLib.MyMethod.setBm(ref this.goTmp, "showKatorea", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[0], false);
        }
    }

    /// <summary>
    /// Closes the question menu and shows katorea. From then on, taps on bg16 are ignored because
    /// its case checks whether katorea is active.
    /// </summary>
    private void showKatorea() {
        UnityEngine.Object.Destroy(this.goQuestionMenu);
        this.goQuestionMenu = null;
        this.goBg.transform.Find("katorea").gameObject.SetActive(true);
    }

    /// <summary>
    /// The goAllNotActive blocker is raised only while the menu is destroyed. The talk number comes
    /// from strArrArgs[0], so "31" starts talk 31, and a non-numeric value makes int.Parse throw.
    /// </summary>
    private void clickAns(string[] strArrArgs) {
        AudioManager.instance._Play("button");
        GC_GameManager.goAllNotActive.SetActive(true);
        UnityEngine.Object.Destroy(this.goQuestionMenu);
        this.goQuestionMenu = null;
        GC_GameManager.goAllNotActive.SetActive(false);
        this.ctrlTalk(int.Parse(strArrArgs[0]), 0, true, true);
    }

    /// <summary>
    /// Hides the ad button if it is showing, then starts talk 58, whose end picks the continue or
    /// game-over popup.
    /// </summary>
    protected override void setGameOverTalk() {
        if (GC_GameManager.goAdButton.activeSelf) {
            GC_GameManager.goAdButton.SetActive(false);
        }
        this.ctrlTalk(58, 0, true, true);
    }

    protected override void scOdokasiGimikOpt() {
        this.ctrlTalk(59, 0, true, true);
    }

    protected override void scOdokasiGimikEndOpt() {
        this.ctrlTalk(60, 0, true, true);
    }

    /// <summary>
    /// Runs after a fade move and branches on the destination background. On background 18, the
    /// flags are tested in the order 1, 2, 3, and the first one set wins. For example, after a tap
    /// on bg15 sets only bChara2Talk, going through Bg06tobira to background 18 locks the footer
    /// and starts talk 44 two seconds later. On background 6, only bChara1Talk or bChara2Talk hides
    /// toBg03 here.
    /// </summary>
    protected override void fadeMoveViewOpt() {
        if (this.iNowBg == 5) {
            this.StartCoroutine("scFadeMoveViewOpt");
            return;
        }
        if (this.iNowBg == 6 && (this.bChara1Talk || this.bChara2Talk)) {
            this.goBg.transform.Find("toBg03").gameObject.SetActive(false);
            return;
        }
        if (this.iNowBg == 18 && this.bChara1Talk) {
            this.bEndFooterMenuLock = true;
            this.StartCoroutine("scTimeLagTalk", 36);
            return;
        }
        if (this.iNowBg == 18 && this.bChara2Talk) {
            this.bEndFooterMenuLock = true;
            this.StartCoroutine("scTimeLagTalk", 44);
            return;
        }
        if (this.iNowBg == 18 && this.bChara3Talk) {
            this.bEndFooterMenuLock = true;
            this.StartCoroutine("scTimeLagTalk", 52);
        }
    }

    /// <summary>
    /// Waits 1 second after arriving on background 5, drops the mask, hides toBg03 and starts talk
    /// 15. The end of talk 15 moves on to background 3.
    /// </summary>
    private System.Collections.IEnumerator scFadeMoveViewOpt() {
        yield return new UnityEngine.WaitForSeconds(1f);
        GC_GameManager.goMask.SetActive(false);
        this.goBg.transform.Find("toBg03").gameObject.SetActive(false);
        this.ctrlTalk(15, 0, true, true);
        yield break;
    }

    /// <summary>
    /// Public entry that starts scYarisugosu by name.
    /// </summary>
    public void setYarisugosu() {
        this.StartCoroutine("scYarisugosu");
    }

    /// <summary>
    /// Leaves the mask in place while the footer lock is set, so a locked follow-up event keeps
    /// input blocked.
    /// </summary>
    private void setMaskOn() {
        if (!this.bEndFooterMenuLock) {
            GC_GameManager.goMask.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the title sprite "stagetitle0" plus the given number for fInterval seconds, then waits
    /// 2 more seconds before starting bgm_main. The native ad is shown unless bkakinNoAd is set.
    /// The header and item box return only when iChallengeStgNum is not zero. Input is unblocked
    /// before talk 30 begins.
    /// </summary>
    protected override System.Collections.IEnumerator scShowTitle(float fInterval, string strStgTitleNum) {
        AudioManager.instance._Play("subtitle");
        GC_GameManager.goStgTitle.SetActive(true);
        GC_GameManager.goStgTitleBar.SetActive(true);
        GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle0" + strStgTitleNum;
        yield return new UnityEngine.WaitForSeconds(fInterval);
        GC_GameManager.goStgTitle.SetActive(false);
        yield return new UnityEngine.WaitForSeconds(2f);
        this.setBGM("bgm_main");
        if (!AppManager.instance.bkakinNoAd) {
            GC_GameManager.goNativeAd.SetActive(true);
        }
        if (AppManager.instance.iChallengeStgNum != 0) {
            GC_GameManager.goHeader.SetActive(true);
            // The key icon is shown only when the PlayerPrefs int EDSecondKaihouShow is 1.
            if (UnityEngine.PlayerPrefs.GetInt("EDSecondKaihouShow") == 1) {
                GC_GameManager.goKey.SetActive(true);
            }
            this.setItemBox();
        }
        GC_GameManager.goAllNotActive.SetActive(false);
        this.ctrlTalk(30, 0, true, true);
        yield break;
    }

    /// <summary>
    /// strArrArgs[0] is the talk number and strArrArgs[1] is the step reached within that talk.
    /// Only the listed pairs have an effect. In talks 32, 40 and 48, step 8 shows kansyu and step 9
    /// hides kansyu and Bg03tobira. In talks 34, 42 and 50, step 2 shows kuwagatabiribiri and step
    /// 3 hides it and stops biribiri if it is playing.
    /// </summary>
    protected override void setNextTalkOpt(string[] strArrArgs) {
        string strTalkNum = strArrArgs[0].ToString();
        if (strTalkNum == "32" || strTalkNum == "48") {
            if (strArrArgs[1].ToString() == "8") {
                this.goBg.transform.Find("kansyu").gameObject.SetActive(true);
                return;
            }
            if (strArrArgs[1].ToString() == "9") {
                this.goBg.transform.Find("Bg03tobira").gameObject.SetActive(false);
                this.goBg.transform.Find("kansyu").gameObject.SetActive(false);
                return;
            }
        } else if (strTalkNum == "34" || strTalkNum == "50") {
            if (strArrArgs[1].ToString() == "2") {
                this.goBg.transform.Find("kuwagatabiribiri").gameObject.SetActive(true);
                return;
            }
            if (strArrArgs[1].ToString() == "3") {
                this.goBg.transform.Find("kuwagatabiribiri").gameObject.SetActive(false);
                if (AudioManager.instance.isPlaySound("biribiri")) {
                    AudioManager.instance._Stop(new string[] {
                        "biribiri"
                    });
                    return;
                }
                return;
            }
        } else if (strTalkNum != null) {
            if (strTalkNum == "38") {
                // Talk 38 rebuilds the gyakkou still at step 1, destroying any earlier copy first.
                // Steps 8, 9 and 12 start the TweenAlpha fades of gyakkou_3a, gyakkou_3b and
                // gyakkou_2, and step 14 shows gyakkou_4.
                if (strArrArgs[1].ToString() == "1") {
                    UnityEngine.Object.Destroy(this.goStillEvent);
                    this.goStillEvent = null;
                    this.setBottomObj("Common/gyakkou", ref this.goStillEvent);
                    return;
                }
                if (strArrArgs[1].ToString() == "8") {
                    this.goStillEvent.transform.Find("gyakkou_3a").gameObject.GetComponent<TweenAlpha>().enabled = true;
                    return;
                }
                if (strArrArgs[1].ToString() == "9") {
                    this.goStillEvent.transform.Find("gyakkou_3b").gameObject.GetComponent<TweenAlpha>().enabled = true;
                    return;
                }
                if (strArrArgs[1].ToString() == "12") {
                    this.goStillEvent.transform.Find("gyakkou_2").gameObject.GetComponent<TweenAlpha>().enabled = true;
                    return;
                }
                if (strArrArgs[1].ToString() == "14") {
                    this.goStillEvent.transform.Find("gyakkou_4").gameObject.SetActive(true);
                    return;
                }
            } else if (strTalkNum == "40") {
                if (strArrArgs[1].ToString() == "8") {
                    this.goBg.transform.Find("kansyu").gameObject.SetActive(true);
                    return;
                }
                if (strArrArgs[1].ToString() == "9") {
                    this.goBg.transform.Find("Bg03tobira").gameObject.SetActive(false);
                    this.goBg.transform.Find("kansyu").gameObject.SetActive(false);
                    return;
                }
            } else if (strTalkNum == "42") {
                if (strArrArgs[1].ToString() == "2") {
                    this.goBg.transform.Find("kuwagatabiribiri").gameObject.SetActive(true);
                    return;
                }
                if (strArrArgs[1].ToString() == "3") {
                    this.goBg.transform.Find("kuwagatabiribiri").gameObject.SetActive(false);
                    if (AudioManager.instance.isPlaySound("biribiri")) {
                        AudioManager.instance._Stop(new string[] {
                            "biribiri"
                        });
                        return;
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Every tap is ignored while bTalkingFlg is set. strArrArgs[0] is the collider's name. Most
    /// cases play the button sound and start one fixed description talk. Names whose cases are
    /// empty do nothing except the item-selection reset after the switch, which runs for every
    /// name.
    /// </summary>
    protected override void setBgCollider(string[] strArrArgs) {
        if (!this.bTalkingFlg) {
            switch (strArrArgs[0].ToString()) {
                // Grants item14 with no check in this method on whether it is already held.
                case "water": {
                    this.ctrlGetItem(new string[] {
                        "item14"
                    });
                    break;
                }
                case "tetugousi": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(26, 0, true, true);
                    break;
                }
                case "event_tetugoushi_3": {
                    break;
                }
                case "bed": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(23, 0, true, true);
                    break;
                }
                // Opens the Zm_kagami zoom view with bis shown and buriki and jibun hidden, so the
                // only active target is bis, which starts talk 22.
                case "kagami": {
                    AudioManager.instance._Play("button");
                    this.setBgZm("Zm_kagami");
                    this.goZmBg.transform.Find("biscol/bis").gameObject.SetActive(true);
                    this.goZmBg.transform.Find("buriki").gameObject.SetActive(false);
                    this.goZmBg.transform.Find("jibun").gameObject.SetActive(false);
                    break;
                }
                case "Zm_kagami": {
                    break;
                }
                case "mado": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(24, 0, true, true);
                    break;
                }
                case "benki": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(25, 0, true, true);
                    break;
                }
                case "moufu": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(16, 0, true, true);
                    break;
                }
                case "jibun": {
                    break;
                }
                case "bis": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(22, 0, true, true);
                    break;
                }
                // Opens Question1-4 and sets exactly one of the three character flags. The bg15
                // and bg16 cases do the same for their own flags, so the last of these colliders
                // tapped decides the exits and the talk on background 18.
                case "bg14": {
                    this.setQuiestion("Question1-4");
                    this.bChara1Talk = true;
                    this.bChara2Talk = false;
                    this.bChara3Talk = false;
                    break;
                }
                case "bg15": {
                    this.setQuiestion("Question1-4");
                    this.bChara1Talk = false;
                    this.bChara2Talk = true;
                    this.bChara3Talk = false;
                    break;
                }
                // Once katorea is showing, taps on bg16 do nothing so that katorea receives them.
                case "bg16": {
                    if (this.goBg.transform.Find("katorea").gameObject.activeSelf) {
                        break;
                    }
                    this.setQuiestion("Question1-4");
                    this.bChara1Talk = false;
                    this.bChara2Talk = false;
                    this.bChara3Talk = true;
                    break;
                }
                // strSelectItemName holds the item number without the "item" prefix. Using "18"
                // removes item18, refreshes the item box and starts ending 10. Using "19" hides
                // katorea and starts talk 62, whose end shows katorea again. Any other tap hides
                // katorea and starts talk 47.
                case "katorea": {
                    if (this.strSelectItemName == "18") {
                        this.listStrItem.Remove("item18");
                        this.setItemBox();
                        this.StartCoroutine("scGoToEnding", 10);
                        break;
                    }
                    if (this.strSelectItemName == "19") {
                        this.goBg.transform.Find("katorea").gameObject.SetActive(false);
                        this.ctrlTalk(62, 0, true, true);
                        break;
                    }
                    this.goBg.transform.Find("katorea").gameObject.SetActive(false);
                    this.ctrlTalk(47, 0, true, true);
                    break;
                }
                // Hides sebasutyan when item 19 is used on it. Any other tap does nothing.
                case "sebasutyan": {
                    if (this.strSelectItemName == "19") {
                        this.goBg.transform.Find("sebasutyan").gameObject.SetActive(false);
                    }
                    break;
                }
                case "eri": {
                    break;
                }
                case "honou": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(27, 0, true, true);
                    break;
                }
                case "kaidan": {
                    break;
                }
                case "kabe": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(17, 0, true, true);
                    break;
                }
                // Leads to background 18 only after one of the character flags has been set. Until
                // then, the tap does nothing.
                case "Bg06tobira": {
                    if (this.bChara1Talk || this.bChara2Talk || this.bChara3Talk) {
                        this.bNonOdokasiGimik = true;
                        this.fadeMoveView(new string[] {
                            "18"
                        });
                    }
                    break;
                }
                case "Bg06kabe": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(21, 0, true, true);
                    break;
                }
                case "neko": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(19, 0, true, true);
                    break;
                }
                case "Bg04tenjyou": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(18, 0, true, true);
                    break;
                }
                case "taru": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(61, 0, true, true);
                    break;
                }
                case "tyoutyonosu": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(6, 0, true, true);
                    break;
                }
                case "Bg10oku": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(7, 0, true, true);
                    break;
                }
                case "syanderia": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(8, 0, true, true);
                    break;
                }
                case "bg11isi": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(9, 0, true, true);
                    break;
                }
                case "Bg12door": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(10, 0, true, true);
                    break;
                }
                case "syoukaykuro": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(11, 0, true, true);
                    break;
                }
                case "tyosui": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(12, 0, true, true);
                    break;
                }
                case "haisuikou": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(13, 0, true, true);
                    break;
                }
                // Toggles lid 1 between its two sprites. When it opens, kakusiItem is shown at
                // depth 3 only if EDKaihouShow is 1, bArchiveItem3b is false and character 5 of
                // the ArchiveItem string is "0". The Substring call runs only when the first two
                // conditions pass, and it throws if the stored string is shorter than 6
                // characters. Closing hides kakusiItem and puts its depth back to 2.
                case "bg13futa1": {
                    AudioManager.instance._Play("futa");
                    if (!this.bFuta1Open) {
                        this.goBg.transform.Find("syoukaykuro/futa1").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa1_2";
                        this.bFuta1Open = true;
                        string strArchiveItem = UnityEngine.PlayerPrefs.GetString("ArchiveItem");
                        if (UnityEngine.PlayerPrefs.GetInt("EDKaihouShow") == 1 && !this.bArchiveItem3b && strArchiveItem.Substring(5, 1) == "0") {
                            this.goBg.transform.Find("kakusiItem").gameObject.SetActive(true);
                            this.goBg.transform.Find("kakusiItem").gameObject.GetComponent<UISprite>().depth = 3;
                        }
                        break;
                    }
                    this.goBg.transform.Find("kakusiItem").gameObject.SetActive(false);
                    this.goBg.transform.Find("kakusiItem").gameObject.GetComponent<UISprite>().depth = 2;
                    this.goBg.transform.Find("syoukaykuro/futa1").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa1_1";
                    this.bFuta1Open = false;
                    break;
                }
                // Toggles lid 2 between its two sprites. Nothing else depends on it in this class.
                case "bg13futa2": {
                    AudioManager.instance._Play("futa");
                    if (!this.bFuta2Open) {
                        this.goBg.transform.Find("syoukaykuro/futa2").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa2_2";
                        this.bFuta2Open = true;
                        break;
                    }
                    this.goBg.transform.Find("syoukaykuro/futa2").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa2_1";
                    this.bFuta2Open = false;
                    break;
                }
                // Lid 3 opens only after nankinjyou has been unlocked. Opening it shows supana
                // unless item19 is already held. Closing it hides supana if that object exists and
                // is active. Before the unlock, the tap starts talk 28 instead.
                case "bg13futa3": {
                    if (this.bNankinjyouOpen && !this.bFuta3Open) {
                        this.bFuta3Open = true;
                        AudioManager.instance._Play("futa");
                        this.goBg.transform.Find("syoukaykuro/futa3").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa3_2";
                        if (!this.bItem19Get) {
                            this.goBg.transform.Find("syoukaykuro/supana").gameObject.SetActive(true);
                        }
                    } else {
                        if (this.bNankinjyouOpen && this.bFuta3Open) {
                            this.bFuta3Open = false;
                            AudioManager.instance._Play("futa");
                            this.goBg.transform.Find("syoukaykuro/futa3").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa3_1";
                            if (this.goBg.transform.Find("syoukaykuro/supana") != null && this.goBg.transform.Find("syoukaykuro/supana").gameObject.activeSelf) {
                                this.goBg.transform.Find("syoukaykuro/supana").gameObject.SetActive(false);
                            }
                        } else {
                            AudioManager.instance._Play("button");
                            this.ctrlTalk(28, 0, true, true);
                        }
                    }
                    break;
                }
                case "mizo": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(14, 0, true, true);
                    break;
                }
                case "buki": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(38, 0, true, true);
                    break;
                }
                case "bg14move": {
                    this.fadeMoveView(new string[] {
                        "14"
                    });
                    break;
                }
                case "bg15move": {
                    this.fadeMoveView(new string[] {
                        "15"
                    });
                    break;
                }
                case "bg16move": {
                    this.fadeMoveView(new string[] {
                        "16"
                    });
                    break;
                }
                case "bg05tana": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(1, 0, true, true);
                    break;
                }
                case "suihanki": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(2, 0, true, true);
                    break;
                }
                case "paipu": {
                    AudioManager.instance._Play("button");
                    this.ctrlTalk(3, 0, true, true);
                    break;
                }
                // Grants item19, whose pickup talk 57 in turn grants item18 if item18 is missing.
                case "supana": {
                    this.ctrlGetItem(new string[] {
                        "item19"
                    });
                    break;
                }
                // Opens only while bKeyActive is set. The open state is recorded, the lock is
                // hidden, the key icon is reset to "key1" and the key is deselected, so the key
                // has to be selected again before it can be used. Without the key, the tap starts
                // talk 29.
                case "nankinjyou": {
                    if (this.bKeyActive) {
                        this.bNankinjyouOpen = true;
                        this.setSE("nankin");
                        this.goBg.transform.Find("nankinjyou").gameObject.SetActive(false);
                        GC_GameManager.goKey.GetComponent<UISprite>().spriteName = "key1";
                        this.bKeyActive = false;
                    } else {
                        AudioManager.instance._Play("button");
                        this.ctrlTalk(29, 0, true, true);
                    }
                    break;
                }
            }
            // Clears any pending item selection after every handled tap, whether or not that tap
            // used the item.
            if (GC_GameManager.bItemSelect) {
                this.resetItemUse();
            }
        }
    }

    /// <summary>
    /// item18 starts talk 56 and item19 starts talk 57, both with the third argument false. Any
    /// other name, including the item17 passed from setItemGousei, starts nothing here.
    /// </summary>
    protected override void setItemTalkCommon(string strItemName) {
        if (strItemName != null) {
            if (!(strItemName == "item18")) {
                if (strItemName == "item19") {
                    this.ctrlTalk(57, 0, false, true);
                }
            } else {
                this.ctrlTalk(56, 0, false, true);
            }
        }
    }

    /// <summary>
    /// The footer is hidden while the lock is set. Otherwise it is shown, unless a zoom view is
    /// selected, in which case it is left as it is. The arrows are on for backgrounds 2–4 and 7–13
    /// and off for 5, 6 and 14–16. Backgrounds 1, 18 and any others leave them unchanged.
    /// </summary>
    protected override void setFooterBtnOn() {
        if (this.bEndFooterMenuLock) {
            GC_GameManager.goFooter.SetActive(false);
        } else if (!GC_GameManager.bZmBgSelect) {
            GC_GameManager.goFooter.SetActive(true);
        }
        switch (this.iNowBg) {
            case 2: {
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            }
            case 3: {
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            }
            case 4: {
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            }
            case 5: {
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            }
            case 6: {
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            }
            case 7: {
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            }
            case 8: {
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            }
            case 9: {
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            }
            case 10: {
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            }
            case 11: {
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            }
            case 12: {
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            }
            case 13: {
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            }
            case 14: {
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            }
            case 15: {
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            }
            case 16: {
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            }
        }
    }

    /// <summary>
    /// Combines the held item (strSelectItemName, a bare number) with the tapped target
    /// (strArrArgs[0]). Only item14 with item16, in either order, produces anything: both are
    /// removed, item17 is added, the selection flags are cleared, item17 is shown in the zoom view
    /// and bItem17Get is set. For example, holding "16" and tapping 14 destroys
    /// "ZmItem_item14(Clone)". Every other pair only clears the selection, and an empty selection
    /// does nothing at all.
    /// </summary>
    protected override void setItemGousei(string[] strArrArgs) {
        if (this.strSelectItemName != null && !(this.strSelectItemName == string.Empty)) {
            MyLib.MyMethod.setOffTag("ItemSelect");
            string strItemName = "item" + strArrArgs[0].ToString();
            if (strItemName != null) {
                if (!(strItemName == "item16")) {
                    if (strItemName == "item14") {
                        if (this.strSelectItemName == "16") {
                            AudioManager.instance._Play("item");
                            MyLib.MyMethod.setDestroyTag("ItemIcon");
                            UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("ZmItem_item14(Clone)"));
                            this.listStrItem.Add("item17");
                            this.listStrItem.Remove("item16");
                            this.listStrItem.Remove("item14");
                            this.setItemBox();
                            GC_GameManager.bZmItemSelect = false;
                            GC_GameManager.bItemSelect = false;
                            this.setItemTalkCommon("item17");
                            GC_ItemManager.setZmItem("item17");
                            this.bItem17Get = true;
                        }
                    }
                } else if (this.strSelectItemName == "14") {
                    AudioManager.instance._Play("item");
                    MyLib.MyMethod.setDestroyTag("ItemIcon");
                    UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("ZmItem_item16(Clone)"));
                    this.listStrItem.Add("item17");
                    this.listStrItem.Remove("item16");
                    this.listStrItem.Remove("item14");
                    this.setItemBox();
                    GC_GameManager.bZmItemSelect = false;
                    GC_GameManager.bItemSelect = false;
                    this.setItemTalkCommon("item17");
                    GC_ItemManager.setZmItem("item17");
                    this.bItem17Get = true;
                }
            }
            this.strSelectItemName = string.Empty;
        }
    }

    /// <summary>
    /// Blocks input and raises the mask for 2 seconds, then starts the given talk and clears both
    /// the footer lock and bTalkTimeLag. goAllNotActive is not lowered in this method.
    /// </summary>
    private System.Collections.IEnumerator scTimeLagTalk(int iTalkNo) {
        this.bTalkTimeLag = true;
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.goMask.SetActive(true);
        yield return new UnityEngine.WaitForSeconds(2f);
        this.ctrlTalk(iTalkNo, 0, true, true);
        this.bEndFooterMenuLock = false;
        this.bTalkTimeLag = false;
        yield break;
    }

    /// <summary>
    /// Destroys goQuestion, which is a separate field from goQuestionMenu.
    /// </summary>
    private void anserQuesion(string[] strArrArgs) {
        UnityEngine.Object.Destroy(this.goQuestion);
        this.goQuestion = null;
    }

    /// <summary>
    /// Takes about 5 seconds with input blocked and the footer and second ad button hidden.
    /// kansyu's TweenColor is reset and played forward for 2 seconds, then played in reverse for 2
    /// seconds, and kansyu is hidden again. At the end, bYarisugosuBtn is set and setPowerRecovery
    /// receives "1.0".
    /// </summary>
    public System.Collections.IEnumerator scYarisugosu() {
        AudioManager.instance._Play("ashi");
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.goFooter.SetActive(false);
        GC_GameManager.goAdButton2.SetActive(false);
        yield return new UnityEngine.WaitForSeconds(1f);
        this.goBg.transform.Find("kansyu").gameObject.SetActive(true);
        this.goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().ResetToBeginning();
        this.goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().enabled = true;
        yield return new UnityEngine.WaitForSeconds(2f);
        this.goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().PlayReverse();
        yield return new UnityEngine.WaitForSeconds(2f);
        this.goBg.transform.Find("kansyu").gameObject.SetActive(false);
        GC_GameManager.goFooter.SetActive(true);
        GC_GameManager.goAllNotActive.SetActive(false);
        this.bYarisugosuBtn = true;
        this.setPowerRecovery(new string[] {
            "1.0"
        });
        yield break;
    }

    /// <summary>
    /// Clearing all three flags means later setups of backgrounds 3 and 6 stop hiding their exits,
    /// and Bg06tobira stops leading to background 18.
    /// </summary>
    private void cancelQuestion() {
        this.bChara1Talk = false;
        this.bChara2Talk = false;
        this.bChara3Talk = false;
        UnityEngine.Object.Destroy(this.goQuestionMenu);
        this.goQuestionMenu = null;
    }

    /// <summary>
    /// Closes the question menu and starts the ending whose number is parsed from strArrArgs[0]. A
    /// non-numeric value makes int.Parse throw before the ending starts.
    /// </summary>
    private void setGoToEnding(string[] strArrArgs) {
        UnityEngine.Object.Destroy(this.goQuestionMenu);
        this.goQuestionMenu = null;
        this.StartCoroutine("scGoToEnding", int.Parse(strArrArgs[0]));
    }
}
