/*
 * Handles menu input. Escape in the vehicle menu saves preferences, removes whichever banner
 * AdsScript01 chose, shows an ad and returns to the name menu, while Escape in the name menu
 * quits. The public methods load scenes for buttons.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
		//Menu Button
		if(Application.loadedLevelName == "GameMenuVehicle" && Input.GetKeyDown(KeyCode.Escape))
		{	
			PlayerPrefs.Save();
			ZPlayerPrefs.Save(); 
			
			StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.FULLPAGE);
			
			
			    if(AdsScript01.randomAd01 == 1)
		        {
		        StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.TOP);
		        }
		        if(AdsScript01.randomAd01 == 2)
		        {
				AdsScript01.banner.Hide(); 	
			    AdsScript01.banner = null;
		        }
				
				 // Same coin flip as AdsScript02.ShowInt: 0 shows a StartAppWrapper ad, and 1 uses
				 // the AppTracker module if it is ready, otherwise StartAppWrapper.
				 int num = Random.Range(0, 2);
				  if(num == 0) StartApp.StartAppWrapper.showAd();
				  if(num == 1)
				 {
					 if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp"))
					 AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
					 else
					 StartApp.StartAppWrapper.showAd();   
				 }
			
			Application.LoadLevel("GameMenuName");
		}
		
		//Quit Button
		if(Application.loadedLevelName == "GameMenuName" && Input.GetKeyDown(KeyCode.Escape))
		{
		Application.Quit();
		}
		
	}
	
	public void GamePlay()
	{
		Player.quit = false;
		
		// firstTime is set from whether the ad counter has been reset, the same flag
		// ShowInterstitial sets when it shows an ad.
		if(Player.adCount == 0)
			   {
				 Player.firstTime = true;
			   }else Player.firstTime = false;
		
        Application.LoadLevel("Game");
	}
	
	public void MainMenuVehicle()
	{
		Application.LoadLevel("GameMenuVehicle");
	}
	
	public void OnlineHighScore()
	{
		Application.LoadLevel("OnlineHighScore");
	}
}
