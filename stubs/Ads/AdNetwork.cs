// Stand-in for the ad network (banners, native ads and rewarded videos): an ad service that cannot be had
// here. It shows nothing; a rewarded video finishes at once and hands back its reward.
using System;

namespace AdNetwork
{
	public static class Ads
	{
		/// <summary>Whether a banner would be on screen now, by position name.</summary>
		public static bool bTopBanner, bBottomBanner;

		public static void showBanner(string strPos, bool bShow)
		{
			if (strPos == "Top") { bTopBanner = bShow; }
			else { bBottomBanner = bShow; }
		}

		/// <summary>Shows a rewarded video: nothing is shown, it is watched to its end at once.</summary>
		public static void showRewardedVideo(Action onRewarded) { onRewarded(); }
	}
}
