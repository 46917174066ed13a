/*
 * Holds the Game scene's UI objects and atlases, filled in before it wakes. On Awake it picks the
 * mode script from AppManager and adds it to its own object. The flags are checked in a fixed
 * order: ending, then profile, then epilogue, then the challenge stage number. For example,
 * bEndingFlg with iEndingNum 2 gives ED2, and no flag with stage 3 gives Stg3.
 */
using UnityEngine;

/// <summary>
/// ゲームシーンの参照（Inspectorから設定）：モードに合わせてスクリプトを起動する
/// </summary>
public class GameManager : MonoBehaviour
{
	[System.Serializable]
	public class TalkObj
	{
		public	GameObject	goParrent;
	}

	/// <summary>
	/// Made at construction, so goParrent can be assigned without creating the holder first.
	/// </summary>
	public	TalkObj		C_TalkObj = new TalkObj();

	public	bool		bItemSelect;
	public	bool		bZmItemSelect;
	public	bool		bZmBgSelect;
	public	bool		bItemSelectMode;

	// 階層
	public	GameObject	goBottomObj;
	public	GameObject	goMiddleObj;
	public	GameObject	goTopObj;

	// ヘッダー・フッター
	public	GameObject	goHeader;
	public	GameObject	goFooter;
	public	GameObject	goLeft;
	public	GameObject	goRight;
	public	GameObject	goSpotNameRabel;
	public	GameObject	goPowerGauge;
	public	GameObject	goEXP;
	public	GameObject	goKey;

	// トーク
	public	GameObject	goTalkCommon;
	public	GameObject	goTap;
	public	GameObject	goSkip;
	public	GameObject	goMask;
	public	GameObject	goNamePlate;
	public	GameObject	goTyperText;
	public	UILabel		uilFullLabel;
	public	UILabel		UilNameRabel;

	// 立ち絵・ウインドウアイコン
	public	GameObject	goFullBody;
	public	GameObject	goFace;
	public	GameObject	goEye;
	public	GameObject	goFaceFullIcon;
	public	GameObject	goFaceIcon;
	public	GameObject	goEyeIcon;
	public	UIAtlas		uiaFullBodyChara_01;
	public	UIAtlas		uiaFullBodyChara_02;
	public	UIAtlas		uiaFullBodyChara_03;
	public	UIAtlas		uiaFullBodyChara_04;
	public	UIAtlas		uiaFullBodyChara_05;
	public	UIAtlas		uiaWindowChara1;
	public	UIAtlas		uiaWindowChara2;
	public	UIAtlas		uiaWindowChara3;
	public	UIAtlas		uiaWindowChara4;
	public	UIAtlas		uiaWindowChara5;

	// 演出・ポップアップ
	public	GameObject	goAllNotActive;
	public	GameObject	goFade;
	public	GameObject	goOverRay;
	public	GameObject	goZmBgCancel;
	public	GameObject	goStgTitle;
	public	GameObject	goStgTitleBar;

	// 広告・回復ボタン
	public	GameObject	goNativeAd;
	public	GameObject	goAdButton;
	public	GameObject	goAdButton2;
	public	GameObject	goAdButton3;

	/// <summary>
	/// モードのスクリプト：エンディング ED<n>、プロフィール Profile<n>、後日談 Gojitu、それ以外 Stg<n>
	/// </summary>
	void Awake()
	{
		string strScript = "Stg" + AppManager.instance.iChallengeStgNum.ToString();
		if(AppManager.instance.bEndingFlg){ strScript = "ED" + AppManager.instance.iEndingNum.ToString(); }
		else if(AppManager.instance.bProfileFlg){ strScript = "Profile" + AppManager.instance.iProfileNum.ToString(); }
		else if(AppManager.instance.bGojituFlg){ strScript = "Gojitu"; }

		// Type.GetType with a bare name finds only a type outside any namespace in this assembly
		// or the core library. A missing name or a type that is not a StgBase is logged, and no
		// script is added.
		System.Type tScript = System.Type.GetType(strScript);
		if(tScript == null || !typeof(StgBase).IsAssignableFrom(tScript))
		{
			Debug.Log(strScript + " のスクリプトはありません");
			return;
		}
		// The script goes on SceneManager, which is where Host.stage looks for it.
		gameObject.AddComponent(tScript);
	}
}
