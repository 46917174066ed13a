/*
 * Every banner request passes through one switch, bAdsView. After Set_AdsView(false) hides both
 * banners and the NativeAd object, ctrlShowBanner can only hide. ctrlShowVideo plays a rewarded
 * video and, once it is watched, sends showVideoAfter to SceneManager.
 */
using UnityEngine;
using AdNetwork;

/// <summary>
/// 広告：バナーと動画広告（リワード）
/// </summary>
public class AdsManager : MonoBehaviour
{
	public static AdsManager instance;

	private	bool	bAdsView = true;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// 広告を出すかどうか：出さないならバナーとネイティブ広告を消す
	/// </summary>
	public void Set_AdsView(bool bView)
	{
		bAdsView = bView;
		if(!bAdsView){ ctrlShowBanner(MyAdMob.EnumBannerPos.Both, false); }
		GameObject goNativeAd = GameObject.Find("NativeAd");
		if(!bAdsView && goNativeAd != null){ goNativeAd.SetActive(false); }
	}

	public void ctrlShowBanner(MyAdMob.EnumBannerPos ePos, bool bShow)
	{
		bShow = bShow && bAdsView;
		// Both takes both branches, Top only this one, and Bottom only the next.
		if(ePos != MyAdMob.EnumBannerPos.Bottom){ Ads.showBanner("Top", bShow); }
		if(ePos != MyAdMob.EnumBannerPos.Top){ Ads.showBanner("Bottom", bShow); }
	}

	/// <summary>
	/// 番号のバナーを今の広告設定に合わせる
	/// </summary>
	public void ctrlShowBanner(int iPos)
	{
		ctrlShowBanner((MyAdMob.EnumBannerPos)iPos, bAdsView);
	}

	/// <summary>
	/// 動画広告：見終わったら報酬をシーンへ返す（showVideoAfter）
	/// </summary>
	public void ctrlShowVideo()
	{
		Ads.showRewardedVideo(() => GameObject.Find("SceneManager").SendMessage("showVideoAfter"));
	}
}
