// A plain stand-in for the ad services (banner, interstitial, video ad, the store's rating page); they are
// not rebuilt. Each call prints what was asked and shows nothing.
using System;

public static class TsAdsManager
{
	public static void RateUs ()
	{
		Console.WriteLine ("TsAdsManager: RateUs");
	}

	public static void HideAdmob ()
	{
		Console.WriteLine ("TsAdsManager: HideAdmob");
	}

	public static void InitializeAdmobInterstitial ()
	{
		Console.WriteLine ("TsAdsManager: InitializeAdmobInterstitial");
	}

	public static void ShowUnityAd ()
	{
		Console.WriteLine ("TsAdsManager: ShowUnityAd");
	}
}
