/*
 * Runs stage 6 on top of StgBase. StartStg registers the stage's sounds, builds the first
 * background and, after a timed title, starts talk 29. Each setObjOpteBgN override rebuilds one
 * background's objects from flags kept in this class and the base. setBgCollider turns taps into
 * talks, item pickups or scene fades, and setItemGousei merges two held items. Progress is a
 * chain: a tap starts a numbered talk, setEndTalkOption switches on that talk number to start a
 * coroutine or the next talk, and flags set along the way gate later taps. bEndFooterMenuLock and
 * goAllNotActive block input while timed sequences run.
 */
using UnityEngine;
using MyLib;
using System.Collections;
using System.Collections.Generic;
using System;

public class Stg6 : StgBase {

	private bool bFirstTalk11;      //通過(きゅうりが見つかったら通れる 3f);

    private bool bQuestionAllComp;  //通過(一つの問題が終了したら : 4f);


    public bool bChara1TalkComp;                    //通過(会話２つ終わったらtrue)

    public bool bChara2TalkComp;                    //通過(会話２つ終わったらtrue)

    public bool bChara3TalkComp;                    //通過(会話２つ終わったらtrue)

    /// <summary>
    /// Set on the first setObjOpteBg3 run, so the Bg3 opening (hidden exits, locked footer, talk
    /// 36) happens once and later visits skip the whole block.
    /// </summary>
    private bool bBg03Event;                        //通過(同じセリフを３回繰り返さないように自己イベント発生)

    /// <summary>
    /// Lets the case "39" follow-up, talk 40, fire only the first time talk 39 ends; both the
    /// item15 pickup and scOdokasiGimikOpt start talk 39.
    /// </summary>
    private bool bItem15AfterTalk;                  //通過(15を手に入れたあとの2回目の部分を言い終わったらtrueになる)

    /// <summary>
    /// Set when item 15 is used on buki after all three character talks; benki then grants item4,
    /// but only while bItem4Get is still false.
    /// </summary>
    private bool bBukiInKey;                        //通過(鍵をカギはめこみのとこにセットしたらtrue)

    /// <summary>
    /// Makes the case "51" follow-up, talk 52, run once; talk 51 is the talk setItemTalkCommon
    /// plays for item4.
    /// </summary>
    private bool bItem4GetAfterTalk;                //通過(carm4を手に入れたあとの2回目の部分を言い終わったらtrueになる)

    /// <summary>
    /// Set by the first tap on mizo. It enables the item-4 and talk-53 branches there and makes
    /// setObjOpteBg13 rebuild the opened look on re-entry.
    /// </summary>
    private bool bOpenMizo;                         //通過(１つ目のカギで水呂フタを開けたらtrue)

    /// <summary>
    /// Set when item 4 is used on the opened mizo (talk 54). It gates the Bg06tobira talk 56 and
    /// keeps mizofuta shown in setObjOpteBg13.
    /// </summary>
    private bool bItem4Use;                         //通過(カギ2つ目を所持状態で水呂フタをタップしたら)

    /// <summary>
    /// Set together with talk 56 on Bg06tobira. While it is true, each setObjOpteBg1 call locks the
    /// footer and schedules talk 57, whose end starts scGoToResult.
    /// </summary>
    private bool bBg06DoorTalk;                      //(カギを開けるミニゲームが終了したらtrue)




	protected override void AwakeStg () {

	}

	/// <summary>
	/// Order matters here. iNowBg is set to 1 before setObjBaseBg1 and setObjOpteBg1 build the
	/// first background. goHeader is hidden, and scShowTitle shows it again only when
	/// iChallengeStgNum is not 0. Then the CSV data is loaded, iOdokasiKakuritu is set to 20 and
	/// scFirstAction starts. That coroutine is started by name, so renaming it breaks the call
	/// without a compile error.
	/// </summary>
	protected override void StartStg () {

        //SE設定
        AudioManager.instance._SetData( "bgm_main",enumSoundType.BGM,false,1.0f,true );
        // Sounds are registered by name for the later _Play, setSE and setBGM calls. The six BGM
        // entries pass true as the last argument and the six SE entries pass false; only gasa uses
        // 0.5 instead of 1.0 as the fourth argument.
        AudioManager.instance._SetData( "bgm_chara1",enumSoundType.BGM,false,1.0f,true );
        AudioManager.instance._SetData( "bgm_chara2",enumSoundType.BGM,false,1.0f,true );
        AudioManager.instance._SetData( "bgm_chara3",enumSoundType.BGM,false,1.0f,true );
        AudioManager.instance._SetData( "bgm_shikou",enumSoundType.BGM,false,1.0f,true );
        AudioManager.instance._SetData( "bgm_title",enumSoundType.BGM,false,1.0f,true );
        AudioManager.instance._SetData( "kagi",enumSoundType.SE,false,1.0f,false );
        AudioManager.instance._SetData( "tobira",enumSoundType.SE,false,1.0f,false );
        AudioManager.instance._SetData( "buchi",enumSoundType.SE,false,1.0f,false );
        AudioManager.instance._SetData( "yuka",enumSoundType.SE,false,1.0f,false );
        AudioManager.instance._SetData( "futa",enumSoundType.SE,false,1.0f,false );
        AudioManager.instance._SetData( "gasa",enumSoundType.SE,false,0.5f,false );

        //最初の背景を常に1に
        iNowBg = 1;

		//背景B1の状態に
		setObjBaseBg1 ();

		//背景B1のオプションを常に初期化する
		setObjOpteBg1 ();

        //破損したデータ用
        GC_GameManager.goHeader.SetActive(false);

		//CSVデータの取得
		setCsvData ();

        //おどろかし回避率
        iOdokasiKakuritu = 20;

        //コルーチンでイベント開始
        StartCoroutine("scFirstAction");

	}

	/// <summary>
	/// Waits 2 s and then shows title "6" for 3 s; with the 2 s pause inside scShowTitle, talk 29
	/// starts about 7 s after StartStg.
	/// </summary>
	private IEnumerator scFirstAction () {

        yield return new WaitForSeconds(2.0f);

        //タイトル表示
        StartCoroutine(scShowTitle(3.0f, "6"));
	}

	/// <summary>
	/// Closing the option popup starts talk 1, the same talk the bg05tana tap opens.
	/// </summary>
	protected override void closePopUpOpt() {

        ctrlTalk(1,0,true,true);

	}


