/*
 * Plays stages 0, 2 and 3 through scripted runs of SceneManager messages and taps. It checks the
 * talk that opens, the scene reached and the cleared-stage number saved. play turns a compact step
 * list into actions, so the list reads in the order the puzzle is solved. Each step must be
 * accepted, since run asserts an empty reply. A T left out means the next step is sent while a
 * talk is still open.
 */
using UnityEngine;
using Xunit;

public class Stage023Tests : GameTest
{
	/// <summary>"T" taps the open talk through; "wait S" and "tap X" as typed; anything else is sent to SceneManager.</summary>
	void play(params string[] steps)
	{
		foreach (string step in steps)
		{
			if (step == "T") { talkThrough(); }
			else if (step.StartsWith("wait ") || step.StartsWith("tap ")) { run(step); }
			else { run("send SceneManager " + step); }
		}
	}

	[Fact]
	public void stage0_talks1To4FollowOneAnother_andEndOnTheResultScreen()
	{
		boot("stage", "0");
		Engine.run(8f);
		for (int i = 1; i <= 4; i++)
		{
			Assert.Equal("stg0 talk " + i + " row 0", text);
			talkThrough();
			// The 2.5 seconds let the next talk open, so its row 0 can be checked at the top of
			// the loop.
			Engine.run(2.5f);
		}
		Engine.run(2f);
		Assert.Equal("Result", Engine.strScene);
		noErrors();
	}

	[Fact]
	public void stage2_playsThroughItsPuzzleToTheResultScreen()
	{
		boot("stage", "2");
		Engine.run(8f);
		// selectItem N followed by setBgCollider uses item N on that object, and setItemGousei
		// combines the selected items.
		play("T", "selectItem 8", "selectItem 8", "setItemAction 8", "T",
			"selectItem 6", "selectItem 6", "setItemAction 6", "T",
			"setBgCollider tetugousi", "T", "setBgCollider jibun", "T",
			"selectItem 9", "setBgCollider tetugousi", "T", "selectItem 9", "setBgCollider tetugousi", "T",
			"setBgCollider kagami", "setBgCollider Zm_kagami", "T", "setBgCollider bis", "T");
		// bis is touched five times, each with 1.2 seconds to play out before the next touch.
		for (int i = 0; i < 5; i++) { play("setBgCollider bis", "wait 1.2"); }
		play("T", "selectItem 1", "selectItem 1", "selectItem 2", "setItemGousei 1", "T", "closeBgZoom",
			"selectItem 3", "setBgCollider tetugousi", "T", "tap Left", "wait 1",
			"setBgCollider gokan", "T", "selectItem 5", "selectItem 5", "selectItem 3", "setItemGousei 5", "T",
			"selectItem 4", "setBgCollider benki", "T", "tap Right", "wait 1",
			"setBgCollider kagami", "selectItem 1", "setBgCollider bis", "T", "closeBgZoom");
		// Tapping AdButton2 here opens talk 27.
		play("tap AdButton2", "wait 1");
		Assert.Equal("stg2 talk 27 row 0", text);
		play("T", "setBgCollider benki", "T", "selectItem 4", "setBgCollider tetugousi", "T",
			"selectItem 4", "setBgCollider benki", "T", "setBgCollider tetugousi", "setBgCollider event_tetugoushi_3", "T");
		// Five touches on event_tetugoushi_3, a second apart, lead to talk 31, the last before the
		// result.
		for (int i = 0; i < 5; i++) { play("setBgCollider event_tetugoushi_3", "wait 1"); }
		Engine.run(1f);
		Assert.Equal("stg2 talk 31 row 0", text);
		play("T", "wait 5");
		Assert.Equal("Result", Engine.strScene);
		// Clearing stage 2 saves 2 as ClearStgNum.
		Assert.Equal(2, PlayerPrefs.GetInt("ClearStgNum"));
		noErrors();
	}

	[Fact]
	public void stage2_setBunkiBeforeBothItemsAreHidden_isTalk20AndTheGameOverScreen()
	{
		boot("stage", "2");
		Engine.run(8f);
		// setBunki is sent right after the opening talk, before any item has been used.
		play("T", "setBunki", "wait 1");
		Assert.Equal("stg2 talk 20 row 0", text);
		play("T", "wait 7");
		Assert.Equal("GameOver", Engine.strScene);
		noErrors();
	}

	[Fact]
	public void stage3_playsFromItsStartToTheResultScreen()
	{
		boot("stage", "3");
		Engine.run(8f);
		play("T", "selectItem 8", "selectItem 8", "setItemAction 8", "T", "setBgCollider eri", "T",
			"setBgCollider tetugousi", "T", "selectItem 10", "setBgCollider honou", "T", "tap Left", "wait 3");
		Assert.Equal("stg3 talk 7 row 0", text);
		play("T", "tap AdButton2", "wait 5");
		Assert.Equal("stg3 talk 8 row 0", text);
		play("T", "setBgCollider gokan", "T", "setBgCollider water", "T",
			"selectItem 12", "selectItem 12", "selectItem 14", "setItemGousei 12", "T",
			"selectItem 13", "setBgCollider moufu", "T", "tap Right", "wait 1", "tap Left", "wait 1", "tap AdButton2", "wait 5");
		// After the Right and Left taps and AdButton2 the view ends on background 1.
		Assert.Equal(1, stg.iNowBg);
		Assert.Equal("stg3 talk 16 row 0", text);
		play("T", "wait 5");
		Assert.Equal("Result", Engine.strScene);
		noErrors();
	}

	[Fact]
	public void stage3_setYarisugosu_staysOnItsFirstBranchUntilItem13IsUsedOnTheBlanket()
	{
		boot("stage", "3");
		Engine.run(8f);
		// Before moufu is touched, setYarisugosu gives talk 8.
		play("T", "setYarisugosu", "wait 5");
		Assert.Equal("stg3 talk 8 row 0", text);
		play("T", "setBgCollider moufu", "wait 1");
		Assert.Equal("stg3 talk 29 row 0", text);
		// Touching moufu without item 13 gave talk 29, and setYarisugosu still gives talk 8 on
		// background 1, so the branch has not moved on.
		play("T", "setYarisugosu", "wait 5");
		Assert.Equal("stg3 talk 8 row 0", text);
		Assert.Equal(1, stg.iNowBg);
		noErrors();
	}

	[Theory]
	[InlineData("2", "bed", "stg2 talk 33 row 0")]
	[InlineData("3", "tetugousi", "stg3 talk 30 row 0")]
	public void anItemUsedOnTheWrongObject_getsTheObjectsPlainTalk_andIsPutBack(string strStg, string strObj, string strTalk)
	{
		boot("stage", strStg);
		Engine.run(8f);
		play("T", "selectItem 8", "setBgCollider " + strObj, "wait 1");
		Assert.Equal(strTalk, text);
		play("T");
		Assert.False(gm.bItemSelect);
		// After the wrong use nothing is selected and item8 is still the only item in the box.
		Assert.Equal(new[] { "item8" }, stg.listStrItem);
		noErrors();
	}
}
