/*
 * Sets up ads for the loaded scene: a random choice between two banner sources, ad SDK setup in
 * the name menu, and a preloaded rewarded video or full-page ad in the vehicle menu and game.
 * randomAd01 and banner are static so that AdsScript02 and GameMenu can later remove the same
 * banner this script showed.
 */
using UnityEngine;
using System.Collections.Generic;
using StartApp;


public class AdsScript01 : MonoBehaviour {

	public static string rvideo = string.Empty;
	
	public static int randomAd01;
	
	
	VideoListenerImplementation videoListener;
	
	private static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string> 
		{
			{ "Android", "YOUR_REVMOB_APP_ID" }
		};
	public RevMob revmob;
	public static RevMobBanner banner;
	
	void Awake() {
		revmob = RevMob.Start(REVMOB_APP_IDS, "Ads");
	}	
	
	// Use this for initialization
	void Start () {
		rvideo = ZPlayerPrefs.GetString("RVideo", rvideo);
		
		randomAd01 = 0;
		// Range excludes its maximum, so this is 1 (StartAppWrapper banner) or 2 (RevMob banner).
		randomAd01 = Random.Range(1, 3);
			
		if(Application.loadedLevelName == "GameMenuName")
		{
			StartApp.StartAppWrapper.init();
			videoListener = new VideoListenerImplementation();
			StartApp.StartAppWrapper.setVideoListener(videoListener);
				
			AppTrackerUnitySDK.AppTrackerAndroid.startSession ("YOUR_APPTRACKER_API_KEY");
		}
			
		if(randomAd01 == 1)
		{
			StartApp.StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.TOP);
		}
		if(randomAd01 == 2)
		{
			// Centred half-width banner: Screen.width 800 gives x 800/2 - 800/4 = 200 and width
			// 400; height is an eighth of the screen.
			banner = revmob.CreateBanner(RevMob.Position.TOP, (Screen.width/2) - (Screen.width/2/2), 0, Screen.width/2, Screen.height/8);
			banner.Show(); 	
		}
		
		if(Application.loadedLevelName == "GameMenuVehicle" || Application.loadedLevelName == "Game")
		{
			
		    if (Player.adCount == 0)
			{
				// Once a video has been completed, rvideo holds "yes" and a full-page ad is
				// preloaded instead.
				if(rvideo == string.Empty)
				{
					StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
				}
				else
				{
					StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.FULLPAGE);
				}
				
				AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache ("inapp");
			}
		}
	}	
	
	public class VideoListenerImplementation : StartAppWrapper.VideoListener {
		
		public void onVideoCompleted() {
			Player.money += 50000;
			
		    rvideo = "yes";
			
			ZPlayerPrefs.SetInt("Money", Player.money);
			ZPlayerPrefs.SetString("RVideo", rvideo);
			
			ZPlayerPrefs.Save();
			
			// A timeScale of 0 pauses time-scaled updates and physics.
			Time.timeScale = 0; 
		 }
	}
}
