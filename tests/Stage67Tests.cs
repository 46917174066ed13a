/*
 * Plays stages 6 and 7 and records in listTalks the number of each talk opened, so a test can
 * check the whole order of talks along a route. act runs each command and then steps half a second
 * at a time. It taps when a talk is open, nothing blocks and Tap is live. It stops after six quiet
 * steps (3 seconds), after 600 steps, or when the SceneManager is gone. Tests then check the talk
 * list, the items held, the saved ClearEndingNum and the scene.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Stage67Tests : GameTest
{
	/// <summary>
	/// Each test gets a fresh instance, so the list starts empty and gathers the talks of every act
	/// call in that test, which is why later asserts repeat the earlier numbers.
	/// </summary>
	readonly List<int> listTalks = new List<int>();

	/// <summary>Carries out each command, then taps through what follows (talks, fades, the blocker) until 3 quiet seconds; notes each talk opened.</summary>
	void act(params string[] commands)
	{
		foreach (string line in commands)
		{
			run(line);
			// Holds the last matched text, so a row 0 seen over several steps is counted once; it
			// is cleared for each command.
			string strLast = null;
			for (int iQuiet = 0, i = 0; iQuiet < 6 && i < 600; i++)
			{
				Engine.run(0.5f);
				// Without a SceneManager the scene has changed, so act returns and any commands
				// left in the list are not run.
				if (GameObject.Find("SceneManager") == null) { return; }
				bool bTalk = gm.goTalkCommon.activeSelf;
				// A step counts as quiet only if no talk is open and nothing blocks.
				iQuiet = bTalk || Host.blocked() ? 0 : iQuiet + 1;
				if (!bTalk || Host.blocked() || !gm.goTap.activeInHierarchy) { continue; }
				Match m = Regex.Match(text, @"^stg\d talk (\d+) row (\d+)$");
				// For example, "stg6 talk 29 row 0" adds 29; a later row of that talk, or the same
				// row 0 seen again, adds nothing.
				if (m.Success && text != strLast && m.Groups[2].Value == "0") { listTalks.Add(int.Parse(m.Groups[1].Value)); }
				if (m.Success) { strLast = text; }
				Host.command("tap Tap");
			}
		}
	}

	[Fact]
	public void stage6_playsFromItsStartToTheResultScreen()
	{
		boot("stage", "6");
		act("wait 8", "send SceneManager ctrlGetItem item16", "send SceneManager moveView 2", "send SceneManager setBgCollider water",
			"send SceneManager selectItem 14", "send SceneManager setItemGousei 16",
			"send SceneManager fadeMoveView 4", "send SceneManager moveView 3", "send SceneManager fadeMoveView 5", "send SceneManager setBgCollider buki");
		foreach (string chara in new[] { "bg14", "bg15", "bg16" })
		{
			act("send SceneManager setBgCollider " + chara + "move", "send SceneManager selectItem 15", "send SceneManager setBgCollider " + chara);
		}
		act("send SceneManager fadeMoveView 5", "send SceneManager selectItem 15", "send SceneManager setBgCollider buki", "send SceneManager setBgCollider benki",
			"send SceneManager fadeMoveView 13", "send SceneManager setBgCollider mizo", "send SceneManager selectItem 4", "send SceneManager setBgCollider mizo",
			"send SceneManager fadeMoveView 6", "send SceneManager setBgCollider Bg06tobira", "send SceneManager fadeMoveView 2", "send SceneManager moveView 1");
		Engine.run(1f);

		// Nineteen talks in this order; any talk skipped or added along the route fails the test.
		Assert.Equal(new[] { 29, 30, 31, 34, 36, 37, 38, 39, 40, 44, 46, 48, 50, 51, 52, 54, 55, 56, 57 }, listTalks);
		Assert.Equal("Result", Engine.strScene);
		Assert.Equal(6, PlayerPrefs.GetInt("ClearStgNum"));
		noErrors();
	}

	[Fact]
	public void stage7_handsOverToTheEndingChosenOnItsLastQuestion()
	{
		boot("stage", "7");
		act("wait 8", "send SceneManager fadeMoveView 14", "send SceneManager setBgCollider bg14", "tap Ans1", "send SceneManager setBgCollider Bg06tobira");
		// 30 opens after the first wait, and the rest follow bg14, its answer and the door.
		Assert.Equal(new[] { 30, 31, 32, 33, 34, 35, 36, 37, 38 }, listTalks);
		Assert.NotNull(GameObject.Find("Question1-5(Clone)"));

		// setGoToEnding 2 sets the second digit of ClearEndingNum and runs ED2 as the stage, while
		// the scene stays Game.
		run("send SceneManager setGoToEnding 2", "wait 5");
		Assert.Equal("0100000000", PlayerPrefs.GetString("ClearEndingNum"));
		Assert.Equal("Game", Engine.strScene);
		Assert.Equal("ED2", stg.GetType().Name);
	}

	[Fact]
	public void stage7_padlockStaysShutWithoutTheKey_andTheKeyOpensItToTheWrenchAndBothItems()
	{
		boot("stage", "7");
		act("wait 8", "send SceneManager fadeMoveView 13", "send SceneManager setBgCollider nankinjyou", "send SceneManager setBgCollider bg13futa3");
		// Without the key, the padlock and the lid only give talks 29 and 28 after the opening 30,
		// and no item is handed out.
		Assert.Equal(new[] { 30, 29, 28 }, listTalks);
		Assert.Empty(stg.listStrItem);

		act("send SceneManager clickKey", "send SceneManager setBgCollider nankinjyou", "send SceneManager setBgCollider bg13futa3", "send SceneManager setBgCollider supana");
		// With the key the lock and lid give talks 57 and 56 and the items item19 and item18, in
		// that order.
		Assert.Equal(new[] { 30, 29, 28, 57, 56 }, listTalks);
		Assert.Equal(new[] { "item19", "item18" }, stg.listStrItem);
		noErrors();
	}

	[Fact]
	public void stage7_katoreaShowsOnlyAfterBg16sAnswer_andItem18OnHerEndsInEnding10_whichHasNoScript()
	{
		PlayerPrefs.SetString("ClearEndingNum", "0100000000");
		boot("stage", "7");
		act("wait 8", "send SceneManager fadeMoveView 13", "send SceneManager clickKey", "send SceneManager setBgCollider nankinjyou",
			"send SceneManager setBgCollider bg13futa3", "send SceneManager setBgCollider supana", "send SceneManager fadeMoveView 16");
		GameObject goKatorea = GameObject.Find("Bg16(Clone)").transform.Find("katorea").gameObject;
		// katorea is hidden on arrival at view 16 and shows only after bg16 is answered.
		Assert.False(goKatorea.activeSelf);

		act("send SceneManager setBgCollider bg16", "tap Ans1");
		Assert.True(goKatorea.activeSelf);
		run("send SceneManager selectItem 18", "send SceneManager setBgCollider katorea", "wait 5");
		// Ending 10 sets the last of the ten digits; the scene stays Game, but Host.stage() finds
		// no stage running.
		Assert.Equal("0100000001", PlayerPrefs.GetString("ClearEndingNum"));
		Assert.Equal("Game", Engine.strScene);
		Assert.Null(stg);
		noErrors();
	}

	[Theory]
	[InlineData("6")]
	[InlineData("7")]
	public void setYarisugosu_startsTheStagesEscapeAndLowersTheGauge(string strStage)
	{
		boot("stage", strStage);
		act("wait 8");
		gm.goEXP.GetComponent<UISprite>().fillAmount = 0.45f;
		act("send SceneManager setYarisugosu");
		// Only checks that the gauge fell below 0.45, not by how much.
		Assert.True(gm.goEXP.GetComponent<UISprite>().fillAmount < 0.45f);
		noErrors();
	}

	[Fact]
	public void stage6_aFullGaugeEndsInTheGameOverTalk_thenTheContinuePopUp_orTheGameOverScreen()
	{
		boot("stage", "6");
		act("wait 8", "send SceneManager moveView 2", "send SceneManager fadeMoveView 4");
		// 0.996 plus the next move's step fills the gauge, so moveView 7 opens talk 59 after the
		// opening 29.
		gm.goEXP.GetComponent<UISprite>().fillAmount = 0.996f;
		act("send SceneManager moveView 7");
		Assert.Equal(new[] { 29, 59 }, listTalks);
		Assert.True(GameObject.Find("PopUpGameOver(Clone)").transform.Find("PopSet").gameObject.activeSelf);
		// Closing the game-over popup instead of continuing leads to GameOver after 7 seconds.
		run("send SceneManager closeGameOverPop", "wait 7");
		Assert.Equal("GameOver", Engine.strScene);
	}

	[Fact]
	public void stage6_theDoorWithoutTheKeyOnlyTalks_andPlace1ThenStaysQuiet()
	{
		boot("stage", "6");
		act("wait 8", "send SceneManager fadeMoveView 6", "send SceneManager setBgCollider Bg06tobira", "send SceneManager fadeMoveView 2", "send SceneManager moveView 1");
		// Without the key the door only gives talk 20, and going back to view 1 starts nothing
		// more, so the scene is still Game.
		Assert.Equal(new[] { 29, 20 }, listTalks);
		Assert.Equal("Game", Engine.strScene);
		noErrors();
	}
}
