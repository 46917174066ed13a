/*
 * Plays the ending, profile and epilogue scenes end to end. Each test marks reached endings in
 * ClearEndingNum and boots a scene through GameTest. It then runs engine time and taps the talks
 * through, and checks the text line, the objects under goBottomObj, the logo sprite and the scene
 * it moves to. talksThrough waits for each talk window to open before tapping it through, and
 * shown picks a direct child of goBottomObj by name. The last two tests call the reachability
 * check and the logo coroutines directly instead of playing through.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndingTests : GameTest
{
	/// <summary>Opens the talks one after another (each opened by the fade of the one before) and taps each through.</summary>
	void talksThrough(int iTalks)
	{
		for (int i = 0; i < iTalks; i++)
		{
			// Waits up to 40 half-second steps (20 seconds of engine time) for the next talk to
			// open; if it never opens, talkThrough finds the window closed and returns at once, so
			// a missing talk shows only in the asserts after it.
			for (int j = 0; j < 40 && !gm.goTalkCommon.activeSelf; j++) { Engine.run(0.5f); }
			talkThrough();
		}
	}

	/// <summary>
	/// Only one level of children is searched, and null comes back when no child has that name, so
	/// the chained Find calls below throw on a missing object.
	/// </summary>
	GameObject shown(string strName) { return gm.goBottomObj.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(go => go.name == strName); }

	[Fact]
	public void ending9_playsItsFourTalksThenTheWhiteLogoAndGoesToTitle()
	{
		// Ending 9's digit is set before boot because boot refuses an ending whose digit is
		// missing, as anEndingNotYetReached checks.
		PlayerPrefs.SetString("ClearEndingNum", "0000000010");
		boot("ending", "9");
		Engine.run(3f);
		Assert.Equal("ED9 talk 1 row 0", text);
		talksThrough(4);
		Engine.run(10f);
		Assert.NotNull(shown("chara3-3(Clone)"));
		Assert.Equal("end_logo9", shown("Ending(Clone)").transform.Find("EndingLog").GetComponent<UISprite>().spriteName);
		Assert.True(shown("Ending(Clone)").transform.Find("titlebtn").gameObject.activeSelf);
		// setGoTitle is sent straight to SceneManager here, while the epilogue test taps titlebtn
		// instead.
		run("send SceneManager setGoTitle");
		Engine.run(5f);
		Assert.Equal("Title", Engine.strScene);
		noErrors();
	}

	[Fact]
	public void profile2_playsItsTalkThenGoesToTheGallery()
	{
		boot("profile", "2");
		Engine.run(3f);
		Assert.Equal("Profile2 talk 1 row 0", text);
		talkThrough();
		Engine.run(5f);
		Assert.Equal("Gallery", Engine.strScene);
		Assert.False(AppManager.instance.bProfileFlg);
		noErrors();
	}

	[Fact]
	public void epilogue_showsItsStillAtTalk2Row5_thenItsLogoAndTheBackButtonToTheGallery()
	{
		boot("epilogue");
		Engine.run(3f);
		talksThrough(1);
		// Stops one row before the still appears, so the Null assert can show chara4-3 is absent
		// until row 5 is shown.
		for (int i = 0; i < 40 && text != "Gojitu talk 2 row 4"; i++)
		{
			if (!Host.blocked() && gm.goTap.activeInHierarchy) { Host.command("tap Tap"); }
			Engine.run(0.5f);
		}
		Assert.Null(shown("chara4-3(Clone)"));
		run("tap Tap");
		Engine.run(1f);
		Assert.Equal("Gojitu talk 2 row 5", text);
		Assert.NotNull(shown("chara4-3(Clone)"));
		talkThrough();
		Engine.run(5f);
		Assert.Equal("end_logo11", shown("Ending(Clone)").transform.Find("EndingLog").GetComponent<UISprite>().spriteName);
		run("tap titlebtn");
		Engine.run(5f);
		Assert.Equal("Gallery", Engine.strScene);
		Assert.Equal("1", PlayerPrefs.GetString("gojitudan"));
		noErrors();
	}

	[Theory]
	[InlineData("", "3")]
	[InlineData("1101101100", "3")]
	[InlineData("1111111111", "11")]
	public void anEndingNotYetReached_isRefused(string strClear, string strEnding)
	{
		PlayerPrefs.SetString("ClearEndingNum", strClear);
		// An empty string marks nothing; in the last case all ten digits are set and ending 11 is
		// still refused.
		Assert.StartsWith("refused", Host.boot(new[] { "ending", strEnding }));
	}

	/// <summary>The three unlock checks over ClearEndingNum: the popup shows on the first logo only; the true end also saves gojitudanPanel.</summary>
	[Theory]
	[InlineData("1101101100", "showLogoTitle", "kaihouED", "EDKaihouShow")]
	[InlineData("0010010010", "showLogoTitleWhite", "kaihouSecondED", "EDSecondKaihouShow")]
	[InlineData("0000000011", "showLogoTitleWhite", "Review", "gojitudanPanel")]
	[InlineData("1101101000", "showLogoTitle", "kaihouED", "")]
	[InlineData("0010010000", "showLogoTitleWhite", "kaihouSecondED", "")]
	[InlineData("0000000010", "showLogoTitleWhite", "Review", "")]
	public void theUnlockPopup_showsOnceWhenItsEndingsAreAllReached(string strClear, string strLogo, string strPopup, string strSaved)
	{
		// Boots ending 9 only to get a live stage to run the logo coroutines on; the case's own
		// marks replace the save afterwards, so boot's check still sees ending 9.
		PlayerPrefs.SetString("ClearEndingNum", "0000000010");
		boot("ending", "9");
		PlayerPrefs.SetString("ClearEndingNum", strClear);
		// Runs the logo twice, 12 seconds each, so a popup that showed every time would be counted
		// twice and fail the once-only assert.
		for (int i = 0; i < 2; i++)
		{
			stg.StartCoroutine(strLogo, "chara3-3");
			Engine.run(12f);
		}
		// Counts the popup's clones among goBottomObj's direct children.
		int iShown = gm.goBottomObj.transform.Cast<Transform>().Count(t => t.gameObject.name == strPopup + "(Clone)");
		Assert.Equal(strSaved == "" ? 0 : 1, iShown);
		if (strSaved != "") { Assert.Equal(1, PlayerPrefs.GetInt(strSaved)); }
		noErrors();
	}
}
