/*
 * Ad actions for UI callers: show an interstitial every fifth counted event or on demand, choosing
 * between two ad networks at random, and remove whichever banner AdsScript01 created.
 */
using UnityEngine;
using StartApp;


public class AdsScript02 : MonoBehaviour {
	
	public void ShowInterstitial()
	{
		       if(Player.adCount >= 5)
			   {
				   Player.adCount = 0;
				   Player.firstTime = true;
				 
				  // 0 or 1, since the maximum is excluded; if the AppTracker module has no ad
				  // ready, StartAppWrapper shows one instead.
				  int num = Random.Range(0, 2);
				  if(num == 0) StartAppWrapper.showAd();
				  if(num == 1)
				 {
					 if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp"))
					 AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
					 else
					 StartAppWrapper.showAd();   
				 }
		 
			   }
	}
	
	public void ShowInt()
	{
		  int num = Random.Range(0, 2);
				  if(num == 0) StartAppWrapper.showAd();
				  if(num == 1)
				 {
					 if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp"))
					 AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
					 else
					 StartAppWrapper.showAd();   
				 }
	}
	
	public void RemoveBanner()
	{
		if(AdsScript01.randomAd01 == 1)
		   {
		   StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.TOP);	
		   }
	}
	
	public void NullBanner()
	{
		if(AdsScript01.randomAd01 == 2)
		   {
			   AdsScript01.banner.Hide(); 	
			   AdsScript01.banner = null;
		   }
	}
}
