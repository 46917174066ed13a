/*
 * Runs stage 3: it registers the stage's sounds, starts on background 1 with item8 in the
 * inventory, loads the CSV talk data, and after a delay shows the title and opens talk 1. From
 * then on the base class calls the overrides here. setBgCollider reacts to taps, setItemAction and
 * setItemGousei handle item use and combining, and setEndTalkOption reacts when a talk ends,
 * adding or removing items, showing routes and chaining further talks. The private flags record
 * progress, and each step checks the earlier ones. setYarisugosu, bound to the second ad button,
 * runs one of two sequences depending on whether item13 has been used on moufu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MyLib;

public class Stg3 : StgBase {
	//Stg３用　フラグ変数
	private bool bItem8Action = false;
	/// <summary>
	/// Set when tetugousi is tapped while item10 is held. It lets toBg04 appear, through end case
	/// "4" and setObjOpteBg2.
	/// </summary>
	private bool bTetugousiTalk = false;
	/// <summary>
	/// One-time guard so that using item10 on honou plays talk 5 only once.
	/// </summary>
	private bool bItem10Use = false;
	/// <summary>
	/// Set in end case "5" once item8 and item10 are replaced by item11. The next build of
	/// background 2 then schedules talk 7.
	/// </summary>
	private bool bHankatiDelete = false ;
	/// <summary>
	/// Makes sure the delayed talk 7 is scheduled only once. Once set, toBg04 is no longer shown by
	/// the tetugousi branch.
	/// </summary>
	private bool bReturnBg02Talk = false;
	/// <summary>
	/// Set when item13 is used on moufu. setYarisugosu then runs scYarisugosu2 instead of
	/// scYarisugosu1.
	/// </summary>
	private bool bItem13Use = false;
	/// <summary>
	/// Set at the end of scYarisugosu1. Until then gokan and water give no items and item13 cannot
	/// be used on moufu.
	/// </summary>
	private bool bYarisugosuOne = false;

	public Stg3() { }

	//インスタンスされた直後に呼ばれます。
	protected override void AwakeStg(){}

	//Stgの開始時に呼ばれる関数。
	//初期化処理はここに記述します。
	protected override void StartStg(){

		//Stgの個別サウンド設定
		AudioManager.instance._SetData( "bgm_danger", enumSoundType.BGM, false, 1, true );
		AudioManager.instance._SetData( "bgm_main", enumSoundType.BGM, false, 0.6f, true );
		AudioManager.instance._SetData( "bgm_shikou", enumSoundType.BGM, false, 0.6f, true );
		AudioManager.instance._SetData("supon" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("katya" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("tokasu" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("wire" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("ashi" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("setudan" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("keru" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("neji" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("buriki" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("charin" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("tobira" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("kagi" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("gasa" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("saku" , enumSoundType.SE, false, 1, false);
		AudioManager.instance._SetData("pakin" , enumSoundType.SE, false, 1, false);

		//データ等の初期化設定
		iNowBg =1 ; 	//到達BGの初期化
		// The base objects are built first, then the stage-specific ones; setObjOpteBg1 adds
		// nothing here.
		setObjBaseBg1();
		setObjOpteBg1();
		// The stage opens holding item8, which starts the item chain (item8, then item10, then
		// item11).
		listStrItem.Add("item8");

		// Stays hidden until scShowTitle, which shows it again only when iChallengeStgNum is not
		// 0.
		GC_GameManager.goHeader.SetActive (false);   //ヘッダー非表示

		//Csvファイルデータを一時テーブルにロードします。
		setCsvData ();

		iOdokasiKakuritu = 5; //おどかし頻度（小さいほど頻度上がります）

		// Started by name, so the string must match the coroutine's name exactly.
		this.StartCoroutine ("scFirstAction");

	}

	//オープニング処理
	private IEnumerator scFirstAction(){
		yield return new WaitForSeconds (2.0f);
		// With "3", scShowTitle picks the sprite "stagetitle03".
		this.StartCoroutine( scShowTitle( 3f, "3" ) );
	}

	protected override void closePopUpOpt() {
		// Closing the option popup restarts talk 1.
		ctrlTalk(1,0,true, true);
}

	//Bgに設定されたオブジェクト設定
	protected override void setObjOpteBg1(){


	}

	protected override void setObjOpteBg2(){

			// gokan and water are shown only while their items are still uncollected, so after
			// pickup they stay hidden on later visits.
			if( !bItem12Get ){
				goBg.transform.Find("gokan").gameObject.SetActive(true);
			}
			if( !bItem14Get ){
				goBg.transform.Find("water").gameObject.SetActive(true);
			}

			// The first arrival at background 2 after end case "5" locks the footer, hides the
			// second ad button and queues talk 7 through scTimeLagTalk, which waits two seconds.
			if( bHankatiDelete && !bReturnBg02Talk ){
					bEndFooterMenuLock = true;
					GC_GameManager.goAdButton2.SetActive(false);
					this.StartCoroutine( "scTimeLagTalk", 7 );	
					bReturnBg02Talk = true;
			}

			//鉄格子
			if( bTetugousiTalk && !bReturnBg02Talk){
					// toBg04 is visible only between talk 4 and the return to background 2. After
					// the return it is hidden once the base flag bSyuugouTalk is also true.
					goBg.transform.Find("toBg04").gameObject.SetActive(true);

			}else if( this.bSyuugouTalk && this.bReturnBg02Talk ){
					goBg.transform.Find("toBg04").gameObject.SetActive(false);
				}

	}

	protected override void setObjOpteBg4(){		
		string strItem = PlayerPrefs.GetString("ArchiveItem");
		// Substring(2,1) needs the stored string to have at least three characters. For example
		// "110" gives "0", so kakusiItem is shown when the other two conditions also hold.
		if (PlayerPrefs.GetInt("EDKaihouShow") ==1 && !this.bArchiveItem2a && strItem.Substring(2,1)=="0") {
			this.goBg.transform.Find("kakusiItem").gameObject.SetActive(true);
		}	
	}
//ダイアログ表示後の処理
	protected override void setEndTalkOption(string[] strArrArg){

		// Started for every finished talk, before and regardless of the case below.
		this.StartCoroutine ( "scAutoFadeMoveTalk" , strArrArg );

		// strArrArg[0] is the key of the finished talk; keys with no case only get the common
		// cleanup below.
		switch (strArrArg[0]) {
		case "3":
			// The guard keeps item10 from being added twice if talk 3 ends again.
			if( !bItem10Get ){
				listStrItem.Add( "item10" );
				setItemBox();
				bItem10Get = true;
			}
			break;
		case "4":
			// Shows the route to background 4 right after the tetugousi talk.
			if( bTetugousiTalk && !bReturnBg02Talk ){
				goBg.transform.Find("toBg04").gameObject.SetActive(true);
			}
			break;
		case "5":
			// Chains talk 6 with the footer locked, then swaps item8 and item10 for item11.
			// setItemBox runs after the list changes so the box matches it.
			ctrlTalk( 6, 0, true, true);
			bEndFooterMenuLock = true;
			listStrItem.Add( "item11" );
			bItem11Get = true;
			listStrItem.Remove( "item8" );
			listStrItem.Remove( "item10" );
			bHankatiDelete = true;
			setItemBox();
			break;
		case "7":
			// The second ad button is bound to call setYarisugosu and then shown.
			listStrItem.Remove ( "item11" );
			setItemBox();
			MyMethod.setBm (ref GC_GameManager.goAdButton2, "setYarisugosu", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[0], false);
			GC_GameManager.goAdButton2.SetActive(true);
			break;
		case "13":
			ctrlTalk( 14, 0, true, true);
			bEndFooterMenuLock = true;
			break;
		case "15":
			// Rebinds the button without showing it.
			MyMethod.setBm (ref GC_GameManager.goAdButton2, "setYarisugosu", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[0], false);
			break;
		case "16":
			//モウフめくっている画像に切り替える
			goBg.transform.Find("moufu").gameObject.GetComponent<UISprite>().spriteName = "bg01_moufu_2";
			// The blanket sprite is changed first, then the result coroutine runs with the footer
			// locked.
			this.StartCoroutine( "scGoToResult" );
			bEndFooterMenuLock = true;
			break;
		case "18":
			fadeMoveView (new string[]{ "3" });
			break;
		case "36":
			bEndFooterMenuLock = true;
			// Talk 36 is started by scOdokasiGimikOpt. Its end starts scOdokasiGimikEnd.
			this.StartCoroutine( "scOdokasiGimikEnd" );
			break;

		case "37":
			bEndFooterMenuLock = true;
			// Talk 37 is started by scOdokasiGimikEndOpt. Its end opens the ad view panel.
			this.StartCoroutine( "scAdViewPanel" );
			break;

		case "38" :
			bEndFooterMenuLock = true;
			// A lottery result of 0 gives the retry popup; any other value gives the game-over
			// popup.
			int nRandomResult = scLotteryGimmik( 2 );
			if ( nRandomResult == 0 ) {
				this.StartCoroutine( "setPopUp", "continue");   //再挑戦ポップアップ
			}else{
				this.StartCoroutine( "setPopUp", "GameOver");   //ゲームオーバーポップアップ
			}
			break;
		}

		// The still image is destroyed unless bStillLock keeps it.
		if( this.goStill != null && !this.bStillLock ){
			Destroy( this.goStill );
			this.goStill = null;
		}


		if( GC_GameManager.goFullBody.activeSelf ){
			GC_GameManager.goFullBody.SetActive( false );
		}

		// The order matters: setMaskOn hides the mask only when the footer is unlocked, so the
		// cases above that set bEndFooterMenuLock keep the mask up.
		setFooterBtnOn();
		setFooterBtnParamOpt();
		setMaskOn();
	}

	protected override void setGameOverTalk(){
		// The ad button is hidden before talk 38, whose end runs case "38".
		if(GC_GameManager.goAdButton.activeSelf) GC_GameManager.goAdButton.SetActive(false);
		ctrlTalk(38,0,true, true);
	}

	protected override void scOdokasiGimikOpt(){
		ctrlTalk(36,0,true, true);
	}

	protected override void scOdokasiGimikEndOpt(){
		ctrlTalk(37,0,true, true);
	}

	//別Bg遷移処理
	protected override void fadeMoveViewOpt() {

		// Only background 5 needs an extra step after moving.
		if( this.iNowBg == 5 ) {
			this.StartCoroutine("scFadeMoveViewOpt");
		}
	}
	private IEnumerator scFadeMoveViewOpt(){
			// After one second toBg03 is hidden and talk 18 plays. Its end calls fadeMoveView with
			// "3".
			yield return new WaitForSeconds( 1 );
			goBg.transform.Find("toBg03").gameObject.SetActive(false);
			ctrlTalk( 18, 0, true, true);
	}

	public void setYarisugosu() {
		if (bItem13Use) {
			this.StartCoroutine("scYarisugosu2");
		} else {
			this.StartCoroutine("scYarisugosu1");
		}

	}

	private void setMaskOn(){
	// The mask is hidden only when the footer is not locked.
	if( !bEndFooterMenuLock )		GC_GameManager.goMask.SetActive( false );
	}

	//タイトル表示演出

	protected override IEnumerator scShowTitle( float fInterval, string strStgTitleNum ) {

		AudioManager.instance._Play( "subtitle" );


			GC_GameManager.goStgTitle.SetActive( true );
			GC_GameManager.goStgTitleBar.SetActive( true );
		// The sprite name is "stagetitle0" plus the number, e.g. "stagetitle03".
		GC_GameManager.goStgTitle.GetComponent<UISprite> ().spriteName = "stagetitle0" + strStgTitleNum;
			yield return new WaitForSeconds( fInterval );
			GC_GameManager.goStgTitle.SetActive( false );
		yield return new WaitForSeconds( 2 );

		// Main BGM starts only after the title is hidden and two more seconds pass.
		setBGM( "bgm_main" );

		// The native ad is shown unless the no-ad purchase flag is set.
		if( !AppManager.instance.bkakinNoAd ){
			GC_GameManager.goNativeAd.SetActive( true );
		}

		if (AppManager.instance.iChallengeStgNum != 0) {
			GC_GameManager.goHeader.SetActive (true);
			setItemBox ();
		}

		// Input is unblocked before talk 1 opens.
		GC_GameManager.goAllNotActive.SetActive ( false );
		ctrlTalk ( 1, 0, true, true);
	}

	protected override void setNextTalkOpt( string[] strArrArgs ) {
		// Reacts partway through a talk. The pair is the talk key and the step, e.g. "16","4"
		// switches the blanket sprite before talk 16 ends.
		switch (strArrArgs[0]){
		case "16":
			if (strArrArgs[1] == "4") {
				goBg.transform.Find("moufu").gameObject.GetComponent<UISprite> ().spriteName = "bg01_moufu_2";
			}
			break;
		case "7":
			// End case "7" also removes item11. List.Remove on a missing entry only returns false,
			// so whichever comes second does nothing.
			if (strArrArgs[1] == "11") {
				listStrItem.Remove ("item11");
				setItemBox ();
			}
			break;

		}
	}
		
	protected override void setBgCollider( string[] strArrArgs ){

		// Keys are the names of the tapped colliders.
		switch( strArrArgs[0] ) {
		case  "gokan":
			AudioManager.instance._Play( "button" );
			// gokan and water give their items only after item11 is obtained and scYarisugosu1 has
			// run; otherwise talks 31 and 32 play.
			if (bItem11Get && bYarisugosuOne) {
				ctrlGetItem(new string[]{"item12"});
			} else {
				ctrlTalk( 31, 0, true, true );
			}
			break;
		case  "water":
			AudioManager.instance._Play( "button" );
			if (bItem11Get && bYarisugosuOne) {
				ctrlGetItem(new string[]{"item14"});
			}else{
				ctrlTalk(32,0,true, true);
			}
 
			break;
		case "tetugousi":
			AudioManager.instance._Play( "button" );
			// Talk 4 plays only once, and only while item10 is held; every other tap plays talk
			// 30.
			if( bItem10Get && !bTetugousiTalk) {
				ctrlTalk( 4, 0, true, true );
				bTetugousiTalk = true;
			} else{
				ctrlTalk( 30, 0, true, true );
			}
			break;

		case  "event_tetugoushi_3":
			break;

		case "bed":
			AudioManager.instance._Play( "button" );

			ctrlTalk( 26, 0, true, true );
			break;

		case "kagami":
			AudioManager.instance._Play( "button" );
			// Opens the mirror zoom, then inside the zoom view shows bis and hides buriki.
			setBgZm( "Zm_kagami" );
			goZmBg.transform.Find("biscol/bis").gameObject.SetActive(true);
			goZmBg.transform.Find("buriki").gameObject.SetActive(false);
			break;

		case "Zm_kagami":
			break;

		case "mado":		
			AudioManager.instance._Play( "button" );
			ctrlTalk( 27, 0, true, true );
			break;

		case "benki":
			AudioManager.instance._Play( "button" );
			ctrlTalk( 28, 0, true, true );
			break;

		case "moufu":
			AudioManager.instance._Play( "button" );
			// strSelectItemName holds the number without the "item" prefix. This one-time use
			// removes item13 and plays talk 15.
			if( strSelectItemName == "13" && !bItem13Use && bYarisugosuOne) {
				ctrlTalk( 15, 0, true, true );
				bItem13Use = true;
				listStrItem.Remove ( "item13" );
				setItemBox();
			}else{
				ctrlTalk( 29, 0, true, true );
			}
			break;
		case  "jibun" :
			break;
		case  "bis" :
			AudioManager.instance._Play( "button" );
			ctrlTalk( 25, 0, true, true );
			break;

		case "eri":
			// eri stays silent (no sound, no talk) unless item8 was used and item10 is still
			// unobtained.
			if (!bItem10Get) {
				if (bItem8Action ) {
					AudioManager.instance._Play( "button" );
					ctrlTalk( 3, 0, true, true );
				}

			}

			break;	

		case  "honou" :
			// Talk 5 plays only the first time item10 is selected here; every other tap plays talk
			// 39.
			if (strSelectItemName == "10" && !bItem10Use) {
				AudioManager.instance._Play( "button" );
				ctrlTalk( 5, 0, true, true );
				bItem10Use = true;
			} else{
				AudioManager.instance._Play( "button" );
				ctrlTalk( 39, 0, true, true );
			}
			break;	

		case "kaidan":
			AudioManager.instance._Play( "button" );
			ctrlTalk(17,0,true, true);
			break;

		case  "kabe":
			AudioManager.instance._Play( "button" );
			ctrlTalk( 20, 0, true, true );
			break;
		case  "Bg06tobira":
			AudioManager.instance._Play( "button" );
			ctrlTalk( 23, 0, true, true );
			break;
		case  "Bg06kabe":
			AudioManager.instance._Play( "button" );
			ctrlTalk( 24, 0, true, true );
			break;
		case  "neko":
			AudioManager.instance._Play( "button" );
			ctrlTalk( 22, 0, true, true );
			break;

		case  "Bg04tenjyou":
			AudioManager.instance._Play( "button" );
			ctrlTalk( 21, 0, true, true );
			break;
		}
		// A selection that no case used is undone.
		if(GC_GameManager.bItemSelect){
			// アイテムの選択が解除されていない場合
			//処理が適合しなかったので、アイテムを元に戻す。
			resetItemUse();
		}
	}
	//子クラスから呼ばれる基底メソッド内の共通のアイテム使用時の処理
	protected override	void setItemTalkCommon( string strItemName ){
		switch ( strItemName ) {
		case "item8":
			ctrlTalk( 34, 0, false, true );
			break;
		case "item10":
			ctrlTalk( 33, 0, false, true );
			break;
		case "item11":
			ctrlTalk( 35, 0, false, true );
			break;
		case "item12":
			// Talk 11 plays once item12 and item14 are both held; otherwise each item has its own
			// talk.
			if (bItem12Get && bItem14Get) {
				ctrlTalk (11, 0, false, true);
			} else {
				ctrlTalk (10, 0, false, true);
			}
			break;
		case "item13":
			// setItemGousei calls this before setting bItem13Get, so the combination shows talk 12
			// and later uses show talk 13.
			if (!bItem13Get ) {
				ctrlTalk (12, 0, true, true);
			} else {
				ctrlTalk (13, 0, false, true);
			}
			break;

		case "item14":
			
			if (bItem12Get && bItem14Get) {
				ctrlTalk (11, 0, false, true);
			} else {
				ctrlTalk (9, 0, false, true);
			}
			break;

		}
	}


	//フッターコントロールクラスから呼び出されるメソッド
	protected override void setFooterBtnOn(){

		//誰かとの会話中や、一時アイテム入手時のフッター表示制御
		if( bEndFooterMenuLock )	GC_GameManager.goFooter.SetActive( false );
		else if( !GC_GameManager.bZmBgSelect )	GC_GameManager.goFooter.SetActive( true );

		// Left and right arrows are hidden on backgrounds 5, 6, 14, 15 and 16 and shown on the
		// other listed ones. Unlisted values, such as 1, leave them as they are.
		switch ( iNowBg ) {
		case 2:
			GC_GameManager.goLeft.SetActive( true );
			GC_GameManager.goRight.SetActive( true );
			break;
		case 3:
			GC_GameManager.goLeft.SetActive( true );
			GC_GameManager.goRight.SetActive( true );
			break;

		case 4:
			GC_GameManager.goLeft.SetActive( true );
			GC_GameManager.goRight.SetActive( true );
			break;
		case 5:
			GC_GameManager.goLeft.SetActive( false );
			GC_GameManager.goRight.SetActive( false );
			break;
		case 6:
			GC_GameManager.goLeft.SetActive( false );
			GC_GameManager.goRight.SetActive( false );
			break;

		case 7:
			GC_GameManager.goLeft.SetActive( true );
			GC_GameManager.goRight.SetActive( true );

			break;
		case 8:
			GC_GameManager.goLeft.SetActive( true );
			GC_GameManager.goRight.SetActive( true );
			break;
		case 9:
			GC_GameManager.goLeft.SetActive( true );
			GC_GameManager.goRight.SetActive( true );
			break;
		case 10:
			GC_GameManager.goLeft.SetActive( true );
			GC_GameManager.goRight.SetActive( true );
			break;

		case 11:
			GC_GameManager.goLeft.SetActive( true );
			GC_GameManager.goRight.SetActive( true );
			break;
		case 12:
			GC_GameManager.goLeft.SetActive( true );
			GC_GameManager.goRight.SetActive( true );
			break;
		case 13:
			GC_GameManager.goLeft.SetActive( true );
			GC_GameManager.goRight.SetActive( true );
			break;
		case 14:
			GC_GameManager.goLeft.SetActive( false );
			GC_GameManager.goRight.SetActive( false );
			break;
		case 15:
			GC_GameManager.goLeft.SetActive( false );
			GC_GameManager.goRight.SetActive( false );
			break;
		case 16:
			GC_GameManager.goLeft.SetActive( false );
			GC_GameManager.goRight.SetActive( false );
			break;
		}
	}

	//アイテム合成処理
	protected override void setItemGousei( string[] strArrArgs ) {

		// Returns before clearing the ItemSelect tag when nothing is selected.
		if(this.strSelectItemName == null || this.strSelectItemName == string.Empty) return;

		MyLib.MyMethod.setOffTag("ItemSelect");

		// strArrArgs[0] is the target item's number. Both 12 with 14 selected and 14 with 12
		// selected make item13, and the zoomed clone of the target is destroyed.
		switch( "item" + strArrArgs[0] ) {
		case "item12":
			if( strSelectItemName == "14") {
				MyLib.MyMethod.setDestroyTag("ItemIcon");
				Destroy( GameObject.Find( "ZmItem_item12(Clone)" ) );
				listStrItem.Add("item13");
				listStrItem.Remove( "item12" );
				listStrItem.Remove( "item14" );
				setItemBox();
				GC_GameManager.bZmItemSelect = false;
				GC_GameManager.bItemSelect = false;
				setItemTalkCommon( "item13" );
				bItem13Get = true;
			}
			break;

		case "item14":
			if( strSelectItemName == "12") {
				MyLib.MyMethod.setDestroyTag("ItemIcon");
				Destroy( GameObject.Find( "ZmItem_item14(Clone)" ) );
				listStrItem.Add("item13");
				listStrItem.Remove( "item12" );
				listStrItem.Remove( "item14" );
				setItemBox();
				GC_GameManager.bZmItemSelect = false;
				GC_GameManager.bItemSelect = false;
				setItemTalkCommon( "item13" );
				bItem13Get = true;
			}
			break;

		default:
			break;
		}

		//合成後は、フッターアイテム選択を未使用にします。
		strSelectItemName = string.Empty;
	}
	//アイテム使用処理
	protected override void setItemAction( string[] strArrArgs ){
		// Only item8 has an action: its first use plays talk 2 and sets bItem8Action. Any other
		// item only clears the selection.
		MyLib.MyMethod.setOffTag("ItemSelect");
		switch( "item" + strArrArgs[0] ) {

		case "item8":
			if ( !bItem8Action ){
				ctrlTalk( 2, 0, true, true );
				bItem8Action = true;
			}

			break;

		default:
			break;
		}

		strSelectItemName = string.Empty;
		GC_GameManager.bItemSelect = false;
	}

	protected override void moveViewEndOption( int iBgNo) {}

	private IEnumerator scTimeLagTalk( int iTalkNo ){
		// After two seconds talk 7 plays, the footer is unlocked and toBg04 is hidden.
		yield return new WaitForSeconds( 2 );
		ctrlTalk( iTalkNo, 0, true, true);
		bEndFooterMenuLock = false;
		goBg.transform.Find("toBg04").gameObject.SetActive(false);

	}




	//デバッグ用
	private void debugTalk( string[] strArrArgs){
		// The debug button is removed, then the key jumps to talk 1, 6, 11, 16 or 19.
		Destroy( GameObject.Find ( "debugBtn" ) );
		switch (strArrArgs[0]) {
		case "1":
			ctrlTalk (1, 0, true, true);
			break;
		case "2":
			ctrlTalk (6, 0, true, true);
			break;
		case "3":
			ctrlTalk (11, 0, true, true);
			break;
		case "4":
			ctrlTalk (16, 0, true, true);
			break;
		case "5":
			ctrlTalk (19, 0, true, true);
			break;
		default:
			break;
		}
	}

	//２択クイズ用
		private void anserQuesion( string[] strArrArgs){
			// The question object is destroyed and cleared; every answer case does nothing
			// further.
			Destroy( goQuestion );
			goQuestion = null;
			switch (strArrArgs[0]) {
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

	public IEnumerator scYarisugosu(){
		AudioManager.instance._Play( "ashi" );
		// Blocks input and hides the footer and the ad button while the kansyu tween runs.
		GC_GameManager.goAllNotActive.SetActive( true );
		GC_GameManager.goFooter.SetActive( false );
		GC_GameManager.goAdButton2.SetActive( false );
		yield return new WaitForSeconds(1.0f);
		goBg.transform.Find("kansyu").gameObject.SetActive(true);
		// The tween is reset before enabling so it starts from its first color; it plays in
		// reverse after two seconds.
		goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().ResetToBeginning();

		// Tween有効化
		goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().enabled = true;

		yield return new WaitForSeconds(2.0f);
		// Tween逆再生
		goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().PlayReverse();

		yield return new WaitForSeconds(2.0f);

		goBg.transform.Find("kansyu").gameObject.SetActive(false);
		GC_GameManager.goFooter.SetActive( true );
		GC_GameManager.goAllNotActive.SetActive ( false );
		// The footer and input come back only after kansyu is hidden again.
		this.bYarisugosuBtn = true;


		setPowerRecovery( new string[]{ "1.0" } );
	}
	public IEnumerator scYarisugosu2(){
		// After two seconds it switches to background 1 and rebuilds it. Two seconds later talk 16
		// plays; its end changes the blanket sprite and starts the result.
		setBottomObj( "Common/FadeInOut2" );
		yield return new WaitForSeconds(2.0f);
		iNowBg = 1;
		setObjBg();
		yield return new WaitForSeconds(2.0f);
		ctrlTalk( 16, 0, true, true);
		GC_GameManager.goAdButton2.SetActive( false );
	}

	public IEnumerator scYarisugosu1(){
		// After four seconds talk 8 plays and bYarisugosuOne is set, which unlocks the gokan and
		// water pickups and item13's use on moufu.
		setBottomObj( "Common/FadeInOut2" );
		yield return new WaitForSeconds(4.0f);
		ctrlTalk( 8, 0, true, true);
		GC_GameManager.goAdButton2.SetActive( false );
		bYarisugosuOne = true;
	}

	}
