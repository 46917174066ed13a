/*
 * Runs the second stage: it registers the stage's sounds, sets up background 1, shows the stage
 * title, and then moves play forward through numbered talks chosen by ctrlTalk. Taps on background
 * colliders go through setBgCollider, and item picks in zoom views go through setItemAction and
 * setItemGousei; each looks at the private progress flags together with the base fields
 * (bItemNGet, listStrItem, strSelectItemName, goSelectItem) to pick the next talk. When a talk
 * ends, setEndTalkOption applies that talk's effects, such as granting items, offering the branch
 * button, or opening the result or game-over screen, and then refreshes the footer and the mask.
 * The branch button calls setBunki, and two tap coroutines count animations up to five before they
 * unlock their step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MyLib;

/// <summary>
/// Overrides StgBase hooks for this stage; progress lives in the flags and counters below, which
/// the tap, zoom and talk-end handlers read to choose talk numbers.
/// </summary>
public class Stg2 : StgBase
{

    //変数
    private bool bGikoGikoTalkOne;
    /// <summary>
    /// Set by the second item9 use (talk 13), which also removes item9; it unlocks the first bis
    /// talk (14).
    /// </summary>
    private bool bGikoGikoTalkTwo;
    /// <summary>
    /// Set after talk 14; from then on, tapping bis rotates it until item1 is obtained.
    /// </summary>
    private bool bFirstBisTalk;
    /// <summary>
    /// Lets talk 11 follow the end of talk 10 only the first time.
    /// </summary>
    private bool bWireTalk;
    private bool bFirstKaiten;
    /// <summary>
    /// Raised once per bis rotation in scBisKaiten; item1 is granted when it reaches exactly 5.
    /// </summary>
    private int iKaitenCount;
    /// <summary>
    /// Raised once per bar animation in scTetugousiTap; the bars disappear and talk 31 plays when
    /// it reaches exactly 5.
    /// </summary>
    private int iTetugousiCount;
    /// <summary>
    /// Set when item1 is put back into bis during the branch; it makes bis show again in the mirror
    /// zoom, and together with bHideItem2 it selects the door path in setBunki.
    /// </summary>
    private bool bHideItem;
    /// <summary>
    /// Set when item4 is placed in benki during the branch.
    /// </summary>
    private bool bHideItem2;
    /// <summary>
    /// Set when item4 is placed in benki on the later pass; after that, tapping tetugousi opens the
    /// event_tetugoushi_3 zoom.
    /// </summary>
    private bool bHideItem3;
    /// <summary>
    /// True while the branch button is offered (from the end of talk 19 until setBunki); the
    /// background, zoom-close and tap handlers read it.
    /// </summary>
    private bool bBunkiStart;
    /// <summary>
    /// Lets talk 23 follow the end of talk 22 only once.
    /// </summary>
    private bool bGohanTalk;
    /// <summary>
    /// Set when item3 is used on tetugousi (talk 19); it blocks a repeat and lets gokan give item5.
    /// </summary>
    private bool bItem3Use;

    private bool bItem3Use2;
    /// <summary>
    /// The first tap in the tetugousi zoom gives talk 30; later taps run the bar animation.
    /// </summary>
    private bool bTetugousiZmFirstTap;
    /// <summary>
    /// The mirror zoom plays talk 3 the first time and talk 40 afterwards.
    /// </summary>
    private bool bFirstKagamiTalk;
    /// <summary>
    /// Set when item4 is used on tetugousi after the door path (talk 28); benki requires it before
    /// accepting item4 for the third hiding place.
    /// </summary>
    private bool bItem4Use;
    /// <summary>
    /// True while scTetugousiTap is animating, so that closeBgZoomOpt can release the input block
    /// if the zoom closes mid-animation.
    /// </summary>
    private bool bTetugousiGimik;
    /// <summary>
    /// Same role as bTetugousiGimik, for scBisKaiten.
    /// </summary>
    private bool bBisKaiten;

    /// <summary>
    /// Awake.
    /// </summary>
    protected override void AwakeStg()
    {
    }

    /// <summary>
    /// Start.
    /// </summary>
    protected override void StartStg()
    {
        // Registers every clip by name so later _Play, _Stop, isPlaySound, setSE and setBGM calls
        // can find it; the fourth argument differs only for bgm_main (0.6f against 1f).
        AudioManager.instance._SetData("bgm_danger", enumSoundType.BGM, false, 1f, true);
        AudioManager.instance._SetData("bgm_main", enumSoundType.BGM, false, 0.6f, true);
        AudioManager.instance._SetData("supon", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("katya", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("tokasu", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("wire", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("ashi", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("setudan", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("keru", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("neji", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("buriki", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("charin", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("tobira", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("kagi", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("gasa", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("saku", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("pakin", enumSoundType.SE, false, 1f, false);

        // iNowBg is also read by setFooterBtnOn to show or hide the left and right arrows;
        // background 1 is not one of its cases, so the arrows stay as they are here.
        iNowBg = 1;
        setObjBaseBg1();
        setObjOpteBg1();
        // The header stays hidden until scShowTitle, which shows it again only when
        // iChallengeStgNum is non-zero.
        GC_GameManager.goHeader.SetActive(false);
        setCsvData();
        // item8 is owned from the start; selecting it in a zoom before item6 is obtained leads to
        // talk 4 through setItemAction.
        listStrItem.Add("item8");

        // Started by its method name, so this string must match the method name scFirstAction.
        base.StartCoroutine("scFirstAction");

    }

    /// <summary>
    /// 最初のアクション。
    /// </summary>
    private IEnumerator scFirstAction()
    {
        // 2秒間無にする
        yield return new WaitForSeconds(2f);

        //ステージタイトル表示
        base.StartCoroutine(scShowTitle(3f, "2"));

    }

    /// <summary>
    /// ポップアップ全てを閉じる。
    /// </summary>
    protected override void closePopUpOpt()
    {
        // Closing the popups sends play back to talk 1, the same talk that scShowTitle opens with.
        ctrlTalk(1);
    }

    /// <summary>
    /// オプション-> Bg1のObject切り分け.
    /// </summary>
    protected override void setObjOpteBg1()
    {

        // While the branch is pending, returning to background 1 shows the branch button again;
        // setObjOpteBg2 and closeBgZoomOpt do the same.
        if (bBunkiStart)
        {
            GC_GameManager.goAdButton2.SetActive(true);
        }

        // Because && short-circuits, Substring only runs once EDKaihouShow is 1 and bArchiveItem1a
        // is not true, and then it needs a stored string of at least one character.
        var strArchiveItemA = PlayerPrefs.GetString("ArchiveItem");
        if (PlayerPrefs.GetInt("EDKaihouShow") == 1 && bArchiveItem1a != true && strArchiveItemA.Substring(0, 1) == "0")
        {
            goBg.transform.Find("kakusiItem").gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// オプション-> Bg2のObject切り分け.
    /// </summary>
    protected override void setObjOpteBg2()
    {
        // Background 2 always shows the two colliders that setBgCollider handles as water and
        // gokan.
        goBg.transform.Find("gokan").gameObject.SetActive(true);
        goBg.transform.Find("water").gameObject.SetActive(true);

        if (bBunkiStart)
        {
            GC_GameManager.goAdButton2.SetActive(true);
        }
    }

    /// <summary>
    /// 会話終了後のOption.
    /// </summary>
    protected override void setEndTalkOption(string[] strArrArg)
    {
        //各会話毎の終了時の条件...アクションが終わったフラグを総入れ替え。
        StartCoroutine("scAutoFadeMoveTalk", strArrArg);

        // strArrArg[0] is the id of the talk that just ended; scAutoFadeMoveTalk has already been
        // started for every talk before this switch.
        switch (strArrArg[0].ToString())
        {
            // Talk 4 keeps the still and the footer lock for the chained talk 6 and adds item6
            // straight to the list, not through ctrlGetItem.
            case "4":
                bEndFooterMenuLock = true;
                bStillLock = true;
                ctrlTalk(6);
                bItem6Get = true;
                listStrItem.Add("item6");
                setItemBox();
                break;
            // Takes back the item7 that setNextTalkOpt added during talk 7 with step "1".
            case "7":
                listStrItem.Remove("item7");
                setItemBox();
                break;
            // The item9 get talk is 10 (setItemTalkCommon), so the end of that talk arrives at
            // case "10" below.
            case "9":
                ctrlGetItem(new string[] { "item9" });
                break;
            case "10":

                if (!bWireTalk)
                {
                    ctrlTalk(11);
                    bWireTalk = true;
                }

                break;
            case "15":

                // Guards against granting item2 twice; the first time it also hides buriki and bis
                // in the mirror zoom, which the kagami case keeps hidden afterwards.
                if (bItem2Get)
                {
                    break;
                }

                ctrlGetItem(new string[] { "item2" });
                goZmBg.transform.Find("buriki").gameObject.SetActive(false);
                goZmBg.transform.Find("biscol/bis").gameObject.SetActive(false);

                break;
            case "19":
                // Talk 19 is the item3 use on tetugousi; its end offers the branch button, and
                // setBm receives setBunki as the method name for that button.
                GC_GameManager.goAdButton2.SetActive(true);

                MyMethod.setBm(ref GC_GameManager.goAdButton2, "setBunki", MyDT.EnumBtnTarget.SceneManager, new string[0], false);

                // While this is true, bg setup and zoom close show the button again, and the
                // mirror, benki and bis change their replies.
                bBunkiStart = true;

                break;
            case "22":

                // Talk 22 is the item5 get talk; talk 23 follows once, with the footer locked and
                // the still kept.
                if (!bGohanTalk)
                {
                    bEndFooterMenuLock = true;
                    bStillLock = true;
                    ctrlTalk(23);
                    bGohanTalk = true;
                }

                break;
            case "31":
                StartCoroutine("scGoToResult");
                break;
            case "20":
                // The footer lock stays set, so setMaskOn below leaves the mask untouched.
                StartCoroutine("setPopUp", "GameOver");
                bEndFooterMenuLock = true;
                break;
        }

        // Only cases 4 and 22 set bStillLock here, which lets the still survive into the talk they
        // chain to.
        if (goStill != null && bStillLock != true)
        {
            Destroy(goStill);
            goStill = null;
        }

        if (GC_GameManager.goFullBody.activeSelf)
        {
            GC_GameManager.goFullBody.SetActive(false);
        }

        //フッターのボタンを一時的に消す。（else条件の場合はずす）
        setFooterBtnOn();

        //フッターボタンの状態更新
        setFooterBtnParamOpt();

        //マスクをOFFに
        setMaskOn();

    }

    /// <summary>
    /// 会話中の広告ボタンを押した際の挙動.
    /// </summary>
    public void setBunki()
    {
        AudioManager.instance._Play("button");

        // Hides the button and clears bBunkiStart, so no setup or zoom-close shows it again.
        GC_GameManager.goAdButton2.SetActive(false);

        bBunkiStart = false;

        // Both hiding places must be filled (item1 in bis, item4 in benki) before the door talk 27
        // plays; this sets bYarisugosuBtn, which the later benki pick-up and the tetugousi item4
        // use need. Otherwise talk 20 plays, and its end opens GameOver.
        if (bHideItem && bHideItem2)
        {
            setSE("tobira");
            ctrlTalk(27);
            bYarisugosuBtn = true;
        }
        else
        {
            ctrlTalk(20);
        }
    }

    /// <summary>
    /// マスクのトグル
    /// </summary>
    private void setMaskOn()
    {
        // Only ever turns the mask off; when the footer is locked, the mask keeps its current
        // state.
        if (!bEndFooterMenuLock)
        {
            GC_GameManager.goMask.SetActive(false); //プレイできるボタンにする
        }
    }

    /// <summary>
    /// タイトル表示Animation.
    /// </summary>
    protected override IEnumerator scShowTitle(float fInterval, string strStgTitleNum)
    {
        AudioManager.instance._Play("subtitle");
        GC_GameManager.goStgTitle.SetActive(true);
        GC_GameManager.goStgTitleBar.SetActive(true);
        // Builds the sprite name by concatenation; for example, "2" from scFirstAction gives
        // "stagetitle02".
        GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle0" + strStgTitleNum;
        yield return new WaitForSeconds(fInterval);
        GC_GameManager.goStgTitle.SetActive(false);

        // 2秒間無にする
        yield return new WaitForSeconds(2f);

        setBGM("bgm_main");

        // The native ad is shown only when bkakinNoAd is false.
        if (!AppManager.instance.bkakinNoAd)
        {
            GC_GameManager.goNativeAd.SetActive(true);
        }

        if (AppManager.instance.iChallengeStgNum != 0)
        {
            GC_GameManager.goHeader.SetActive(true);
            setItemBox();
        }

        // Releases the full-screen input block before the first talk starts.
        GC_GameManager.goAllNotActive.SetActive(false);

        ctrlTalk(1);

    }

    /// <summary>
    /// リアルタイムOption->会話前のOption.
    /// </summary>
    protected override void setNextTalkOpt(string[] strArrArgs)
    {
        // strArrArgs[0] is the talk id and strArrArgs[1] the step within it; ids and steps without
        // a case do nothing.
        switch (strArrArgs[0].ToString())
        {
            case "7":

                // Step "1" of talk 7 adds item7 and step "2" hides the overlay; the end of talk 7
                // removes item7 again.
                if (strArrArgs[1].ToString() == "1")
                {
                    listStrItem.Add("item7");
                    setItemBox();
                }
                else if (strArrArgs[1].ToString() == "2")
                {
                    GC_GameManager.goOverRay.SetActive(false);
                }

                break;

            case "13":
                // Stops the looping clip only if it is playing, so a talk entered without it does
                // not call _Stop.
                if (strArrArgs[1].ToString() == "1" && AudioManager.instance.isPlaySound("wire"))
                {
                    AudioManager.instance._Stop("wire");
                }
                break;
            case "28":
                if (strArrArgs[1].ToString() == "1" && AudioManager.instance.isPlaySound("buriki"))
                {
                    AudioManager.instance._Stop("buriki");
                }
                break;
        }
    }

    /// <summary>
    /// Bgで当たり判定が入っているオブジェクトをタップした際の処理を決める.
    /// </summary>
    protected override void setBgCollider(string[] strArrArgs)
    {
        // strArrArgs[0] names the tapped collider, and within a case the checks run in priority
        // order; a return skips the resetItemUse at the end, so each branch that consumes an item
        // clears the selection itself.
        switch (strArrArgs[0].ToString())
        {
            case "water":
                AudioManager.instance._Play("button");
                ctrlTalk(39);
                break;
            case "gokan":
                // Once item3 has been used and item5 is not yet owned, a gokan tap gives item5
                // without the button sound.
                if (bItem3Use && !bItem5Get)
                {
                    ctrlGetItem(new string[] { "item5" });
                    return;
                }

                AudioManager.instance._Play("button");
                ctrlTalk(38);

                break;
            case "tetugousi":
                // After the third hiding place is filled, tetugousi opens its zoom instead of
                // giving a talk.
                if (bHideItem3)
                {
                    setBgZm("event_tetugoushi_3");
                    return;
                }

                // お金を消す会話の処理
                if (bYarisugosuBtn && strSelectItemName == "4" && bItem4Use != true)
                {
                    // Runs once, only after the door path, with item4 selected; it sets bItem4Use,
                    // which benki needs before it takes item4 a second time.
                    ctrlTalk(28);

                    // The same deselect sequence recurs below: hide the select marker, drop
                    // goSelectItem, clear the global flag and the selected name.
                    goSelectItem.transform.Find("select").gameObject.SetActive(false);
                    goSelectItem = null;
                    GC_GameManager.bItemSelect = false;

                    bItem4Use = true;
                    strSelectItemName = string.Empty;
                    return;
                }

                // item3 works here only before the door path and only once; the end of talk 19
                // offers the branch button.
                if (strSelectItemName == "3" && bYarisugosuBtn != true && bItem3Use != true)
                {

                    ctrlTalk(19);

                    //アイテム使用時の制御
                    goSelectItem.transform.Find("select").gameObject.SetActive(false);
                    goSelectItem = null;
                    GC_GameManager.bItemSelect = false;
                    strSelectItemName = string.Empty;

                    bItem3Use = true;

                    return;
                }

                // ぎこぎこシーン1
                if (strSelectItemName == "9" && bGikoGikoTalkOne != true)
                {
                    // Talk 12 is the first item9 use; a second tap with item9 passes this check
                    // and reaches the next block.
                    ctrlTalk(12);

                    bGikoGikoTalkOne = true;

                    goSelectItem.transform.Find("select").gameObject.SetActive(false);
                    goSelectItem = null;
                    GC_GameManager.bItemSelect = false;
                    strSelectItemName = string.Empty;
                    return;
                }

                // ぎこぎこシーン2
                if (strSelectItemName == "9" && bGikoGikoTalkTwo != true)
                {
                    // Talk 13 is the second use; it consumes item9 and unlocks the bis talk.
                    ctrlTalk(13);

                    bGikoGikoTalkTwo = true;

                    goSelectItem.transform.Find("select").gameObject.SetActive(false);
                    goSelectItem = null;
                    GC_GameManager.bItemSelect = false;
                    strSelectItemName = string.Empty;

                    listStrItem.Remove("item9");
                    setItemBox();
                    return;
                }

                // After item7 is obtained but before item9, a plain tap gives the hint talk 8;
                // otherwise talk 37 plays.
                if (bItem7Get && !bItem9Get)
                {
                    AudioManager.instance._Play("button");
                    ctrlTalk(8);
                    return;
                }

                AudioManager.instance._Play("button");
                ctrlTalk(37);
                break;

            case "event_tetugoushi_3":
                // The first tap gives talk 30; each later tap runs one bar animation, and input is
                // blocked while it plays, so taps cannot stack.
                if (!bTetugousiZmFirstTap)
                {
                    ctrlTalk(30);
                    bTetugousiZmFirstTap = true;
                }
                else
                {
                    AudioManager.instance._Play("gasa");
                    StartCoroutine("scTetugousiTap");
                }

                break;
            case "bed":
                AudioManager.instance._Play("button");
                ctrlTalk(33);
                break;
            case "kagami":
                AudioManager.instance._Play("button");

                // Opens the mirror zoom and then sets visibility; the bHideItem check comes
                // second, so a bis put back shows even after item2 was taken.
                setBgZm("Zm_kagami");

                if (bItem2Get)
                {
                    goZmBg.transform.Find("buriki").gameObject.SetActive(false);
                    goZmBg.transform.Find("biscol/bis").gameObject.SetActive(false);
                }

                if (bHideItem)
                {
                    goZmBg.transform.Find("biscol/bis").gameObject.SetActive(true);
                }

                break;
            case "Zm_kagami":

                AudioManager.instance._Play("button");

                // While the branch is pending the mirror gives talk 21; otherwise it gives talk 3
                // once and then talk 40.
                if (bBunkiStart)
                {
                    ctrlTalk(21);
                    return;
                }

                if (bFirstKagamiTalk)
                {
                    ctrlTalk(40);
                    return;
                }

                ctrlTalk(3);
                bFirstKagamiTalk = true;

                break;
            case "mado":
                AudioManager.instance._Play("button");
                ctrlTalk(34);
                break;
            case "benki":
                // 使用OK
                if (bItem4Get2 && strSelectItemName == "4" && bItem4Use)
                {

                    goSelectItem.transform.Find("select").gameObject.SetActive(false);
                    goSelectItem = null;
                    GC_GameManager.bItemSelect = false;
                    strSelectItemName = string.Empty;

                    ctrlTalk(29);

                    listStrItem.Remove("item4");
                    setItemBox();
                    bHideItem3 = true;

                    return;
                }

                // The pick-up happens once, after the door path, with no item needed.
                if (bYarisugosuBtn && bItem4Get2 != true)
                {
                    ctrlGetItem(new string[] { "item4" });
                    bItem4Get2 = true;
                    return;
                }

                // 使用OK
                if (bBunkiStart && strSelectItemName == "4")
                {

                    goSelectItem.transform.Find("select").gameObject.SetActive(false);
                    goSelectItem = null;
                    GC_GameManager.bItemSelect = false;
                    strSelectItemName = string.Empty;

                    ctrlTalk(25);

                    listStrItem.Remove("item4");
                    setItemBox();
                    bHideItem2 = true;

                    return;
                }

                AudioManager.instance._Play("button");
                ctrlTalk(35);
                break;
            case "moufu":
                AudioManager.instance._Play("button");
                ctrlTalk(36);
                break;
            case "jibun":
                // jibun answers only between getting item7 and getting item9: talk 9, whose end
                // grants item9.
                if (!bItem7Get)
                {
                    return;
                }

                if (bItem9Get)
                {
                    return;
                }

                AudioManager.instance._Play("button");
                ctrlTalk(9);
                break;
            case "bis":

                // During the branch, putting item1 back into bis shows it in the zoom, gives talk
                // 26 and sets bHideItem.
                if (bBunkiStart && strSelectItemName == "1")
                {

                    //アイテム使用時の制御
                    goSelectItem.transform.Find("select").gameObject.SetActive(false);
                    goSelectItem = null;
                    GC_GameManager.bItemSelect = false;
                    strSelectItemName = string.Empty;

                    listStrItem.Remove("item1");
                    setItemBox();
                    goZmBg.transform.Find("biscol/bis").gameObject.SetActive(true);

                    ctrlTalk(26);
                    bHideItem = true;

                    return;
                }

                if (bHideItem)
                {
                    ctrlTalk(32);
                    return;
                }

                // After the second saw use, the first tap gives talk 14; later taps rotate bis
                // until item1 is obtained.
                if (!bFirstBisTalk && bGikoGikoTalkTwo)
                {
                    AudioManager.instance._Play("button");
                    ctrlTalk(14);
                    bFirstBisTalk = true;
                    return;
                }

                if (bFirstBisTalk && bItem1Get != true)
                {
                    AudioManager.instance._Play("neji");
                    StartCoroutine("scBisKaiten");
                }

                break;
        }

        //アイテム状態を解除する。
        if (GC_GameManager.bItemSelect)
        {
            // Reached only through break, when a tapped case did not consume the selected item.
            resetItemUse();
        }
    }

    private IEnumerator scTetugousiTap()
    {
        // The flag lets closeBgZoomOpt release the input block if the zoom is closed during the
        // 0.9 s wait.
        bTetugousiGimik = true;
        iTetugousiCount++;
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.goZmBgCancel.SetActive(false);
        // Resetting the tween first makes every tap replay the bar motion from its start.
        goZmBg.transform.Find("BarSet").gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        goZmBg.transform.Find("BarSet").gameObject.GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(0.9f);
        goZmBg.transform.Find("BarSet").gameObject.GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
        GC_GameManager.goZmBgCancel.SetActive(true);
        bTetugousiGimik = false;

        // Compared with ==, so only the fifth completed animation hides BarSet and gives talk 31.
        if (iTetugousiCount == 5)
        {
            goZmBg.transform.Find("BarSet").gameObject.SetActive(false);
            ctrlTalk(31);
        }
        else
        {
            yield break;
        }
    }

    private IEnumerator scBisKaiten()
    {
        // Unlike scTetugousiTap, the zoom cancel button stays available during the 1 s rotation.
        bBisKaiten = true;
        iKaitenCount++;
        GC_GameManager.goAllNotActive.SetActive(true);
        goZmBg.transform.Find("biscol/bis").gameObject.GetComponent<TweenRotation>().ResetToBeginning();
        goZmBg.transform.Find("biscol/bis").gameObject.GetComponent<TweenRotation>().enabled = true;

        yield return new WaitForSeconds(1f);

        GC_GameManager.goAllNotActive.SetActive(false);

        // Because of the ==, the fifth rotation grants item1, after which the bis case stops
        // starting this coroutine because bItem1Get is set.
        if (iKaitenCount == 5)
        {
            ctrlGetItem(new string[] { "item1" });
        }

        bBisKaiten = false;
    }

    /// <summary>
    /// Get後のTalk.
    /// </summary>
    protected override void setItemTalkCommon(string strItemName)
    {
        // Maps each obtained item to its get talk; the calls with (0, false) differ from the
        // single-argument calls, and item3 uses both forms.
        switch (strItemName)
        {
            case "item6":
                ctrlTalk(5, 0, false);
                break;
            case "item8":
                ctrlTalk(2, 0, false);
                break;
            case "item7":
                ctrlTalk(7, 0, false);
                break;
            case "item9":
                ctrlTalk(10, 0, false);
                break;
            case "item1":
                ctrlTalk(15, 0, false);
                break;
            case "item2":
                ctrlTalk(16, 0, false);
                break;
            case "item3":
                // setItemGousei calls this before it sets bItem3Get, so combining item2 and item1
                // gives talk 17.
                if (!bItem3Get)
                {
                    ctrlTalk(17);
                }
                else
                {
                    ctrlTalk(18, 0, false);
                }
                break;
            case "item5":
                ctrlTalk(22, 0, false);
                break;
            case "item4":
                ctrlTalk(24, 0, false);
                break;
        }
    }

    /// <summary>
    /// 会話中や新しい会話に入る前の処理。
    /// </summary>
    protected override void setFooterBtnOn()
    {
        // With the footer unlocked inside a zoom, the footer keeps its current state.
        if (bEndFooterMenuLock)
        {
            GC_GameManager.goFooter.SetActive(false);
        }
        else if (!GC_GameManager.bZmBgSelect)
        {
            GC_GameManager.goFooter.SetActive(true);
        }

        // Backgrounds 5, 6, 14, 15 and 16 hide the arrows, 2–4 and 7–13 show them, and any other
        // value (1 included) leaves them unchanged.
        switch (iNowBg)
        {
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
        }
    }

    /// <summary>
    /// ズーム画面からアイテムを選択時.
    /// </summary>
    protected override void setItemGousei(string[] strArrArgs)
    {
        //小拡大画面から選択する時のエラー無効化
        if (strSelectItemName == null || strSelectItemName == string.Empty)
        {
            // A zoom tap with no item selected returns before setOffTag, so the item colliders
            // stay on.
            return;
        }

        MyMethod.setOffTag("ItemSelect"); //アイテムボタンのコライダーOFF
        // The zoomed item number gets the "item" prefix, while strSelectItemName holds the bare
        // number; for example, zooming item1 with "2" selected gives item3.
        switch ("item" + strArrArgs[0].ToString())
        {
            case "item1":

                if (strSelectItemName == "2")
                {
                    MyMethod.setDestroyTag("ItemIcon");

                    Destroy(GameObject.Find("ZmItem_item1(Clone)"));

                    // Both item1/item2 orders remove only item2, so item1 stays in the list for
                    // the later bis step.
                    listStrItem.Add("item3");
                    listStrItem.Remove("item2");
                    setItemBox();

                    GC_GameManager.bZmItemSelect = false;
                    GC_GameManager.bItemSelect = false;

                    setItemTalkCommon("item3");

                    bItem3Get = true;

                }
                break;
            case "item2":

                if (strSelectItemName == "1")
                {
                    MyMethod.setDestroyTag("ItemIcon");

                    Destroy(GameObject.Find("ZmItem_item2(Clone)"));

                    listStrItem.Add("item3");
                    listStrItem.Remove("item2");
                    setItemBox();

                    GC_GameManager.bZmItemSelect = false;
                    GC_GameManager.bItemSelect = false;

                    setItemTalkCommon("item3");

                    bItem3Get = true;

                }
                break;
            case "item3":

                if (strSelectItemName == "5")
                {
                    MyMethod.setDestroyTag("ItemIcon");

                    Destroy(GameObject.Find("ZmItem_item3(Clone)"));

                    listStrItem.Remove("item3");
                    listStrItem.Remove("item5");
                    setItemBox();

                    GC_GameManager.bZmItemSelect = false;
                    GC_GameManager.bItemSelect = false;

                    // item3 with item5, in either order, consumes both and grants item4 through
                    // ctrlGetItem (get talk 24).
                    ctrlGetItem(new string[] { "item4" });
                }
                break;

            case "item5":

                if (strSelectItemName == "3")
                {
                    MyMethod.setDestroyTag("ItemIcon");

                    Destroy(GameObject.Find("ZmItem_item5(Clone)"));

                    listStrItem.Remove("item3");
                    listStrItem.Remove("item5");
                    setItemBox();

                    GC_GameManager.bZmItemSelect = false;
                    GC_GameManager.bItemSelect = false;

                    ctrlGetItem(new string[] { "item4" });
                }
                break;
        }
        // Cleared after every case, including a selection that matched no combination.
        strSelectItemName = string.Empty;
    }

    /// <summary>
    /// 拡大画面で取ったアイテムを選択した後の挙動
    /// </summary>
    protected override void setItemAction(string[] strArrArgs)
    {

        MyMethod.setOffTag("ItemSelect"); //アイテムボタンのコライダーOFF
        switch ("item" + strArrArgs[0].ToString())
        {
            case "item8":
                // item8 works only before item6 is obtained; the end of talk 4 grants item6.
                if (bItem6Get != true)
                {
                    Destroy(GameObject.Find("ZmItem_item8(Clone)"));
                    ctrlTalk(4);
                    GC_GameManager.bZmItemSelect = false;
                    GC_GameManager.goOverRay.SetActive(false);
                }
                break;
            case "item6":
                Destroy(GameObject.Find("ZmItem_item6(Clone)"));
                // setItemBox is not called here; the end of talk 7 calls it after removing item7.
                listStrItem.Remove("item6");
                ctrlTalk(7);
                GC_GameManager.bZmItemSelect = false;
                GC_GameManager.goOverRay.SetActive(false);
                bItem7Get = true;
                break;
        }
        strSelectItemName = string.Empty;
        GC_GameManager.bItemSelect = false;
    }

    private IEnumerator scTimeLagTalk()
    {
        // Blocks input for one second before talk 56 starts.
        GC_GameManager.goAllNotActive.SetActive(true);
        yield return new WaitForSeconds(1f);
        ctrlTalk(56);
    }

    //デバッグ用　会話へ飛ぶ
    private void debugTalk(string[] strArrArgs)
    {
        // The debug button is destroyed before the jump; keys other than "1" to "5" only destroy
        // it.
        Destroy(GameObject.Find("debugBtn"));
        switch (strArrArgs[0])
        {
            case "1":
                ctrlTalk(1);
                break;
            case "2":
                ctrlTalk(6);
                break;
            case "3":
                ctrlTalk(11);
                break;
            case "4":
                ctrlTalk(16);
                break;
            case "5":
                ctrlTalk(19);
                break;
            default:
                break;
        }
    }

    //単語クイズを解答
    private void anserQuesion(string[] strArrArgs)
    {
        // The question object is destroyed and its reference cleared, whatever the answer.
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

    /// <summary>
    /// Close時の追加処理
    /// </summary>
    protected override void closeBgZoomOpt()
    {
        if (bBunkiStart)
        {
            GC_GameManager.goAdButton2.SetActive(true);
        }

        // A tap coroutine releases the input block only after its wait, so closing the zoom
        // mid-animation releases it here.
        if (bTetugousiGimik)
        {
            GC_GameManager.goAllNotActive.SetActive(false);
            bTetugousiGimik = false;
        }

        if (bBisKaiten)
        {
            GC_GameManager.goAllNotActive.SetActive(false);
            bBisKaiten = false;
        }
    }
}
