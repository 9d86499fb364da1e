/*
 * Starts Heyzap and fetches a video ad in Awake, then in Start shows an interstitial and the video
 * if it is already available, skipping both when "removead" is 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class chartboostShow : MonoBehaviour
{ 
	//Chartboost
	private static readonly Dictionary<string, string> appIds = new Dictionary<string, string>
	{
		{"IOS", "YOUR_CHARTBOOST_APP_ID"}
	};



	void Awake()
	{
		// GetInt returns 0 for a missing key, so ads run unless the key holds 1.
		if((PlayerPrefs.GetInt("removead"))!=1)


		{


			HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			HZVideoAd.fetch("default");
		}


	}
	void Start()
	{   
		if((PlayerPrefs.GetInt("removead"))!=1)


		{

		HZInterstitialAd.show("default");

			
		if (HZVideoAd.isAvailable("default")) {
			HZVideoAd.show("default");
		
		
		
		}


		}
	}
}
