// Stand-in for the game's ad manager and the ad networks behind it: each call is a log line and no
// ad is shown. A rewarded video counts as watched to the end and grants its reward as death.cs
// expects it: PlayerPrefs "life" set to 1, which death.Update turns into a revival.
using UnityEngine;

public static class AdsManager
{
	public static void ShowBanner () { Engine.Log ("ad: banner shown"); }
	public static void HideBanner () { Engine.Log ("ad: banner hidden"); }
	public static void ShowUnityAdmob () { Engine.Log ("ad: interstitial shown"); }
	public static void ShowAdmobInterstitial () { Engine.Log ("ad: interstitial shown"); }

	public static void ShowRewardedvideo ()
	{
		Engine.Log ("ad: rewarded video watched");
		PlayerPrefs.SetInt ("life", 1);
	}
}
