/*
 * Tests how the fear gauge moves; the gauge is the fill amount of goEXP's sprite. The ad reward
 * lowers it, each move raises it, and there are effects from 0.9 and at 1. start boots stage 3 and
 * taps its opening talk through, then by default moves to place 4. Random is reseeded to iCalm
 * before each move so the scare draws match every run. The gauge property writes the fill
 * directly, so a test can start from any value.
 */
using UnityEngine;
using Xunit;

public class GaugeTests : GameTest
{
	const int iCalm = 1;	// a seed whose draws bring no scare on the next move

	float gauge
	{
		get { return gm.goEXP.GetComponent<UISprite>().fillAmount; }
		set { gm.goEXP.GetComponent<UISprite>().fillAmount = value; }
	}

	void start(bool bToPlace4 = true)
	{
		boot("stage", "3");
		Engine.run(8f);
		talkThrough();
		if (bToPlace4)
		{
			Random.InitState(iCalm);
			run("send SceneManager fadeMoveView 4");
			Engine.run(1.5f);
		}
	}

	void move()
	{
		Random.InitState(iCalm);
		run("tap Left");
		Engine.run(0.5f);
	}

	[Theory]
	[InlineData(0.5f, 0.2f)]
	[InlineData(0.1f, 0f)]
	public void watchingTheAd_lowersTheGaugeBy03WithMessage1_andGivesTheFooterBack(float fFrom, float fTo)
	{
		start(false);
		gauge = fFrom;
		run("send SceneManager showVideo");
		Engine.run(3.1f);
		// Compared to four places: 0.5 drops by 0.3 to 0.2, while 0.1 stops at 0 instead of going
		// negative.
		Assert.Equal(fTo, gauge, 4);
		Assert.Equal("message_1", GameObject.Find("MessagePanel(Clone)").transform.Find("moji").GetComponent<UISprite>().spriteName);
		Engine.run(3.1f);
		Assert.Null(GameObject.Find("MessagePanel(Clone)"));
		Assert.True(gm.goFooter.activeSelf);
		Assert.False(Host.blocked());
		noErrors();
	}

	[Theory]
	[InlineData(3, false, 0f, 0f)]
	[InlineData(3, true, 0f, 0.02f)]
	[InlineData(4, true, 0.123456f, 0.1275f)]
	public void aMove_raisesTheGaugeByTheStagesStep_roundedToFourPlaces_butNotAtPlaces1And2(int iStg, bool bFar, float fFrom, float fTo)
	{
		start(bFar);
		AppManager.instance.iChallengeStgNum = iStg;	// the step is read from the stage number at each move
		gauge = fFrom;
		move();
		// Stage 3 takes 0 to 0.02, and stage 4 takes 0.123456 to 0.1275 once the sum is rounded to
		// four places; without the move to place 4 nothing is added.
		Assert.Equal(fTo, gauge);
		noErrors();
	}

	[Fact]
	public void from09_theClockPlaysAndTheHeartBeats_andBelowItBothStop()
	{
		start();
		TweenScale twsHeart = gm.goPowerGauge.transform.Find("PowerGaugeHart").GetComponent<TweenScale>();
		// With stage 3's step of 0.02, 0.89 becomes 0.91, past 0.9, so the clock and the heart
		// tween start; from 0.5 the gauge stays below it and both stop.
		gauge = 0.89f;
		move();
		Assert.True(AudioManager.instance.isPlaySound("clock"));
		Assert.True(twsHeart.enabled);
		gauge = 0.5f;
		move();
		Assert.False(AudioManager.instance.isPlaySound("clock"));
		Assert.False(twsHeart.enabled);
		noErrors();
	}

	[Theory]
	[InlineData(1, "Game")]
	[InlineData(2, "GameOver")]
	public void at10_theGameOverTalk_thenTheContinuePopUpOrTheGameOverScreen(int iSeed, string strScene)
	{
		start();
		// 0.98 plus the 0.02 step reaches exactly 1, the full gauge that opens talk 38.
		gauge = 0.98f;
		move();
		Engine.run(1f);
		Assert.Equal(1f, gauge);
		Assert.Equal("stg3 talk 38 row 0", text);
		// The seed is set while the talk is open, so it decides the draw made as the talk ends:
		// seed 1 keeps the Game scene with the continue popup, and seed 2 goes to GameOver.
		Random.InitState(iSeed);
		talkThrough();
		Engine.run(7f);
		Assert.Equal(strScene, Engine.strScene);
		if (strScene == "Game")
		{
			Assert.NotNull(GameObject.Find("PopUpGameOver(Clone)"));
			Assert.False(Host.blocked());
		}
		noErrors();
	}
}
