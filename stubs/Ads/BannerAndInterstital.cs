// A plain stand-in of the ad service the game calls, not the service: it records whether the
// banner shows, and no ad video can be shown here, so none grants coins.
using UnityEngine;

public class BannerAndInterstital : MonoBehaviour
{
	public static BannerAndInterstital Instance;

	public bool bannerShown { get; private set; }

	private void Awake()
	{
		Instance = this;
	}

	public void ShowBanner()
	{
		bannerShown = true;
	}

	public void HideBanner()
	{
		bannerShown = false;
	}

	public void WatcUnityAdsVideoForCoins()
	{
		Debug.Log("No ad video can be shown here; no coins are granted.");
	}
}
