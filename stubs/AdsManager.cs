// Stand-in for the game's ad service, which is not rebuilt here: it shows no ad and says that one was asked for.
using UnityEngine;

public static class AdsManager {
	public static void ShowAdmobInterstitial() {
		MonoBehaviour.print("AdsManager: AdMob interstitial asked for (no ad is shown here)");
	}
}
