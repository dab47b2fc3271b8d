/*
 * On start, requests an interstitial ad from the scene's ad manager, clears the static message and
 * initializes push notifications with a static callback.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PushNot : MonoBehaviour {

	static string extraMessage;

	GoogleMobileAdsManager gmob;

	// Use this for initialization
	void Start () {

		// This requires a GameObject named AdmobManager that carries a GoogleMobileAdsManager;
		// otherwise it throws.
		gmob = GameObject.Find("AdmobManager").GetComponent<GoogleMobileAdsManager>();
		gmob.RequestInterstitial();
		extraMessage = null;
		
		GameThrive.Init("YOUR_GAMETHRIVE_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
	}	

	static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
	}
}
