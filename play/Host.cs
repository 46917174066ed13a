/*
 * Drives the game without a screen. boot resets the engine and saved prefs and refuses bad
 * arguments or unreached endings. It then creates the five persistent managers, puts the mode on
 * AppManager, asks for the Game scene and runs one engine frame. Engine hands scene names back
 * through buildScene, and buildGame wires every UI object GameManager refers to before the scene
 * object wakes. command carries out wait, tap, send and quit, refusing taps and sends while the
 * blocker is active. screen reads GameManager's objects back as one fact a line, and iErrorsShown
 * makes each engine error print only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CompleteProject;
using MyLib;
using UnityEngine;

/// <summary>
/// The host's part: what the title and gallery screens (outside this code) and Unity's scene loading do.
/// Boots the managers, builds the Game scene, takes wait / tap / send and prints the screen.
/// </summary>
public static class Host
{
	/// <summary>
	/// How many entries of Engine.listErrors screen has printed so far; boot sets it back to 0
	/// together with the engine.
	/// </summary>
	static int iErrorsShown;

	/// <summary>Boots the game in a mode: stage N | ending N | profile N | epilogue. Returns why it refused, or null.</summary>
	public static string boot(string[] args)
	{
		Engine.reset();
		PlayerPrefs.reload();
		iErrorsShown = 0;
		// Engine passes each scene name to buildScene through this hook, so it must be set before
		// setMoveScene below asks for Game.
		Engine.sceneBuilder = buildScene;
		// a start is a new process: PurchaseM's store (kept in a static) is not started yet
		typeof(PurchaseM).GetField("m_StoreController", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);

		int iNum = 0;
		// Every mode but epilogue needs a number: "stage 3" gives iNum 3, while "stage x" or a
		// bare "ending" gives the usage text. epilogue ignores further words and keeps iNum 0.
		if (args.Length < 1 || (args[0] != "epilogue" && (args.Length < 2 || !int.TryParse(args[1], out iNum))))
		{
			return "usage: stage N | ending N | profile N | epilogue";
		}
		string strClear = PlayerPrefs.GetString("ClearEndingNum");
		// ClearEndingNum holds one character per ending, '1' meaning reached. With "0101", endings
		// 2 and 4 pass, ending 1 fails on '0', and ending 5 fails the length test before any
		// indexing.
		if (args[0] == "ending" && (iNum < 1 || iNum > strClear.Length || strClear[iNum - 1] != '1'))
		{
			return "refused: ending " + iNum + " has not been reached yet (the gallery offers only endings already reached)";
		}

		// AppManager.Start reads PPManager.instance and AdsManager.instance, so all five must
		// exist before it runs. Names matter: PurchaseM's object is called PurchaseManager, and
		// the rest take their type name, which GameObject.Find("AudioManager") in screen relies
		// on.
		foreach (Type tManager in new[] { typeof(AppManager), typeof(AudioManager), typeof(PPManager), typeof(AdsManager), typeof(PurchaseM) })
		{
			GameObject goManager = new GameObject(tManager == typeof(PurchaseM) ? "PurchaseManager" : tManager.Name);
			goManager.AddComponent(tManager);
			UnityEngine.Object.DontDestroyOnLoad(goManager);
		}

		// Relies on AppManager's Awake having set instance for the component added in the loop
		// above.
		AppManager app = AppManager.instance;
		switch (args[0])
		{
			case "stage": app.iChallengeStgNum = iNum; break;
			case "ending": app.bEndingFlg = true; app.iEndingNum = iNum; break;
			case "profile": app.bProfileFlg = true; app.iProfileNum = iNum; break;
			case "epilogue": app.bGojituFlg = true; break;
			// Reached by an unknown mode that has a number, such as "foo 3", after the managers
			// have already been made.
			default: return "usage: stage N | ending N | profile N | epilogue";
		}
		app.setMoveScene("Game");
		Engine.frame();
		return null;
	}

	/// <summary>Unity loads a scene by name: the Game scene is built here; "Load" passes on; the rest lie outside this code.</summary>
	static void buildScene(string strName)
	{
		// "Load" only forwards to the name in AppManager.strLoadScene; any other name builds
		// nothing, and screen then reports a screen outside this code.
		if (strName == "Game") { buildGame(); }
		else if (strName == "Load") { AppManager.instance.setMoveScene(AppManager.instance.strLoadScene); }
	}

	/// <summary>
	/// Makes a blank object, optionally parented, in the given active state; a blank object hands
	/// out blank children on Transform.Find.
	/// </summary>
	static GameObject ui(string name, bool bActive, GameObject goParent = null)
	{
		GameObject go = GameObject.blank(name);
		if (goParent != null) { go.transform.parent = goParent.transform; }
		go.SetActive(bActive);
		return go;
	}

	/// <summary>The Game scene: "SceneManager" with ItemManager and GameManager, and the UI objects its fields name, in their first active states.</summary>
	public static void buildGame()
	{
		GameObject goScene = new GameObject("SceneManager");
		// Kept inactive while components and fields are set, so GameManager.Awake, which picks and
		// adds the mode script, wakes only at the end of buildGame with every reference filled.
		goScene.SetActive(false);
		ItemManager im = goScene.AddComponent<ItemManager>();
		// Twelve item box slots in one row at y -400: x runs -250, -160, … up to -250 + 11·90 =
		// 740.
		im.v3ArrIconPosition = Enumerable.Range(0, 12).Select(i => new Vector3(-250 + i * 90, -400, 0)).ToArray();
		GameManager gm = goScene.AddComponent<GameManager>();

		ui("Camera", true);
		gm.goBottomObj = ui("BottomObj", true);
		gm.goMiddleObj = ui("MiddleObj", true);
		gm.goTopObj = ui("TopObj", true);

		gm.goHeader = ui("Header", true);
		gm.goSpotNameRabel = ui("SpotNameRabel", true, gm.goHeader);
		gm.goPowerGauge = ui("PowerGauge", true, gm.goHeader);
		ui("PowerGaugeHart", true, gm.goPowerGauge);
		ui("ExpTika", false, gm.goPowerGauge);
		gm.goEXP = ui("EXP", true, gm.goPowerGauge);
		// The gauge starts empty; screen prints this fillAmount as the gauge line.
		gm.goEXP.GetComponent<UISprite>().fillAmount = 0f;

		gm.goFooter = ui("Footer", true);
		gm.goLeft = ui("Left", true, gm.goFooter);
		gm.goRight = ui("Right", true, gm.goFooter);
		gm.goKey = ui("Key", false, gm.goFooter);

		gm.goTalkCommon = ui("TalkCommon", false);
		gm.C_TalkObj.goParrent = gm.goTalkCommon;
		ui("WindowBack", true, gm.goTalkCommon);
		ui("Window", true, gm.goTalkCommon);
		gm.goTap = ui("Tap", true, gm.goTalkCommon);
		gm.uilFullLabel = ui("FullLabel", true, gm.goTalkCommon).GetComponent<UILabel>();
		gm.goNamePlate = ui("NamePlate", false, gm.goTalkCommon);
		gm.UilNameRabel = ui("NameLabel", true, gm.goTalkCommon).GetComponent<UILabel>();
		gm.goSkip = ui("Skip", false, gm.goTalkCommon);
		gm.goMask = ui("Mask", false);

		gm.goTyperText = ui("TyperManager", false);
		TypingText tt = gm.goTyperText.AddComponent<TypingText>();
		tt.fFastSpeedText = 0f;
		tt.fHighSpeedText = 0.01f;
		tt.fNormalSpeedText = 0.02f;
		tt.fLowSpeedText = 0.05f;
		// The typing interval starts at the normal speed of 0.02 seconds.
		tt.fIntervalQ = tt.fNormalSpeedText;
		tt.strMessageText = "";
		tt.strViewText = "";

		gm.goFullBody = ui("FullBody", false);
		gm.goFace = ui("Face", true, gm.goFullBody);
		gm.goEye = ui("Eye", true, gm.goFullBody);
		gm.goFaceFullIcon = ui("FaceFullIcon", false);
		gm.goFaceIcon = ui("FaceIcon", true, gm.goFaceFullIcon);
		gm.goEyeIcon = ui("EyeIcon", true, gm.goFaceFullIcon);

		gm.goAllNotActive = ui("AllNotActive", true);
		gm.goFade = ui("Fade", false);
		gm.goOverRay = ui("OverRay", false);
		gm.goZmBgCancel = ui("ZmBgCancel", false);
		gm.goStgTitle = ui("StgTitle", false);
		gm.goStgTitleBar = ui("StgTitleBar", false);

		gm.goNativeAd = ui("NativeAd", false);
		gm.goAdButton = ui("AdButton", false);
		gm.goAdButton2 = ui("AdButton2", false);
		gm.goAdButton3 = ui("AdButton3", false);

		goScene.SetActive(true);
	}

	static GameManager gameManager()
	{
		GameObject goScene = GameObject.Find("SceneManager");
		// Null while SceneManager is absent (another scene) or lacks GameManager.
		return goScene != null && goScene.TryGetComponent(out GameManager gm) ? gm : null;
	}

	/// <summary>The stage script now running, or null.</summary>
	public static StgBase stage()
	{
		GameObject goScene = GameObject.Find("SceneManager");
		// The StgBase here is the mode script GameManager.Awake added; it is null when no script
		// exists for the mode.
		return goScene != null && goScene.TryGetComponent(out StgBase stg) ? stg : null;
	}

	/// <summary>Whether the input blocker is shown: taps are refused.</summary>
	public static bool blocked()
	{
		GameManager gm = gameManager();
		// activeInHierarchy, so the blocker counts only while it and all its parents are active.
		return gm != null && gm.goAllNotActive.activeInHierarchy;
	}

	/// <summary>Carries out one command and returns what it says (empty when all went as asked).</summary>
	public static string command(string line)
	{
		string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0) { return ""; }
		switch (parts[0])
		{
			case "wait":
				float seconds;
				// Invariant culture, so "0.5" parses the same under every locale.
				if (parts.Length < 2 || !float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) { return "usage: wait S"; }
				Engine.run(seconds);
				return "";
			case "tap":
				if (parts.Length < 2) { return "usage: tap NAME"; }
				if (blocked()) { return "refused: the input blocker is shown"; }
				GameObject goTap = GameObject.Find(parts[1]);
				// Only objects carrying MyBtn count as buttons; OnClick then runs MyBtn's send.
				if (goTap == null || !goTap.TryGetComponent(out MyBtn _)) { return "no button: " + parts[1]; }
				goTap.SendMessage("OnClick");
				return "";
			case "send":
				if (parts.Length < 3) { return "usage: send OBJECT METHOD [ARG ...]"; }
				if (blocked()) { return "refused: the input blocker is shown"; }
				GameObject goTarget = GameObject.Find(parts[1]);
				if (goTarget == null) { return "no object: " + parts[1]; }
				// The remaining words go as one string[] value, possibly empty, which is the shape
				// MyBtn also sends.
				goTarget.SendMessage(parts[2], parts.Skip(3).ToArray());
				return "";
			case "quit":
				Application.Quit();
				return "";
			default:
				return "unknown command: " + parts[0];
		}
	}

	static string[] childNames(Transform trParent, Func<GameObject, bool> pred = null)
	{
		// Keeps children whose own active flag is set, in child order, without checking their
		// ancestors.
		return trParent.Cast<Transform>().Select(t => t.gameObject).Where(go => go.activeSelf && (pred == null || pred(go))).Select(go => go.name).ToArray();
	}

	static string names(GameObject goLayer)
	{
		string[] shown = childNames(goLayer.transform);
		return shown.Length == 0 ? "-" : string.Join(", ", shown);
	}

	/// <summary>The screen, a fact a line.</summary>
	public static string screen()
	{
		List<string> lines = new List<string>();
		GameManager gm = gameManager();
		StgBase stg = stage();
		if (gm == null)
		{
			lines.Add("scene: " + Engine.strScene + " (a screen outside this code)");
		}
		else
		{
			lines.Add("scene: " + Engine.strScene + " (" + (stg != null ? stg.GetType().Name : "no script for this mode") + ")");
			if (stg != null) { lines.Add("place: " + stg.iNowBg); }
			// Newlines in the label become " / " to keep the text on one line.
			lines.Add("text: " + (gm.goTalkCommon.activeInHierarchy ? gm.uilFullLabel.text.Replace("\n", " / ") : "-"));
			lines.Add("name: " + (gm.goNamePlate.activeInHierarchy && gm.UilNameRabel.enabled ? gm.UilNameRabel.text : "-"));
			lines.Add("shown: bottom: " + names(gm.goBottomObj) + " | middle: " + names(gm.goMiddleObj) + " | top: " + names(gm.goTopObj));
			if (stg != null) { lines.Add("items: " + (stg.listStrItem.Count == 0 ? "-" : string.Join(", ", stg.listStrItem))); }
			lines.Add("gauge: " + gm.goEXP.GetComponent<UISprite>().fillAmount.ToString(System.Globalization.CultureInfo.InvariantCulture));
			// Only the ads now shown are listed; DefaultIfEmpty gives "-" when none are.
			lines.Add("ads: " + string.Join(", ", new[] { gm.goNativeAd.activeInHierarchy ? "native ad" : null, AdNetwork.Ads.bTopBanner ? "top banner" : null, AdNetwork.Ads.bBottomBanner ? "bottom banner" : null }.Where(s => s != null).DefaultIfEmpty("-")));
			string[] buttons = Scene.all().Where(go => go.activeInHierarchy && go.TryGetComponent(out MyBtn _)).Select(go => go.name).ToArray();
			lines.Add("buttons: " + (buttons.Length == 0 ? "-" : string.Join(", ", buttons)) + (blocked() ? " (input blocked)" : ""));
		}
		GameObject goAudio = GameObject.Find("AudioManager");
		Transform trBgm = goAudio?.transform.Find("BGM");
		// A BGM child counts only while its AudioSource reports isPlaying.
		string[] bgm = trBgm == null ? new string[0] : childNames(trBgm, go => go.TryGetComponent(out AudioSource src) && src.isPlaying);
		lines.Add("bgm: " + (bgm.Length == 0 ? "-" : string.Join(", ", bgm)));
		while (iErrorsShown < Engine.listErrors.Count)
		{
			// Prints only the first line of each error, and advancing the counter makes the next
			// screen skip it.
			lines.Add("error: " + Engine.listErrors[iErrorsShown++].Split('\n')[0]);
		}
		return string.Join("\n", lines);
	}
}
