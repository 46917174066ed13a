/*
 * Drives stage 1 by sending messages to the SceneManager object, as a prefab's buttons would. Each
 * test then checks the sprite names of the popups the game spawned, the values saved in
 * PlayerPrefs, and whether the host is blocked. Most tests first boot the stage, run 8 game
 * seconds and talk through the opening so that the screens can be reached. The helpers read the
 * sprite of a found object or one of its children, and the "moji" sprite of the newest archive
 * row.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// StgBase's common screens, sent as a prefab's button would, in stage 1 (the stages that show a kakusiItem
/// have no talk data on this branch; the handlers are StgBase's own).
/// </summary>
public class CommonScreenTests : GameTest
{
	/// <summary>
	/// GameObject.Find returns null for a missing or inactive object, so a popup that is not shown
	/// makes this throw and fails the test.
	/// </summary>
	static string sprite(string strObj, string strChild = null)
	{
		Transform tr = GameObject.Find(strObj).transform;
		return (strChild == null ? tr : tr.Find(strChild)).GetComponent<UISprite>().spriteName;
	}

	string lastArchiveMoji()
	{
		Transform tr = gm.goMiddleObj.transform;
		// The newest archive row is the last child of goMiddleObj; its "moji" sprite names the
		// message that row shows.
		return tr.GetChild(tr.childCount - 1).Find("moji").GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void help_turnsItsPagesClosesAtTheFifth_andClosingStartsTalk1()
	{
		boot("stage", "1");
		Engine.run(8f);
		talkThrough();
		// Opening the help shows its first page and three turns reach help4; one more turn closes
		// the popup instead of showing a fifth page.
		run("send SceneManager showHelpPopUp", "send SceneManager setNextHelp", "send SceneManager setNextHelp", "send SceneManager setNextHelp");
		Assert.Equal("help4", sprite("help(Clone)"));
		run("send SceneManager setNextHelp");
		Assert.Null(GameObject.Find("help(Clone)"));

		run("send SceneManager showHelpPopUp", "send SceneManager closeHelpPopUp");
		Assert.Null(GameObject.Find("help(Clone)"));
		// Closing the help blocks the host; talk 1 begins after 2 more game seconds.
		Assert.True(Host.blocked());
		Engine.run(2f);
		Assert.Equal("stg1 talk 1 row 0", text);
		noErrors();
	}

	[Fact]
	public void help_reopenedAfterClosingOnPage2_turnsAllItsPagesAgain()
	{
		boot("stage", "1");
		// Closing on page 2 and then reopening must start again from the first page, so the next
		// three turns show help2, help3 and help4.
		run("wait 8", "send SceneManager showHelpPopUp", "send SceneManager setNextHelp", "send SceneManager closeHelpPopUp", "wait 2", "send SceneManager showHelpPopUp");
		foreach (string strPage in new[] { "help2", "help3", "help4" })
		{
			run("send SceneManager setNextHelp");
			Assert.Equal(strPage, sprite("help(Clone)"));
		}
		run("send SceneManager setNextHelp");
		Assert.Null(GameObject.Find("help(Clone)"));
	}

	[Fact]
	public void menu_vibeTogglesOffAndOnAndIsSaved_andClosingTwiceIsHarmless()
	{
		boot("stage", "1");
		Engine.run(8f);
		run("send SceneManager setMenuOpen", "send SceneManager chkVibe");
		Assert.Equal("vibe_on", sprite("menuPopUp(Clone)", "Vibe"));
		// setVibeOn flips the setting each time it is sent and saves it as "ON" or "OFF" under
		// Vibe.
		run("send SceneManager setVibeOn");
		Assert.Equal("vibe_off", sprite("menuPopUp(Clone)", "Vibe"));
		Assert.Equal("OFF", PlayerPrefs.GetString("Vibe"));
		run("send SceneManager setVibeOn");
		Assert.Equal("ON", PlayerPrefs.GetString("Vibe"));

		// A second close, sent after the popup is gone, must neither throw nor log an error.
		run("send SceneManager closeMenuPopUp", "send SceneManager closeMenuPopUp");
		Assert.Null(GameObject.Find("menuPopUp(Clone)"));
		noErrors();
	}

	[Fact]
	public void savedValues_areSetOnlyWhereTheSaveLacksThem()
	{
		// This is set before boot, so boot must keep the existing record and fill in only the
		// missing Vibe value.
		PlayerPrefs.SetString("ArchiveItem", "100000");
		boot("stage", "1");
		Assert.Equal("100000", PlayerPrefs.GetString("ArchiveItem"));
		Assert.Equal("ON", PlayerPrefs.GetString("Vibe"));
	}

	[Fact]
	public void archiveItem_isTakenAndRecorded_andOneAloneUnlocksNothing()
	{
		PlayerPrefs.SetInt("EDKaihouShow", 1);
		boot("stage", "1");
		Engine.run(8f);
		talkThrough();
		run("send SceneManager ctrlGetArchive 1");
		Assert.NotNull(GameObject.Find("ZmArchiveItem1(Clone)"));
		Assert.False(gm.goFooter.activeSelf);

		run("send SceneManager setCloseArchive 1");
		Assert.Null(GameObject.Find("ZmArchiveItem1(Clone)"));
		// The record holds six digits, and digit i is item i: taking item 1 gives "100000", while
		// items 4 and 3 give "001100".
		Assert.Equal("100000", PlayerPrefs.GetString("ArchiveItem"));
		Assert.Equal("message_4", lastArchiveMoji());
		Assert.True(Host.blocked());
		// After 4.5 game seconds the host is unblocked and the footer shows again.
		Engine.run(4.5f);
		Assert.False(Host.blocked());
		Assert.True(gm.goFooter.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("SyoukoED"));
		noErrors();
	}

	[Theory]
	[InlineData("1", "2", "110000", "SyoukoED", "message_7")]
	[InlineData("4", "3", "001100", "NatukiED", "message_8")]
	[InlineData("5", "6", "000011", "KatoreaED", "message_9")]
	public void archivePair_unlocksItsCharactersEnding(string strFirst, string strSecond, string strRecord, string strED, string strMessage)
	{
		boot("stage", "1");
		Engine.run(8f);
		talkThrough();
		run("send SceneManager setCloseArchive " + strFirst);
		Engine.run(4.5f);
		Assert.Equal(0, PlayerPrefs.GetInt(strED));
		run("send SceneManager setCloseArchive " + strSecond);
		Assert.Equal(strRecord, PlayerPrefs.GetString("ArchiveItem"));
		Assert.Equal(1, PlayerPrefs.GetInt(strED));
		Engine.run(4.5f);
		Assert.Equal(strMessage, lastArchiveMoji());
		Assert.True(Host.blocked());
		Engine.run(4f);
		Assert.False(Host.blocked());
		noErrors();
	}
}
