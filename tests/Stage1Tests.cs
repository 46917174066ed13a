/*
 * Exercises stage 1: a full play-through, the boot blocker, an early talk, combining items and how
 * the best cleared stage is kept. It also checks MyCSV's parsing of talk scripts. All but the CSV
 * test boot the stage through GameTest; the CSV test builds its TextAsset in place.
 */
using System.Linq;
using MyLib;
using UnityEngine;
using Xunit;

public class Stage1Tests : GameTest
{
	[Fact]
	public void stage1_playsFromItsStartToTheResultScreen()
	{
		boot("stage", "1");
		Engine.run(8f);
		Assert.Equal("stg1 talk 1 row 0", text);
		talkThrough();
		run("send SceneManager setBgCollider bed");
		Engine.run(1f);
		Assert.Equal("stg1 talk 8 row 0", text);
		talkThrough();

		run("send SceneManager setBgCollider tetugousi");
		// The bars start a chain of talks and fades; each pass taps any open talk through and runs
		// a second, up to 40 times, until the scene leaves Game.
		for (int i = 0; i < 40 && Engine.strScene == "Game"; i++)
		{
			if (gm.goTalkCommon.activeSelf) { talkThrough(); }
			Engine.run(1f);
		}
		Assert.Equal("Result", Engine.strScene);
		Assert.Equal(1, PlayerPrefs.GetInt("ClearStgNum"));
		noErrors();
	}

	[Fact]
	public void aTapWhileTheBlockerIsShown_isRefusedAndChangesNothing()
	{
		boot("stage", "1");
		// One second after boot the blocker is still up: both a tap and a message come back
		// refused, and the screen text is unchanged.
		Engine.run(1f);
		string before = Host.screen();
		Assert.StartsWith("refused", Host.command("tap Tap"));
		Assert.StartsWith("refused", Host.command("send SceneManager setBgCollider bed"));
		Assert.Equal(before, Host.screen());
	}

	[Fact]
	public void aTalkOpenedBeforeTalk1HasTyped_logsNoError()
	{
		boot("stage", "1");
		// ctrlGetItem is sent at 5.5 seconds, before the 8 seconds the other tests wait for talk 1
		// to finish typing.
		run("wait 5.5", "send SceneManager ctrlGetItem item1", "wait 3");
		noErrors();
	}

	[Fact]
	public void combiningItems1And2_leavesItem3AloneInTheBox()
	{
		boot("stage", "1");
		Engine.run(8f);
		talkThrough();
		run("send SceneManager ctrlGetItem item1");
		talkThrough();
		run("send SceneManager ctrlGetItem item2");
		talkThrough();
		run("send SceneManager selectItem 2", "send SceneManager setItemGousei 1");
		Assert.Equal(new[] { "item3" }, stg.listStrItem);
		Assert.Equal(new[] { "Item3icon(Clone)" }, GameObject.FindGameObjectsWithTag("ItemIcon").Select(go => go.name));
		noErrors();
	}

	[Fact]
	public void clearStgNum_isKeptOnlyWhenHigher()
	{
		PlayerPrefs.SetInt("ClearStgNum", 3);
		boot("stage", "1");
		// scGoToResult is started directly; the saved 3 is higher than stage 1, so it is kept.
		stg.StartCoroutine("scGoToResult");
		Engine.run(5f);
		Assert.Equal("Result", Engine.strScene);
		Assert.Equal(3, PlayerPrefs.GetInt("ClearStgNum"));
	}

	[Fact]
	public void myCsv_groupsLinesByTalkAndSplitsATalkIntoItsRows()
	{
		// Talk 1 has two lines here, and the middle line ends in \r\n, so a carriage return must
		// not break the split.
		TextAsset ta = new TextAsset("1,a,,,,,,Next,,,,,,,,\n2,b,,,,,,End,,,,,,,,\r\n1,c,1,,,,,End,,bgm,,,1,,,");
		var dic = MyCSV.CSVLoadToList(ref ta);
		Assert.Equal(new[] { 1, 2 }, dic.Keys.OrderBy(k => k));
		// Each row drops the leading talk number: in "1,c,1,,,,,End,,bgm,,,1,,," field 1 "c" lands
		// in column 0 and field 7 "End" in column 6. Sixteen fields give 15 columns.
		string[,] grid = MyCSV.SplitCsvGrid(dic[1]);
		Assert.Equal(2, grid.GetLength(0));
		Assert.Equal(15, grid.GetLength(1));
		Assert.Equal("c", grid[1, 0]);
		Assert.Equal("End", grid[1, 6]);
		Assert.Equal("bgm", grid[1, 8]);
		Assert.Equal("1", grid[1, 11]);
	}
}