    //全ての背景
    //状態を見て背景切り替え
	protected override void setObjOpteBg1() {

        //背景１枚目は常に口の状態変更
        goBg.transform.Find("moufu").gameObject.GetComponent<UISprite>().spriteName = "bg01_moufu_2";

        //扉タップ時トーク直後のみカギがなかったら
        if(bBg06DoorTalk) { 

            //ツールバー操作を禁止
            bEndFooterMenuLock = true;

            //コルーチン変えのタイムラグ
            StartCoroutine("scTimeLagTalk", 57);
        }
        //鍵を手に入れていなかったら
        if(!bItem16Get) { 

            //鍵のシルエットを変更
            goBg.transform.Find("sin").gameObject.SetActive(true);
        }

	}
	/// <summary>
	/// toBg04 appears once bItem17Get is set by the merge in setItemGousei, and the water object
	/// stays visible until bItem14Get is set.
	/// </summary>
	protected override void setObjOpteBg2 () {
        
        //鍵が手に入ったら扉のとこに移動する表示を出す
        if(bItem17Get) {

            //扉のとこに移動する表示を出す
            goBg.transform.Find("toBg04").gameObject.SetActive(true);
        }

        //水を手に入れていなかったら
        if(!bItem14Get) { 
        
            goBg.transform.Find("water").gameObject.SetActive(true);
        }

	}

    /// <summary>
    /// The block runs only on the first visit. It hides toBg06 and toBg05, locks the footer, shows
    /// kansyu and schedules talk 36 through scTimeLagTalk. The end of talk 36 runs scKansyuOutSide,
    /// which leads to talk 37, and the end of talk 37 re-shows both exits.
    /// </summary>
    protected override void setObjOpteBg3() {
        
        if (!bBg03Event)
        {
            //初期は非表示にする
            goBg.transform.Find("toBg06").gameObject.SetActive(false);

            //初期は非表示にする
            goBg.transform.Find("toBg05").gameObject.SetActive(false);

            //移動ボタンロック
            bEndFooterMenuLock = true;

            //収集棚が見えるようにする
            goBg.transform.Find("kansyu").gameObject.SetActive(true);    

            //コルーチン変えのタイムラグ
            StartCoroutine("scTimeLagTalk", 36);

            // Set right after the coroutine starts; without it, every return to Bg3 would hide the
            // exits again and replay talk 36.
            bBg03Event = true;


        }

    }

    protected override void setObjOpteBg4() {
    
    }

	/// <summary>
	/// Rebuilds Bg5 on every entry: buki is re-shown, kuwagata1 is hidden, and buki/key follows
	/// whether listStrItem holds item15.
	/// </summary>
	protected override void setObjOpteBg5() {

        //移動できるものを常に初期化する
        goBg.transform.Find("buki").gameObject.SetActive(true);

        //移動できるものを常に初期化する
        goBg.transform.Find("kuwagata1").gameObject.SetActive(false);

        // buki/key is hidden only while item15 sits in the list. It is shown both before the talk
        // 38 pickup and after item 15 has been used on buki and removed.
        if (!listStrItem.Contains("item15")) {

            goBg.transform.Find("buki/key").gameObject.SetActive(true);
        }
        else {
        
            goBg.transform.Find("buki/key").gameObject.SetActive(false);
        }

        //秘密アイテムを見つけてたら
        string strArchiveItem = PlayerPrefs.GetString("ArchiveItem");

        // All three tests must pass: EDKaihouShow is 1, bArchiveItem2b is false, and the character
        // at index 3 of ArchiveItem is "0". The && stops at the first false test, so Substring
        // runs only when the first two hold. At that point the stored string needs at least four
        // characters, or Substring throws ArgumentOutOfRangeException.
        if (PlayerPrefs.GetInt("EDKaihouShow") == 1 && bArchiveItem2b == false && strArchiveItem.Substring(3,1) == "0") {

            goBg.transform.Find("kakusiItem").gameObject.SetActive(true);
        }

	}

    /// <summary>
    /// toBg08 is reactivated on each Bg7 entry.
    /// </summary>
    protected override void setObjOpteBg7(){ 

        //移動できるものを常に初期化する
        goBg.transform.Find("toBg08").gameObject.SetActive(true);
    }

    /// <summary>
    /// Bg9, Bg10 and Bg11 are where the fades after talks 44, 46 and 48 land. The isPlaySound check
    /// keeps bgm_main from restarting when it is already playing.
    /// </summary>
    protected override void setObjOpteBg9() {

        if (!AudioManager.instance.isPlaySound("bgm_main"))
        {
            //BGMメイン再生
            setBGM("bgm_main");
        }
    
    }

    /// <summary>
    /// Same guard as setObjOpteBg9, for the fade after talk 46.
    /// </summary>
    protected override void setObjOpteBg10() {

        if (!AudioManager.instance.isPlaySound("bgm_main"))
        {
            //BGMメイン再生
            setBGM("bgm_main");
        }
    
    }

    /// <summary>
    /// Same guard, for the fade after talk 48.
    /// </summary>
    protected override void setObjOpteBg11() {

        if (!AudioManager.instance.isPlaySound("bgm_main"))
        {
            //BGMメイン再生
            setBGM("bgm_main");
        }
    
    }

	

    /// <summary>
    /// Re-entering Bg13 clears both futa flags, so the next tap on bg13futa1 or bg13futa2 sets its
    /// _2 sprite. The mizo visuals then follow the flags in order: bOpenMizo hides mizofuta and
    /// shows mizocode, and bItem4Use, checked second, shows mizofuta again. With both flags set,
    /// mizofuta and mizocode are active together.
    /// </summary>
    protected override void setObjOpteBg13() {
    
        //蓋１を閉じた状態に
        bFuta1Open = false;

        //蓋２を閉じた状態に
        bFuta2Open = false;

        if (bOpenMizo){
        
            goBg.transform.Find("mizo/mizofuta").gameObject.SetActive(false);
            goBg.transform.Find("mizo/mizocode").gameObject.SetActive(true);
        }

        if (bItem4Use){
        
            goBg.transform.Find("mizo/mizofuta").gameObject.SetActive(true);
        }

    }

