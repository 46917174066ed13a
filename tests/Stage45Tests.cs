/*
 * Plays stages 4 and 5 to the result screen. It also checks the yarisugosu button, a stage 5
 * question menu and a full fear gauge. start boots a stage and taps its opening talk 26 through.
 * play sends each command and then settles one second at a time, tapping any talk through. It
 * stops after three quiet seconds in a row, when the scene leaves Game, or after 60 seconds.
 * strToPlace3 is split on '|' into the three commands that lead from the start to place 3.
 */
using UnityEngine;
using Xunit;

public class Stage45Tests : GameTest
{
	/// <summary>Runs each command, then lets time pass, tapping through every talk that opens, until the screen is quiet.</summary>
	void play(params string[] commands)
	{
		foreach (string line in commands)
		{
			run(line);
			// A talk or the blocker sets the quiet count back to 0, so fades and chains of talks
			// are waited out; the 60-step cap ends the loop if the screen never settles.
			for (int iQuiet = 0, i = 0; iQuiet < 3 && i < 60; i++)
			{
				Engine.run(1f);
				// Stops before reading gm, which is looked up on the Game scene's SceneManager.
				if (Engine.strScene != "Game") { break; }
				if (gm.goTalkCommon.activeSelf) { talkThrough(); iQuiet = 0; }
				else if (Host.blocked()) { iQuiet = 0; }
				else { iQuiet++; }
			}
		}
	}

	/// <summary>Boots the stage and taps through its opening talk (26), at place 1.</summary>
	void start(string strStage)
	{
		boot("stage", strStage);
		Engine.run(8f);
		Assert.Equal("stg" + strStage + " talk 26 row 0", text);
		talkThrough();
	}

	const string strToPlace3 = "send SceneManager moveView 2|send SceneManager moveView 4|send SceneManager fadeMoveView 5";

	[Fact]
	public void stage4_playsFromItsStartToTheResultScreen()
	{
		start("4");
		play(strToPlace3.Split('|'));
		Assert.Equal(3, stg.iNowBg);
		// bg14, bg15 and bg16 are each reached by tap Right, entered through their move collider
		// and talked to, then moveView goes on to the next view.
		play("tap Left", "send SceneManager moveView 8", "tap Right",
			"send SceneManager setBgCollider bg14move", "send SceneManager setBgCollider bg14", "send SceneManager moveView 9",
			"tap Right", "send SceneManager setBgCollider bg15move", "send SceneManager setBgCollider bg15", "send SceneManager moveView 10",
			"tap Right", "send SceneManager setBgCollider bg16move", "send SceneManager setBgCollider bg16", "send SceneManager moveView 11",
			"send SceneManager moveView 4");
		Assert.Equal(4, stg.iNowBg);
		// Going back to view 2 after returning to place 4 leads to Result, with 4 saved as
		// ClearStgNum.
		play("send SceneManager moveView 2");
		Engine.run(1f);
		Assert.Equal("Result", Engine.strScene);
		Assert.Equal(4, PlayerPrefs.GetInt("ClearStgNum"));
		noErrors();
	}

	[Fact]
	public void stage5_playsFromItsStartToTheResultScreen()
	{
		start("5");
		play(strToPlace3.Split('|'));
		// Unlike stage 4, each of the three characters here also needs three clickAns answers
		// before moving on.
		play("tap Left", "send SceneManager moveView 8", "tap Right",
			"send SceneManager setBgCollider bg14move", "send SceneManager setBgCollider bg14",
			"send SceneManager clickAns 28", "send SceneManager clickAns 29", "send SceneManager clickAns 30", "send SceneManager moveView 9",
			"tap Right", "send SceneManager setBgCollider bg15move", "send SceneManager setBgCollider bg15",
			"send SceneManager clickAns 33", "send SceneManager clickAns 34", "send SceneManager clickAns 35", "send SceneManager moveView 10",
			"tap Right", "send SceneManager setBgCollider bg16move", "send SceneManager setBgCollider bg16",
			"send SceneManager clickAns 38", "send SceneManager clickAns 43", "send SceneManager clickAns 44", "send SceneManager moveView 11",
			"tap Right", "tap Right", "send SceneManager moveView 7", "tap Left", "send SceneManager moveView 2", "tap Left");
		Engine.run(1f);
		Assert.Equal("Result", Engine.strScene);
		Assert.Equal(5, PlayerPrefs.GetInt("ClearStgNum"));
		noErrors();
	}

	[Theory]
	[InlineData(new[] { "28" }, false)]
	[InlineData(new[] { "30", "28" }, true)]
	public void stage5_anAnswerHeardLeavesTheMenu_andTwoHeardFinishTheCharacter(string[] strArrAns, bool bDone)
	{
		start("5");
		play(strToPlace3.Split('|'));
		play("tap Left", "send SceneManager moveView 8", "tap Right", "send SceneManager setBgCollider bg14move", "send SceneManager setBgCollider bg14");
		foreach (string strAns in strArrAns)
		{
			play("send SceneManager clickAns " + strAns);
			Assert.Equal("Question1-1(Clone)", stg.goQuestionMenu.name);
			// Answer ids start at 28 for Ans1, so 28 hides Ans1 and 30 hides Ans3; the menu stays
			// open after each answer.
			Assert.False(stg.goQuestionMenu.transform.Find("Ans" + (int.Parse(strAns) - 27)).gameObject.activeSelf);
		}
		// Ans2, id 29, was never clicked, so it stays shown in both cases.
		Assert.True(stg.goQuestionMenu.transform.Find("Ans2").gameObject.activeSelf);
		play("send SceneManager moveView 9");
		// One heard answer leaves bChara1TalkComp false; two make it true.
		Assert.Equal(bDone, ((Stg5)stg).bChara1TalkComp);
		noErrors();
	}

	[Theory]
	[InlineData("4", 0.32f)]
	[InlineData("5", 0.32f)]
	[InlineData("4", 0.5f)]	// a fifth of it is 0.1, three characters
	public void theYarisugosuButton_showsTheGuardAndLowersTheFearGauge(string strStage, float fGauge)
	{
		start(strStage);
		play("send SceneManager moveView 2");
		gm.goEXP.GetComponent<UISprite>().fillAmount = fGauge;
		run("send SceneManager setYarisugosu");
		Engine.run(1.5f);
		Assert.True(GameObject.Find("kansyu").activeSelf);
		Engine.run(4f);
		Assert.Null(GameObject.Find("kansyu"));
		// From both 0.32 and 0.5 the gauge ends at exactly 0 once the guard has come and gone.
		Assert.Equal(0f, gm.goEXP.GetComponent<UISprite>().fillAmount);
		noErrors();
	}

	[Theory]
	[InlineData(1, "Game")]
	[InlineData(2, "GameOver")]
	public void aFullFearGauge_opensTalk41_thenTheContinuePopupOrTheGameOverScreen(int iSeed, string strScene)
	{
		start("4");
		play("send SceneManager moveView 2", "send SceneManager moveView 4");
		// 0.998 plus one move's step fills the gauge and opens talk 41.
		gm.goEXP.GetComponent<UISprite>().fillAmount = 0.998f;
		run("tap Left");
		Engine.run(1f);
		Assert.Equal("stg4 talk 41 row 0", text);
		// As in the gauge tests, the seed is set while the talk is open, so seed 1 gives the
		// continue popup and seed 2 gives GameOver.
		Random.InitState(iSeed);
		talkThrough();
		Engine.run(8f);
		Assert.Equal(strScene, Engine.strScene);
		if (strScene == "Game") { Assert.NotNull(GameObject.Find("PopSet")); }
		noErrors();
	}
}
