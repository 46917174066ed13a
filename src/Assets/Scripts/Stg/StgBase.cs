/*
 * Runs one stage scene of the adventure. Awake and Start cache the GameManager and ItemManager
 * from the same GameObject, register sound effects and then call subclass hooks; this base class
 * declares many of those hooks as empty virtual methods. Movement works through iNowBg: setObjBg
 * maps it to a background prefab and per-background hooks, and each move can raise the power
 * gauge, roll lotteries for the recovery button and the OdokasiGimik sequence, and rebind the
 * footer arrows. Dialogue rows come from CSV text held in dicTalkListStgBase; ctrlTalk splits one
 * entry into a grid, sets figures, name, still, sound and BGM from its columns, and passes
 * setNextTalk, setEndTalk or ctrlSkip by name to MyMethod.setBm for the tap and skip buttons.
 * Coroutines are started by name strings, so renaming one breaks its caller without a compile
 * error, and progress is kept in PlayerPrefs strings made of '0' and '1' characters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MyLib;

/// <summary>
/// ステージベースクラス
/// </summary>
public class StgBase : MonoBehaviour
{
	#region << 初期化処理 >>
		/// <summary>
		/// Both managers are fetched in Awake with GetComponent on this same GameObject, and almost
		/// every method here dereferences GC_GameManager, so a GameManager component must sit
		/// beside this one.
		/// </summary>
		protected GameManager GC_GameManager;
		protected ItemManager GC_ItemManager;
		/// <summary>
		/// setItem overwrites goItem with each icon it creates, so after setItemBox it points only
		/// at the icon in the last slot.
		/// </summary>
		protected GameObject goItem = null;
		protected GameObject goTalk = null;

		private		bool		bVibeStatus;
		[HideInInspector]
		public		bool		bKakusiItemAllComp;
		[HideInInspector]
		public		bool		bKakusiItemAllCompTalk;
		protected	GameObject	goKakusiItemPanel;
		protected	bool		bTrueEnd;
		protected	GameObject	goStillEvent;
		protected	bool		bItemViewTalk;
		/// <summary>
		/// Set to true by ctrlTalk while a typed line is on screen and cleared by setEndTalk,
		/// resetAllTalk, destroyZmItem and destroyZmItemTalk; fadeMoveView, selectItem, chkAdPanel
		/// and setWaterVolume all do nothing while it is true.
		/// </summary>
		[HideInInspector]
		public		bool		bTalkingFlg;
		private		GameObject	goMenuPopUp;
		private		GameObject	goHelp;
		/// <summary>
		/// Holds the clicked item name without the "item" prefix, for example "3" for the icon
		/// object "Item3icon(Clone)"; it is set back to an empty string whenever the selection is
		/// cleared.
		/// </summary>
		public		string		strSelectItemName;
		protected	GameObject	goEffect;
		protected	GameObject	goSelectItem;
		protected	bool		bScGoToResult;
		/// <summary>
		/// Current location number; setObjBg handles 1 to 25. moveView, fadeMoveView and
		/// scAutoFadeMoveTalk parse it from string arguments, and chkKaifukuBtn, chkGaugeUp,
		/// chkOdokasiGimik and setFooterBtnParamOpt all branch on it.
		/// </summary>
		public		int			iNowBg;
		protected	GameObject	goStgTitle;
		protected	GameObject	goNormalBg;
		protected	GameObject	goStill;
		protected	GameObject	goZmBg;
		protected	GameObject	goZmBg2;
		/// <summary>
		/// These hold the last still and background names, so that setStill and setBg only rebuild
		/// their object when a CSV row names a different one.
		/// </summary>
		protected	string		strStillNameTmp;
		protected	string		strBgNameTmp;
		protected	GameObject	goSceneFadeOut;
		[HideInInspector]
		public		string		strItemNameForUse;
		/// <summary>
		/// Scratch fields shared by many methods; tmpNull resets all of the reference fields except
		/// twcTmp and twrTmp, so a value stored here does not survive a later call to any method
		/// that ends with tmpNull.
		/// </summary>
		protected	int			iTmp;
		protected	GameObject	goTmp;
		protected	GameObject	goTmp2;
		protected	GameObject	goTmp3;
		protected	GameObject	goTmp4;
		protected	BoxCollider	bcTmp;
		protected	TweenPosition	twpTmp;
		protected	TweenPosition	twpTmp2;
		protected	TweenColor		twcTmp;
		protected	TweenScale		twsTmp;
		protected	TweenAlpha		twaTmp;
		protected	TweenRotation	twrTmp;
		protected	UISprite		uisTmp;
		/// <summary>
		/// The single live background instance on the bottom layer. setObjBg, setBg, resetBg and
		/// showLogoTitleWhite destroy it before replacing it, and ctrlGetArchive looks up its
		/// "kakusiItem" child.
		/// </summary>
		protected	GameObject	goBg;
		protected	GameObject	goEventBuck;

		/// <summary>
		/// The managers are cached before AwakeStg runs, so subclass setup in that hook can already
		/// use GC_GameManager and GC_ItemManager.
		/// </summary>
		void Awake()
		{
			GC_GameManager	= gameObject.GetComponent<GameManager>();
			GC_ItemManager	= gameObject.GetComponent<ItemManager>();
			AwakeStg();
		}

		protected virtual void AwakeStg(){}

		void Start()
		{
			// bEndingComp becomes true only when the stored string is exactly twelve '1'
			// characters; a missing key gives an empty string from GetString and leaves the flag
			// false.
			if(PlayerPrefs.GetString("EndingFlg") == "111111111111")
			{
				bEndingComp = true;
			}
		
			AdsManager.instance.ctrlShowBanner(MyAdMob.EnumBannerPos.Bottom,false);
			AdsManager.instance.ctrlShowBanner(MyAdMob.EnumBannerPos.Both   ,true);

			// Each sound effect name is registered with AudioManager here, before StartStg runs,
			// so the _Play calls in subclass start code and in the talk columns can find it.
			AudioManager.instance._SetData("button",		enumSoundType.SE,false,1);
			AudioManager.instance._SetData("cancel",		enumSoundType.SE,false,1);
			AudioManager.instance._SetData("view",			enumSoundType.SE,false,1.0f);
			AudioManager.instance._SetData("itemselect",	enumSoundType.SE,false,1.0f);
			AudioManager.instance._SetData("subtitle",		enumSoundType.SE,false,1.0f);
			AudioManager.instance._SetData("item",			enumSoundType.SE,false,1.0f);

			AudioManager.instance._SetData("damage",		enumSoundType.SE, false, 1.0f);
			AudioManager.instance._SetData("ashi",			enumSoundType.SE, false, 1.0f);
			AudioManager.instance._SetData("jyousyou",		enumSoundType.SE,false,1.0f);
			AudioManager.instance._SetData("kaifuku",		enumSoundType.SE, false, 1.0f);

			// "clock" is the only entry registered with the extra true argument; chkPower starts
			// it when the gauge enters the pinch range and stops it by name when the gauge leaves
			// that range.
			AudioManager.instance._SetData("clock",			enumSoundType.SE, false, 1.0f,true);

			AudioManager.instance._SetData("monster_surprise",	enumSoundType.SE, false, 1.0f);

			// vvvv メッセージパネル
			AudioManager.instance._SetData("message",		enumSoundType.SE, false, 1.0f);

			// StartStg runs before chkKaifukuBtn, so a subclass that sets iNowBg in StartStg has
			// that location checked for the recovery button on the first frame.
			StartStg();
			chkKaifukuBtn();
		}

		protected virtual void StartStg(){}

		/// <summary>
		/// Called at the end of most object-placement helpers. Any caller that still needs goTmp or
		/// a tween reference must read it before calling one of them.
		/// </summary>
		protected void tmpNull()
		{
			goTmp = null;
			goTmp2 = null;
			goTmp3 = null;
			goTmp4 = null;
			twpTmp = null;
			twpTmp2 = null;
			twaTmp = null;
			twsTmp = null;
			uisTmp = null;
			bcTmp = null;
		}

	#endregion

	#region << ビュー移動 >>

		/// <summary>
		/// ビュー移動：フェードイン配置だったらインクリメント
		/// </summary>
		protected void moveView(string[] strArrArg)
		{
			// Footer arrows bound in setFooterBtnParamOpt call this with one element such as
			// {"7"}; int.Parse throws if that element is not a number. The background is rebuilt
			// at once, and the input cover and the footer are handled by scFooterBtnLag.
			AudioManager.instance._Play("view");
			iNowBg = (int.Parse(strArrArg[0]));
			chkKaifukuBtn();
			setObjBg();

			// The coroutine is started by its name string, so it must keep exactly this name.
			base.StartCoroutine("scFooterBtnLag");
		}

		/// <summary>
		/// ビュー移動：可動ギミックで使用
		/// </summary>
		protected void fadeMoveView(string[] strArrArg)
		{
			// The move is ignored while a line is on screen or an item zoom is open. Unlike
			// moveView, the background swap waits for the fade inside scMoveView.
			if(bTalkingFlg || GC_GameManager.bZmItemSelect){return;}
			AudioManager.instance._Play("view");
			iNowBg = (int.Parse(strArrArg[0]));
			base.StartCoroutine("scMoveView");
			// This unload runs right after the coroutine reaches its first wait, so the old
			// background is still alive at this point and is only destroyed one second later in
			// setObjBg.
			Resources.UnloadUnusedAssets();
		}

		/// <summary>
		/// フェードムーブオプション：フェードビューで使用するオプション
		/// </summary>
		protected virtual void fadeMoveViewOpt(){}

		/// <summary>
		/// パワーゲージのアップチェック
		/// </summary>
		private void chkGaugeUp()
		{
			// Locations 1 and 2 never raise the gauge.
			if(iNowBg == 1 || iNowBg == 2 ){ return;}
			
			// Challenge stages 1 to 3 add fMoveDownPowerFirst (0.02 by default) per move, and all
			// other stages add fMoveDownPowerdSecond (0.004). For example, a gauge at 0.5 reaches
			// 0.52 after one move in stage 2. From empty, about 50 moves fill it in stage 1, and
			// about 250 moves fill it in stage 4.
			if(AppManager.instance.iChallengeStgNum > 0 && AppManager.instance.iChallengeStgNum < 4 )
			{
				GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount = GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount + fMoveDownPowerFirst;	
			}else{
				GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount = GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount + fMoveDownPowerdSecond;	
			}
		}

		/// <summary>
		/// 回復ボタンの取得・移動可能可の管理
		/// </summary>
		private void chkKaifukuBtn()
		{
			// Locations 14, 15 and 16 hide the recovery button and drop bUseKaifukuBtn, so the
			// button must be won again in a later lottery.
			if(iNowBg == 14 || iNowBg == 15|| iNowBg == 16){ctrlAdButtonShow(false); bUseKaifukuBtn = false; return;}
		
			if(iNowBg == 2)
			{
				// At location 2, goAdButton2 appears except in challenge stages 1, 2 and 6.
				// bUseKaifukuBtn is cleared in both cases, so the lottery can run again after
				// leaving.
				if( AppManager.instance.iChallengeStgNum == 1 || AppManager.instance.iChallengeStgNum == 2 || AppManager.instance.iChallengeStgNum == 6)
				{
					ctrlAdButtonShow(false);
					GC_GameManager.goAdButton2.SetActive(false);
				}else{
					ctrlAdButtonShow(false);
					GC_GameManager.goAdButton2.SetActive(true);
				}
				bUseKaifukuBtn = false;
			}else{
				GC_GameManager.goAdButton2.SetActive(false);
			}
				
			// Random.Range with an int maximum excludes the maximum, so scLotteryGimmik(10)
			// returns 0 to 9 and the match on 1 gives a one-in-ten chance. While bUseKaifukuBtn
			// stays true no new draw is made, and the button already shown stays.
			if(iNowBg != 1 && iNowBg != 2 && !bUseKaifukuBtn && scLotteryGimmik(10)== 1)
			{
				ctrlAdButtonShow(true);
				bUseKaifukuBtn = true;
			}
		}

		/// <summary>
		/// シーン移動
		/// </summary>
		private IEnumerator scMoveView()
		{
			
			// The fade prefab is kept in goFadeInOut so that scAutoFadeMoveTalk can later destroy
			// it. The footer is hidden for the one-second wait before the new background is built.
			setAllNotActive(true);
			setBottomObj("Common/FadeInOut1", ref goFadeInOut);
		
			GC_GameManager.goFooter.SetActive(false);
			yield return new WaitForSeconds(1.0f);
			// The recovery button is checked before setObjBg, so it uses the new iNowBg set by
			// fadeMoveView.
			chkKaifukuBtn();
			setObjBg();
			// The gimmick needs all five conditions: not challenge stage 6, a lottery hit, a
			// location allowed by chkOdokasiGimik, and bTalkTimeLag and bNonOdokasiGimik both
			// false. With iOdokasiKakuritu at 0 or 1, Random.Range returns 0, so the gimmick never
			// fires.
			if (AppManager.instance.iChallengeStgNum != 6 && scLotteryGimmik(iOdokasiKakuritu) == 1 && chkOdokasiGimik()&&!bTalkTimeLag && !bNonOdokasiGimik)
			{
				// The lock keeps the footer hidden until scOdokasiGimikStart clears it two seconds
				// later. The yield break skips the footer rebinding below.
				bEndFooterMenuLock = true;
				base.StartCoroutine("scOdokasiGimikStart");
				yield break;
				
			}else if(!bEndFooterMenuLock){
				// When bEndFooterMenuLock was already set, for example by a talk or game over, the
				// footer stays hidden and the input cover stays on.
				GC_GameManager.goFooter.SetActive(true);
				setAllNotActive(false);
			}

			setFooterBtnParamOpt();
			setFooterBtnOn();
			// The footer parameters, the button hook and fadeMoveViewOpt run in that order on
			// every path that does not start the gimmick. bNonOdokasiGimik is cleared just after
			// them and only here, so a true value set elsewhere keeps the gimmick off until the
			// next fade move finishes, including any moveView calls in between.
			fadeMoveViewOpt();
		//フッダーが来るまでに呼びたい
			bNonOdokasiGimik = false;
		}

		/// <summary>
		/// フッダーボタンのラグ
		/// </summary>
		private IEnumerator scFooterBtnLag()
		{
			setAllNotActive(true);
			GC_GameManager.goFooter.SetActive(false);
			// This short wait keeps the arrows from taking a second tap while the new background
			// settles.
			yield return new WaitForSeconds(0.3f);

			// This uses the same gimmick test as scMoveView, but it does not set
			// bEndFooterMenuLock. When the gimmick fires, the gauge does not rise for this move.
			if (AppManager.instance.iChallengeStgNum != 6 && scLotteryGimmik(iOdokasiKakuritu) == 1 && chkOdokasiGimik()&&!bTalkTimeLag && !bNonOdokasiGimik)
			{
				base.StartCoroutine("scOdokasiGimikStart");
				yield break;
			}
		
			// The gauge rises before chkPower reads it, so a move that brings the fill to 0.9
			// starts the pinch sound in the same step, and one that reaches 1 starts game over.
			chkGaugeUp();
			chkPower(GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount);
		
			setFooterBtnParamOpt();
			setFooterBtnOn();
			// The footer comes back only without a lock, but the input cover is released in either
			// case.
			if(!bEndFooterMenuLock){GC_GameManager.goFooter.SetActive(true);}
			setAllNotActive(false);
		}

		/// <summary>
		/// 可動ギミック発動チェック
		/// </summary>
		private bool chkOdokasiGimik()
		{
			// Locations 1, 2, 5, 14, 15 and 16 never host the gimmick.
			if(iNowBg == 1 || iNowBg == 2 || iNowBg == 5 || iNowBg == 14 || iNowBg == 15|| iNowBg == 16 ){return false;}
			
			return true;
		}

		/// <summary>
		/// Returns an integer from 0 to iLotteryNum minus 1. Callers compare it with 1, so the
		/// chance is one in iLotteryNum when iLotteryNum is at least 2; for example, 10 gives 10
		/// percent.
		/// </summary>
		protected int scLotteryGimmik(int iLotteryNum)
		{
			int iTarget = Random.Range(0,iLotteryNum);
			return iTarget;
		}

		private IEnumerator scOdokasiGimikStart()
		{
			
			// scAdViewPanel reads this flag to choose the second message and add 0.3 to the gauge
			// instead of only playing the recovery sound.
			bOdokasiGimik = true;
			setSE("ashi");
			ctrlAdButtonShow(false);
		
			yield return new WaitForSeconds(2.0f);
			// The effect object is kept in goEffect because scOdokasiGimikEnd plays its TweenAlpha
			// in reverse.
			setBottomObj("Event/kuwagata1", ref goEffect);
			bEndFooterMenuLock = false;
			// scOdokasiGimikOpt is skipped after game over, but the lock is still cleared above.
			if(!bGameOver){scOdokasiGimikOpt();}
		}

		private IEnumerator scOdokasiGimikEnd()
		{
			setSE("ashi");
			bEndFooterMenuLock = true;
			// This needs goEffect from scOdokasiGimikStart, with a TweenAlpha component, to still
			// exist.
			goEffect.GetComponent<TweenAlpha>().PlayReverse();

			yield return new WaitForSeconds(2.0f);
			// bEndFooterMenuLock stays true after this point; releasing it is left to
			// scOdokasiGimikEndOpt or a later talk end.
			scOdokasiGimikEndOpt();
		}
                                                     
		protected virtual void scOdokasiGimikEndOpt(){}
		protected virtual void scOdokasiGimikOpt(){}
	#endregion

	#region << オブジェクト配置関連 >>
		/// <summary>
		/// Creates the prefab under the bottom layer through goTmp and then clears the scratch
		/// fields. The caller gets no reference, so only a tag or name lookup can remove the object
		/// later.
		/// </summary>
		protected void setBottomObj(string strPrefabPath)
		{
			goTmp = MyMethod.setInstantiate(strPrefabPath);
			MyMethod.setParrent(ref goTmp, ref GC_GameManager.goBottomObj);

			tmpNull();
		}

		/// <summary>
		/// Stores the instance in the caller's field and also returns it. No tmpNull runs here, so
		/// the scratch fields survive.
		/// </summary>
		protected GameObject setBottomObj(string strPrefabPath, ref GameObject goObj)
		{
			goObj = MyMethod.setInstantiate(strPrefabPath);
			MyMethod.setParrent(ref goObj,  ref GC_GameManager.goBottomObj);
			return goObj;
		}

		/// <summary>
		/// tmpNull runs after the assignment, so passing goTmp through goTmp4 as goObj leaves that
		/// field null when this returns.
		/// </summary>
		protected void setTopObj(string strPrefabPath, ref GameObject goObj)
		{
			goObj = MyMethod.setInstantiate(strPrefabPath);
			MyMethod.setParrent(ref goObj,  ref GC_GameManager.goTopObj);

			tmpNull();
		}


		protected void setMiddleObj(string strPrefabPath)
		{
			goTmp = MyMethod.setInstantiate(strPrefabPath);
			MyMethod.setParrent(ref goTmp, ref GC_GameManager.goMiddleObj);

			tmpNull();
		}

		/// <summary>
		/// This form keeps the scratch fields. setQuiestion calls tmpNull itself after using it.
		/// </summary>
		protected GameObject setMiddleObj(string strPrefabPath,ref GameObject goObj)
		{
			goObj = MyMethod.setInstantiate(strPrefabPath);
			MyMethod.setParrent(ref goObj,  ref GC_GameManager.goMiddleObj);

			return goObj;
		}

		/// <summary>
		/// Returns the new object without storing it in any field; setArchiveItem and
		/// setArchiveItemSecond use it for one-shot panels.
		/// </summary>
		protected GameObject setMiddleObj_R(string strPrefabPath)
		{
			GameObject goObj = MyMethod.setInstantiate(strPrefabPath);
			MyMethod.setParrent(ref goObj,  ref GC_GameManager.goMiddleObj);

			return goObj;
		}

		protected void setObjBg()
		{
			// Any background created by setBg is destroyed here too, because both share goBg.
			Destroy(goBg);
			goBg = null;

			// Each case builds the base background, then calls the per-location option hook, then
			// sets the first-show flag. An override of setObjOpteBgN therefore reads false on the
			// first visit and true on later visits. Numbers outside 1 to 25 leave no background
			// and set no flag.
			switch(iNowBg)
			{
				// 1_正面入口
				case 1:
					setObjBaseBg1();
					setObjOpteBg1();
					bFirstShowPlaceBg01 = true;
					break;
				// 2_受付カウンター
				case 2:
					setObjBaseBg2();
					setObjOpteBg2();
					bFirstShowPlaceBg02 = true;
					break;
				// 3_デスク
				case 3:
					setObjBaseBg3();
					setObjOpteBg3();
					bFirstShowPlaceBg03 = true;
					break;

				// 4_デスク横
				case 4:
					setObjBaseBg4();
					setObjOpteBg4();
					bFirstShowPlaceBg04 = true;
					break;

				// 5_仮眠室
				case 5:
					setObjBaseBg5();
					setObjOpteBg5();
					bFirstShowPlaceBg05 = true;
					break;

				// 6_目の前の机
				case 6:
					setObjBaseBg6();
					setObjOpteBg6();
					bFirstShowPlaceBg06 = true;
					break;
				// 7_掲示板前
				case 7:
					setObjBaseBg7();
					setObjOpteBg7();
					bFirstShowPlaceBg07 = true;
					break;

				// 8_取材回目の前
				case 8:
					setObjBaseBg8();
					setObjOpteBg8();
					bFirstShowPlaceBg08 = true;
					break;

				// 9_カウンター１
				case 9:
					setObjBaseBg9();
					setObjOpteBg9();
					bFirstShowPlaceBg09 = true;
					break;

				// 10カウンター２
				case 10:
					setObjBaseBg10();
					setObjOpteBg10();
					bFirstShowPlaceBg10 = true;
					break;
				// 11_カウンター３
				case 11:
					setObjBaseBg11();
					setObjOpteBg11();
					bFirstShowPlaceBg11 = true;
					break;
				// 12_カウンター４
				case 12:
					setObjBaseBg12();
					setObjOpteBg12();
					bFirstShowPlaceBg12 = true;
					break;
				// 13_給湯室
				case 13:
					setObjBaseBg13();
					setObjOpteBg13();
					bFirstShowPlaceBg13 = true;
					break;

				// 14_取材後
				case 14:
					setObjBaseBg14();
					setObjOpteBg14();
					bFirstShowPlaceBg14 = true;
					break;
				// 15_取材対象２
				case 15:
					setObjBaseBg15();
					setObjOpteBg15();
					bFirstShowPlaceBg15 = true;
					break;
				// 16_取材対象３
				case 16:
					setObjBaseBg16();
					setObjOpteBg16();
					bFirstShowPlaceBg16 = true;
					break;
				// 17_取材対象４
				case 17:
					setObjBaseBg17();
					setObjOpteBg17();
					bFirstShowPlaceBg17 = true;
					break;
				// 18_取材対象５
				case 18:
					setObjBaseBg18();
					setObjOpteBg18();
					bFirstShowPlaceBg18 = true;
					break;

				// 19_取材対象６
				case 19:
					setObjBaseBg19();
					setObjOpteBg19();
					bFirstShowPlaceBg19 = true;
					break;
				// 20_取材対象７
				case 20:
					setObjBaseBg20();
					setObjOpteBg20();
					bFirstShowPlaceBg20 = true;
					break;
				// 21_取材対象８
				case 21:
					setObjBaseBg21();
					setObjOpteBg21();
					bFirstShowPlaceBg21 = true;
					break;
				// 22_取材対象９
				case 22:
					setObjBaseBg22();
					setObjOpteBg22();
					bFirstShowPlaceBg22 = true;
					break;
				// 23_取材対象１０
				case 23:
					setObjBaseBg23();
					setObjOpteBg23();
					bFirstShowPlaceBg23 = true;
					break;

				// 24_取材対象１１
				case 24:
					setObjBaseBg24();
					setObjOpteBg24();
					bFirstShowPlaceBg24 = true;
					break;

				// 25_取材対象１２
				case 25:
					setObjBaseBg25();
					setObjOpteBg25();
					bFirstShowPlaceBg25 = true;
					break;
			}
		}

		/// <summary>
		/// 指定した背景番号の移動可能の場所にのみ移動できるように設定する
		/// </summary>
		protected virtual void moveViewEndOption(int iBgNo){}

		/// <summary>
		/// フッターのPrefabにパラメータを渡す
		/// </summary>
		protected void setFooterBtnParam(int iNowBgNumber)
		{
			// The parameter is not read; the bindings come from iNowBg inside
			// setFooterBtnParamOpt.
			setFooterBtnParamOpt();

		}

		/// <summary>
		/// フッターボタンを押せるようにする
		/// </summary>
		protected virtual void setFooterBtnOn(){}

		/// <summary>
		/// 入口
		/// </summary>
		protected virtual void setObjBaseBg1()
		{
			setBottomObj("Bg/Bg01", ref goBg);
		
			// The spot label sprite set here stays until another setObjBaseBg changes it.
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot01_02";
		}
		protected virtual void setObjOpteBg1(){}

		/// <summary>
		/// 受付カウンター
		/// </summary>
		protected virtual void setObjBaseBg2()
		{
			        setBottomObj("Bg/Bg02", ref goBg);
			        GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot01_02";
					// Location 2 uses the same label as location 1 but also calls
					// MakePixelPerfect, which resizes the label sprite to its atlas size.
					GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().MakePixelPerfect();
		}
		protected virtual void setObjOpteBg2(){}

		/// <summary>
		/// ディスク目前
		/// </summary>
		protected virtual void setObjBaseBg3()
		{
			setBottomObj("Bg/Bg03", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot03_04";
		}
		protected virtual void setObjOpteBg3(){}

		/// <summary>
		/// ディスク横
		/// </summary>
		protected virtual void setObjBaseBg4()
		{
			setBottomObj("Bg/Bg04", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot03_04";
		}
		protected virtual void setObjOpteBg4(){}

		/// <summary>
		/// 仮眠室
		/// </summary>
		protected virtual void setObjBaseBg5()
		{
			setBottomObj("Bg/Bg05", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot05";
		}
		protected virtual void setObjOpteBg5(){}

		/// <summary>
		/// 机前
		/// </summary>
		protected virtual void setObjBaseBg6()
		{
			setBottomObj("Bg/Bg06", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot06";
		}
		protected virtual void setObjOpteBg6(){}

		/// <summary>
		/// 掲示板横
		/// </summary>
		protected virtual void setObjBaseBg7()
		{
			setBottomObj("Bg/Bg07", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot07";
		}
		protected virtual void setObjOpteBg7(){}

		/// <summary>
		/// 取材回目の前
		/// </summary>
		protected virtual void setObjBaseBg8()
		{
			setBottomObj("Bg/Bg08", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot08";
		}
		protected virtual void setObjOpteBg8(){}

		/// <summary>
		/// カウンター１
		/// </summary>
		protected virtual void setObjBaseBg9()
		{
			setBottomObj("Bg/Bg09", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot09_10_11";

		}
		protected virtual void setObjOpteBg9(){}

		/// <summary>
		/// カウンター２
		/// </summary>
		protected virtual void setObjBaseBg10()
		{
			setBottomObj("Bg/Bg10", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot09_10_11";
		}
		protected virtual void setObjOpteBg10(){}

		/// <summary>
		/// カウンター３
		/// </summary>
		protected virtual void setObjBaseBg11()
		{
			setBottomObj("Bg/Bg11", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot09_10_11";
		}
		protected virtual void setObjOpteBg11(){}

		/// <summary>
		/// カウンター４
		/// </summary>
		protected virtual void setObjBaseBg12()
		{
			setBottomObj("Bg/Bg12", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot12";
		}
		protected virtual void setObjOpteBg12(){}

		/// <summary>
		/// 給湯室
		/// </summary>
		protected virtual void setObjBaseBg13()
		{
			setBottomObj("Bg/Bg13", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot13";
		}
		protected virtual void setObjOpteBg13(){}

		/// <summary>
		/// 取材対象1
		/// </summary>
		protected virtual void setObjBaseBg14()
		{
			setBottomObj("Bg/Bg14", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot14_15_16";
		}
		protected virtual void setObjOpteBg14(){}

		/// <summary>
		/// 取材対象2
		/// </summary>
		protected virtual void setObjBaseBg15()
		{
			setBottomObj("Bg/Bg15", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot14_15_16";
		}
		protected virtual void setObjOpteBg15(){}

		/// <summary>
		/// 取材対象3
		/// </summary>
		protected virtual void setObjBaseBg16()
		{
			setBottomObj("Bg/Bg16", ref goBg);
			GC_GameManager.goSpotNameRabel.GetComponent<UISprite>().spriteName = "spot14_15_16";
		}
		protected virtual void setObjOpteBg16(){}

		/// <summary>
		/// 取材対象4
		///  </summary>
		protected virtual void setObjBaseBg17()
		{
			// Locations 17 to 25 do not touch the spot label, so the label from the previously
			// visited location stays on screen.
			setBottomObj("Bg/Bg17", ref goBg);
		}
		protected virtual void setObjOpteBg17(){}


		/// <summary>
		/// 取材対象5
		/// </summary>
		protected virtual void setObjBaseBg18()
		{
			setBottomObj("Bg/Bg18", ref goBg);
		}
		protected virtual void setObjOpteBg18(){}

		/// <summary>
		/// 取材対象6
		/// </summary>
		protected virtual void setObjBaseBg19()
		{
			setBottomObj("Bg/Bg19", ref goBg);
		}
		protected virtual void setObjOpteBg19(){}

		/// <summary>
		/// 取材対象7
		/// </summary>
		protected virtual void setObjBaseBg20()
		{
			setBottomObj("Bg/Bg20", ref goBg);
		}
		protected virtual void setObjOpteBg20(){}

		/// <summary>
		/// 取材対象8
		/// </summary>
		protected virtual void setObjBaseBg21()
		{
			        setBottomObj("Bg/Bg21", ref goBg);
		}
		protected virtual void setObjOpteBg21(){}


		/// <summary>
		/// 取材対象9
		/// </summary>
		protected virtual void setObjBaseBg22()
		{
			setBottomObj("Bg/Bg22", ref goBg);
		}


		protected virtual void setObjOpteBg22(){}

		/// <summary>
		/// 取材対象10
		/// </summary>
		protected virtual void setObjBaseBg23()
		{
			setBottomObj("Bg/Bg23", ref goBg);
		}
		protected virtual void setObjOpteBg23(){}

		/// <summary>
		/// 取材対象11
		///  </summary>
		protected virtual void setObjBaseBg24()
		{
			setBottomObj("Bg/Bg24", ref goBg);
		}
		protected virtual void setObjOpteBg24(){}

		/// <summary>
		/// 取材対象12
		/// </summary>
		protected virtual void setObjBaseBg25()
		{
			setBottomObj("Bg/Bg25", ref goBg);
		}
		protected virtual void setObjOpteBg25(){}

		protected void startFadeOut()
		{
			// goSceneFadeOut is never assigned in this class, so a subclass must set it before
			// calling this.
			goSceneFadeOut.GetComponent<TweenAlpha>().enabled = true;
		}

		/// <summary>
		/// タイトルへ
		/// </summary>
		protected void setGoTitle()
		{
			// Both flags are cleared before leaving, because OnApplicationQuit writes a different
			// PlayingGame value while either one is true.
			AppManager.instance.bEndingFlg		= false;
			AppManager.instance.bProfileFlg		= false;
			AudioManager.instance._Play("button");
			StartCoroutine("scGoToTitle");
		}

		protected IEnumerator scGoToTitle()
		{	
			// This follows the same pattern as scGoToResult, scGoToGameOver and scGoToEnding: turn
			// the cover and fade on, wait four seconds, then set strLoadScene and move to the
			// "Load" scene, which reads that target.
			GC_GameManager.goAllNotActive.SetActive(true);
			GC_GameManager.goFade.SetActive(true);
			
			yield return new WaitForSeconds(4.0f);
			// The native ad object is only hidden when the no-ad purchase flag is false.
			if(!AppManager.instance.bkakinNoAd){GC_GameManager.goNativeAd.SetActive(false);}
			AppManager.instance.strLoadScene = "Title";
			AppManager.instance.setMoveScene("Load");
		}

		/// <summary>
		/// 広告や回復ボタンを見せる
		/// </summary>
		protected void ctrlAdButtonShow(bool bShow)
		{
			// The purchase flag chooses between goAdButton and goAdButton3. goAdButton2 is shown
			// and hidden separately by chkKaifukuBtn and chkAdPanel.
			if(bShow)
			{
				if(!AppManager.instance.bkakinNoAd){GC_GameManager.goAdButton.SetActive(true);}
				else if(AppManager.instance.bkakinNoAd){GC_GameManager.goAdButton3.SetActive(true);}
			}else{
				if(!AppManager.instance.bkakinNoAd){GC_GameManager.goAdButton.SetActive(false);}
				else if(AppManager.instance.bkakinNoAd){GC_GameManager.goAdButton3.SetActive(false);}
			}
		}

		protected void setAllNotActive(bool bShow)
		{
			if(bShow)
			{
				// goAllNotActive is switched on for the span of each transition and switched off
				// when control returns to the player.
				GC_GameManager.goAllNotActive.SetActive(true);
			}
			else
			{
				GC_GameManager.goAllNotActive.SetActive(false);
			}
		}
		private float setValueRounding(float fPower)
		{
			// Math.Round works on double with the default round-half-to-even rule. For example,
			// 0.123456 becomes 0.1235, and the result is cast back to float.
			return (float)System.Math.Round (fPower, 4);
		}

		protected virtual void setBgCollider(string[] strArrArgs){}
		#endregion


		/// <summary>
		/// Popクローズ：共通
		/// </summary>
		public void closePopUp(string[] strArrArgs)
		{
			// The name in strArrArgs[0] must belong to an active, direct child of the popup root,
			// because GameObject.Find only sees active objects and the parent is what gets
			// destroyed.
			GameObject goTarget = GameObject.Find(strArrArgs[0].ToString()).transform.parent.gameObject;
			Destroy(goTarget);
		}

		/// <summary>
		/// ヘルプを閉じる：共通
		/// </summary>
		public void closeHelpPopUp()
		{
			AudioManager.instance._Play("cancel");

			// The help prefab instance carries the "(Clone)" suffix that Unity adds on
			// instantiation, which is why it is found under this name.
			GameObject goTarget = GameObject.Find("help(Clone)");
			Destroy(goTarget);
			goTarget = null;
			// The page counter is reset so the next opening starts at page 1.
			iHelpCounter = 1;
			GC_GameManager.goAllNotActive.SetActive(true);
			// The cover stays on for 0.5 seconds, and then scCloseHelpPopUp turns it off and calls
			// closePopUpOpt.
			StartCoroutine("scCloseHelpPopUp",0.5f);

		}

		/// <summary>
		/// ヘルプオープン：共通
		/// </summary>
		public void showHelpPopUp()
		{
			// This help goes on the middle layer, while showHelp puts it on the bottom layer; both
			// store it in goHelp.
			setMiddleObj("Common/Help", ref goHelp);
		}

		/// <summary>
		/// 設定からきた時のヘルププレハブを閉じる：共通
		/// </summary>
		public void closeHelpPopUpSetting()
		{
			AudioManager.instance._Play("cancel");

			GameObject goTarget = GameObject.Find("helpSetting(Clone)");
			Destroy(goTarget);
			goTarget = null;
		}

		/// <summary>
		/// Helpの次のHelpへ移動
		/// </summary>
		public void setNextHelp()
		{
			iHelpCounter += 1;
			// Starting from 1, three taps show "help2", "help3" and "help4". The fourth tap
			// reaches 5 and destroys the panel instead of leaving page 5 on screen.
			goHelp.GetComponent<UISprite>().spriteName = "help" + iHelpCounter.ToString();
		AudioManager.instance._Play(string.Empty);
			if(iHelpCounter == 5)
			{
				Destroy(goHelp);
				goHelp = null;
				Resources.UnloadUnusedAssets();
				iHelpCounter = 1;
			}
		}

		/// <summary>
		/// ヘルプを閉じる
		/// </summary>
		protected virtual IEnumerator scCloseHelpPopUp(float fTime)
		{
			// fTime comes from the StartCoroutine call in closeHelpPopUp.
			yield return new WaitForSeconds(fTime);
			GC_GameManager.goAllNotActive.SetActive(false);
			closePopUpOpt();
		}

		protected virtual void closePopUpOpt(){}

	#region << トークスクリプト表示関連 >>

		/// <summary>
		///CSVロードデータ：ChallengeStg（0番＝ステージ番号）　>> ステージごとに設定
		/// </summary>
		protected void setCsvData()
		{
			// The asset path is built from the challenge stage number, for example "CSV/stg3". If
			// no asset matches, the as-cast gives null to MyCSV.CSVLoadToList.
			taStgCsvFile = Resources.Load("CSV/stg" + AppManager.instance.iChallengeStgNum.ToString()) as TextAsset;
			// Each loader replaces the whole dictionary, so only one source (stage, ending,
			// profile or Gojitu) is active at a time. ctrlTalk indexes it by dictionary number.
			dicTalkListStgBase = MyCSV.CSVLoadToList(ref taStgCsvFile);
		}

		/// <summary>
		///CSVロードデータ：エンディング番号ごとに設定
		/// </summary>
		protected void setEDCsvData()
		{
			// The path is built from iEndingNum, for example "CSV/ED2".
			taStgCsvFile = Resources.Load("CSV/ED" + AppManager.instance.iEndingNum.ToString()) as TextAsset;
			dicTalkListStgBase = MyCSV.CSVLoadToList(ref taStgCsvFile);
		}

		/// <summary>
		///プロフィールトーク
		/// </summary>
		protected void setProfileCsvData()
		{
			// The path is built from iProfileNum.
			taStgCsvFile = Resources.Load("CSV/Profile" + AppManager.instance.iProfileNum.ToString()) as TextAsset;
			dicTalkListStgBase = MyCSV.CSVLoadToList(ref taStgCsvFile);
		}

		/// <summary>
		///後日談データ
		/// </summary>
		protected void setGojituCsvData()
		{
			// This single fixed asset has no number in its path.
			taStgCsvFile = Resources.Load("CSV/Gojitu") as TextAsset;
			dicTalkListStgBase = MyCSV.CSVLoadToList(ref taStgCsvFile);
		}

		/// <summary>
		/// 最終行( 0 ～ x行目)以外(0 ～ x-1)行目のセリフ送りに使用
		/// </summary>
		protected void ctrlTalk(string[] strArrArg)
		{
			// strArrArg holds the dictionary number and the row number, both as decimal strings.
			ctrlTalk( int.Parse(strArrArg[0]) , int.Parse(strArrArg[1]), true, true);
		}

		/// <summary>
		/// セリフ送り
		/// </summary>
		/// <param name="iDicNo">CSVファイルのDic番号</param>
		/// <param name="iTalkNo">CSVファイルのDicごとのトーク番号（0～x行目)</param>
		/// <param name="bTypeWriterOn">タイプライターを起動するかどうか：このメソッドがデフォで代わりに使えば動作する</param>
		/// <param name="bTalkFlg">セリフを表示するかどうか内部的な　>> 別のシーンへ遷移するとき</param>
		protected void ctrlTalk( int iDicNo, int iTalkNo = 0, bool bTypeWriterOn = true, bool bTalkFlg = true )
		{
			// Resets the tap sprite that selectItem and isZmSecondClickDiffItem switch to
			// "play_zoomback".
			GC_GameManager.goTap.GetComponent<UISprite> ().spriteName = "tap";

			// The dictionary number is kept so that the setEndTalk and ctrlSkip bindings can pass
			// iCtrlSkipNum plus one.
			iCtrlSkipNum = iDicNo;

		
			// The grid columns used below are: 0 text ('@' marks a line break), 1 character
			// number, 2 name key, 3 body, 4 face, 5 placement mode, 6 "Next" or "End", 7 still, 8
			// BGM, 9 sound effect, 10 effect, 11 and 13 passed on at the end, and 14 text colour.
			strStgTmpLoadText = MyCSV.SplitCsvGrid (dicTalkListStgBase [iDicNo]);

			GC_GameManager.goFooter.SetActive (false);
			if (GC_GameManager.goZmBgCancel.activeSelf) 
			{
				GC_GameManager.goZmBgCancel.SetActive (false);
			}
			if (GC_GameManager.goFullBody.GetComponent<BoxCollider> ().enabled) {
				GC_GameManager.goFullBody.GetComponent<BoxCollider> ().enabled = false;
			}
			// When bTalkFlg is false, strStgLoadText stays null while strStgTmpLoadText keeps the
			// grid.
			strStgLoadText = null;


			if (bTalkFlg) {
				strStgLoadText = strStgTmpLoadText;
			}
			if (!GC_GameManager.goMask.activeSelf) {
				GC_GameManager.goMask.SetActive (true);
			}

			if (GC_GameManager.goAllNotActive.activeSelf) {
				GC_GameManager.goAllNotActive.SetActive (false);
			}

			GC_GameManager.goTap.SetActive (true);
			GC_GameManager.goTalkCommon.SetActive (true);



			// The typer must be found before the first use of ttTypingText below.
			initTalk ();

			//----セリフ送りタイプライター起動----

			if ( bTypeWriterOn )
			{
				// setText leaves the text alone while a line is still typing. setTextSpeedChange
				// then switches to the fast interval and returns, so a tap during typing only
				// speeds up the current line and binds nothing.
				bTalkingFlg = true;
				setText(iTalkNo);
				if( setTextSpeedChange()){return;}
			}			
			//---------タイプ君OFF-----------
			else
			{	
				// Without the typer, the whole line is shown at once with '@' turned into
				// newlines, and bTalkingFlg stays false.
				bTalkingFlg = false;
				GC_GameManager.uilFullLabel.text = strStgLoadText[ iTalkNo , 0].ToString().Replace('@', '\n') ;
			}
			// Figures, name, sound, still and BGM are set from this row before the button bindings
			// below.
			setTalkParam( iTalkNo ,  iDicNo);
		
			//----ストーリー最終行のみ----
			if( strStgLoadText[ iTalkNo , 6 ] == "Next" && !ttTypingText.bAnimeStatus)
			{
				//スキップボタン表示
				if(!GC_GameManager.bZmItemSelect &&AppManager.instance.bkakinSkipBtn){GC_GameManager.goSkip.SetActive( true );}
				// On a "Next" row the tap button gets setNextTalk with the following row number;
				// for example, row 2 of dictionary 5 binds {"5","3"}. The skip button appears only
				// outside item zoom and with the skip purchase flag.
				MyMethod.setBm( ref GC_GameManager.goTap, "setNextTalk", MyDT.EnumBtnTarget.SceneManager, new string[] {iDicNo.ToString(),(iTalkNo + 1 ).ToString()}, false );
			}
			else if( strStgLoadText[ iTalkNo , 6 ] == "End" && !ttTypingText.bAnimeStatus )
			{
				//スキップボタン非表示
				GC_GameManager.goSkip.SetActive( false );
				//セリフ送り終了メソッド
				MyMethod.setBm( ref GC_GameManager.goTap, "setEndTalk"	, MyDT.EnumBtnTarget.SceneManager, new string[] { iDicNo.ToString() , strStgLoadText[ iTalkNo , 8 ] , strStgLoadText[ iTalkNo , 11 ] , ( iCtrlSkipNum + 1 ).ToString() , strStgLoadText[ iTalkNo , 13 ] }, false );
				// The increment happens after the binding, so the bound argument keeps the value
				// from before this line.
				iCtrlSkipNum += 1;
			}

			// textshow runs last, after the bAnimeStatus tests above, so those tests see the state
			// before the new line starts.
			ttTypingText.textshow();
		}


		private void setTalkParam( int iTalkNo , int iDicNum )
		{
			// 配置演出があるときはクリア
			if( strStgLoadText[ iTalkNo , 5 ] == "1" )
			{
				// Mode "1" shows the full-body figure and hides the icon. Mode "2" (below) does
				// the reverse. Any other value leaves the figures as they were.
				GC_GameManager.goFaceFullIcon.SetActive( false );
				resetChara( strStgLoadText[ iTalkNo , 1 ] );
				setFullBody( strStgLoadText[ iTalkNo , 1 ] );
				setBody(	 strStgLoadText[ iTalkNo , 1 ] , strStgLoadText[ iTalkNo , 3 ] );
				setFace( 	 strStgLoadText[ iTalkNo , 4 ] , strStgLoadText[ iTalkNo , 1 ] );
			}
			else if( strStgLoadText[ iTalkNo , 5 ] == "2" )
			{
				// The icon path fills the icon objects only and turns the full body off.
				GC_GameManager.goFullBody.SetActive( false );
				resetCharaIcon( strStgLoadText[ iTalkNo , 1 ] );
				setFullBodyicon(strStgLoadText[ iTalkNo , 1 ] );
				setBodyicon( strStgLoadText[ iTalkNo , 1 ] , strStgLoadText[ iTalkNo , 3 ] );
				setFaceicon( strStgLoadText[ iTalkNo , 4 ] , strStgLoadText[ iTalkNo , 1 ] );
			}
			//vvvvv プロフィール追記分

			setNameLabelandColor(strStgLoadText[ iTalkNo , 2]);
			// The name, colour, effect, sound, still and BGM columns are applied on every row,
			// whatever the placement mode.
			setColor(strStgLoadText[ iTalkNo , 14]);

			// エフェクト
			setEffect( strStgLoadText[ iTalkNo , 10 ] );

			// サウンドエフェクト
			setSE( strStgLoadText[ iTalkNo , 9 ] );
	
			// 静止画

			setStill( strStgLoadText[ iTalkNo , 7 ] );

			// BGM
			setBGM( strStgLoadText[ iTalkNo , 8 ] );

			
			//次ストーリー
			int iARow = strStgTmpLoadText.GetLength( 0 ) - 1;
			// The skip button is rebound on every row with values from the last row of the grid.
			// For example, a six-row grid passes row 5's BGM and columns 11 and 13, so skipping
			// ends the talk as if the last row were shown.
			MyMethod.setBm( ref GC_GameManager.goSkip				, "ctrlSkip"	, MyDT.EnumBtnTarget.SceneManager, new string[] { iDicNum.ToString() , strStgLoadText[ iARow , 8 ] , strStgLoadText[ iARow , 11 ] , ( iCtrlSkipNum + 1 ).ToString() , strStgLoadText[ iARow , 13 ] }, false );
		}

		private bool setTextSpeedChange()
		{
			// Returns true and switches to the fast interval only while a line is still typing.
			if( ttTypingText.bAnimeStatus )
			{
				ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText;
				return true;
			}
			return false;
		}

		private void setTextSpeedChange( string strTextSpeed )
		{
			// "high" and "low" choose their speeds, and an empty string selects normal speed. Any
			// other string leaves the interval unchanged.
			switch( strTextSpeed )
			{
				case "high":
					ttTypingText.fIntervalQ = ttTypingText.fHighSpeedText;
					break;

				case "low":
					ttTypingText.fIntervalQ = ttTypingText.fLowSpeedText;
					break;

				case "":
					ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;
					break;
			}
		}

		private void setText( int iTalkNo )
		{
			// A new message is queued only when no line is typing, which keeps a tap from cutting
			// the current line.
			if(!ttTypingText.bAnimeStatus)
			{
				GC_GameManager.uilFullLabel.text = "";
				ttTypingText.strMessageText = strStgLoadText[ iTalkNo , 0].ToString();
			}
		}

		private void initTalk()
		{
			// ttTypingText is cleared by setEndTalk, destroyZmItem and destroyZmItemTalk, so the
			// next talk after any of them looks it up again.
			if( ttTypingText == null )
			{
				// The typer object is switched on first because GameObject.Find only returns
				// active objects.
				GC_GameManager.goTyperText.SetActive(true);
				ttTypingText = GameObject.Find("TyperManager").GetComponent<TypingText>();
			}	
		}

		protected virtual void setStill( string strStillName )
		{
			// An empty or null name removes the still and hides the overlay through resetStill.
			if( strStillName == null || strStillName == "" )
			{
				resetStill();
				return;
			}

			// The same name on consecutive rows keeps the existing still instead of creating it
			// again.
			if( strStillName != strStillNameTmp )
			{
				resetStill();
			}
		
			if( goStill == null )
			{
				setMiddleObj( "Event/" + strStillName , ref goStill );
			}		
			strStillNameTmp = strStillName;
		}

		protected virtual void setBg( string strBgName )
		{
			if( strBgName == null || strBgName == "" )
			{
				resetBg();
				return;
			}
			// Because goBg is shared with setObjBg, a name equal to strBgNameTmp keeps whatever
			// goBg holds now, even if setObjBg replaced it in the meantime.
			if( strBgName != strBgNameTmp )
			{
				resetBg();
			}
			if( goBg == null )
			{
				setBottomObj( "Bg/" + strBgName , ref goBg );
			}
			strBgNameTmp = strBgName;
		}

		protected void resetStill()
		{
			Destroy( goStill );
			goStill = null;
			// The overlay is hidden together with every still removal, including the empty-name
			// case in setStill.
			GC_GameManager.goOverRay.SetActive( false );

		}

		protected  void resetBg()
		{
			Destroy( goBg );
			goBg = null;
		}

		/// <summary>
		/// セリフ送り用メソッド
		/// </summary>
		public void setNextTalk( string[] strArrArg )
		{
			//========追加========
			if (ttTypingText.bAnimeStatus && !bSkipflg) {
				// While a line is typing, and when not skipping, a tap only switches to the fast
				// interval and keeps the current row.
				ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText; return;
			} else {
				ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;
			}
			// The cancel sound plays only when no line is typing.
			if (!ttTypingText.bAnimeStatus) {AudioManager.instance._Play("cancel");}
			int iTmpNum = int.Parse( strArrArg[ 0 ] );
			int iTalkNo = int.Parse( strArrArg[ 1 ] );

			//アイテムが表示されていたら消す
			if( GC_ItemManager.goZmItem != null )
			{
				// A zoomed item left from item selection is removed before the next row is shown.
				Destroy( GC_ItemManager.goZmItem );
				GC_ItemManager.goZmItem = null;
			}
			// The hook receives the same arguments as this method, before the row is drawn.
			setNextTalkOpt(strArrArg);

			ctrlTalk( iTmpNum, iTalkNo, true, true);
		}

		/// <summary>
		/// セリフ送りメソッド最終行のみ使用
		/// </summary>
		public void setEndTalk( string[] strArrArg )
		{	
			// The sound is skipped during skipping because ctrlSkip has already played its own
			// cancel sound.
			if (!ttTypingText.bAnimeStatus && !bSkipflg) {AudioManager.instance._Play("cancel");}
			// strArrArg[1] carries the BGM name taken from column 8 of the last row.
			string strStgTmp	= strArrArg[ 1 ];

			//========追加========
			if (ttTypingText.bAnimeStatus && !bSkipflg) {ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText; return;}
			else {ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;}
			// resetAllTalk writes into ttTypingText, so it has to run before the reference is
			// cleared a few lines below.
			resetAllTalk();

			//アイテムオーバーレイ消去
			if( GC_GameManager.bZmItemSelect ){ destroyZmItem(); }
			
			setInitTalk();

			// Clearing the previous character makes resetChara replay the fade-in for the first
			// figure of the next talk. strBeforeCharaIconNum is not cleared here.
			strBeforeCharaNum = "";

			GC_GameManager.goTyperText.SetActive(false);
			// Clearing this reference makes initTalk look up the typer again at the next ctrlTalk.
			ttTypingText = null;

			bItemViewTalk 	= false;
			bTalkingFlg		= false;

			setBGM( strStgTmp );
			// chkEvent and setEndTalkOption run before the flags below are reset, so a
			// bEndFooterMenuLock or bStillLock set inside them is cleared again at the end of this
			// method.
			chkEvent();
			setEndTalkOption(strArrArg);

			bSkipflg = false;
			bEndFooterMenuLock = false;
			bStillLock = false;
			// The unload runs after the flags are reset, at the end of the talk.
			Resources.UnloadUnusedAssets();
		}

		/// <summary>
		/// 全てチェック
		/// </summary>
		private void chkEndStandChara()
		{
			// The figure is hidden only when no character is marked as talking and no character
			// stands on the background.
			if(GC_GameManager.goFullBody.activeSelf && bTalkingChara == false && bCharaStandBg == false)
			{
				GC_GameManager.goFullBody.SetActive(false);
			}
		}
		
		/// <summary>
		/// リザルトへ
		/// </summary>
		private IEnumerator scGoToResult()
		{
			// Other code can read this flag to tell that the result transition has begun.
			bScGoToResult = true;
			GC_GameManager.goAllNotActive.SetActive(true);
			GC_GameManager.goFade.SetActive(true);

			yield return new WaitForSeconds(4.0f);
			if(!AppManager.instance.bkakinNoAd){GC_GameManager.goNativeAd.SetActive(false);}
			// The highest cleared stage is only raised. With 2 stored and stage 3 played, it
			// becomes 3; with 4 stored, it stays 4. With nothing cleared yet (0), the current
			// stage is stored and FirstClear is set to 1.
			if( PPManager.instance.iClearStgNum > 0 && PPManager.instance.iClearStgNum < AppManager.instance.iChallengeStgNum ){ PPManager.instance.setPP("ClearStgNum" , AppManager.instance.iChallengeStgNum); }
			else if(PPManager.instance.iClearStgNum == 0){PPManager.instance.setPP("ClearStgNum" , AppManager.instance.iChallengeStgNum); PlayerPrefs.SetInt("FirstClear",1);}

			AppManager.instance.strLoadScene = "Result";
			AppManager.instance.setMoveScene("Load");
		}

		/// <summary>
		/// ゲームオーバーへ
		/// </summary>
		private IEnumerator scGoToGameOver()
		{
			// Unlike scGoToResult, this transition saves no progress.
			GC_GameManager.goAllNotActive.SetActive(true);
			GC_GameManager.goFade.SetActive(true);

			yield return new WaitForSeconds(4.0f);
			if(!AppManager.instance.bkakinNoAd){GC_GameManager.goNativeAd.SetActive(false);}
			AppManager.instance.strLoadScene = "GameOver";
			AppManager.instance.setMoveScene("Load");
		}

		private void chkCharaTap(string strTalkingChara)
		{
			// No character tap is forwarded while a question menu is open.
			if(goQuestionMenu != null){return;}
			// A tap is forwarded when a character is marked as talking with a non-empty name, or
			// whenever bItemWrongTalking is set; in the second case the name is passed even if it
			// is empty.
			if(bTalkingChara && strTalkingChara != "" && !bItemWrongTalking)
			{
				setCharaTap(new string[]{strTalkingChara});
				return;
			}
			  if(bItemWrongTalking){setCharaTap(new string[]{strTalkingChara}); return;}

		}

		private bool isCharaStand()
		{
			if(bCharaStandBg)
			{
				return true;
			}
			return false;
		}

		private void setMoveSE(string strFadeTime)
		{
			// Only the fade times "2.7", "2.8" and "2.9" are matched; any other string plays
			// nothing.
			switch( strFadeTime )
			{
				case "2.7":
					AudioManager.instance._Play("");
					break;
				case "2.8":
					AudioManager.instance._Play("");
					
					break;
				case "2.9":
					AudioManager.instance._Play("");
					
					break;
			}
		}
			

		/// <summary>
		/// ステージごとのイベント処理
		/// </summary>
		protected virtual void chkEvent(){}

		/// <summary>
		/// 初期化
		/// </summary>
		protected void setInitTalk()
		{
			// This undoes what ctrlTalk changed: the talk parent is hidden, and the zoom-cancel
			// button comes back when a background zoom is still open.
			GC_GameManager.C_TalkObj.goParrent.SetActive( false );
			if(GC_GameManager.bZmBgSelect)
			{
				GC_GameManager.goZmBgCancel.SetActive(true);
			}
			// The label colour returns to opaque white after setColor may have tinted it.
			GC_GameManager.uilFullLabel.color		= new Color32( 255 , 255 , 255 , 255 );
		}

		protected virtual void setEndTalkOption(string[] strArrArg){}

		/// <summary>
		/// 立ち絵非表示
		/// </summary>
		protected void resetChara( string strCharaNum )
		{
			// An empty character number clears the name plate and removes the atlases of the body,
			// face and eye.
			if( strCharaNum == "" || strCharaNum == null )
			{
				GC_GameManager.goNamePlate.SetActive( false );
				GC_GameManager.UilNameRabel.enabled = false;
				GC_GameManager.goFullBody.GetComponent<UISprite>().atlas 	= null;
				GC_GameManager.goFace.GetComponent<UISprite>().atlas 		= null;	
				GC_GameManager.goEye.GetComponent<UISprite>().atlas 		= null;
				return;
			}

			//-----リセットと表示を繰り返したときへ1/14-----------
			if (strBeforeCharaNum != strCharaNum)
			{
				// The fade-in replays only when the character differs from the previous row. For
				// characters "2", "2", "3" on three rows, it plays on the first and third.
				GC_GameManager.goFullBody.GetComponent<TweenAlpha>().ResetToBeginning();
				GC_GameManager.goFullBody.GetComponent<TweenAlpha>().enabled = true;
			}
			//----------------------------------

			if( strCharaNum == "" || strCharaNum == null )
			{
				GC_GameManager.goEye.GetComponent<UISprite>().spriteName = "";
				return;
			}
			strBeforeCharaNum= strCharaNum;
		}

		/// <summary>
		/// 立ち絵非表示（アイコン表示）
		/// </summary>
		protected void resetCharaIcon( string strCharaNum )
		{
			if( strCharaNum == "" || strCharaNum == null )
			{
				GC_GameManager.goNamePlate.SetActive( false );
				GC_GameManager.UilNameRabel.enabled = false;
				GC_GameManager.goFaceFullIcon.GetComponent<UISprite>().atlas 	= null;
				GC_GameManager.goFaceIcon.GetComponent<UISprite>().atlas 		= null;	
				GC_GameManager.goEyeIcon.GetComponent<UISprite>().atlas 		= null;
				return;
			}

			//-----リセットと表示を繰り返したときへ1/14-----------
			if (strBeforeCharaIconNum != strCharaNum)
			{
				// This uses the same rule as resetChara, but tracked in strBeforeCharaIconNum,
				// which setEndTalk never clears. An icon of the same character as the last icon of
				// any earlier talk does not fade in again.
				GC_GameManager.goFaceFullIcon.GetComponent<TweenAlpha>().ResetToBeginning();
				GC_GameManager.goFaceFullIcon.GetComponent<TweenAlpha>().enabled = true;
			}
			//----------------------------------


			if( strCharaNum == "" || strCharaNum == null )
			{
				GC_GameManager.goEye.GetComponent<UISprite>().spriteName = "";
				return;
			}
			strBeforeCharaIconNum = strCharaNum;
		}

		/// <summary>
		/// エフェクト起動
		/// (1)画面が揺れる
		/// </summary>
		protected void setEffect( string strEffectName )
		{
			// Only effect "1" is handled; it shakes the camera. Other values do nothing.
			if( strEffectName == "" || strEffectName == null ){ return; }

			switch( strEffectName )
			{
				case "1":
					startQuake();
					break;
			}
		}

		private void setSkipNum( string strSkipNum )
		{
			if( strSkipNum == "" || strSkipNum == null ){ return; }
			// The skip button is rebound to end the talk with the given dictionary number and "0"
			// as the second argument.
			MyMethod.setBm( ref GC_GameManager.goSkip , "setEndTalk" , MyDT.EnumBtnTarget.SceneManager, new string[] { strSkipNum , "0" }, false );
		}
		/// <summary>
		/// サウンド再生
		/// </summary>
		protected void setSE( string strSEName )
		{
			if( strSEName == "" || strSEName == null ){ return; }
			AudioManager.instance._Play(strSEName);
		}

		/// <summary>
		/// BGM再生
		/// </summary>
		protected void setBGM( string strBGMName )
		{
			// The checks run in order: empty is ignored, a repeat of the current name is ignored,
			// "no" stops the current track, and any other name replaces it. For the sequence A, A,
			// no, A: A plays, the repeat is ignored, A stops, then A plays again.
			if( strBGMName == "" || strBGMName == null )
			{
				return;
			}

			if( strBGMName == strBeforBGMName )
			{
				return;
			}

			// "no" is stored as the current name, so a second "no" is ignored as a repeat.
			if( strBGMName == "no" )
			{
				AudioManager.instance._Stop(new string[]{strBeforBGMName});
				strBeforBGMName = strBGMName;
				return;
			}
			else
			{
				AudioManager.instance._Stop(new string[]{strBeforBGMName});
				AudioManager.instance._Play(strBGMName);
				strBeforBGMName = strBGMName;
			}
		}

		/// <summary>
		/// Qの場所
		/// </summary>
		protected void setQuiestion(string strTarget)
		{
			// The question prefab is kept in goQuestionMenu, which also blocks chkCharaTap while
			// it is set.
			setMiddleObj("Question/" + strTarget, ref goQuestionMenu);
			setAnswerBtn();	
			tmpNull();
		}

		protected virtual void setAnswerBtn(){}

		/// <summary>
		/// フラッシュ
		/// </summary>
		private void startFlash( string strFlashName )
		{
			setMiddleObj("Effect/" + strFlashName, ref goEffect);		
		}


		/// <summary>
		/// 画面バイブする
		/// </summary>
		private void startVibe()
		{
			if(PlayerPrefs.GetString("Vibe") == "ON")
			{
			}
		}
		/// <summary>
		/// カメラ揺れ
		/// </summary>
		private void startQuake()
		{
			GameObject goCamera = GameObject.Find("Camera");
			// iTween shakes the object named "Camera" by 0.02 on x for half a second; the object
			// must be active to be found.
			iTween.ShakePosition(goCamera , iTween.Hash("x" , 0.02f , "time" , 0.5f));	
		}

		/// <summary>
		/// 表情パーツ
		/// </summary>
		protected void setFace( string strFaceNum , string strCharaNum )
		{
			// A single-character face number is padded to two digits. For example, face "3" for
			// character "2" becomes "chara2_face_03", and setStandChara's "1" becomes "01".
			if( strFaceNum.Length == 1){ strFaceNum = strFaceNum.Insert( 0 , "0" ); }
			if( strFaceNum == "" || strFaceNum == null )
			{
				GC_GameManager.goFace.GetComponent<UISprite>().spriteName = "";
				return;
			}
			// An empty face number, checked just above, clears the sprite instead.
			GC_GameManager.goFace.GetComponent<UISprite>().spriteName = "chara" + strCharaNum + "_face_" + strFaceNum;
		}

		protected void setFaceicon( string strFaceNum , string strCharaNum )
		{
			// Same padding as setFace, with the "w_chara" prefix for the talk-window icon.
			if( strFaceNum.Length == 1){ strFaceNum = strFaceNum.Insert( 0 , "0" ); }
			if( strFaceNum == "" || strFaceNum == null )
			{
				GC_GameManager.goFaceIcon.GetComponent<UISprite>().spriteName = "";
				return;
			}
			GC_GameManager.goFaceIcon.GetComponent<UISprite>().spriteName = "w_chara" + strCharaNum + "_face_" + strFaceNum;
		}

		/// <summary>
		/// 体パーツ
		/// </summary>
		protected void setBody( string strCharaNum , string strBodyNum )
		{
			// Builds names like "chara2_body_1" from the character and body columns.
			GC_GameManager.goFullBody.GetComponent<UISprite>().spriteName = "chara" + strCharaNum + "_body_" + strBodyNum;
		}

		protected void setBodyicon( string strCharaNum , string strBodyNum )
		{
			// Only the character number forms this sprite name, for example "w_chara3"; strBodyNum
			// is not part of it.
			GC_GameManager.goFaceFullIcon.GetComponent<UISprite>().spriteName = "w_chara" + strCharaNum ;
		}
		#endregion

	#region << アイテム個別メソッド >>

		/// <summary>
		/// アイテムボックス
		/// </summary>
		protected void setItemBox()
		{
			//掲示物の位置を見てアイテムボックスの場所を決める

			MyMethod.setDestroyTag( "ItemIcon" );
			// All "ItemIcon" tagged icons are destroyed first, so each call rebuilds the whole
			// box. List index i becomes the icon slot, which keeps slots in pickup order.
			for( int i = 0 ; i < listStrItem.Count ; i++ )
			{
				setItem( listStrItem[ i ].ToString(), i );			
			}
		}

		/// <summary>
		/// Drops the last list entry without rebuilding the icons; setItemBox has to be called to
		/// update the box.
		/// </summary>
		protected void setRemoveItemBox()
		{
			//後からもとせを使用したい場合にリストを一つもとす
				
			for(int i = listStrItem.Count-1; i < listStrItem.Count; i++)
			{
				// For an empty list i starts at -1 and the loop stops here. After one removal the
				// Count check ends the loop, so at most one entry is removed.
				if (i < 0) {break;}
				// List.Remove deletes the first entry with this text, so with duplicate names an
				// earlier slot is the one removed.
				listStrItem.Remove(listStrItem[i].ToString());

			}
		}

		/// <summary>
		/// アイテム取得
		/// </summary>
		/// <param name="iconName">アイコンの名前</param>
		/// <param name="iconNum">アイコンの枠の位置</param>
		protected void setItem( string iconName, int iconNum )
		{
			// The prefab path appends "icon" to the name; for example, "item3" loads
			// "Item/item3icon".
			goItem = MyMethod.setInstantiate( "Item/" + iconName + "icon" );
			MyMethod.setParrent( ref goItem , ref GC_GameManager.goTopObj );
			// iconNum indexes v3ArrIconPosition, so the list cannot hold more items than that
			// array has positions.
			MyMethod.setLocalPosition( ref goItem, GC_ItemManager.v3ArrIconPosition[ iconNum ]);
			MyMethod.setLocalScale(ref goItem , Vector3.one);
		}

		/// <summary>
		/// アイテム選択
		/// </summary>
		public void selectItem( string[] strArrArgs )
		{
			// The six tests below read the two flags bItemSelect and bZmItemSelect, and only the
			// first test that matches acts, because each match returns.
			tmpNull();
			// Clicks are ignored while a line is on screen.
			if(bTalkingFlg){return;}

			//1度目のクリック
			if( isFirstClickItem( strArrArgs[0].ToString() ) ){ AudioManager.instance._Play("itemselect"); return; }


			//2回目違うアイテム
			if( isSecondClickDiffItem( strArrArgs[0].ToString() ) ){ AudioManager.instance._Play("itemselect"); return; }


			//2回目同じアイテム
			if( isSecondClickSameItem( strArrArgs[0].ToString() ) ){
				// A second click on the selected item opens its zoom view, and the tap button
				// changes to the zoom-back sprite.
				GC_GameManager.goTap.GetComponent<UISprite>().spriteName = "play_zoomback";
				AudioManager.instance._Play("itemselect");return; }



			//1度目のクリック
			if( isZmFirstClickItem( strArrArgs[0].ToString() ) ){ AudioManager.instance._Play("itemselect"); return; }


			//ズームを出しつつアイテムクリックで違うアイテム
			if( isZmSecondClickDiffItem( strArrArgs[0].ToString() ) ){
				// With a zoom open, a click on a different item replaces the zoomed item.
				GC_GameManager.goTap.GetComponent<UISprite>().spriteName = "play_zoomback";
				AudioManager.instance._Play("itemselect");return; }


			//ズームを出しつつ同じアイテムをクリック
			if( isZmSecondClickSameItem( strArrArgs[0].ToString() ) ){AudioManager.instance._Play("itemselect"); 
				
				// With a zoom open, a click on the item being zoomed only clears the highlight.
				return;}
		}

		/// <summary>
		/// ファーストクリック：アイテム
		/// </summary>
		private bool isFirstClickItem( string strTargetItemName )
		{
			// No selection and no zoom: the icon named "Item" + name + "icon(Clone)" gets its
			// "select" child switched on. GameObject.Find returns null for a missing or inactive
			// icon.
			if( !GC_GameManager.bItemSelect && !GC_GameManager.bZmItemSelect )
			{
				goSelectItem							= GameObject.Find( "Item" + strTargetItemName + "icon(Clone)" );
				goSelectItem.transform.Find("select").gameObject.SetActive( true );
				strSelectItemName						= strTargetItemName;
				GC_GameManager.bItemSelect	= true;
				return true;
			}
			return false;

		}


		/// <summary>
		/// 2回目：違うアイテム：アイテム
		/// </summary>
		private bool isSecondClickDiffItem( string strTargetItemName )
		{
			// This moves the highlight from the old icon to the new one without opening anything.
			if( GC_GameManager.bItemSelect && strSelectItemName != strTargetItemName && !GC_GameManager.bZmItemSelect )
			{
				goSelectItem.transform.Find("select").gameObject.SetActive( false );
				goSelectItem = null;
				goSelectItem							= GameObject.Find( "Item" + strTargetItemName + "icon(Clone)" );
				goSelectItem.transform.Find("select").gameObject.SetActive( true );
				strSelectItemName						= strTargetItemName;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 2回目：同じアイテムをクリック：アイテム
		/// </summary>
		private bool isSecondClickSameItem( string strTargetItemName )
		{
			if( GC_GameManager.bItemSelect && strSelectItemName == strTargetItemName && !GC_GameManager.bZmItemSelect )
			{
				goSelectItem.transform.Find("select").gameObject.SetActive( false );
				goSelectItem = null;
				// The talk hook and setZmItem receive the name with the "item" prefix added back,
				// for example "item3".
				setItemTalkCommon("item" + strTargetItemName);
				GC_ItemManager.setZmItem( "item"+ strTargetItemName );
				// goSelectItem is looked up again after the reset, so it still points at the icon
				// while bItemSelect is false.
				goSelectItem						= GameObject.Find( "Item" + strTargetItemName + "icon(Clone)" );
				GC_GameManager.bItemSelect	= false;
				strSelectItemName					= "";

				return true;
			}
			return false;
		}

		/// <summary>
		/// １度目アイテムアイコンクリック
		/// </summary>
		private bool isZmFirstClickItem( string strTargetItemName )
		{
			// This is the same as the first click, but taken while a zoom is already open.
			if( !GC_GameManager.bItemSelect && GC_GameManager.bZmItemSelect )
			{
				goSelectItem							= GameObject.Find( "Item" + strTargetItemName + "icon(Clone)" );
				goSelectItem.transform.Find("select").gameObject.SetActive( true );
				strSelectItemName						= strTargetItemName;
				GC_GameManager.bItemSelect	= true;
				
				return true;
			}
			return false;
		}

		/// <summary>
		/// ２度目アイテムアイコンクリック　違うアイテム。違うアイテム
		/// </summary>
		private bool isZmSecondClickDiffItem( string strTargetItemName )
		{
			// strNowZmItemName holds the prefixed name of the open zoom, which is why the clicked
			// name gets "item" added before the comparison.
			if( GC_GameManager.bItemSelect && GC_GameManager.bZmItemSelect && GC_ItemManager.strNowZmItemName != "item" + strTargetItemName )
			{
				goSelectItem.transform.Find("select").gameObject.SetActive( false );
				goSelectItem = null;

				// The old zoom is torn down with the same steps as destroyZmItem, except that the
				// overlay and the typer are left alone, and then the new item is opened.
				setItemTalkCommon("item" + strTargetItemName);
				Destroy( GC_ItemManager.goZmItem );
				GC_ItemManager.goZmItem					= null;
				MyMethod.setOffTag("ItemSelect");
				GC_GameManager.goMask.SetActive( false );
				GC_GameManager.bItemSelect		= false;
				GC_GameManager.bZmItemSelect		= false;
				GC_GameManager.bItemSelectMode	= false;
				strSelectItemName						= "";
				GC_ItemManager.setZmItem( "item" + strTargetItemName );
				// bZmItemSelect is set back to true after setZmItem, because the teardown above
				// cleared it.
				GC_GameManager.bZmItemSelect		= true;
				goSelectItem							= GameObject.Find( "Item" + strTargetItemName + "icon(Clone)" );
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// ２度目アイテムアイコンクリック　同じアイテム
		/// </summary>
		private bool isZmSecondClickSameItem( string strTargetItemName )
		{
			// The zoom stays open; only the highlight and bItemSelect are cleared.
			if( GC_GameManager.bItemSelect && GC_GameManager.bZmItemSelect && GC_ItemManager.strNowZmItemName == "item" + strTargetItemName )
			{	
				goSelectItem.transform.Find("select").gameObject.SetActive( false );
				GC_GameManager.bItemSelect = false;
				return true;
			}
			return false;
		}

		protected virtual void setItemTalkCommon(string strItemName){}

		protected virtual void setItemGousei(string[] strArrArgs){}
		protected virtual void setItemAction(string[] strArrArgs){}
		protected virtual void setItemChange(string[] strArrArgs){}

		/// <summary>
		/// The default only clears the scratch fields; overrides that keep this behaviour should
		/// call the base method.
		/// </summary>
		protected virtual void endPhoneEffectOpt()
		{
			tmpNull();
		}

		protected virtual void openPhoneOpt(){}

		protected virtual void setPlayCameraTap( string[] strArrArgs ){}

		protected virtual void setItemFind(string[] strArrArgs)
		{
		}

		/// <summary>
		/// （アイテムを重ねてる表示）を外す
		/// </summary>
		public void destroyZmItem()
		{
			// This resets every item-selection flag and also drops the typer reference, so the
			// next ctrlTalk looks it up again.
			Destroy( GC_ItemManager.goZmItem );
			GC_ItemManager.goZmItem					= null;
			MyMethod.setOffTag("ItemSelect");
			// The overlay is hidden only when an item zoom was open.
			if( GC_GameManager.bZmItemSelect ){	GC_GameManager.goOverRay.SetActive( false );	}
			GC_GameManager.goMask.SetActive( false );
			GC_GameManager.bItemSelect		= false;
			GC_GameManager.bZmItemSelect		= false;
			GC_GameManager.bItemSelectMode	= false;
			strSelectItemName						= "";
			GC_GameManager.goTyperText.SetActive( false );
			ttTypingText							= null;
			bTalkingFlg							= false;
		}

		/// <summary>
		/// （アイテムを重ねてる表示）を外して共通会話
		/// </summary>
		public void destroyZmItemTalk( string[] strArrArgs )
		{
			// This is the same teardown as destroyZmItem, but it also hides the talk window and
			// handles the overlay differently.
			AudioManager.instance._Play("cancel");
			Destroy( GC_ItemManager.goZmItem );
			GC_ItemManager.goZmItem					= null;
			MyMethod.setOffTag("ItemSelect");
			GC_GameManager.goTalkCommon.SetActive( false );
			// With a background zoom open, the overlay is kept and its depth is set to 60. It is
			// hidden only when the search menu is open without a background zoom, and otherwise
			// left as it is.
			if( GC_GameManager.bZmBgSelect ){GC_GameManager.goOverRay.GetComponent<UISprite>().depth = 60;}
			if( bSearchMenuOpen && !GC_GameManager.bZmBgSelect ){	GC_GameManager.goOverRay.SetActive( false );	}
			GC_GameManager.goMask.SetActive( false );
			GC_GameManager.bItemSelect		= false;
			GC_GameManager.bZmItemSelect		= false;
			GC_GameManager.bItemSelectMode	= false;
			strSelectItemName						= "";
			GC_GameManager.goTyperText.SetActive( false );
			ttTypingText							= null;
			bTalkingFlg							= false;
			destroyZmItemTalkOpt( strArrArgs );
		}

		protected virtual void destroyZmItemTalkOpt(string[] strArrArgs){}


		/// <summary>
		/// アイテム取得
		/// </summary>
		protected virtual void ctrlGetItem(string[] strArrArgs)
		{
			// The pickup sound and talk hook run for any argument, but only "item1" to "item19"
			// open a zoom and add to the list. The same item picked twice is added twice.
			AudioManager.instance._Play("item");
			setItemTalkCommon(strArrArgs[0]);

			switch( strArrArgs[ 0 ].ToString() )
			{
				case "item1":
					GC_ItemManager.setZmItem( "item1" );
					listStrItem.Add( "item1" );
					bItem1Get = true;
					break;

				case "item2":
					GC_ItemManager.setZmItem( "item2" );
					listStrItem.Add( "item2" );
					bItem2Get = true;
					break;
				
				case "item3":
					GC_ItemManager.setZmItem( "item3" );
					listStrItem.Add( "item3" );
					bItem3Get = true;
					break;
				
				case "item4":
					GC_ItemManager.setZmItem( "item4" );
					listStrItem.Add( "item4" );
					bItem4Get = true;
					break;
				
				case "item5":
					GC_ItemManager.setZmItem( "item5" );
					listStrItem.Add( "item5" );
					bItem5Get = true;
					// Some cases also switch off objects by tag through setOffTag; "item11" uses
					// the tag "Item2".
					MyMethod.setOffTag( "item5" );
					break;
				
				case "item6":
					GC_ItemManager.setZmItem( "item6" );
					listStrItem.Add( "item6" );
					bItem6Get = true;
					break;
				
				case "item7":
					GC_ItemManager.setZmItem( "item7" );
					listStrItem.Add( "item7" );
					bItem7Get = true;
					break;
				
				case "item8":
					GC_ItemManager.setZmItem( "item8" );
					listStrItem.Add( "item8" );
					bItem8Get = true;
					break;
				
				case "item9":
					GC_ItemManager.setZmItem( "item9" );
					listStrItem.Add( "item9" );
					bItem9Get = true;
					break;
				
				case "item10":
					GC_ItemManager.setZmItem( "item10" );
					listStrItem.Add( "item10" );
					bItem10Get = true;
					break;
				
				case "item11":
					GC_ItemManager.setZmItem( "item11" );
					listStrItem.Add( "item11" );
					bItem11Get = true;
					MyMethod.setOffTag( "Item2" );
					break;
				
				case "item12":
					GC_ItemManager.setZmItem( "item12" );
					listStrItem.Add( "item12" );
					bItem12Get = true;
					MyMethod.setOffTag( "item12" );
					break;
				
				case "item13":
					GC_ItemManager.setZmItem( "item13" );
					listStrItem.Add( "item13" );
					bItem13Get = true;
					break;
				
				case "item14":
					GC_ItemManager.setZmItem( "item14" );
					listStrItem.Add( "item14" );
					bItem14Get = true;
					MyMethod.setOffTag( "item14" );
					break;
				
				case "item15":
					GC_ItemManager.setZmItem( "item15" );
					listStrItem.Add( "item15" );
					bItem15Get = true;
					break;
				
				case "item16":
					GC_ItemManager.setZmItem( "item16" );
					listStrItem.Add( "item16" );
					bItem16Get = true;
					MyMethod.setOffTag( "item16" );
					break;
				
				case "item17":
					GC_ItemManager.setZmItem( "item17" );
					listStrItem.Add( "item17" );
					bItem17Get = true;
					break;
				
				case "item18":
					GC_ItemManager.setZmItem( "item18" );
					listStrItem.Add( "item18" );
					bItem18Get = true;
					MyMethod.setOffTag( "item18" );
					break;
				
				case "item19":
					GC_ItemManager.setZmItem( "item19" );
					listStrItem.Add("item19");
					bItem19Get = true;
					MyMethod.setOffTag( "item19" );
					break;
			}

			// The box is rebuilt from the list after every call, even when nothing was added.
			setItemBox ();
			tmpNull();
		}

		protected virtual bool openSNSFirstChk()
		{
			return true;
		}
		#endregion

		protected void chkOffSelectItemHide()
		{
			//アイテム非表示
			for(int i = 0 ; i < listStrItem.Count ; i++)
			{
				// The first four characters (the "item" prefix) are removed, so "item12" looks up
				// "select12"; the lookup happens only while an item is selected.
				string strTarget = listStrItem[i].Remove(0,4);
				if(strTarget != "" && GC_GameManager.bItemSelect)
				{
					GameObject.Find("select" + strTarget).GetComponent<UISprite>().enabled = false;
				}
			}
		}
		/// <summary>
		/// 会話開始時の処理を追加出来る
		/// </summary>
		/// <param name="strArrArgs">String arr arguments.</param>
		protected virtual void setNextTalkOpt(string[] strArrArgs){}



		/// <summary>
		/// シーン移動
		/// </summary>
		public void nextScene(string[] strArry)
		{
			// strArry[0] is the target scene name for the Load scene.
			AudioManager.instance._Play("button");
			StartCoroutine("scFadeIn" , strArry[0]);
		}

		public void nextSceneNoSound(string[] strArry)
		{
			StartCoroutine("scFadeIn" , strArry[0]);
		}

		private IEnumerator scFadeIn(string nextSceneName)
		{
			// Unlike scGoToTitle, this does not turn on the input cover or hide the native ad.
			GC_GameManager.goFade.SetActive(true);

			yield return new WaitForSeconds(4.0f);
			AppManager.instance.strLoadScene = nextSceneName;
			AppManager.instance.setMoveScene("Load");
		}

		/// <summary>
		/// フラグ文字列の指定した桁を1にして記録する
		/// </summary>
		public void upDateStringPrefs( string sKeyName , int iCharaNo , int iStrNo )
		{
			// Nothing is written when the key does not exist yet.
			if( PlayerPrefs.HasKey( sKeyName ))
			{
				// This array is replaced by the stored string's characters on the next line, so
				// the stored length decides which indexes are valid and iStrNo has no effect. An
				// index past the end throws.
				char[] aChars 		= new char[ iStrNo ];
				aChars 				= PlayerPrefs.GetString(sKeyName).ToCharArray();
				// Marks one position; for example, "000000" with index 2 becomes "001000".
				aChars[iCharaNo] 	= '1';

				PlayerPrefs.SetString(sKeyName, new string( aChars ) );
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// タイトル表示用
		/// </summary>
		protected virtual IEnumerator scShowTitle(float fInterval , string strStgTitleNum)
		{
			yield return new WaitForSeconds(fInterval);
		}

		/// <summary>
		/// 背景ズーム閉じる
		/// </summary>
		protected virtual void closeBgZoom()
		{
			// This reverses setBgZm and brings the footer back before the hook runs.
			AudioManager.instance._Play("cancel");
			Destroy( goZmBg );
			goZmBg											= null;
			GC_GameManager.bZmBgSelect					= false;
			GC_GameManager.goOverRay.SetActive( false );
			GC_GameManager.goZmBgCancel.SetActive(false);
			GC_GameManager.goFooter.SetActive( true );
			closeBgZoomOpt();
			Resources.UnloadUnusedAssets();
		}

		/// <summary>
		/// ズームBGその二
		/// </summary>
		protected virtual void closeBgZoomSecond()
		{
			// Only the second zoom layer and the mask are removed; the first zoom, the overlay and
			// the footer are untouched.
			AudioManager.instance._Play("cancel");
			Destroy( goZmBg2 );
			goZmBg2											= null;
			GC_GameManager.goMask.SetActive( false );
			closeBgZoomSecondOpt();
			Resources.UnloadUnusedAssets();
		}

		protected virtual void closeBgZoomOpt(){}

		protected virtual void closeBgZoomSecondOpt(){}

		/// <summary>
		/// （時間をいじる）
		/// </summary>
		protected virtual void showStandChara(){}

		protected virtual void setCharaTap( string[] strCharaNum ){}
		/// <summary>
		/// ステージ00立ち絵配置
		/// </summary>
		protected virtual void setStandChara()
		{
			// This shows the talk window parts without a character; the figure's collider is
			// turned off so the body cannot be tapped.
			GC_GameManager.goTalkCommon.SetActive(true);
			GC_GameManager.goTalkCommon.transform.Find("WindowBack").gameObject.SetActive(true);
			GC_GameManager.goTalkCommon.transform.Find("Tap").gameObject.SetActive(true);
			GC_GameManager.goTalkCommon.transform.Find("FullLabel").gameObject.SetActive(true);
			GC_GameManager.goTalkCommon.transform.Find("NameLabel").gameObject.SetActive(true);
			GC_GameManager.goFullBody.GetComponent<BoxCollider>().enabled = false;


		}

		protected virtual void setStandChara( string strCharaNum )
		{
			setFullBody( strCharaNum );
			// Face "1" is padded to "01" by setFace.
			setFace( "1" , strCharaNum );
			// chkComment receives strStandChara before it is updated at the end of this method, so
			// it gets the previously standing character. setCharaAllProcess calls chkComment again
			// with the new one.
			chkComment(strStandChara);
			GC_GameManager.goFullBody.GetComponent<BoxCollider>().enabled = true;
			// A tap on the figure calls setCharaTap with this character number.
			MyMethod.setBm( ref GC_GameManager.goFullBody, "setCharaTap" , MyDT.EnumBtnTarget.SceneManager, new string[]{strCharaNum} , false);
			GC_GameManager.goTalkCommon.SetActive(true);
			MyMethod.setTweenTag("CharaSet");
			// bCharaStandBg keeps chkEndStandChara from hiding the figure after a talk.
			bCharaStandBg = true;
			strStandChara = strCharaNum;
		}

		protected virtual void setStandCharaZoom()
		{
			GC_GameManager.goTalkCommon.transform.Find("WindowBack").gameObject.SetActive(true);
			GC_GameManager.goTalkCommon.transform.Find("Tap").gameObject.SetActive(true);
			GC_GameManager.goTalkCommon.transform.Find("FullLabel").gameObject.SetActive(true);
			GC_GameManager.goTalkCommon.transform.Find("NameLabel").gameObject.SetActive(true);
		}


		protected virtual void resetAllTalk()
		{
			// ttTypingText must still be set when this runs, which setEndTalk ensures by calling
			// it before clearing the reference.
			bTalkingFlg = false;


			ttTypingText.strMessageText  = "";
			ttTypingText.strViewText     = "";
			ttTypingText.iTextQLen       = 0;
			ttTypingText.bAnimeStatus    = false;
			ttTypingText.bAnimeStatusFirstLoad    = false;
			ttTypingText.bHighSpeed      = false;
			ttTypingText.bNormalSpeed    = false;
			ttTypingText.bAnimeStart     = false;

		}

		/// <summary>
		/// 会話してるキャラを判別
		/// </summary>
		private bool chkTalkChara( string strCharaNum )
		{
		
			// Characters "2" to "5" map to their own talk flags, and any other number returns
			// false.
			switch(strCharaNum)
			{
				case "2":
					return bReikaTalk;
				case "3":
					return bTorimakiTalk;
				case "4":
					return bKirisimaTalk;
				case "5":
					return bAnasakuTalk;
				default:
					return false;
			}


		}
		protected void setBgZm( string strZoomName )
		{
			// Nothing happens while a background zoom is already open.
			if( !GC_GameManager.bZmBgSelect )
			{
				setMiddleObj("ZmBg/" + strZoomName, ref goZmBg);
				// Only the first visible button of the three, in this order, is hidden.
				if(GC_GameManager.goAdButton2.activeSelf){GC_GameManager.goAdButton2.SetActive(false);}
				else if(GC_GameManager.goAdButton.activeSelf){GC_GameManager.goAdButton.SetActive(false);}
				else if(GC_GameManager.goAdButton3.activeSelf){GC_GameManager.goAdButton3.SetActive(false);}

				GC_GameManager.goZmBgCancel.SetActive(true);

				GC_GameManager.bZmBgSelect				= true;
				GC_GameManager.goFooter.SetActive( false );
			}
		}

		protected virtual void startYoyaku( string[] strArrArg ){}

		protected void setFullBody( string strCharaNum )
		{
			// The figure is switched on before the atlas is chosen, so an unknown number shows it
			// with null atlases.
			GC_GameManager.goFullBody.SetActive( true );

			switch( strCharaNum )
			{
				case "1":	
				
					GC_GameManager.goFullBody.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_01;
					GC_GameManager.goFace.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_01;	
					GC_GameManager.goEye.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_01;
					break;

				case "2":				
					GC_GameManager.goFullBody.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_02;
					GC_GameManager.goFace.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_02;	
					GC_GameManager.goEye.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_02;
					break;

				case "3":
					GC_GameManager.goFullBody.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_03;
					GC_GameManager.goFace.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_03;	
					GC_GameManager.goEye.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_03;
					break;

				case "4":
					GC_GameManager.goFullBody.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_04;
					GC_GameManager.goFace.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_04;	
					GC_GameManager.goEye.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_04;
					break;

				case "5":
					GC_GameManager.goFullBody.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_05;
					GC_GameManager.goFace.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_05;	
					GC_GameManager.goEye.GetComponent<UISprite>().atlas = GC_GameManager.uiaFullBodyChara_05;
					break;
					

				// Numbers outside "1" to "5" leave the body, face and eye without an atlas.
				default:
					GC_GameManager.goFullBody.GetComponent<UISprite>().atlas = null;
					GC_GameManager.goFace.GetComponent<UISprite>().atlas = null;	
					GC_GameManager.goEye.GetComponent<UISprite>().atlas = null;
					break;
			}
			if( GC_GameManager.goFullBody.activeSelf )
			{
			    // The eye animation cycles sprites with this prefix; for example, character "3"
			    // uses "chara3_eye_" and starts at "chara3_eye_1".
			    GC_GameManager.goEye.GetComponent<UISprite>().spriteName = "chara" + strCharaNum + "_eye_1";
				GC_GameManager.goEye.GetComponent<UISpriteAnimation>().namePrefix = "chara" + strCharaNum + "_eye_";
			}
		}

		protected void setFullBodyicon( string strCharaNum )
		{
			GC_GameManager.goFaceFullIcon.SetActive( true );
		
			switch( strCharaNum )
			{
				case "1":	
				
					GC_GameManager.goFaceFullIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara1;
					GC_GameManager.goFaceIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara1;	
					GC_GameManager.goEyeIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara1;
					break;

				case "2":				
					GC_GameManager.goFaceFullIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara2;
					GC_GameManager.goFaceIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara2;	
					GC_GameManager.goEyeIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara2;
					break;

				case "3":
					GC_GameManager.goFaceFullIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara3;
					GC_GameManager.goFaceIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara3;	
					GC_GameManager.goEyeIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara3;
					break;

				case "4":
					GC_GameManager.goFaceFullIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara4;
					GC_GameManager.goFaceIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara4;	
					GC_GameManager.goEyeIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara4;
					break;

				case "5":
					GC_GameManager.goFaceFullIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara5;
					GC_GameManager.goFaceIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara5;	
					GC_GameManager.goEyeIcon.GetComponent<UISprite>().atlas = GC_GameManager.uiaWindowChara5;
					break;
					

				default:
					GC_GameManager.goFaceFullIcon.GetComponent<UISprite>().atlas = null;
					GC_GameManager.goFaceIcon.GetComponent<UISprite>().atlas = null;	
					GC_GameManager.goEyeIcon.GetComponent<UISprite>().atlas = null;
					break;
			}
			if( GC_GameManager.goFaceFullIcon.activeSelf )
			{
				// This uses the same eye setup as setFullBody, with the "w_chara" prefix on the
				// icon objects.
				GC_GameManager.goEyeIcon.GetComponent<UISprite>().spriteName = "w_chara" + strCharaNum + "_eye_1";
				GC_GameManager.goEyeIcon.GetComponent<UISpriteAnimation>().namePrefix = "w_chara" + strCharaNum + "_eye_";
			}
		}


		protected void InitDaiyaruCounter()
		{
			// Only three counters are reset here; iDaiyaruCounterFour is left unchanged.
			iDaiyaruCounterOne = 0;
			iDaiyaruCounterTwo = 0;
			iDaiyaruCounterThree = 0;
		}

		/// <summary>
		/// ND：名前と色を変えられる
		/// </summary>
		/// <param name="strCharaNum">String chara number.</param>
		protected void setNameLabelandColor(string strCharaNum)
		{
			
			// An empty key hides the plate and the label.
			if( strCharaNum == "" || strCharaNum == null )
			{
				GC_GameManager.goNamePlate.SetActive( false );
				GC_GameManager.UilNameRabel.enabled = false;
				return;
			}
			GC_GameManager.goNamePlate.SetActive( true );
			GC_GameManager.UilNameRabel.enabled = true;
			// Keys "1" to "6" set a fixed display name. Any other key shows the plate with
			// whatever text the label already held.
			switch( strCharaNum )
			{
				//vvvvvvv Profileへ移動したので初期ロードのみ使用
				case "1":
					GC_GameManager.UilNameRabel.GetComponent<UILabel>().text = "山野井 悠子";
				break;
				
				case "2":
					GC_GameManager.UilNameRabel.GetComponent<UILabel>().text = "木場 菜摘";
				break;
				
				case "3":
					GC_GameManager.UilNameRabel.GetComponent<UILabel>().text = "嘉德麗雅";
				break;
				
				case "4":
					GC_GameManager.UilNameRabel.GetComponent<UILabel>().text = "夏莉法";
				break;
				
				case "5":
					GC_GameManager.UilNameRabel.GetComponent<UILabel>().text = "賽巴斯丁";
				break;
				
				case "6":
					GC_GameManager.UilNameRabel.GetComponent<UILabel>().text = "阿薩蘭姆";
				break;

				//^^^^^^
				default:
				break;
			}
		}

		//vvvvvvvvv プロフィール追記

		/// <summary>
		/// 色チェック
		/// </summary>
		/// <param name="strFlg">String flg.</param>
		protected void setColor(string strFlg)
		{
			// An empty flag restores opaque white; "1" sets a warm tint with alpha 187 of 255
			// (about 73 percent). Other values keep the current colour.
			if( strFlg == "" )
			{
				GC_GameManager.uilFullLabel.color = new Color32( 255 , 255 , 255 , 255 );
			}
			if(strFlg == "1")
			{
				GC_GameManager.uilFullLabel.color = new Color32( 255 , 222 , 198 , 187 );
			}

		}

		//^^^^^^^^^^^^

		/// <summary>
		/// メニューを閉じる（フッダー）
		/// </summary>
		public void closeMenuPopUp()
		{
			// Destroy takes the field as it is; the field is cleared afterwards so later checks
			// see no menu.
			AudioManager.instance._Play("cancel");
			Destroy( goMenuPopUp );
			goMenuPopUp 										= null;
		}

		/// <summary>
		/// helpを開く
		/// </summary>
		private void showHelp()
		{
			// Unlike showHelpPopUp, this places help on the bottom layer.
			AudioManager.instance._Play("button");
			setBottomObj("Common/Help", ref goHelp);

		}
		/// <summary>
		/// helpを閉じる
		/// </summary>
		private void closeHelp()
		{
			AudioManager.instance._Play("cancel");
			Destroy (goHelp);
			goHelp = null;
		}

		/// <summary>
		/// メニュー開く
		/// </summary>
		private void setMenuOpen()
		{
			// The cover is turned on and off in the same call, around the instantiation.
			AudioManager.instance._Play("button");
			GC_GameManager.goAllNotActive.SetActive(true);
			setMiddleObj("Common/menuPopUp", ref goMenuPopUp);
			GC_GameManager.goAllNotActive.SetActive(false);
		}

		/// <summary>
		/// アイテム名のタグを遷移後にオンにする
		/// </summary>
		private void setTwaItemTag( GameObject goTagetMenu , string strMenuName )
		{
			goTagetMenu.transform.Find(strMenuName + "Title").gameObject.SetActive( true );
		
			// The tween is cached only when twaTmp is null. A second call with another menu reuses
			// the first menu's tween unless tmpNull ran in between.
			if( twaTmp == null ) 
			{
				twaTmp = goTagetMenu.transform.Find(strMenuName + "Title").gameObject.GetComponent<TweenAlpha>();
			} 

			twaTmp.ResetToBeginning();
			twaTmp.enabled = true;
		}

		/// <summary>
		/// TweenScaleを最初から再生する
		/// </summary>
		private void setTws( GameObject goTarget )
		{
		
			// This uses the same caching rule as setTwaItemTag, with twsTmp.
			if( twsTmp == null )
			{
				twsTmp = goTarget.GetComponent<TweenScale>();
				twsTmp.enabled = true;
			}

			twsTmp.ResetToBeginning();
			twsTmp.enabled = true;
		}

		protected virtual void chkComment(string strTargetCharaNum){}


		/// <summary>
		/// 表示要素をリセットする（アイテムアイコンを触った時）
		/// </summary>
		protected virtual void resetSerchOpt()
		{
		
			

		}


		/// <summary>
		/// アイテムの選択状態にあるものを初期化アイテム以外を選んだ時も初期化する
		/// </summary>
		private void initItemStatus()
		{
			// Removes all item icons as well as the selected one, so setItemBox must run again to
			// show the box.
			MyMethod.setDestroyTag( "ItemIcon" );
			GC_GameManager.bItemSelect		= false;
			strSelectItemName				= "";
			if( goSelectItem != null )
			{
				Destroy( goSelectItem );
				goSelectItem				= null;
			}
		}

		/// <summary>
		/// 移動の事前通行を可動する
		/// </summary>
		private void setMovePossiblePlace()
		{
			// Every object in listGoMovePossiblePlace is switched back on.
			foreach(GameObject goMoveReset in listGoMovePossiblePlace)
			{
				goMoveReset.SetActive(true);
			}
		}

		/// <summary>
		/// バイブレーションをオン
		/// </summary>
		public void setVibeOn(){
		
			// The toggle is driven by the sprite currently shown, and the preference is written to
			// match it. goMenuPopUp must be open with a "Vibe" child.
			if( goMenuPopUp.transform.Find("Vibe").gameObject.GetComponent<UISprite>().spriteName == "vibe_on" )
			{
				AudioManager.instance._Play("cancel");
				goMenuPopUp.transform.Find("Vibe").gameObject.GetComponent<UISprite>().spriteName = "vibe_off";
				PlayerPrefs.SetString("Vibe" , "OFF");
			}
			else if( goMenuPopUp.transform.Find("Vibe").gameObject.GetComponent<UISprite>().spriteName == "vibe_off")
			{
				AudioManager.instance._Play("button");
				goMenuPopUp.transform.Find("Vibe").gameObject.GetComponent<UISprite>().spriteName = "vibe_on";
				PlayerPrefs.SetString("Vibe" , "ON");
			}
			
		}

		/// <summary>
		/// バイブの状態確認
		/// </summary>
		public void chkVibe(){
			// A key that was never written matches neither branch and leaves the sprite as it was.
			if( PlayerPrefs.GetString("Vibe") == "ON" )
			{
				goMenuPopUp.transform.Find("Vibe").gameObject.GetComponent<UISprite>().spriteName = "vibe_on";
			}
			else if( PlayerPrefs.GetString("Vibe") == "OFF" )
			{
				goMenuPopUp.transform.Find("Vibe").gameObject.GetComponent<UISprite>().spriteName = "vibe_off";
			}
		}
		/// <summary>
		/// クエスチョンでの処理
		/// </summary>
		/// <param name="iTalkNum">event参照ナンバー</param>
		protected virtual void setQuiestionOpt(int iTalkNum)
		{
		}

		public void ctrlSkip( string[] strArrArgs )
		{
			AudioManager.instance._Play("cancel");
			// bSkipflg makes setEndTalk skip both its fast-forward check and its cancel sound;
			// setEndTalk clears it again at the end.
			bSkipflg = true;
			// setEndTalk has already received the skip number captured at binding time, so this
			// increment only affects later bindings.
			iCtrlSkipNum += 1;

			GC_GameManager.UilNameRabel.GetComponent<UILabel>().text = "";
			GC_GameManager.uilFullLabel.color = new Color32( 255 , 255 , 255 , 255 );
			GC_GameManager.uilFullLabel.effectColor = new Color32( 0 , 0 , 0 , 0 );
			// strArrArgs holds the last-row values that setTalkParam bound, so the talk ends with
			// the BGM of its last row.
			setEndTalk( strArrArgs );
		}

		/// <summary>
		/// フェードしてからか暗転中に音を鳴らして、場所移動して会話送りしたい
		/// </summary>
		public IEnumerator scAutoFadeMoveTalk( string[] strArrArgs )
		{
			// Only elements 2 to 4 are read here: fade time, talk to jump to, and place to move
			// to. Element 2 must be present, but it may be an empty string.
			string strFadeType  = strArrArgs[2];
			string strJumpTalk   = strArrArgs[3];
			string strMoveToPlace= strArrArgs[4];
			
			// setMoveSE only reacts to "2.7", "2.8" and "2.9".
			setMoveSE(strFadeType);
			
			// With an empty fade time nothing more happens, even when a place or jump talk is
			// given.
			if( strFadeType != "")
			{
				// This lock stays set until the jumped-to talk ends in setEndTalk.
				bEndFooterMenuLock = true;
				// The fade time is parsed and printed with the invariant culture, so "2.80" loads
				// "Common/FadeInOut2.8" and "3" loads "Common/FadeInOut3" on any device locale.
				setMiddleObj("Common/FadeInOut"+ float.Parse(strFadeType, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture));
				yield return new WaitForSeconds( float.Parse(strFadeType, System.Globalization.CultureInfo.InvariantCulture) );
				if(goStill != null)
				{
					Destroy(goStill);
					goStill = null;
				}
				if(goStillEvent != null)
				{
					Destroy(goStillEvent);
					goStillEvent = null;
				}
				if(goFadeInOut != null)
				{
					Destroy(goFadeInOut);
					goFadeInOut = null;
				}

				if(strMoveToPlace != "")
				{
					// A subclass can end here by returning true from chkEndingFlg, which skips
					// both the move and the jump talk.
					if(chkEndingFlg(strArrArgs)){ yield break;}
				
					Debug.Log("strMoveToPlace >> " + strMoveToPlace);
					iNowBg = (int.Parse(strMoveToPlace));
					setObjBg();
				}
				
				
				if(strJumpTalk != "")
				{
					Debug.Log("strJumpTalk >> " + strJumpTalk);
					// This is a public iterator, so calling it without StartCoroutine runs none of
					// its body.
					scAutoFadeMoveTalkOpt(int.Parse(strJumpTalk));
					// The fade time is waited a second time before the jump talk, so "2.8" gives
					// 5.6 seconds from start to the new talk.
					yield return new WaitForSeconds( float.Parse(strFadeType, System.Globalization.CultureInfo.InvariantCulture) );
					ctrlTalk(int.Parse( strJumpTalk ) , 0 , true , true);
				}
			}
		}

		protected virtual void scAutoFadeMoveTalkOpt(int iEndTalkNum){}

		/// <summary>
		/// バックログ記録
		/// </summary>
		/// <param name="strBackLogText">String back log text.</param>
		private void setBackLog(string strBackLogText)
		{
			// Each entry is the current name label, a CRLF, then the text with '@' turned into
			// newlines.
			listStrBackLog.Add(GC_GameManager.UilNameRabel.text + "\r\n" + strBackLogText.ToString().Replace('@', '\n'));		
		}

		/// <summary>
		/// ログを並びかえて古いものから捨てる
		/// </summary>
		public void removeBackLogText()
		{
			if(listStrBackLog.Count > 10)
			{
				// Entries are removed from the front until ten remain; for example, 13 entries
				// lose their three oldest.
				for(int i = 0;i < listStrBackLog.Count;){listStrBackLog.RemoveAt(0);if(listStrBackLog.Count == 10 ){break;}}
			}
		}
		protected void resetStandChara()
		{
			GC_GameManager.goFullBody.SetActive(false);
			GC_GameManager.goNamePlate.SetActive( false );
			GC_GameManager.UilNameRabel.enabled = false;
			GC_GameManager.goTalkCommon.transform.Find("Window").gameObject.SetActive(false);
			GC_GameManager.goTalkCommon.transform.Find("Tap").gameObject.SetActive(false);
			GC_GameManager.goTalkCommon.transform.Find("FullLabel").gameObject.SetActive(false);
			GC_GameManager.goSkip.SetActive(false);
			GC_GameManager.goFullBody.GetComponent<UISprite>().atlas = null;
			GC_GameManager.goFace.GetComponent<UISprite>().atlas = null;	
			GC_GameManager.goEye.GetComponent<UISprite>().atlas = null;

			// Clearing these stops chkCharaTap from forwarding taps to the removed character.
			strTalkingChara = "";
			bTalkingChara = false;
		}

		protected virtual void setTalkMenuSelect(string[] strArrArgs){}

		/// <summary>
		/// ステータス変更
		/// </summary>
		protected virtual string setStatusChage(string strTargetStatus , int iTargetNum)
		{
			// A missing status starts as ten '0' characters.
			if(strTargetStatus == "" || strTargetStatus == null)
			{
				strTargetStatus = "0000000000";
			}

			// iTargetNum is 1-based: "0000000000" with 3 becomes "0010000000". Zero or a number
			// past the string length throws.
			string  strTmpStatus = strTargetStatus.Substring(iTargetNum-1, 1);
			// A position that is already '1' is left as it is, so saving the same ending twice
			// changes nothing.
			if(strTmpStatus == "0")
			{
				strTargetStatus = strTargetStatus.Remove(iTargetNum-1,1);
				strTargetStatus = strTargetStatus.Insert(iTargetNum-1,"1");
			}

			return strTargetStatus;
		}

		/// <summary>
		/// 攻略のOn/Offへ持っていく時にかぶってる背景を消す
		/// </summary>
		public void resetBgZm()
		{
			// This is like closeBgZoom, but it leaves the footer hidden and does not unload
			// assets.
			AudioManager.instance._Play("cancel");
			Destroy( goZmBg );
			goZmBg											= null;
			GC_GameManager.goZmBgCancel.SetActive(false);
			GC_GameManager.goOverRay.SetActive( false );
			GC_GameManager.bZmBgSelect					= false;
			resetBgZmOpt();
		}

		protected virtual void resetBgZmOpt(){}
		protected virtual void ctrlGetCard(string[] strTargetCardItem){}
		#region <<<<< 水音量変更 >>>>
		protected void setWaterVolume(float fVolume)
		{
			// The volume changes only while "water" is playing and no line is on screen.
			if(AudioManager.instance.isPlaySound("water") && !bTalkingFlg)
			{
				AudioManager.instance.chageVolume("water" , fVolume);
			}
		}

		protected virtual void setCharaAllProcess( string strCharaNum )
		{
			// The order reset, stand, comment means chkComment finally receives the new character
			// number.
			resetStandChara();
			setStandChara(strCharaNum);
			chkComment(strCharaNum);
		}
		#endregion

		protected virtual bool chkEndingFlg(string[] strArrArgs) {return false;}

		protected IEnumerator scGoToEnding(int iEndingNum)
		{	
			// Unlike scGoToTitle, this fade comes from a prefab on the bottom layer rather than
			// goFade.
			GC_GameManager.goAllNotActive.SetActive(true);
			setBottomObj("Common/FadeOut");

			//セーブ処理
			string strEndingFlg = PlayerPrefs.GetString("ClearEndingNum");
			// Ending n sets position n minus 1 of ClearEndingNum before the wait. For example,
			// ending 4 turns "0000000000" into "0001000000".
			PlayerPrefs.SetString("ClearEndingNum", setStatusChage(strEndingFlg, iEndingNum));
			
			yield return new WaitForSeconds(4.0f);
			if(!AppManager.instance.bkakinNoAd){GC_GameManager.goNativeAd.SetActive(false);}
			// The ending number and flag are set just before loading "Game", which loads the
			// ending instead of a stage.
			AppManager.instance.iEndingNum = iEndingNum;
			AppManager.instance.bEndingFlg	= true;
			AppManager.instance.strLoadScene = "Game";
			AppManager.instance.setMoveScene("Load");
		}


		#region GAMEOVER 
		/// <summary>
		/// ゲームオーバーパネル
		/// </summary>
		protected IEnumerator setPopUp ( string strPopMessage )
		{
			
			// The cover stays on from the start, so input is blocked during the two-second wait.
			setAllNotActive(true);
			switch(strPopMessage)
			{
				// "continue" releases the cover and shows the PopSet child after two seconds; any
				// string other than these two cases leaves the cover on.
				case "continue":
					setMiddleObj("Common/PopUpGameOver", ref goPopUp);
					yield return new WaitForSeconds(2.0f);
					setAllNotActive(false);
					goPopUp.transform.Find("PopSet").gameObject.SetActive(true);
					break;

				// Game over plays the damage sound, shows the same popup and then moves to the
				// GameOver scene four seconds later.
				case "GameOver":
					//　ゲームオーバーSEならす
					AudioManager.instance._Play("damage");
					setMiddleObj("Common/PopUpGameOver", ref goPopUp);
					yield return new WaitForSeconds(2.0f);
					StartCoroutine("scGoToGameOver");
					break;

			}
		}

		/// <summary>
		/// ゲームオーバーボタン用
		/// </summary>
		protected void setPopUpBtnAddFunc(string strReplayGamePop)
		{
			// The buttons come from goTmp, goTmp2 and goTmp3, so the caller must fill those
			// scratch fields before calling, and no tmpNull may run in between.
			switch(strReplayGamePop)
			{
				//ゲームオーバーボタン
				case "setTitlePop":

					MyMethod.setBm( ref goTmp2, "setGoTitle"						, MyDT.EnumBtnTarget.SceneManager, new string[]{}, false );
					MyMethod.setBm( ref goTmp3, "resetPopUp"						, MyDT.EnumBtnTarget.SceneManager, new string[]{""} , false );
					break;

				//CLEARボタン
		       case "setReview":
				
					//おすすめする
					MyMethod.setBm(ref goTmp, "call_ReviewURL", MyDT.EnumBtnTarget.SocialManager , new string[]{""}, false);
					// goPopUp must already hold the popup with a "batu" child.
					goPopUp.transform.Find("batu").gameObject.SetActive(true);
					break;

				default:
					break;

			}
		}


		/// <summary>
		/// クローズ
		/// </summary>
		private void resetPopUp()
		{
			AudioManager.instance._Play("cancel");
			Destroy( goPopUp );
			goPopUp = null;
		}

		private void resetPopUpContinue()
		{

		}
		#endregion


		//多分途中で落ちた時用
		private void OnApplicationQuit()
		{
			// Unity calls this on quit. An ending or profile in progress stores 100 and clears
			// both flags; otherwise the current challenge stage number is stored.
			if(AppManager.instance.bEndingFlg || AppManager.instance.bProfileFlg)
			{
				PlayerPrefs.SetInt("PlayingGame", 100);
				AppManager.instance.bEndingFlg = false;
				AppManager.instance.bProfileFlg = false;
			}else{
		    	PlayerPrefs.SetInt("PlayingGame", AppManager.instance.iChallengeStgNum);
			}
		}


		//ここから↓SCENE00のみ使用↓ここから↓SCENE00のみ使用↓ここから↓SCENE00のみ使用↓ここから↓SCENE00のみ使用↓

		/// <summary>
		/// 個人同意
		/// </summary>
		private void openKojinDouiPopUp()
		{
		
			// The menu is replaced by the consent popup; resetKojinDouiPopUp reopens a menu from
			// "Common/Menu" into goMenuPopUp.
			Destroy(goMenuPopUp);
			goMenuPopUp = null;
			setMiddleObj("Common/KojinDoui", ref goKojinDoui);
		}
		/// <summary>
		/// クローズ
		/// </summary>

		private void resetKojinDouiPopUp()
		{
			Destroy(goKojinDoui);
			goKojinDoui = null;
			setMiddleObj("Common/Menu", ref goMenuPopUp);
		}


		/// <summary>
		/// ステージごとのフッターボタンのパラメータ（左右の移動先）を設定する
		/// </summary>
		protected virtual void setFooterBtnParamOpt()
		{
			// This is the default arrow map. Locations 1 and 2 point at each other, 3, 4 and 7
			// form a ring, and 8 to 13 form a ring. For example, from 9 the right arrow goes to
			// 10, 11, 12 and 13, then back to 8. Locations 5, 6 and anything above 13 keep the
			// previous bindings.
			switch(iNowBg)
			{
				case 1:
					MyMethod.setBm( ref GC_GameManager.goLeft	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"2"} , false );
					MyMethod.setBm( ref GC_GameManager.goRight	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"2"} , false );
				break;
				case 2:
					MyMethod.setBm( ref GC_GameManager.goLeft	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"1"} , false );
					MyMethod.setBm( ref GC_GameManager.goRight	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"1"} , false );
				break;
				case 3:
					MyMethod.setBm( ref GC_GameManager.goLeft	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"7"} , false );
					MyMethod.setBm( ref GC_GameManager.goRight	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"4"} , false );
				break;
				case 4:
					MyMethod.setBm( ref GC_GameManager.goLeft	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"3"} , false );
					MyMethod.setBm( ref GC_GameManager.goRight	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"7"} , false );
				break;
				case 5:
				break;
				case 6:
				break;
				case 7:
					MyMethod.setBm( ref GC_GameManager.goLeft	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"4"} , false );
					MyMethod.setBm( ref GC_GameManager.goRight	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"3"} , false );
				break;
				case 8:
					MyMethod.setBm( ref GC_GameManager.goLeft	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"13"} , false );
					MyMethod.setBm( ref GC_GameManager.goRight	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"9"} , false );
				break;
				case 9:
					MyMethod.setBm( ref GC_GameManager.goLeft	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"8"} , false );
					MyMethod.setBm( ref GC_GameManager.goRight	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"10"} , false );
				break;
				case 10:
					MyMethod.setBm( ref GC_GameManager.goLeft	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"9"} , false );
					MyMethod.setBm( ref GC_GameManager.goRight	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"11"} , false );
				break;
				case 11:
					MyMethod.setBm( ref GC_GameManager.goLeft	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"10"} , false );
					MyMethod.setBm( ref GC_GameManager.goRight	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"12"} , false );
				break;
				case 12:
					MyMethod.setBm( ref GC_GameManager.goLeft	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"11"} , false );
					MyMethod.setBm( ref GC_GameManager.goRight	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"13"} , false );
				break;
				case 13:
					MyMethod.setBm( ref GC_GameManager.goLeft	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"12"} , false );
					MyMethod.setBm( ref GC_GameManager.goRight	, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"8"} , false );
				break;
			}
		}

		/// <summary>
		/// ポイント処理
		/// </summary>
		protected void chkPower(float fPower)
		{
			// Rounding is applied only when the default ToString form of the float is longer than
			// four characters. A sum like 1.0000001 becomes 1, which the exact test below needs,
			// while 0.5 is left alone.
			if( fPower.ToString().Length > 4)
			{
				fPower = setValueRounding(fPower);
				GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount = fPower;
			}
		
			// At 0.9 or more the clock sound and the heart pulse start once; bPinchFlg stops them
			// from restarting on every move.
			if(fPower >= 0.9f && !bPinchFlg)
			{
				AudioManager.instance._Play("clock");
				twsTmp = GC_GameManager.goPowerGauge.transform.Find("PowerGaugeHart").GetComponent<TweenScale>();
				twsTmp.ResetToBeginning();
				twsTmp.duration = 0.2f;
				bPinchFlg = true;
				twsTmp.enabled = true;
			}else if(fPower < 0.9f && bPinchFlg)
			{
				// Falling below 0.9 stops the sound and the pulse and clears the pinch state.
				AudioManager.instance._Stop(new string[]{"clock"});
				twsTmp = GC_GameManager.goPowerGauge.transform.Find("PowerGaugeHart").GetComponent<TweenScale>();
				bPinchFlg = false;
				twsTmp.enabled = false;
			}

			// Game over needs exactly 1 after rounding; a value above 1 does not match this test.
			if(fPower == 1)
			{
				//ゲームオーバー
				bGameOver = true;
				setGameOverTalk();
				bEndFooterMenuLock = true;
			}

			tmpNull();
		}


		/// <summary>
		/// ゲームオーバー時のトーク処理
		/// </summary>
		protected virtual void setGameOverTalk(){}

		/// <summary>
		/// 回復パワーアップゲーム
		/// </summary>
		protected void setPowerRecovery(string[] strRecoveryPower)
		{
			// bUseKaifukuBtn is cleared so the next move can roll for the button again.
			bUseKaifukuBtn = false;
			GC_GameManager.goAllNotActive.SetActive(true);
			if(GC_GameManager.goAdButton.activeSelf){GC_GameManager.goAdButton.SetActive(false);}
			else if(GC_GameManager.goAdButton2.activeSelf){GC_GameManager.goAdButton2.SetActive(false);}
			else if(GC_GameManager.goAdButton3.activeSelf){GC_GameManager.goAdButton3.SetActive(false);}
			// The amount is parsed with the invariant culture, so "0.3" reads the same on every
			// device locale.
			float tmpNum = float.Parse( strRecoveryPower[0], System.Globalization.CultureInfo.InvariantCulture );
			StartCoroutine("scPowerRecovery" , tmpNum);
		}

		/// <summary>
		/// パワー回復中
		/// </summary>
		private IEnumerator scPowerRecovery( float fRecoveryPower )
		{
			GC_GameManager.goFooter.SetActive( false );
			ctrlAdButtonShow(false);
			
			float tmpPower;

			// The value 1 means "empty the gauge". A fill of 0.73 gives steps of 0.146, which
			// reach 0 after five steps.
			if(fRecoveryPower == 1f){
				tmpPower = GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount / 5f;
			}else{
				// Any other value is split into five equal steps; 0.3 gives 0.06 every 0.02
				// seconds. Zero or a negative value skips the loop below.
				tmpPower = fRecoveryPower / 5f;
			}
				
			float tmpProcessedPower = setValueRounding(tmpPower);
			if(tmpPower > 0f)	
			{
				for(int i = 0; i <5; i++)
				{
					yield return new WaitForSeconds(0.02f);
					GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount = GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount - tmpProcessedPower;	
				}
				// The final fill is rounded to four decimals so the five steps leave no float
				// remainder before chkPower.
				GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount = setValueRounding(GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount);
			}
			
			chkPower(GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount);

			// scAdViewPanel runs after every recovery and releases the flags and the cover.
			StartCoroutine("scAdViewPanel");
		}

		/// <summary>
		/// 広告開始
		/// </summary>
		protected IEnumerator scAdViewPanel()
		{
			setMiddleObj("Common/MessagePanel", ref goAdViewPanel);
			
			// After the gimmick, the panel raises the gauge by 0.3 instead of lowering it and
			// checks the power again after one second.
			if(bOdokasiGimik)
			{
				AudioManager.instance._Play("jyousyou");
				goAdViewPanel.transform.Find("moji").gameObject.GetComponent<UISprite>().spriteName = "message_2";
				GC_GameManager.goPowerGauge.transform.Find("ExpTika").gameObject.SetActive(true);
				GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount += 0.3f;
				yield return new WaitForSeconds(1.0f);
				chkPower(GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount);
			}else{
				AudioManager.instance._Play("kaifuku");
			}
			yield return new WaitForSeconds(2.0f);
			Destroy(goAdViewPanel);
			goAdViewPanel = null;

			yield return new WaitForSeconds(1.0f);
			// chkAdPanel decides whether the footer and a button return; only then are the shared
			// flags cleared.
			chkAdPanel();
			bOdokasiGimik = false;
			bYarisugosuBtn = false;
			bEndFooterMenuLock = false;
			bAdViewFlg = false;
			GC_GameManager.goMask.SetActive(false);
			GC_GameManager.goAllNotActive.SetActive(false);
			GC_GameManager.goPowerGauge.transform.Find("ExpTika").gameObject.SetActive(false);

		}

		public void showVideoAfter()
		{
			StartCoroutine("scShowVideoAfter");
		}

		protected IEnumerator scShowVideoAfter()
		{
				AudioManager.instance._Play("kaifuku");
				GC_GameManager.goAllNotActive.SetActive(true);
				setMiddleObj("Common/MessagePanel", ref goAdViewPanel);
				goAdViewPanel.transform.Find("moji").gameObject.GetComponent<UISprite>().spriteName = "message_1";
				// Completing the video lowers the gauge by 0.3 without calling chkPower.
				GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount -= 0.3f;
				yield return new WaitForSeconds(2.0f);
				Destroy(goAdViewPanel);
				goAdViewPanel = null;
				yield return new WaitForSeconds(1.0f);
				setAllNotActive(false);
				ctrlAdButtonShow(false);
                bOdokasiGimik = false;
				bYarisugosuBtn = false;
				bEndFooterMenuLock = false;
				bAdViewFlg = false;
				GC_GameManager.goMask.SetActive(false);
				GC_GameManager.goPowerGauge.transform.Find("ExpTika").gameObject.SetActive(false);
				GC_GameManager.goAllNotActive.SetActive(false);
				// Unlike scAdViewPanel, this brings the footer back directly instead of calling
				// chkAdPanel.
				if(!GC_GameManager.goFooter.activeSelf){GC_GameManager.goFooter.SetActive(true);}
		}
		/// <summary>
		///回復ボタンを消して動画広告を開く
		/// </summary>
		public void showVideo()
		{
			// bGameOver is cleared before the video, so chkAdPanel later returns the footer.
			bGameOver = false;
			Destroy(goPopUp);
			goPopUp = null;
			if(GC_GameManager.goAdButton.activeSelf){GC_GameManager.goAdButton.SetActive(false);}
			else if(GC_GameManager.goAdButton3.activeSelf){GC_GameManager.goAdButton3.SetActive(false);}
			
			StartCoroutine("scBeforeVideo");
		}

		/// <summary>
		/// 視聴前
		/// </summary>
		private IEnumerator scBeforeVideo()
		{
			setMiddleObj("Common/videoBefore", ref goAdViewBefore);
			yield return new WaitForSeconds(3f);
			Destroy(goAdViewBefore);
			goAdViewBefore = null;
			// AdsManager plays the video three seconds after the pre-video panel appears.
			AdsManager.instance.ctrlShowVideo();
		}

		/// <summary>
		/// 広告や回復ボタンの出現を管理
		/// </summary>
		private void chkAdPanel()
		{
			//---とりあえず---
			if(bTalkingFlg){return;}
			//---------------
			if(bGameOver){ GC_GameManager.goFooter.SetActive(false); return;}
			// The checks run in order: game over hides the footer; an unused recovery button shows
			// the footer with the button; bYarisugosuBtn shows goAdButton2; otherwise only the
			// footer returns.
			if(!bYarisugosuBtn && bUseKaifukuBtn)
			{
				GC_GameManager.goFooter.SetActive(true);
				ctrlAdButtonShow(true);
				return;
			}
			else if(bYarisugosuBtn)
			{
				GC_GameManager.goFooter.SetActive(true);
				GC_GameManager.goAdButton2.SetActive(true);
				return;
			}
			else if(!bUseKaifukuBtn)
			{
				GC_GameManager.goFooter.SetActive(true);
				
			}
		}

		private void closeGameOverPop()
		{
			Destroy(goPopUp);
			goPopUp = null;
			// The popup is rebuilt through the GameOver case of setPopUp.
			StartCoroutine("setPopUp" , "GameOver");
		}
		//ここまでゲームオーバー

		protected void resetItemUse()
		{
			// The highlight is switched off only when an icon is still selected; the rest of the
			// reset runs in every case.
			if(null != goSelectItem)
			{
				goSelectItem.transform.Find("select").gameObject.SetActive( false );	
			}
			goSelectItem								= null;
			GC_GameManager.bItemSelect					= false;
			strSelectItemName 							= "";		
		}

		protected virtual IEnumerator showLogoTitle()
		{
			// Timeline: a two-second fade, the Ending prefab, three seconds of waiting, the logo,
			// then one more second before the title button or the unlock popup.
			setBottomObj("Common/FadeInOut2");
			yield return new WaitForSeconds(2f);
			setBottomObj("Common/Ending", ref goEndLogo);
			yield return new WaitForSeconds(2f);
			yield return new WaitForSeconds(1f);
			goEndLogo.transform.Find("EndingLog").gameObject.SetActive(true);
			// The logo sprite comes from iEndingNum, for example "end_logo3".
			goEndLogo.transform.Find("EndingLog").gameObject.GetComponent<UISprite>().spriteName = setEndingLogoName();
			yield return new WaitForSeconds(1f);

			// The first unlock popup appears once; EDKaihouShow is set to 1 right after it is
			// shown.
			if(chkFirstKaihou() && PlayerPrefs.GetInt("EDKaihouShow") == 0)
			{
				yield return new WaitForSeconds(2f);
				goEndLogo.transform.Find("titlebtn").gameObject.SetActive(true);
				AudioManager.instance._Play("message");
				setBottomObj("Common/kaihouED", ref goPopUp);
				PlayerPrefs.SetInt("EDKaihouShow", 1);
			}else{
				goEndLogo.transform.Find("titlebtn").gameObject.SetActive(true);
			}

		}

		protected IEnumerator showLogoTitleWhite(string strStillName)
		{

			// The 3.1-second fade prefab name matches the 3.1-second wait that follows.
			setBottomObj("Common/FadeInOut3.1");
			yield return new WaitForSeconds(3.1f);
			setBottomObj("Common/Ending", ref goEndLogo);
			// The location background is destroyed, and the gallery still created below is not
			// stored in goBg.
			Destroy(goBg);
			goBg = null;
			setBottomObj("Gallery/"+strStillName);//背景
			yield return new WaitForSeconds(3.1f);
			yield return new WaitForSeconds(1f);
			goEndLogo.transform.Find("EndingLog").gameObject.SetActive(true);
			goEndLogo.transform.Find("EndingLog").gameObject.GetComponent<UISprite>().spriteName = setEndingLogoName();
			yield return new WaitForSeconds(1f);
			// The second unlock popup takes priority over the true-end check and appears once.
			if(chkSecondKaihou() && PlayerPrefs.GetInt("EDSecondKaihouShow") == 0)
			{
				yield return new WaitForSeconds(2f);
				goEndLogo.transform.Find("titlebtn").gameObject.SetActive(true);
				AudioManager.instance._Play("message");
				setBottomObj("Common/kaihouSecondED", ref goPopUp);
				PlayerPrefs.SetInt("EDSecondKaihouShow", 1);
			}else if(chkTrueEnd())
			{
				// The true-end branch shows the review popup only once, but writes gojitudanPanel
				// as 1 every time it runs.
				yield return new WaitForSeconds(2f);
				goEndLogo.transform.Find("titlebtn").gameObject.SetActive(true);
				if(PlayerPrefs.GetInt("Review") == 0)
				{
					AudioManager.instance._Play("message");
				setBottomObj("Common/Review", ref goPopUp);
					PlayerPrefs.SetInt("Review", 1);
				}
				PlayerPrefs.SetInt("gojitudanPanel", 1);
			}
			else{
				goEndLogo.transform.Find("titlebtn").gameObject.SetActive(true);
			}
		}

		private string setEndingLogoName()
		{
			return "end_logo" + AppManager.instance.iEndingNum.ToString();
		}

		/// <summary>
		/// 最初の開放：100CGゲット　第一エンディングのみ最後にだす
		/// </summary>
		protected bool chkFirstKaihou()
		{
			// Endings set positions n minus 1 in ClearEndingNum, so this needs endings 1, 2, 4, 5,
			// 7 and 8. The string must already have at least eight characters, which
			// setStatusChage ensures by seeding ten.
			string strTmp = PlayerPrefs.GetString("ClearEndingNum");
			if(strTmp.Substring(0,1) == "1" && strTmp.Substring(1,1) == "1" && strTmp.Substring(3,1) == "1" && strTmp.Substring(4,1) == "1" && strTmp.Substring(6,1) == "1" && strTmp.Substring(7,1) == "1")
			{
				return true;
			}
			return false;
		}

		protected bool chkSecondKaihou()
		{
			string strTmp = PlayerPrefs.GetString("ClearEndingNum");
			// This needs endings 3, 6 and 9.
			if(strTmp.Substring(2,1) == "1" && strTmp.Substring(5,1) == "1" && strTmp.Substring(8,1) == "1")
			{
				return true;
			}
			return false;
		}

		protected bool chkTrueEnd()
		{
			string strTmp = PlayerPrefs.GetString("ClearEndingNum");
			// Position 9 is ending 10; gojitudanPanel equal to 2 blocks this check even when that
			// ending is cleared.
			if(strTmp.Substring(9,1) == "1" && PlayerPrefs.GetInt("gojitudanPanel") != 2)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// ファイル取得
		/// </summary>
		protected void ctrlGetArchive(string[] strTargetArchiveItem)
		{
			AudioManager.instance._Play("item");
			GC_GameManager.goFooter.SetActive(false);
			// The background must have a "kakusiItem" child; it is hidden so the archive cannot be
			// taken twice.
			goBg.transform.Find("kakusiItem").gameObject.SetActive(false);
			// int.Parse normalizes the argument, so "03" and "3" both load
			// "Archive/ZmArchiveItem3".
			setBottomObj("Archive/ZmArchiveItem" + int.Parse(strTargetArchiveItem[0]), ref GC_ItemManager.goZmItem);
		}


		protected void setCloseArchive(string[] strTargetArchiveItem)
		{
				Destroy( GC_ItemManager.goZmItem );
				GC_ItemManager.goZmItem = null;
			AudioManager.instance._Play("message");
			// The argument is passed as a string to scCloseArchive, which switches on "1" to "6".
			StartCoroutine("scCloseArchive" , (strTargetArchiveItem[0]));
		}

		private IEnumerator scCloseArchive(string strTargetArchiveItem)
		{
			GC_GameManager.goAllNotActive.SetActive(true);
			// The first message and the saved bit come first; the pair check on the next line then
			// sees the bit just written.
			setArchiveItem(strTargetArchiveItem);
			// When the pair is complete, its ending flag is saved before the wait, and its second
			// message appears four seconds later.
			if(chkCharaED(strTargetArchiveItem))
			{
				setArchiveItemSecond_Save(strTargetArchiveItem);
			}
			yield return new WaitForSeconds(4.0f);
			if(chkCharaED(strTargetArchiveItem))
			{
				setArchiveItemSecond(strTargetArchiveItem);
				AudioManager.instance._Play("message");
				yield return new WaitForSeconds(4.0f);
				GC_GameManager.goFooter.SetActive(true);
				GC_GameManager.goAllNotActive.SetActive(false);
			}else{
				GC_GameManager.goFooter.SetActive(true);
				GC_GameManager.goAllNotActive.SetActive(false);
			}
		}

		private void setArchiveItem(string strTargetArchiveItem)
		{
			GameObject goTarget =	setMiddleObj_R("Archive/archive");
			switch(strTargetArchiveItem)
			{
				case "1": 
					 goTarget.transform.Find("moji").gameObject.GetComponent<UISprite>().spriteName = "message_4";
					// Archives 1 to 6 set positions 0 to 5 of "ArchiveItem"; upDateStringPrefs
					// writes nothing if that key does not exist yet.
					upDateStringPrefs("ArchiveItem", 0, 6);
					bArchiveItem1a = true;
					break;

				case "2": 
					goTarget.transform.Find("moji").gameObject.GetComponent<UISprite>().spriteName = "message_4";
					upDateStringPrefs("ArchiveItem", 1, 6);
					bArchiveItem1b = true;
				break;

				case "3": 
					goTarget.transform.Find("moji").gameObject.GetComponent<UISprite>().spriteName = "message_5";
					upDateStringPrefs("ArchiveItem", 2, 6);
					bArchiveItem2a = true;
				break;

				case "4": 
					goTarget.transform.Find("moji").gameObject.GetComponent<UISprite>().spriteName = "message_5";
					upDateStringPrefs("ArchiveItem", 3, 6);
					bArchiveItem2b = true;
				break;

				case "5": 
					goTarget.transform.Find("moji").gameObject.GetComponent<UISprite>().spriteName = "message_6";
					upDateStringPrefs("ArchiveItem", 4, 6);
					bArchiveItem3a = true;
				break;

				case "6": 
					goTarget.transform.Find("moji").gameObject.GetComponent<UISprite>().spriteName = "message_6";
					upDateStringPrefs("ArchiveItem", 5, 6);
					bArchiveItem3b = true;
				break;
			}
		}

		private void setArchiveItemSecond_Save(string strTargetArchiveItem)
		{

			// Archives are paired (1,2), (3,4) and (5,6), and each pair sets its own ending key to
			// 1.
			switch(strTargetArchiveItem)
			{
				case "1": 
				case "2": 
					{PlayerPrefs.SetInt("SyoukoED", 1);}
				break;


				case "3": 
				case "4":
				{PlayerPrefs.SetInt("NatukiED", 1);}
				break;


				case "5":
				case "6": 
					{PlayerPrefs.SetInt("KatoreaED", 1);}
					break;
			}
		}

		private void setArchiveItemSecond(string strTargetArchiveItem)
		{
			// This shows the same archive panel with the pair's second message.
			GameObject goTarget =	setMiddleObj_R("Archive/archive");
			switch(strTargetArchiveItem)
			{
				case "1": 
				case "2": 
				goTarget.transform.Find("moji").gameObject.GetComponent<UISprite>().spriteName= "message_7";
				break;
			
				
				case "3": 
				case "4": 
				goTarget.transform.Find("moji").gameObject.GetComponent<UISprite>().spriteName = "message_8";
				break;

		
				case "5": 
				case "6": 
					goTarget.transform.Find("moji").gameObject.GetComponent<UISprite>().spriteName = "message_9";
				break;
			}
		}

	

	private bool chkCharaED(string strTargetArchiveItem)
	{
		string strTmp = PlayerPrefs.GetString("ArchiveItem");
		// Each archive checks both bits of its pair; for example, archive 3 checks positions 2 and
		// 3. Any other value returns false.
		switch(strTargetArchiveItem)
		{
			
					case "1": 
					case "2": 
					{
						if(strTmp.Substring(0,1) == "1" && strTmp.Substring(1,1) == "1"){return true;}else{return false;}
					}

			
					case "3": 
					case "4": 
					{	
						if(strTmp.Substring(2,1) == "1" && strTmp.Substring(3,1) == "1"){return true;}else{return false;}
					}
			
					case "5": 
					case "6": 
					{
						if(strTmp.Substring(4,1) == "1" && strTmp.Substring(5,1) == "1"){return true;}else{return false;}
					}
					
				default: return false;
		}
	}

	private void clickKey()
	{
		AudioManager.instance._Play("button");
		// bKeyActive toggles the key sprite between "key1" and "key2".
		if(!bKeyActive)
		{
			GC_GameManager.goKey.GetComponent<UISprite>().spriteName = "key2";
			bKeyActive = true;
		}else{
			GC_GameManager.goKey.GetComponent<UISprite>().spriteName = "key1";
			bKeyActive = false;
		}
	}

	private void openPrivacy()
	{
	AudioManager.instance._Play("button");
		// The policy panel is kept in goPrivacy so closePrivacy can destroy it.
		setMiddleObj("Common/PrivacyPolicy",ref goPrivacy);
	}
	private void closePrivacy()
	{
	AudioManager.instance._Play("cancel");
		Destroy(goPrivacy);
		goPrivacy = null;
	}


	/// <summary>
	/// A location number with its left and right destinations; the constructor starts all three at
	/// 0.
	/// </summary>
	public class FooterBtnData
	{
		public int iBgNo;
		public int iLeftBgNo;
		public int iRightBgNo;

		public FooterBtnData()
		{
			iBgNo			= 0;
			iLeftBgNo		= 0;
			iRightBgNo		= 0;
		}
	}
	/// <summary>
	/// This starts as an empty array, so a subclass has to assign its own entries.
	/// </summary>
	protected FooterBtnData[] C_FooterBtnData = new FooterBtnData[0];


	#region << Inspectorから設定 >>
	/// <summary>
	///CSVファイル
	/// </summary>
	public	TextAsset	taStgCsvFile;
	/// <summary>
	/// taStgCsvFile, just above, is overwritten by setCsvData, setEDCsvData, setProfileCsvData and
	/// setGojituCsvData, so an Inspector value there only lasts until one of them runs.
	/// </summary>
	public	TextAsset	taCommonCsvFile;

	/// <summary>
	///挿入文章格納
	/// </summary>
	public	string[,]	strSLoadText;

	/// <summary>
	///セリフ10まで格納
	/// </summary>
	public	string[,]	strStgLoadText;

	/// <summary>
	///セリフ(最終行だけ)格納
	/// </summary>
	public	string[,]	strStgTmpLoadText;

	/// <summary>
	///差し込む文章格納
	/// </summary>
	public	string[,]	strCommonLoadText;

	/// <summary>
	///差し込む(最終行)文章格納
	/// </summary>
	public	string[,]	strCommonTmpLoadText;

	/// <summary>
	///タイプライター（TypingText）スクリプト
	/// </summary>
	public	TypingText	ttTypingText;
	#endregion

	#region << 修正禁止領域 >>

	//----セリフ送りスキップして１行目からという設定-------
	private		int 		iCtrlSkipNum;
	//-----------------
	protected	bool		bFirstShowPlaceBg01;
	/// <summary>
	/// setObjBg sets the flags for locations 1 to 25; the higher-numbered flags are only changed by
	/// subclass code.
	/// </summary>
	protected	bool		bFirstShowPlaceBg02;
	protected	bool		bFirstShowPlaceBg03;
	protected	bool		bFirstShowPlaceBg04;
	protected	bool		bFirstShowPlaceBg05;
	protected	bool		bFirstShowPlaceBg06;
	protected	bool		bFirstShowPlaceBg07;
	protected	bool		bFirstShowPlaceBg08;
	protected	bool		bFirstShowPlaceBg09;
	protected	bool		bFirstShowPlaceBg10;
	protected	bool		bFirstShowPlaceBg11;
	protected	bool		bFirstShowPlaceBg12;
	protected	bool		bFirstShowPlaceBg13;
	protected	bool		bFirstShowPlaceBg14;
	protected	bool		bFirstShowPlaceBg15;
	protected	bool		bFirstShowPlaceBg16;
	protected	bool		bFirstShowPlaceBg17;
	protected	bool		bFirstShowPlaceBg18;
	protected	bool		bFirstShowPlaceBg19;
	protected	bool		bFirstShowPlaceBg20;
	protected	bool		bFirstShowPlaceBg21;
	protected	bool		bFirstShowPlaceBg22;
	protected	bool		bFirstShowPlaceBg23;
	protected	bool		bFirstShowPlaceBg24;
	protected	bool		bFirstShowPlaceBg25;
	protected	bool		bFirstShowPlaceBg26;
	protected	bool		bFirstShowPlaceBg27;
	protected	bool		bFirstShowPlaceBg28;
	protected	bool		bFirstShowPlaceBg29;
	protected	bool		bFirstShowPlaceBg30;
	protected	bool		bFirstShowPlaceBg31;
	protected	bool		bFirstShowPlaceBg32;
	protected	bool		bFirstShowPlaceBg33;
	protected	bool		bFirstShowPlaceBg34;
	protected	bool		bFirstShowPlaceBg35;
	protected	bool		bFirstShowPlaceBg36;
	protected	bool		bFirstShowPlaceBg37;
	protected	bool		bFirstShowPlaceBg38;
	protected	bool		bFirstShowPlaceBg39;
	protected	bool		bFirstShowPlaceBg40;
	protected	bool		bFirstShowPlaceBg41;
	protected	bool		bFirstShowPlaceBg42;
	protected	bool		bFirstPlaceComp;

	public		bool 		bScNextTalk;
	public		bool			bCharaStandBg;
	protected	bool		bAnasakuTalk;
	protected	bool		bKirisimaTalk;
	protected	bool		bReikaTalk;
	protected bool		bTorimakiTalk;
	protected bool		bSyuugouTalk;
	
	/// <summary>
	/// resetChara compares against this value to decide whether to replay the figure fade;
	/// setEndTalk sets it back to an empty string.
	/// </summary>
	public		string	strBeforeCharaNum; //立ち絵前回値
	public		string	strBeforeCharaIconNum; //立ち絵前回値
	public		string	strBeforeCharaNumSecond; //立ち絵前回値
	public		string		strBeforeStandOrIconNum;

	protected	bool		bOpFlg;

	protected	string	strTmpKankakuName;//間隔のテンポラリ

	protected	GameObject	goFadeInOut;
	protected	GameObject	goFadeInOut2;
	protected	bool		bUnityVideo;//ビデオ検知用


	//----------vvvvv追加：１０１１
	protected 	GameObject		goAdViewPanel;
	protected	GameObject		goAdViewBefore;
	protected	bool			bKamadoumaTobi;
	//--------
	//----vvvv１０１７
	protected	int 			iDaiyaruCounterFour;
	protected	int 			iDaiyaruCounterThree;
	protected	int 			iDaiyaruCounterTwo;
	protected	int 			iDaiyaruCounterOne;

	protected	bool			bDaiyaruFour;
	protected	bool			bDaiyaruThree;
	protected	bool			bDaiyaruTwo;
	protected	bool			bDaiyaruOne;

	protected	bool 			bDaiyaruLockOpen;
	protected	bool			bDaiyaruLockOpenTosyo;
	//-----

	//---vvvv１０１９
	protected	GameObject		goGameOverPopUp;
	protected	bool			bFileMenuOpen;
	protected 	bool 			bFileModeTalking;

	protected	bool			bSearchMenuOpen;
	protected  	bool			bSearchModeTalking;
	private		bool			bMoveMenuOpen;
	/// <summary>
	/// setBGM stops the track named here before it plays a new one, and "no" is stored here as
	/// well.
	/// </summary>
	protected	string			strBeforBGMName;
	protected	bool			bMoveInPossible;
	public		GameObject		goStartText;
	//------
	//----------^^^^^

	//-----vvvv1021
	public GameObject goQuestionMenu;

	//----^^^^^

	//----vvvvは追記
	public bool 	bScAutoFadeMoveTalk;

	//----ここから追加

	private bool bSkipflg;//追加

	private TweenPosition twpItem;
	private TweenAlpha twaItem;

	//----ここまで
	#endregion

	#region << コード >>
	/// <summary>
	/// 名前のリスト
	/// </summary>
	public	List<string>	listStrItem = new List<string>();
	/// <summary>
	/// setMovePossiblePlace reactivates every object in this list.
	/// </summary>
	public	List<GameObject>	listGoMovePossiblePlace = new List<GameObject>();
	/// <summary>
	/// This is the help page number, from 1 to 5, used by setNextHelp; both closing paths reset it
	/// to 1.
	/// </summary>
	public	int				iHelpCounter = 1;
	/// <summary>
	/// removeBackLogText keeps only the ten newest entries.
	/// </summary>
	public	List<string>	listStrBackLog = new List<string>();

	//-----------accessパス置き場にしているため-------------
	protected	GameObject		goTalkMenu;
	//------------
	protected	string			strTalkingChara;
	protected	bool			bTalkingChara;
	protected	string			strStandChara;

	//for item code-----
	protected	bool			bItem1Get,
	bItem2Get,
	bItem3Get,
	bItem4Get2,
	bItem4Get,
	bItem5Get,
	bItem6Get,
	bItem7Get,
	bItem8Get,
	bItem9Get,
	bItem10Get,
	bItem11Get,
	bItem12Get,
	bItem13Get,
	bItem14Get,
	bItem15Get,
	bItem16Get,
	bItem17Get,
	bItem18Get,
	bItem19Get,
	bItem20Get,
	bItem21Get,
	bItem22Get,
	bItem23Get,
	bItem24Get,
	bItem25Get,
	bItem27Get,
	bItem28Get,
	bItem29Get,
	bItem31Get,
	bItem32Get,
	bItem33Get,
	bItem34Get;

	protected	bool	bArchiveItem1a;
	protected	bool	bArchiveItem1b;

	protected	bool	bArchiveItem2a;
	protected	bool	bArchiveItem2b;

	protected	bool	bArchiveItem3a;
	protected	bool	bArchiveItem3b;

	//カードアイテム１～９
	protected	bool	bCardItem1;
	protected	bool	bCardItem2;
	protected	bool	bCardItem3;
	protected	bool	bCardItem4;
	protected	bool	bCardItem5;
	protected	bool	bCardItem6;
	protected	bool	bCardItem7;
	protected	bool	bCardItem8;
	protected	bool	bCardItem9;

	//２章カードアイテム
	protected	bool	bCard2Item1;
	protected	bool	bCard2Item2;
	protected	bool	bCard2Item3;
	protected	bool	bCard2Item4;
	protected	bool	bCard2Item5;
	protected	bool	bCard2Item6;
	protected	bool	bCard2Item7;
	protected	bool	bCard2Item8;
	protected	bool	bCard2Item9;

	protected	GameObject	goArchiveItem;

	protected	GameObject	goCardItem;
	//--------------------
	private 	GameObject 	goArchiveItemDetail;
	protected	bool		bItemWrongTalking;

	protected	bool			bDestroyZmItemTalking;
	/// <summary>
	/// Set by scMoveView, scOdokasiGimikEnd, scAutoFadeMoveTalk and chkPower on game over; cleared
	/// by scOdokasiGimikStart, setEndTalk, scAdViewPanel and scShowVideoAfter. While it is true,
	/// the move coroutines leave the footer hidden.
	/// </summary>
	protected	bool			bEndFooterMenuLock;
	protected	bool			bBgGlayColor;
	protected	bool 			bResetBtnOff;
	protected	GameObject 	goOpeningText;

	private		GameObject	goPopUp;
	protected	bool		bEndingComp;
	public GameObject goKojinDoui;
	private bool bBeforeCharaIconActive;

	//----vvvv1017
	protected	bool	bPinchFlg;
	protected	bool	bNonPinchFlg;
	/// <summary>
	/// This is true while the recovery button is on offer, and it blocks a new lottery until
	/// chkKaifukuBtn or setPowerRecovery clears it.
	/// </summary>
	private		bool    bUseKaifukuBtn;
	/// <summary>
	/// Set by chkPower when the gauge is full and cleared by showVideo. While it is true,
	/// chkAdPanel keeps the footer hidden and scOdokasiGimikStart skips its hook.
	/// </summary>
	private		bool	bGameOver;//ゲームオーバー用 

	protected	bool	bStillLock;

	//-------vvvvv追加１０２０

	protected	GameObject		 	goQuestion;
	/// <summary>
	/// Set by scOdokasiGimikStart and cleared by both panel coroutines; scAdViewPanel reads it to
	/// choose the gauge-raising message.
	/// </summary>
	private		bool			bOdokasiGimik;
	private		GameObject		goKaifukuMsg;
	protected	bool			bYarisugosuBtn;
	protected	bool			bAdViewFlg;
	/// <summary>
	/// This is the denominator of the gimmick lottery. It starts at 0, which keeps the gimmick off
	/// until a subclass sets it to 2 or more.
	/// </summary>
	protected	int				iOdokasiKakuritu;
	protected	bool			bChara1Talk;
	protected	bool			bChara2Talk;
	protected	bool			bChara3Talk;
	protected	bool			bChara4Talk;
	protected	bool			bChara1TalkAfter;
	protected	bool			bChara2TalkAfter;
	protected	bool			bChara3TalkAfter;
	protected	bool			bTalkTimeLag;

	//vvvvvv687追加
	protected	bool			bFirstQuestionAns1;
	protected	bool			bFirstQuestionAns2;
	protected	bool			bFirstQuestionAns3;

	protected	bool			bQuestionComp;
	protected	bool			bQuestionComp2;
	protected	bool			bFuta1Open;
	protected	bool			bFuta2Open;
	protected	bool			bFuta3Open;
	//^^^^^^

	protected		bool		bNonOdokasiGimik;
	//-------------^^^^^
	protected		GameObject		goEndLogo;
	protected		bool			bKeyActive;
	private			GameObject		goPrivacy;
	#endregion



	//--vvvv辞書型にった配置
	private Dictionary<int, string> dicTalkListStgBase = new Dictionary<int, string>();
	/// <summary>
	/// These are the per-move gauge increments used by chkGaugeUp: the first for challenge stages 1
	/// to 3 and the second for the rest.
	/// </summary>
	public float fMoveDownPowerFirst = 0.02f;
	public float fMoveDownPowerdSecond = 0.004f;
}