	/// <summary>
	/// Starts scAutoFadeMoveTalk with the same arguments, then switches on strArrArg[0], the talk
	/// number. The steps after the switch run for every talk: goStill is destroyed unless
	/// bStillLock is set, goFullBody is hidden, and the footer and mask are refreshed.
	/// setFooterBtnOn and setMaskOn come after the switch so that a lock set by a case takes effect
	/// in the same call.
	/// </summary>
	protected override void setEndTalkOption(string[] strArrArg){

        StartCoroutine("scAutoFadeMoveTalk",strArrArg);

        switch (strArrArg[0])
        {
            // Talk 34 is the item17 talk from setItemTalkCommon. When it ends on Bg2, toBg04 is
            // shown at once instead of waiting for the next setObjOpteBg2.
            case "34" :

                if (iNowBg == 2) {

                    //扉のとこに移動する表示を出す
                    goBg.transform.Find("toBg04").gameObject.SetActive(true);

                }

                break;


            // End of talk 36, the first-visit Bg3 talk: input stays locked while scKansyuOutSide
            // runs, and that coroutine finishes by starting talk 37.
            case "36":

                //移動ボタンロック
                bEndFooterMenuLock = true;
    
                //収集棚から出てくる
                StartCoroutine("scKansyuOutSide");

                break;

            // End of talk 37: restores the two exits that setObjOpteBg3 hid.
            case "37":

                //移動する表示を出す
                goBg.transform.Find("toBg06").gameObject.SetActive(true);

                //移動する表示を出す
                goBg.transform.Find("toBg05").gameObject.SetActive(true);

                break;


            // Talk 38 comes from tapping buki before item 15 is owned. Its end grants item15 and
            // hides buki/key, which matches the setObjOpteBg5 rule for a held item15.
            case "38":

                //カギを手に入れた状態にする
                ctrlGetItem(new string[]{"item15"});

                //バー込みの場所にさしこんだらカギはめこみの見た目を非表示に
                goBg.transform.Find("buki/key").gameObject.SetActive(false);

                break;


            // Talk 39 is started by both the item15 pickup and scOdokasiGimikOpt; bItem15AfterTalk
            // limits the talk 40 follow-up to the first time it ends.
            case "39":
                
                //一回目だけ会話を起動させない(会話終了時に実行されているため)
                if (!bItem15AfterTalk){
                
                    ctrlTalk(40, 0, true, true);
                    bItem15AfterTalk = true;
                }

                break;


            // Talks 44, 46 and 48 start from bg14, bg15 and bg16 with item 15 selected; their ends
            // lock input and fade to Bg9, Bg10 and Bg11 respectively. saku is reactivated first in
            // case setNextTalkOpt hid it during the talk, and the mask is turned off.
            case "44":

                //追加されたらアクティブ状態を省略
                if (!goBg.transform.Find("saku").gameObject.activeSelf) { 
    
                    goBg.transform.Find("saku").gameObject.SetActive(true);
                }

                //移動ボタンロック
                bEndFooterMenuLock = true;

                //背景移動
                fadeMoveView(new string[]{"9"});

                //マスクを切る
                GC_GameManager.goMask.SetActive(false);

                break;

            case "46":

                //追加されたらアクティブ状態を省略
                if (!goBg.transform.Find("saku").gameObject.activeSelf) { 
    
                    goBg.transform.Find("saku").gameObject.SetActive(true);
                }

                //移動ボタンロック
                bEndFooterMenuLock = true;

                //背景移動
                fadeMoveView(new string[]{"10"});

                //マスクを切る
                GC_GameManager.goMask.SetActive(false);

                break;

            case "48":

                //追加されたらアクティブ状態を省略
                if (!goBg.transform.Find("saku").gameObject.activeSelf) { 
    
                    goBg.transform.Find("saku").gameObject.SetActive(true);
                }

                //移動ボタンロック
                bEndFooterMenuLock = true;

                //背景移動
                fadeMoveView(new string[]{"11"});

                //マスクを切る
                GC_GameManager.goMask.SetActive(false);

                break;

            // The first time talk 51 (the item4 talk) ends, input is locked and talk 52 starts;
            // bItem4GetAfterTalk stops later endings from repeating this.
            case "51":
                if (!bItem4GetAfterTalk){

                    //移動ボタンロック
                    bEndFooterMenuLock = true;

                    ctrlTalk(52, 0, true, true);
                    bItem4GetAfterTalk = true;
                }


                break;


            // Talk 54 follows using item 4 on mizo. scCodeSetudan shows mizodansen, waits 1.5 s
            // and starts talk 55.
            case "54":
                //移動ボタンロック
                bEndFooterMenuLock = true;

                StartCoroutine("scCodeSetudan");

                break;

            // End of talk 55: item17 is removed and setItemBox redraws the box. List.Remove on a
            // missing entry returns false and changes nothing.
            case "55":
                listStrItem.Remove("item17");
                setItemBox();

                break;

            // Talk 57 is scheduled by setObjOpteBg1 after the Bg06tobira talk 56. Its end locks
            // input and starts scGoToResult.
            case "57":

                //移動ボタンロック
                bEndFooterMenuLock = true;

                StartCoroutine("scGoToResult");

                break;

            // Talk 59 is the game-over talk from setGameOverTalk. scLotteryGimmik(2) decides the
            // outcome: 0 opens the continue popup, and any other value opens the GameOver popup.
            case "59":
                //移動ボタンロック
                bEndFooterMenuLock = true;
               
                if (scLotteryGimmik(2) == 0)
                {
                    //元のセリフに戻る
                    StartCoroutine("setPopUp","continue");
                }
                else
                {
                    StartCoroutine("setPopUp","GameOver");
                }

                break;

            default :

                break;
        
        }

        //静止画が表示されていれば削除する
        if(goStill != null && bStillLock == false) {

            // Destroying the object and nulling the reference together keeps the null check above
            // accurate on later calls.
            GameObject.Destroy(goStill);
            goStill = null;

        }

        //マゆキャラ表示状態だったら
        if(GC_GameManager.goFullBody.activeSelf) {
        
            GC_GameManager.goFullBody.SetActive(false);
        }

        //フッターボタンON
        setFooterBtnOn();

        //フッターボタンを背景で変更する処理
        setFooterBtnParamOpt();

        //マスクをかけるか
        setMaskOn();

	}
    
    /// <summary>
    /// Runs after talk 54: shows mizodansen, waits 1.5 s, re-shows mizofuta, then starts talk 55,
    /// whose end removes item17.
    /// </summary>
    IEnumerator scCodeSetudan() {
    
        goBg.transform.Find("mizo/mizodansen").gameObject.SetActive(true);

        yield return new WaitForSeconds(1.5f);

        goBg.transform.Find("mizo/mizofuta").gameObject.SetActive(true);

        ctrlTalk(55, 0, true, true);
    }


