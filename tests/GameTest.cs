using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through play's own boot and scene building, on a save file of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// A fresh file per test instance, so saves from one test never reach another.
	/// </summary>
	readonly string strSave = Path.Combine(Path.GetTempPath(), "mugen-test-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameTest()
	{
		// The save file and the engine are shared static state, which is why parallel test runs
		// are disabled for the assembly.
		PlayerPrefs.strFile = strSave;
		PlayerPrefs.reload();
		// A fixed seed makes every random draw repeat from run to run.
		UnityEngine.Random.InitState(1);
		UnityPurchasing.testReset();
	}

	public void Dispose() { File.Delete(strSave); }

	protected void boot(params string[] args) { Assert.Null(Host.boot(args)); }

	/// <summary>Commands as typed after the start; each must be carried out.</summary>
	protected void run(params string[] commands)
	{
		// Host.command answers "" when it carried a line out; any other text is a refusal or an
		// error.
		foreach (string line in commands) { Assert.Equal("", Host.command(line)); }
	}

	protected StgBase stg { get { return Host.stage(); } }
	protected GameManager gm { get { return GameObject.Find("SceneManager").GetComponent<GameManager>(); } }
	/// <summary>
	/// The first screen line starting "text: ", with those 6 characters cut off; throws when no
	/// such line exists.
	/// </summary>
	protected string text { get { return Host.screen().Split('\n').First(l => l.StartsWith("text: ")).Substring(6); } }

	/// <summary>Taps through the open talk, row by row, until its window closes.</summary>
	protected void talkThrough(int iMaxTaps = 60)
	{
		// Taps only while input is not blocked and the tap area is live; at 0.5 s per pass, 60
		// passes allow 30 s before the talk counts as stuck.
		for (int i = 0; i < iMaxTaps && gm.goTalkCommon.activeSelf; i++)
		{
			if (!Host.blocked() && gm.goTap.activeInHierarchy) { Host.command("tap Tap"); }
			Engine.run(0.5f);
		}
		Assert.False(gm.goTalkCommon.activeSelf, "the talk did not end");
	}

	protected void noErrors() { Assert.Empty(Engine.listErrors); }
}
