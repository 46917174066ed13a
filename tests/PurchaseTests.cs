/*
 * Follows in-app purchases from the store stub to what the game shows. It checks the keys saved in
 * PlayerPrefs, the AppManager flags, the ads and the skip button. UnityPurchasing's test hooks
 * mark products owned or set prices before boot, so delivery on store start can be checked. A
 * purchase during play is sent to PurchaseManager as buyProduct. savedKeys joins, in strArrKeys
 * order, the keys whose saved value is "1"; adsShown is true if the native ad or either banner is
 * up.
 */
using System.Linq;
using AdNetwork;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests : GameTest
{
	static readonly string[] strArrKeys = { "allactive", "skipactive", "noadactive", "kokuhakuactive" };

	/// <summary>
	/// With no key saved this gives an empty string, which the no-purchase cases compare against.
	/// </summary>
	static string savedKeys() { return string.Join(",", strArrKeys.Where(k => PlayerPrefs.GetString(k) == "1")); }

	bool adsShown() { return gm.goNativeAd.activeSelf || Ads.bTopBanner || Ads.bBottomBanner; }

	[Fact]
	public void buyingSkipAndNoAd_hidesTheAdsAtOnce_andAfterARestartSkipShowsAndEndsTheTalk()
	{
		boot("stage", "1");
		Engine.run(8f);
		Assert.True(adsShown());
		Assert.False(gm.goSkip.activeSelf);
		run("send PurchaseManager buyProduct mugenrougoku_skipbutton_noad");
		Assert.False(adsShown());
		// The bundle product sets all four keys, kokuhakuactive included, and the ads go away
		// without a restart.
		Assert.Equal("allactive,skipactive,noadactive,kokuhakuactive", savedKeys());

		// The second boot reads the same per-test save file, so it shows the purchase is restored
		// from PlayerPrefs.
		boot("stage", "1");
		Engine.run(8f);
		Assert.Equal("stg1 talk 1 row 0", text);
		Assert.False(adsShown());
		run("tap Skip");
		// A single tap on Skip closes the talk at once.
		Assert.False(gm.goTalkCommon.activeSelf);
		noErrors();
	}

	[Theory]
	[InlineData("", false, false, "")]
	[InlineData("mugenrougoku_skipbutton_noad", true, true, "allactive,skipactive,noadactive,kokuhakuactive")]
	[InlineData("mugenrougoku_activeskipbutton", true, false, "skipactive")]
	[InlineData("mugenrougoku_noad", false, true, "noadactive")]
	[InlineData("mugenrougoku_kokuhaku", false, false, "kokuhakuactive")]
	public void anOwnedProduct_isDeliveredWhenTheStoreStarts_andNothingElseIsGranted(string strOwned, bool bSkip, bool bNoAd, string strKeys)
	{
		if (strOwned != "") { UnityPurchasing.testMarkOwned(strOwned); }
		boot("stage", "1");
		Assert.Equal(bSkip, AppManager.instance.bkakinSkipBtn);
		Assert.Equal(bNoAd, AppManager.instance.bkakinNoAd);
		Assert.Equal(strKeys, savedKeys());
		noErrors();
	}

	[Fact]
	public void theStoreStart_givesAppManagerTheFourPricesInOrder()
	{
		UnityPurchasing.testSetPrice("mugenrougoku_skipbutton_noad", "¥480");
		UnityPurchasing.testSetPrice("mugenrougoku_kokuhaku", "¥120");
		boot("stage", "1");
		AppManager app = AppManager.instance;
		// Prices come back in item 1 to item 4 order; the two products given no price read as
		// empty strings.
		Assert.Equal(new[] { "¥480", "", "", "¥120" }, new[] { app.strItem1Price, app.strItem2Price, app.strItem3Price, app.strItem4Price });
	}

	[Theory]
	[InlineData("", false, false)]
	[InlineData("skipactive", true, false)]
	[InlineData("noadactive", false, true)]
	[InlineData("allactive", true, true)]
	public void savedPurchases_decideTheSkipButtonOnNextRows_theAdsAndTheRecoveryButton(string strKey, bool bSkip, bool bNoAd)
	{
		if (strKey != "") { PlayerPrefs.SetString(strKey, "1"); }
		boot("stage", "1");
		Engine.run(8f);
		Assert.Equal(bSkip, gm.goSkip.activeSelf);
		Assert.Equal(!bNoAd, adsShown());
		// Asking for the recovery button shows goAdButton when ads are on and goAdButton3 when
		// no-ad is owned, never both.
		stg.SendMessage("ctrlAdButtonShow", true);
		Assert.Equal(!bNoAd, gm.goAdButton.activeSelf);
		Assert.Equal(bNoAd, gm.goAdButton3.activeSelf);

		run("tap Tap");
		Engine.run(1f);
		run("tap Tap");
		Engine.run(1f);
		// By row 2 the skip button is off in every case, bought or not.
		Assert.Equal("stg1 talk 1 row 2", text);
		Assert.False(gm.goSkip.activeSelf);
		noErrors();
	}
}