	/// <summary>
	/// Timed Bg3 sequence after talk 36, about 5.5 s long, with goAllNotActive on throughout. The
	/// steps are: gasa SE, 1 s, kagi SE, 1 s, Bg03tobira fades, 1.5 s, its tween is reset and the
	/// object deactivated while kansyu fades, 1 s, Bg03tobira reactivated, 1 s, kagi SE and talk
	/// 37. Input is released only after talk 37 starts.
	/// </summary>
	IEnumerator scKansyuOutSide() {

        GC_GameManager.goAllNotActive.SetActive(true);

        //ふすまの音
        setSE("gasa");

        yield return new WaitForSeconds (1.0f); 

        //カギの音
        setSE("kagi");

        yield return new WaitForSeconds (1.0f);

        //tweenを開始する
        goBg.transform.Find("Bg03tobira").gameObject.GetComponent<TweenAlpha> ().enabled = true;

        yield return new WaitForSeconds (1.5f);
      
        //リセットする
        goBg.transform.Find("Bg03tobira").gameObject.GetComponent<TweenAlpha> ().ResetToBeginning ();

        //次のtweenが終わってから次の値を呼び出す
        goBg.transform.Find("Bg03tobira").gameObject.SetActive(false);
      
        //tweenを開始する
        goBg.transform.Find("kansyu").gameObject.GetComponent<TweenAlpha> ().enabled = true;

        yield return new WaitForSeconds (1.0f);
      
        //扉のActive状態を元に戻す
        goBg.transform.Find("Bg03tobira").gameObject.SetActive(true);

        yield return new WaitForSeconds (1.0f);

        setSE("kagi");

        ctrlTalk(37, 0, true, true);

        GC_GameManager.goAllNotActive.SetActive(false);

	}

	/// <summary>
	/// Hides each answer whose bFirstQuestionAnsN flag is set and counts those flags. A count of
	/// exactly two ends the question: bQuestionComp is set and all three flags are cleared.
	/// Example: flags for Ans1 and Ans3 give 2, so only Ans2 stays visible and the question closes.
	/// A single flag gives 1 and the menu stays open.
	/// </summary>
	protected override void setAnswerBtn () {

        //正解した個数を入れる変数
        int iAnswerCount= 0;

		if (bFirstQuestionAns1) {
			goQuestionMenu.transform.Find ("Ans1").gameObject.SetActive(false);
	        
            //不正解数カウント 
            iAnswerCount++;
		} 

		if (bFirstQuestionAns2) {
			goQuestionMenu.transform.Find ("Ans2").gameObject.SetActive(false);

            //不正解数カウント 
		 	iAnswerCount++;
        } 

		if (bFirstQuestionAns3) {
			goQuestionMenu.transform.Find ("Ans3").gameObject.SetActive(false);

            //不正解数カウント 
      		iAnswerCount++;
        } 

        //３個中２個間違えていたら(一つでも正解していたら)
        if(iAnswerCount == 2)
        {
        	//選択肢を演出なしで閉じる
	        bQuestionComp = true;
            bFirstQuestionAns1 = false;
            bFirstQuestionAns2 = false;
            bFirstQuestionAns3 = false;
		}

	}

	/// <summary>
	/// Enables TweenAlpha on the still-active answer buttons other than the chosen one. After 1.5 s
	/// the menu is destroyed, input is unblocked and the chosen number is started with ctrlTalk.
	/// The argument must parse as an int; otherwise int.Parse throws FormatException after the menu
	/// is already gone.
	/// </summary>
	private IEnumerator clickAns(string[] strArrArgs) {
		AudioManager.instance._Play("button");

        //ルートを見えなくする
        GC_GameManager.goAllNotActive.SetActive(true);

		// Numbers 28, 33 and 38 keep Ans1, numbers 29, 34 and 43 keep Ans2, and numbers 30, 35 and
		// 44 keep Ans3. Any other number fades nothing but still goes on to the destroy and the
		// talk.
		switch (strArrArgs[0].ToString()) {
		case "28":
			if (goQuestionMenu.transform.Find ("Ans2").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans2").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			if (goQuestionMenu.transform.Find ("Ans3").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans3").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			break;
		case "29":
			if (goQuestionMenu.transform.Find ("Ans1").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans1").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			if (goQuestionMenu.transform.Find ("Ans3").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans3").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			break;
		case "30":
			if (goQuestionMenu.transform.Find ("Ans1").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans1").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			if (goQuestionMenu.transform.Find ("Ans2").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans2").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			break;
		case "33":
			if (goQuestionMenu.transform.Find ("Ans2").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans2").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			if (goQuestionMenu.transform.Find ("Ans3").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans3").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			break;
		case "34":
			if (goQuestionMenu.transform.Find ("Ans1").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans1").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			if (goQuestionMenu.transform.Find ("Ans3").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans3").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			break;
		case "35":
			if (goQuestionMenu.transform.Find ("Ans1").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans1").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			if (goQuestionMenu.transform.Find ("Ans2").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans2").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			break;
		case "38":
			if (goQuestionMenu.transform.Find ("Ans2").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans2").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			if (goQuestionMenu.transform.Find ("Ans3").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans3").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			break;
		case "43":
			if (goQuestionMenu.transform.Find ("Ans1").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans1").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			if (goQuestionMenu.transform.Find ("Ans3").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans3").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			break;
		case "44":
			if (goQuestionMenu.transform.Find ("Ans1").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans1").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			if (goQuestionMenu.transform.Find ("Ans2").gameObject.activeSelf) {
				goQuestionMenu.transform.Find ("Ans2").gameObject.GetComponent<TweenAlpha> ().enabled = true;
			}
			break;
		}

		yield return new WaitForSeconds (1.5f);
        
        GameObject.Destroy(goQuestionMenu);
        goQuestionMenu = null;

        //ルートを見えるようにする
        GC_GameManager.goAllNotActive.SetActive(false);

		ctrlTalk (int.Parse(strArrArgs[0].ToString()), 0, true, true);
	}

    /// <summary>
    /// Hides goAdButton if it is showing and starts talk 59; the end of that talk runs the
    /// scLotteryGimmik draw in setEndTalkOption.
    /// </summary>
    protected override void setGameOverTalk() {
    
        //広告ボタンを非表示にする
        if (GC_GameManager.goAdButton.activeSelf) {
            GC_GameManager.goAdButton.SetActive(false);
        }

        ctrlTalk(59, 0, true, true);
    }

    /// <summary>
    /// Starts talk 39; setEndTalkOption chains talk 40 after it only while bItem15AfterTalk is
    /// false.
    /// </summary>
    protected override void scOdokasiGimikOpt(){

        ctrlTalk(39,0,true,true);

    }

