// Stand-in for the mobile ads service, not the real one: it only says that an ad was shown.
using UnityEngine;

public class InterstitialAds : MonoBehaviour
{
	public void ShowInterstitial() { Debug.Log("ad: interstitial shown"); }
}
