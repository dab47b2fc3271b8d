// Stand-in for the Google Mobile Ads manager: one instance kept through scene loads; an
// interstitial is "loaded" on request and closes as soon as it is shown. No network, no real ads.
using UnityEngine;

public class GoogleMobileAdsManager : MonoBehaviour
{
	public static GoogleMobileAdsManager Instance;
	public InterstitialAd interstitial;
	public int shown;

	void Awake()
	{
		if (Instance)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void RequestInterstitial()
	{
		interstitial = new InterstitialAd();
	}

	// Shows the loaded interstitial; closing it gives the game its time back.
	public void ShowInterstitial()
	{
		if (interstitial == null || !interstitial.loaded) return;
		shown++;
		interstitial.Destroy();
		Time.timeScale = 1f;
	}
}

public class InterstitialAd
{
	public bool loaded = true;

	public void Destroy()
	{
		loaded = false;
	}

	public override string ToString()
	{
		return loaded ? "loaded" : "closed";
	}
}