    /// <summary>
    /// Starts talk 40 directly, the same talk that the first ending of talk 39 chains to.
    /// </summary>
    protected override void scOdokasiGimikEndOpt(){

        ctrlTalk(40,0,true,true);

    }


    protected override void fadeMoveViewOpt(){

    }


    //Fade処理
    IEnumerator scFadeMoveViewOpt(){
    

        // After a 1 s delay the mask is cleared, toBg03 is hidden and talk 11 starts.
        yield return new WaitForSeconds(1.0f);

        GC_GameManager.goMask.SetActive(false);

        goBg.transform.Find("toBg03").gameObject.SetActive(false);

        ctrlTalk(11,0,true,true);

    }

    //やりすごすコールバック
    public void setYarisugosu() {

        // Started by name so that a UI callback can trigger it; scYarisugosu runs for about 5 s.
        StartCoroutine("scYarisugosu");
    }

    //マスクをかけるか
    //行き先が決定したら
    private void setMaskOn() {
    
        // This method only removes the mask. When bEndFooterMenuLock is true the mask stays as it
        // was, so a locked sequence keeps it until the lock is cleared.
        if (bEndFooterMenuLock == false) {
    
            GC_GameManager.goMask.SetActive(false);
        }
    }

    /// <summary>
    /// With strStgTitleNum "6" the sprite name becomes "stagetitle06". The title hides after
    /// fInterval seconds; 2 s later bgm_main starts and the native ad shows unless bkakinNoAd is
    /// set. The header and item box return when iChallengeStgNum is not 0, then input is unblocked
    /// and talk 29 starts. goStgTitleBar is turned on here but not turned off.
    /// </summary>
    protected override IEnumerator scShowTitle(float fInterval ,string strStgTitleNum) {

        //タイトルが表示された音楽
        AudioManager.instance._Play("subtitle");
        
		GC_GameManager.goStgTitle.SetActive(true);
		GC_GameManager.goStgTitleBar.SetActive(true);
		GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle0" + strStgTitleNum ;
        
        //fInterval秒表示後に
        yield return new WaitForSeconds(fInterval);
        
		GC_GameManager.goStgTitle.SetActive(false);

        yield return new WaitForSeconds(2.0f);

        //BGMメイン再生
        setBGM("bgm_main");

        if (!AppManager.instance.bkakinNoAd) {
            GC_GameManager.goNativeAd.SetActive(true);
        }

        if (AppManager.instance.iChallengeStgNum != 0) {
      		GC_GameManager.goHeader.SetActive(true);
            setItemBox();

        }

        GC_GameManager.goAllNotActive.SetActive(false);

        //最初の会話読み込み
        ctrlTalk(29,0,true,true);
	}

    //SetNextTalk専用処理追加クラス
    protected override void setNextTalkOpt(string[] strArrArgs) {

        // Only talks 44, 46 and 48 are handled. saku is hidden when strArrArgs[1] is "8" ("6" for
        // talk 46) and shown again at "40" ("36" for talk 46), so it is off between those steps.
        // Other talks and steps change nothing.
        switch(strArrArgs[0]) {
        
          	case "44" :

                //会話開始
                if (strArrArgs[1].ToString() == "8"){
                
                    goBg.transform.Find("saku").gameObject.SetActive(false);
                }
                //会話終了
                if (strArrArgs[1].ToString() == "40"){
                
                    goBg.transform.Find("saku").gameObject.SetActive(true);
                }


            	break;

            case "46" :

                //会話開始
                if (strArrArgs[1].ToString() == "6"){
                
                    goBg.transform.Find("saku").gameObject.SetActive(false);
                }
                //会話終了
                if (strArrArgs[1].ToString() == "36"){
                
                	goBg.transform.Find("saku").gameObject.SetActive(true);
            	}

            	break;

			case "48" :
                //会話開始
                if (strArrArgs[1].ToString() == "8"){
                
                    goBg.transform.Find("saku").gameObject.SetActive(false);
                }
                //会話終了
                if (strArrArgs[1].ToString() == "40"){
                
                    goBg.transform.Find("saku").gameObject.SetActive(true);
            }

            	break;
            

            default :

                break;
        }
    }

	//背景のcollider情報-------------------------------------------------------------
	protected override void setBgCollider(string[] strArrArgs) {

        //会話中に操作が出来ないように設定する (会話とuiが被っていた場合、設定すると)
        if(bTalkingFlg) {

            // Returning here also skips the resetItemUse at the end, so an item selected when a
            // tap lands during a talk stays selected.
            return;
        }

		// Switches on the tapped object's name. Most cases play button and start one fixed talk.
		// The cases that depend on state are benki, mizo, buki, bg13futa1/2, Bg06tobira,
		// bg14/15/16 and their move buttons. Names without a case go straight to the item reset
		// below.
		switch (strArrArgs[0].ToString()) {

        // Grants item14; setObjOpteBg2 stops showing water once bItem14Get is set.
        case "water":

            //水を手に入れる
            ctrlGetItem(new string[]{"item14"});

        	break;
        
        case "tetugousi": 

        	AudioManager.instance._Play("button");
        	ctrlTalk (26, 0, true, true);

        	break;
        
        case "event_tetugoushi_3":

		break;

        case "bed":

        	AudioManager.instance._Play("button");
        	ctrlTalk (23, 0, true, true);

        	break;
        
		// Opens the Zm_kagami view with setBgZm. The Find calls on goZmBg then run, showing
		// biscol/bis and hiding buriki and jibun, so of those three only bis is shown; tapping bis
		// starts talk 22.
		case "kagami":

            AudioManager.instance._Play("button");

            //背景演出トーク用変数
			setBgZm("Zm_kagami");

            goZmBg.transform.Find("biscol/bis").gameObject.SetActive(true);
            goZmBg.transform.Find("buriki").gameObject.SetActive(false);
            goZmBg.transform.Find("jibun").gameObject.SetActive(false);

			break;

        case "Zm_kagami":
            
            break;

        case "mado":

        	AudioManager.instance._Play("button");
        	ctrlTalk (24, 0, true, true);

        	break;

		// Grants item4 only once bBukiInKey is set and while bItem4Get is false; any other state
		// plays talk 25.
		case "benki":
            //カギをはめ込める状態だったら
            if (bBukiInKey && !bItem4Get) {
            
                ctrlGetItem(new string[]{"item4"});

            }
            //まだはめこめる状態じゃなかったら
            else {

            	AudioManager.instance._Play("button");
	        	ctrlTalk (25, 0, true, true);

            	break;
            }
            break;


        case "moufu":

        	AudioManager.instance._Play("button");
        	ctrlTalk (16, 0, true, true);

        	break;
        
        case "jibun":
		
            
		break;

        case "bis":
		
        	AudioManager.instance._Play("button");
        	ctrlTalk (22, 0, true, true);

		break;

        // With item 15 selected, bg14 starts talk 44 and sets bChara1Talk right away, without
        // waiting for the talk to end. bg14move then answers with talk 45 instead of fading, and
        // buki needs all three bCharaNTalk flags. Without item 15 selected, talk 41 plays.
        case "bg14":

            //弥生の作を持ってたら
            if (strSelectItemName == "15") {

                ctrlTalk(44, 0, true, true);

                //トーク終了したら
                bChara1Talk = true;

            }
            //なかったら
            else { 
            
                //なに言ってんの？
                ctrlTalk(41, 0, true, true);
			}

            break;
        
        // Same pattern for bg15: talk 46 plus bChara2Talk, or talk 42 without item 15.
        case "bg15":

            //弥生の作を持ってたら
            if (strSelectItemName == "15") {

                ctrlTalk(46, 0, true, true);

                //トーク終了したら
                bChara2Talk = true;

            }
            //なかったら
            else { 

                //なに言ってんの？
                ctrlTalk(42, 0, true, true);
			}
            
            break;

		// Same pattern for bg16: talk 48 plus bChara3Talk, or talk 43 without item 15.
		case "bg16":

            //弥生の作を持ってたら
            if (strSelectItemName == "15") {

                ctrlTalk(48, 0, true, true);

                //トーク終了したら
                bChara3Talk = true;

            }
            //なかったら
            else { 

                //なに言ってんの？
                ctrlTalk(43, 0, true, true);
			}
            
            break;

        case "eri":
		
		break;
        
        case "honou":

        	AudioManager.instance._Play("button");
        	ctrlTalk (27, 0, true, true);

		break;
        
        case "kaidan":
		
		break;

		case "kabe":
		
        	AudioManager.instance._Play("button");
        	ctrlTalk (17, 0, true, true);

		break;

        // The first tap after bItem4Use is set starts talk 56 and sets bBg06DoorTalk, which makes
        // setObjOpteBg1 schedule talk 57. Every other tap, including later ones, plays talk 20.
        case "Bg06tobira":

            //tobira
            //カギを持ってる状態で開けるとゲームスタート
            if(bItem4Use && !bBg06DoorTalk) {

                AudioManager.instance._Play("button");
                ctrlTalk (56, 0, true, true);
                bBg06DoorTalk = true;

            }
            else {

			AudioManager.instance._Play("button");
			ctrlTalk (20, 0, true, true);

            break;
            }
            break;

		case "Bg06kabe":
		
		AudioManager.instance._Play("button");
		ctrlTalk (21, 0, true, true);

		break;

		case "neko":

        AudioManager.instance._Play("button");
        ctrlTalk (19, 0, true, true);
        

		break;

        case "Bg04tenjyou":

        AudioManager.instance._Play("button");
       	ctrlTalk (18, 0, true, true);

		break;

        //Bg10.....	
		case "taru":

        AudioManager.instance._Play("button");
       	ctrlTalk (58, 0, true, true);

		break;

		case "tyoutyonosu":

         AudioManager.instance._Play("button");
       	ctrlTalk (6, 0, true, true);

		break;

        //Bg10.....	
		case "Bg10oku":

         AudioManager.instance._Play("button");
       	ctrlTalk (7, 0, true, true);

		break;

        case "syanderia":

         AudioManager.instance._Play("button");
       	ctrlTalk (8, 0, true, true);

		break;

        case "bg11isi":

         AudioManager.instance._Play("button");
       	ctrlTalk (9, 0, true, true);

		break;

        case "Bg12door":

         AudioManager.instance._Play("button");
       	ctrlTalk (10, 0, true, true);

		break;

        case "syoukaykuro":

         AudioManager.instance._Play("button");
       	ctrlTalk (11, 0, true, true);

		break;

        case "tyosui":

         AudioManager.instance._Play("button");
       	ctrlTalk (12, 0, true, true);

		break;

        case "haisuikou":

         AudioManager.instance._Play("button");
       	ctrlTalk (13, 0, true, true);

		break;

        // Each tap plays the futa SE, toggles futa1 between the bg13_futa1_1 and bg13_futa1_2
        // sprites and flips bFuta1Open. bg13futa2 below does the same for futa2.
        case "bg13futa1":
            
            AudioManager.instance._Play("futa");

            //蓋一つ目の演出管理が1なら
            if(!bFuta1Open) {

                //蓋オープンのスプライト画像に
                goBg.transform.Find("syoukaykuro/futa1").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa1_2";
                bFuta1Open = true;

            }
            //2なら
            else {

                //蓋クローズのスプライト画像に
                goBg.transform.Find("syoukaykuro/futa1").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa1_1";
                bFuta1Open = false;

            }

		break;

        case "bg13futa2":
            
            AudioManager.instance._Play("futa");

            //蓋二つ目の演出管理が1なら
            if(!bFuta2Open) {
                //蓋オープンのスプライト画像に
                goBg.transform.Find("syoukaykuro/futa2").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa2_2";
                bFuta2Open = true;

            }
            //2なら
            else {

                //蓋クローズのスプライト画像に
                goBg.transform.Find("syoukaykuro/futa2").gameObject.GetComponent<UISprite>().spriteName = "bg13_futa2_1";
                bFuta2Open = false;

            }

		break;


        case "bg13futa3":
            
            AudioManager.instance._Play("button");
            ctrlTalk(28,0,true,true);

		break;

        // mizo acts as a state machine tested in this order. Item 4 selected on an opened, unused
        // mizo consumes item4, sets bItem4Use and starts talk 54. Opened and unused without it
        // starts talk 53. Not yet opened swaps mizofuta for mizocode and sets bOpenMizo. After
        // use, it starts talk 10. Testing the item branch first keeps the plain talk 53 branch
        // from catching the item use.
        case "mizo":

            //アイテムオブジェクト名がカギ４で、カギをつかってなくて、乗っている状態だったら
            if(strSelectItemName == "4" && !bItem4Use && bOpenMizo) {

                AudioManager.instance._Play("button");
                
                ctrlTalk(54,0,true,true);
                bItem4Use = true;

                listStrItem.Remove("item4");
                setItemBox();
            }
            //カギ２を持っている状態だったら
            else if( bOpenMizo && !bItem4Use) {

                AudioManager.instance._Play("button");
                ctrlTalk(53,0,true,true);

            }
            //カギ開かず状態だったら
            else if( !bOpenMizo) {

                AudioManager.instance._Play("yuka");

                goBg.transform.Find( "mizo/mizofuta").gameObject.SetActive(false);
                goBg.transform.Find( "mizo/mizocode").gameObject.SetActive(true);

                bOpenMizo = true;
  
            }
            //一度カギをつかった状態だったら
            else {

                AudioManager.instance._Play("button");
                ctrlTalk(10,0,true,true);

            }

        break;



        // Using item 15 here requires all three character flags and bBukiInKey still false. It
        // starts talk 50, removes item15, sets bBukiInKey and re-shows buki/key. Before bItem15Get
        // is set, the tap starts talk 38, whose end grants the item. In every other state the tap
        // does nothing.
        case "buki" :

            //バトンを持てる状態だったら
            if(bChara1Talk && bChara2Talk && bChara3Talk && !bBukiInKey && strSelectItemName == "15") {

                AudioManager.instance._Play("button");
                //鍵はめこみ専用会話
                ctrlTalk(50,0,true,true);

                //鍵を消す
                listStrItem.Remove("item15");
                setItemBox();

                //カギはめこみセリフを呼ばないように
                bBukiInKey = true;

                //カギはめこみのバーを表示する
                goBg.transform.Find ("buki/key").gameObject.SetActive(true);

            }
            //持てる状態ではないけど手に入れてなかったら
            else if(!bItem15Get) {

                AudioManager.instance._Play("button");
                ctrlTalk(38,0,true,true);

                break;

            }
            //もう入手しているなら
            break;


        // Once bChara1Talk is set, this button plays talk 45; before that, it fades to background
        // 14. bg15move and bg16move follow the same rule using bChara2Talk and bChara3Talk, talks
        // 47 and 49, and backgrounds 15 and 16.
        case "bg14move" :

            //はやせの作登場済か
            if (bChara1Talk) {
            
                //「その他の動作が必要です」
                AudioManager.instance._Play("button");
                ctrlTalk (45, 0, true, true);
            }
            else { 
            
                //背景切り替え
                fadeMoveView(new string[]{"14"});
                break;

            }


        	break;
        
        case "bg15move" :

            //やえの作登場済か
            if (bChara2Talk) {
            
                AudioManager.instance._Play("button");
                ctrlTalk (47, 0, true, true);

           } else {
                
                //背景切り替え
                fadeMoveView (new string[]{"15"});
                break;

            }

        
            break;

		case "bg16move" :

            //もとこの作登場済か
            if (bChara3Talk) {
            
                AudioManager.instance._Play("button");
                ctrlTalk (49, 0, true, true);

            } else {
            
                //背景切り替え
                fadeMoveView (new string[]{"16"});
                break;

            }

        
            break;

        case "bg05tana" :

        	AudioManager.instance._Play("button");
        	ctrlTalk (1, 0, true, true);

        	break;

        case "suihanki" :

         AudioManager.instance._Play("button");
        	ctrlTalk (2, 0, true, true);

        	break;

        case "paipu" :

        	AudioManager.instance._Play("button");
        	ctrlTalk (3, 0, true, true);

        	break;
		}

        //邪魔アイテムをアイテム使用解除ソースを行う。リファレンスからOnClickで送られてきている
        if(GC_GameManager.bItemSelect) {
            // Any item still selected after a handled tap is released, so a selection that matched
            // no case does not carry over to the next tap.
            resetItemUse();
        }
    }


        //item
    protected override void setItemTalkCommon(string strItemName) {

        // Maps each newly obtained item to its talk: item4 to 51, item14 to 31, item15 to 39,
        // item16 to 30 and item17 to 34. These calls pass false as the third argument where the
        // tap talks pass true. Other names start nothing.
        switch(strItemName) {

            case "item4" :
            
            ctrlTalk (51, 0, false, true);

            break;

            case "item14" :

            ctrlTalk (31, 0, false, true);

            break;

            case "item15" :
            
            ctrlTalk (39, 0, false, true);

            break;

            case "item16" :

            ctrlTalk (30, 0, false, true);

            break;

            case "item17" :
            
            ctrlTalk (34, 0, false, true);

            break;

            default :
            break;

        }
    }

    //フッターボタンを状態別に表示
    protected override void setFooterBtnOn() {


        //ツールバーボタン固定オプションがonなら
        if(bEndFooterMenuLock) {
            // The lock wins and hides the footer. When unlocked, the footer is shown unless
            // GC_GameManager.bZmBgSelect is true, in which case it is left as it was.
            GC_GameManager.goFooter.SetActive(false);

        }
        else if(!GC_GameManager.bZmBgSelect) {
            GC_GameManager.goFooter.SetActive(true);

        }
        //背景B2の時	
		switch (iNowBg) {
            // The left and right buttons are shown on backgrounds 2–4 and 7–13 and hidden on 5, 6
            // and 14–16. Any other iNowBg, such as 1, leaves them unchanged.
            case 2:
            //ツールバーの表示
            GC_GameManager.goLeft.SetActive(true);
	        GC_GameManager.goRight.SetActive(true);
          
            break;

            //背景B3の時	
            case 3:
            //ツールバーの表示
            GC_GameManager.goLeft.SetActive(true);
	        GC_GameManager.goRight.SetActive(true);
          
            break;

            //背景B4の時	
            case 4:
            
            //ツールバーの表示
            GC_GameManager.goLeft.SetActive(true);
	        GC_GameManager.goRight.SetActive(true);
           
            break;

            //背景B5の時
            case 5:

			//ツールバーの表示
          	//ツールバーの表示
            GC_GameManager.goLeft.SetActive(false);
	        GC_GameManager.goRight.SetActive(false);
          
	        break;

            //背景B6の時
            case 6:

			//ツールバーの表示
          	//ツールバーの表示
            GC_GameManager.goLeft.SetActive(false);
	        GC_GameManager.goRight.SetActive(false);
          
	        break;

            //背景B7の時	
            case 7:

		    //ツールバーの表示
            GC_GameManager.goLeft.SetActive(true);
	        GC_GameManager.goRight.SetActive(true);
    

			break;

			//背景B8の時	
            case 8:

		    //ツールバーの表示
            GC_GameManager.goLeft.SetActive(true);
	        GC_GameManager.goRight.SetActive(true);
   
			break;
 
			//背景B9の時	
            case 9:

		    //ツールバーの表示
            GC_GameManager.goLeft.SetActive(true);
	        GC_GameManager.goRight.SetActive(true);
 

			break;

        	case 10:
            
            //ツールバーの表示
            GC_GameManager.goLeft.SetActive(true);
	        GC_GameManager.goRight.SetActive(true);
          
            break;


        	case 11:

        	//ツールバーの表示
            GC_GameManager.goLeft.SetActive(true);
	        GC_GameManager.goRight.SetActive(true);
            
			break;

        	case 12:

        	//ツールバーの表示
            GC_GameManager.goLeft.SetActive(true);
	        GC_GameManager.goRight.SetActive(true);
            

			break;

		case 13:

        	//ツールバーの表示
            GC_GameManager.goLeft.SetActive(true);
	        GC_GameManager.goRight.SetActive(true);
            
			break;

		case 14:

			//ツールバーの表示
            GC_GameManager.goLeft.SetActive(false);
	        GC_GameManager.goRight.SetActive(false);
         
	        break;

		case 15:

			//ツールバーの表示
            GC_GameManager.goLeft.SetActive(false);
	        GC_GameManager.goRight.SetActive(false);
        
	        break;
		
		case 16:

			//ツールバーの表示
            GC_GameManager.goLeft.SetActive(false);
	        GC_GameManager.goRight.SetActive(false);
          
	        break;
 

		}




    }

    //背景のgoから枝する専用メソッド
    protected override void setItemGousei(string[] strArrArgs) {

        // With no item selected there is nothing to merge; returning early also skips the clear at
        // the end, leaving strSelectItemName as it was.
        if(strSelectItemName == null || strSelectItemName == string.Empty) {

        	return;

        }

        //共通部分の状態管理
        MyMethod.setOffTag("ItemSelect");

        // Switches on "item" plus the tapped target's number. The two cases mirror each other, so
        // item16 and item14 merge in either order: item16 tapped with 14 selected, or item14
        // tapped with 16 selected. Both add item17, remove the two sources, clear the selection
        // flags, start talk 34, call GC_ItemManager.setZmItem("item17") and set bItem17Get.
        switch("item" + strArrArgs[0].ToString()) {

			case "item16" :
                    //水が乗っていたら
                    if(strSelectItemName == "14") {


                        AudioManager.instance._Play("item");

                        MyMethod.setDestroyTag("ItemIcon");

                        // GameObject.Find matches an active object's name, and Unity gives
                        // instantiated copies the (Clone) suffix, so this targets the spawned
                        // ZmItem_item16.
                        GameObject.Destroy(GameObject.Find("ZmItem_item16(Clone)"));

                        //リストへ追加
                        listStrItem.Add("item17");
                        //リストを削除
                        listStrItem.Remove("item16");
                        listStrItem.Remove("item14");
                        setItemBox();

                        //共通部分の状態管理
                        GC_GameManager.bZmItemSelect = false;

                        GC_GameManager.bItemSelect = false;

                        setItemTalkCommon("item17");
                        GC_ItemManager.setZmItem("item17");
                        bItem17Get = true;
                    }

                break;

            case "item14" :

                //鍵が乗っていたら
                if(strSelectItemName == "16") {


					AudioManager.instance._Play("item");

                    MyMethod.setDestroyTag("ItemIcon");

                    GameObject.Destroy(GameObject.Find("ZmItem_item14(Clone)"));

                    //リストへ追加
                    listStrItem.Add("item17");
                    //リストを削除
                    listStrItem.Remove("item16");
                    listStrItem.Remove("item14");
                    setItemBox();

                    //共通部分の状態管理
                    GC_GameManager.bZmItemSelect = false;

                    GC_GameManager.bItemSelect = false;

                    setItemTalkCommon("item17");
                    GC_ItemManager.setZmItem("item17");
                    bItem17Get = true;
                }

                break;

            default :


            break;
        }

        // Reached after every case, matched or not, so a failed combination still clears the
        // selection.
        strSelectItemName = string.Empty;
    }


    //会話切り替え演出用コルーチン
    private IEnumerator scTimeLagTalk(int iTalkNo) {

        //ツールバー操作を禁止
        bTalkTimeLag = true;

        //ルートを見えなくする
        GC_GameManager.goAllNotActive.SetActive(true);

        //ツールバーのマスク
        GC_GameManager.goMask.SetActive(true);

        // The 2 s wait keeps goAllNotActive and the mask on. After it, the talk starts and then
        // bEndFooterMenuLock and bTalkTimeLag are cleared. setObjOpteBg1 and setObjOpteBg3 set the
        // lock before starting this coroutine, and it is released here rather than by them.
        yield return new WaitForSeconds(2.0f);

        //次のセリフに進む
        ctrlTalk(iTalkNo,0,true,true);

        //背景操作もできるようにする
        bEndFooterMenuLock = false;

        bTalkTimeLag = false;
    }
    
    //動物クエスチョン全問回答終了時自動会話発生
    private void anserQuesion (string[] strArrArgs) {

		// Destroys goQuestion and clears the field so later null checks treat it as gone.
		GameObject.Destroy(goQuestion);
        goQuestion = null;

		switch (strArrArgs [0]) { 

		case "1" : 


			break;

		case "2" :


			break;

		case "3" :


			break; 
		default :
			break;
        }
    }


    //一瞬滑った時に通過するやり過ごすに行く。
    public IEnumerator scYarisugosu() {

		// Runs for about 5 s: ashi SE, input blocked, footer and goAdButton2 hidden, 1 s, kansyu
		// activated and its TweenColor replayed, 2 s, the tween plays in reverse, 2 s, kansyu
		// hidden and footer and input restored. Finally bYarisugosuBtn is set and setPowerRecovery
		// receives "1.0".
		AudioManager.instance._Play("ashi");
        //ルートを見えなくする
        GC_GameManager.goAllNotActive.SetActive(true);


        //フッターを消す
        GC_GameManager.goFooter.SetActive(false);

        //誘導ボタンを消す
        GC_GameManager.goAdButton2.SetActive(false);


        yield return new WaitForSeconds(1.0f);

        //TweenColorを表示する
        goBg.transform.Find("kansyu").gameObject.SetActive(true);
        // Calling ResetToBeginning before enabling the tween makes each run start from the tween's
        // beginning.
        goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().ResetToBeginning();
        goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().enabled = true;

        yield return new WaitForSeconds(2.0f);

        goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().PlayReverse();


        yield return new WaitForSeconds(2.0f);
        //TweenColorを非表示にする
        goBg.transform.Find("kansyu").gameObject.SetActive(false);
        GC_GameManager.goFooter.SetActive(true);
        GC_GameManager.goAllNotActive.SetActive(false);
        bYarisugosuBtn = true;

        setPowerRecovery(new string[]{"1.0"});
    }
}
