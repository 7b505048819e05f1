/*
 * Drives one run of a side-scrolling vehicle level. It tracks the player's x position and race
 * time, pays money at distance marks, and ends the run on a track collision, a time-out or a
 * finish trigger. Start loads saved money and stats and counts the game, while Update and
 * FixedUpdate advance the timers and payouts. The collision and trigger handlers set the static
 * dead, touchground and finish flags. EscScore, or the finish branch, saves money, high score and
 * combined distance and submits the score, and OnGUI reads the same flags and countdowns to draw
 * the HUD, prompts and end screens and to reload scenes.
 */
using UnityEngine;
using System;
using AppTrackerUnitySDK;

public class Player : MonoBehaviour {

	/// <summary>
	/// Unparented on every track contact, so the body no longer follows this object.
	/// </summary>
	public Transform playerBody;
	/// <summary>
	/// Refilled with this object's SpringJoint2D components at the first track contact, and then
	/// each one is destroyed.
	/// </summary>
	public SpringJoint2D [] springJoints;

	/// <summary>
	/// Set to the newest Player in Start and static, so other scripts reach the current run through
	/// it.
	/// </summary>
	public static Player Instance = null;

	void Start () {

		Instance = this;
		// mark starts at 1, so the first payout comes at x = 10.
		mark = 1;

		// money is static, so the stored value read here replaces whatever the previous scene left
		// in memory.
		money = ZPlayerPrefs.GetInt ("Money",money, true);

		// dead, touchground and finish are static and outlive a scene load, so each new run has to
		// clear them here before Update or OnGUI reads them.
		touchground = false;
		dead = false;
		finish = false;
		videoAnswered = false;


		raceTime = 0;
		raceTime1000 = 0;
		// Both count down after death or finish. GOCoolDown reaches 0 after 3 seconds and brings
		// up the result box; deathCoolDown reaches 0 after 4 and brings up the restart button.
		deathCoolDown = 4;
		GOCoolDown = 3;

		playerpos = 0;
		stageCount = 0;


		// A pending rewarded video counts as answered, so the start-of-run video prompt is not
		// drawn.
		if (AdsScript01.rvideo == "yes") {
			videoAnswered = true; // NOT DELETE
		}


		systemstatloaded = ZPlayerPrefs.GetString("Systemstatloaded");

		// While the stored marker is empty, the three stats are copied from PlayerPrefs into
		// ZPlayerPrefs and the marker is written, so later starts skip this copy.
		if (systemstatloaded == string.Empty) {
			
			systemstatloaded = "loaded";
			
			highscore = PlayerPrefs.GetFloat("HighScore", highscore);
			gamesPlayed = PlayerPrefs.GetInt("GamesPlayed", gamesPlayed);
			combDistance = PlayerPrefs.GetFloat("CombDistance", combDistance);

			ZPlayerPrefs.SetFloat ("HighScore", highscore);          
			ZPlayerPrefs.SetInt ("GamesPlayed", gamesPlayed);
			ZPlayerPrefs.SetFloat ("CombDistance", combDistance);
			ZPlayerPrefs.SetString("Systemstatloaded", systemstatloaded);            
			ZPlayerPrefs.Save();
		}


		// highscoreOld keeps the best score from before this run, so the end screens can tell a
		// new high score from an old one.
		highscore = ZPlayerPrefs.GetFloat ("HighScore",highscore, true);
		highscoreOld = highscore;
		gamesPlayed = ZPlayerPrefs.GetInt ("GamesPlayed",gamesPlayed, true);
		// The game is counted at start, so the avDistance division already includes the current
		// run.
		gamesPlayed++;
		ZPlayerPrefs.SetInt ("GamesPlayed",gamesPlayed);
		ZPlayerPrefs.Save();
		combDistance = ZPlayerPrefs.GetFloat ("CombDistance",combDistance, true);

		// distanceAdded guards the combined-distance update so it runs once per run, whether the run
		// ends by finish, death or quit.
		distanceAdded = 0;
		// FIRST TIME SCRIPT
		if (firstTime) {
			// The run starts paused. OnGUI then shows the video prompt, and either of its buttons
			// sets time back to 1 and clears firstTime.
			Time.timeScale = 0;
		}

		// adCount is static and grows by one per start. The restart and quit buttons reset it and
		// show an ad once it reaches 5.
		adCount++;

	}

	/// <summary>
	/// Virtual layout size; OnGUI scales every rect from it to the real screen.
	/// </summary>
	float native_width = 1280f;  
	float native_height = 720f;  
	float rx;  
	float ry;  
	/// <summary>
	/// Seconds the congratulations box stays up after a finish before the end-screen countdowns
	/// start.
	/// </summary>
	float gameFinishTime = 5f;

	public GUISkin theSkin;

	void Update(){
	
		// The timer runs only while unpaused and racing. Example: raceTime 75.5 gives minutes 1,
		// seconds 15 and milliseconds 500, shown as 1:15:500.
		if (Time.timeScale == 1 && !dead && !finish) {
			
			raceTime += Time.deltaTime;
			raceTime1000 = Mathf.FloorToInt(raceTime *1000);
			int minutes = Mathf.FloorToInt(raceTime / 60F);
			int seconds = Mathf.FloorToInt(raceTime - minutes * 60);
			int milliseconds = (int)((raceTime - (seconds + minutes * 60))* 1000);
			niceTime = string.Format ("{0:0}:{1:00}:{2:000}", minutes, seconds, milliseconds);
		}

		// The countdowns stop just past zero, once deathCoolDown drops below -0.1. GOCoolDown
		// always runs one second behind it, so it stops near -1.1.
		if (dead && deathCoolDown >= -0.1f) {
			deathCoolDown -= Time.deltaTime;
			GOCoolDown -= Time.deltaTime;
		}

		// After a finish the 5-second gameFinishTime runs out first, and only then do the same two
		// countdowns start.
		if (finish && deathCoolDown >= -0.1f) {
			gameFinishTime-= Time.deltaTime;
			if (gameFinishTime <= 0) {
				deathCoolDown -= Time.deltaTime;
				GOCoolDown -= Time.deltaTime;
			}
		}


		// quit blocks repeats while the key is held. A run still in progress is scored before
		// pausing; the dead and finished paths have already scored.
		if (Input.GetKey(KeyCode.Escape) && !quit) {
			
			quit = true;
			if (!dead && !finish) {
				EscScore ();
			}
			if (!videoAnswered) {
				StartApp.StartAppWrapper.loadAd (StartApp.StartAppWrapper.AdMode.FULLPAGE);
			}
			Time.timeScale = 0;
		}
	}


	void FixedUpdate () {

		if(dead){

			// Forced to zero on each physics step after death.
			GameVehicleSettings.forwardSpeed = 0;	
			return;

		} 

		if (finish) {
		
			return;
		}

		// Position is capped at 2000, so payouts and scores stop at the track length.
		playerpos = this.transform.position.x;

		if (playerpos > 2000) {
		
			playerpos = 2000;
		}

		// Pays 1000 once per 10-unit mark, in the first physics step where the truncated position
		// reaches 10*mark. A step that jumps over the mark pays it there.
		if ((int)playerpos >= (10*mark) && !markPaid) {

			markPaid = true;
			money += 1000;

		}

		// Moving past the mark after it paid arms the next one. Example: paid at 10, then x
		// reaches 11, so mark becomes 2 and the next payout is at 20.
		if ((int)playerpos > (10*mark) && markPaid) {
		
			mark++;
			markPaid = false;
		}
	}

	private void OnCollisionEnter2D(Collision2D collision) {

		// Every contact with a Track-tagged collider ends the run unless it has already ended.
		if (collision.transform.tag == "Track") {
			
			PlayerCam.groundHit = true;
			playerBody.parent =null;

			// Joints are removed only while touchground is still false. GameOver sets it for a
			// ground death, so later contacts skip this.
			if (!touchground && !finish) {

				springJoints = GetComponents<SpringJoint2D>();  
				foreach (SpringJoint2D joint in springJoints)
				{
					Destroy(joint);  
				}


			}
			    
			if (!dead && !finish) {
				GameOver ();
			}
		}

	}
	/// <summary>
	/// Only the first Finish trigger counts, because finish blocks later calls here and also blocks
	/// GameOver.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (finish || dead) {
			return;
		}

		if(collider.transform.tag =="Finish")
		{
			
			finish = true;
			firstTime = true;

			// Pays the finish bonus and saves money straight away, before the score steps below.
			money += 250000;
			ZPlayerPrefs.SetInt ("Money",money);
			GameVehicleSettings.systembinaryencode = System.Convert.ToString (money, 2);
			ZPlayerPrefs.SetString ("Systembinaryencode", GameVehicleSettings.systembinaryencode);

			// The finish scores the whole track, 2000, even when the gate is met a little before it.
			playerpos = 2000;
			playerposf = playerpos;
			// Score is position times 100, so a finish always scores 200000.
			score = playerpos * 100f;
				
			if (playerposf > highscore) {
				highscore = playerposf;
				ZPlayerPrefs.SetFloat ("HighScore", highscore);
			}

			if (distanceAdded == 0) {
				combDistance = combDistance + playerposf;
				avDistance = combDistance / gamesPlayed;			
				ZPlayerPrefs.SetFloat ("CombDistance",combDistance);
				distanceAdded = 1;
			}
			ZPlayerPrefs.Save();

			// A zero race time with a positive score is sent as 5000000 milliseconds.
			if (raceTime1000 <= 0 && score > 0) {
				raceTime1000 = 5000000;
			}
			Highscores.AddNewHighscore (GameNameSettings.uniqueUsername, score, raceTime1000);
			return;
		}

	}

	/// <summary>
	/// Used by the track collision. Without PlayerCam.timeUP it marks a ground death and returns if
	/// the player is already dead. With timeUP set, the dead check is skipped and touchground stays
	/// false, which selects the TIME OUT message in OnGUI.
	/// </summary>
	public void GameOver (){

		if (finish) {
			return;
		}
		if (!PlayerCam.timeUP) {
		
			touchground = true;
			if (dead) {
				return; 
			}
		}
		dead = true;
		EscScore ();

	}
		
	/// <summary>
	/// Saves money and the run's stats and submits the score; it runs on escape and on death.
	/// </summary>
	void EscScore (){

		if (playerpos <= 0) {
			playerpos = 0;
		}

		ZPlayerPrefs.SetInt ("Money",money);
		GameVehicleSettings.systembinaryencode = System.Convert.ToString (money, 2);
		ZPlayerPrefs.SetString ("Systembinaryencode", GameVehicleSettings.systembinaryencode);

		// Truncates to two decimals. Example: 123.4567 becomes 12345.67, is cast to 12345 and
		// divided back to 123.45, so score is 12345.
		playerposf = (int)(playerpos * 100f) / 100f;
		score = playerposf * 100f;

		if (playerposf > highscore) {
			highscore = playerposf;
			ZPlayerPrefs.SetFloat ("HighScore", highscore);
		}

		if (distanceAdded == 0) {
			combDistance = combDistance + playerposf;
			avDistance = combDistance / gamesPlayed;			
			ZPlayerPrefs.SetFloat ("CombDistance",combDistance);
			distanceAdded = 1;
		}

		ZPlayerPrefs.Save();

		if (raceTime1000 <= 0 && score > 0) {
			raceTime1000 = 5000000;
		}

		Highscores.AddNewHighscore (GameNameSettings.uniqueUsername, score, raceTime1000);

	}

	/// <summary>
	/// Static, so the balance carries between scenes; Start still reloads it from storage.
	/// </summary>
	public static int money;
	/// <summary>
	/// markPaid and mark step the distance payouts in FixedUpdate.
	/// </summary>
	bool markPaid;	
	int mark;

	public static bool dead;
	public static bool touchground;
	public static bool finish;
	public static bool quit;

	float raceTime;
	int raceTime1000;
	string niceTime;
	float deathCoolDown;
	float GOCoolDown;

	/// <summary>
	/// Not reset in Start, so when it is true the next run begins paused with the video prompt. A
	/// finish sets it, and so does a restart or quit with adCount at 5 or more.
	/// </summary>
	public static bool firstTime;

	public static int stageCount;
	float playerpos;
	float playerposf;
	float highscore;
	float highscoreOld;
	float score;
	float combDistance;
	float avDistance;
	int gamesPlayed;
	int distanceAdded;

	public static int adCount;
	bool videoAnswered;
	private string systemstatloaded;

	void OnGUI () {

		// Example: on a 1920 by 1080 screen rx and ry are both 1.5, so a rect at x 340 draws at
		// 510.
		rx = Screen.width / native_width;  
		ry = Screen.height / native_height;  
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));  
		GUI.skin = theSkin;

		// HIGHSCORE:
		if (!dead && !finish && !quit) {
			GUI.Label (new Rect (340f, 670f, 600f, 50f), "HIGH SCORE: " + highscore.ToString("F2") + " METERS");
		}

		// DEFAULT SCORE:
		if (playerpos > 0 && !dead && !finish) {
			GUI.Label (new Rect (390f, 150f, 500f, 70f), "<COLOR=PURPLE><SIZE=60>" + playerpos.ToString("F2") + "</SIZE></COLOR>");
		}

		// AD VIDEO:

		if (!videoAnswered && !dead && Time.timeScale == 0 && !quit) {
			
			// Reached only while paused, alive, not quitting and with the video prompt still
			// unanswered.
			GUI.Box (new Rect (240f, 220f, 800f, 300f), string.Empty);

			GUI.Label (new Rect (240f, 230f, 800f, 150f), "<COLOR=YELLOW><SIZE=60>WATCH REWARDED\nVIDEO?</SIZE></COLOR>");
			GUI.Label (new Rect (240f, 360f, 800f, 150f), "<SIZE=32>(INTERNET CONNECTION REQUIRED)</SIZE>");

			if(GUI.Button(new Rect(440f, 430-5, 175f, 100f),"<COLOR=RED><SIZE=83>YES</SIZE></COLOR>")){
				Time.timeScale = 1;
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd (StartApp.StartAppWrapper.AdMode.FULLPAGE);
				videoAnswered = true;
				firstTime = false;
			}

			if(GUI.Button(new Rect(660f, 430-5, 175f, 100f),"<COLOR=BLUE><SIZE=83>NO</SIZE></COLOR>")){
				Time.timeScale = 1;
				StartApp.StartAppWrapper.loadAd (StartApp.StartAppWrapper.AdMode.FULLPAGE);
				videoAnswered = true;
				firstTime = false;
			}
		}

		// AD VIDEO 2:

		if (AdsScript01.rvideo == "yes") {

			// The whole play area is one invisible button. Tapping it clears rvideo, saves that
			// under RVideo and resumes time.
			GUI.Box (new Rect (490, 250, 300, 100f), string.Empty);
			GUI.Label (new Rect (490f, 250f + 10, 300f, 80f), "<COLOR=YELLOW><SIZE=70>50000 $</SIZE></COLOR>");

			if(GUI.Button(new Rect(0f, 100f, 1280f, 620f),string.Empty)){

				Time.timeScale = 1;
				AdsScript01.rvideo = string.Empty;

				ZPlayerPrefs.SetString("RVideo", AdsScript01.rvideo);
				ZPlayerPrefs.Save();

			}
		}

		// STAGE COMPLETE:
		if (!dead && SandTime.stageComplete && PlayerCam.stageTimer > 0 && stageCount >0) {
			// The label stays while PlayerCam.stageTimer is positive. Once the timer drops to 0.1
			// or less, the flag is cleared and the timer is set back to 3.
			GUI.Label (new Rect (390f, 260f, 500f, 80f), "<COLOR=YELLOW><SIZE=70>STAGE  " + stageCount + "  COMPLETE</SIZE></COLOR>");
			GUI.Label (new Rect (440f, 340f, 400f, 80f), "<SIZE=70>" + SandTime.stageMoney +" $</SIZE>");

			if (PlayerCam.stageTimer <= 0.1f) {
				SandTime.stageComplete = false;
				PlayerCam.stageTimer = 3f;
			}
		}

		// FINISH THE TRACK:
		if (!dead && finish && gameFinishTime > 0) {
			// Up while gameFinishTime counts down its 5 seconds.
			GUI.Box (new Rect (240, 140, 800f, 450f), string.Empty);
			GUI.Label (new Rect (290f, 185f, 700f, 300f), "<COLOR=YELLOW><SIZE=83>CONGRATULATIONS!\nYOU'WE FINISHED\nTHE TRACK!</SIZE></COLOR>");
			GUI.Label (new Rect (290f, 475f, 700f, 80f), "<SIZE=70>" + 250000 +" $</SIZE>");
		}


		// FINISH THE TRACK RESULTS:
		if (!dead && finish && GOCoolDown <= 0) {
			// After a finish playerpos is 2000, so DISTANCE shows the full track.
			GUI.Box (new Rect (240, 120, 800f, 390f), string.Empty);
			GUI.Label (new Rect (340f, 130f, 600f, 80f), "<COLOR=RED><SIZE=75>THE  END</SIZE></COLOR>");
			GUI.Label (new Rect (340f, 265-35, 600f, 50f), "GAMES PLAYED: " + gamesPlayed);

			if (playerpos <=0){
				playerpos = 0;
			}
			GUI.Label (new Rect (340f, 315-35, 600f, 50f), "DISTANCE: " + playerpos +" METERS");
			GUI.Label (new Rect (290f, 365-35, 700f, 50f), "AVARANGE DISTANCE: " + avDistance.ToString("F2") +" METERS");
			GUI.Label (new Rect (340f, 415-35, 600f, 50f), "TIME: " + niceTime);
			// Compared with highscoreOld, not highscore, because highscore was already raised when
			// the run was scored.
			if (playerpos <= highscoreOld) {
				GUI.Label (new Rect (340f, 485-50, 600f, 60f), "<SIZE=55>HIGH SCORE: " + highscore.ToString("F2") + " METERS</SIZE>");
			}
			if (playerpos > highscoreOld) {
				GUI.Label (new Rect (240f, 485-50, 800f, 60f), "<COLOR=RED><SIZE=55>NEW HIGH SCORE: " + highscore.ToString("F2") + " METERS</SIZE></COLOR>");
			}

		}
		if (!dead && finish && deathCoolDown <= 0 && !quit) {

			GUI.Box (new Rect (390, 540, 500f, 70f), string.Empty);
			GUI.Label (new Rect (390f, 547, 500f, 60f), "<COLOR=YELLOW><SIZE=50>TAP TO RESTART</SIZE></COLOR>");

			// Two invisible buttons, the upper play area and the right-hand column, both count as
			// the tap.
			if(GUI.Button(new Rect(0f, 100f, 1280f, 520f),string.Empty) || GUI.Button(new Rect(980f, 100f, 300f, 620f),string.Empty))
			{
				firstTime = false;

				// randomAd01 selects which banner is torn down before the scene reloads.
				if (AdsScript01.randomAd01 == 1) {
					StartApp.StartAppWrapper.removeBanner (StartApp.StartAppWrapper.BannerPosition.TOP);
				}
				if (AdsScript01.randomAd01 == 2) {
					AdsScript01.banner.Hide ();
					AdsScript01.banner = null;
				}

				// Once five starts have built up, the counter resets, firstTime makes the next run
				// start paused, and one interstitial is shown. Random.Range picks 0 or 1 for it,
				// since its upper bound is excluded.
				if (adCount >= 5) {
					adCount = 0;
					firstTime = true;
					// RANDOM CHANCES TO SHOW ADS:
					int rnd = UnityEngine.Random.Range (0, 2);
					// STARTAPP EXTRA ADS:
					if (rnd == 0) {
						StartApp.StartAppWrapper.showAd ();
					}
					// WEBTRACKER EXTRA ADS:
					if (rnd == 1) {
						if (AppTrackerAndroid.isAdReady ("inapp")) {
							AppTrackerAndroid.loadModule ("inapp");
						} else {
							StartApp.StartAppWrapper.showAd (); // USED AS A "ELSE" IF THERE ISN'T ANY WEBTRACKER ADS READY . . 
						}
					}
				}

				Application.LoadLevel("Game");
			}

			GUI.Box (new Rect (415f, 625f, 450f, 85f), string.Empty);
			GUI.Label (new Rect (415f, 625f, 450f, 85f), "<SIZE=75>HIGH  SCORES</SIZE>");
			// Wider than its label box, so taps beside the text also open the online high scores.
			if(GUI.Button(new Rect(300f, 625f, 660f, 85f),string.Empty))
			{
				firstTime = false;
				Application.LoadLevel("OnlineHighscore");
			}
		}

		// TIME OUT MESSAGE:
		if (dead && !touchground && GOCoolDown <= 2.5 && GOCoolDown > 0.5) {
			// Shown from 0.5 to 2.5 seconds after death. touchground is false here only when
			// GameOver took its timeUP branch.
			GUI.Label (new Rect (340f, 300f, 600f, 100f), "<COLOR=RED><SIZE=83>TIME  OUT!</SIZE></COLOR>");
		}

		// GROUND MESSAGE:
		if (dead && touchground && GOCoolDown <= 2.5 && GOCoolDown > 0.5) {
			GUI.Label (new Rect (340f, 300f, 600f, 100f), "<COLOR=RED><SIZE=83>PLAYER  DEAD!</SIZE></COLOR>");
		}

		// GAME OVER RESULT:
		if (dead && GOCoolDown <= 0) {
			GUI.Box (new Rect (240, 120, 800f, 390f), string.Empty);
			GUI.Label (new Rect (340f, 130f, 600f, 80f), "<COLOR=RED><SIZE=75>GAME  OVER</SIZE></COLOR>");
			GUI.Label (new Rect (340f, 265-35, 600f, 50f), "GAMES PLAYED: " + gamesPlayed);

			if (playerpos <=0){
				playerpos = 0;
			}
			// Unlike the finish screen, this shows playerposf, the two-decimal value that was
			// scored.
			GUI.Label (new Rect (340f, 315-35, 600f, 50f), "DISTANCE: " + playerposf +" METERS");
			GUI.Label (new Rect (290f, 365-35, 700f, 50f), "AVARANGE DISTANCE: " + avDistance.ToString("F2") +" METERS");
			GUI.Label (new Rect (340f, 415-35, 600f, 50f), "TIME: " + niceTime);
			if (playerpos <= highscoreOld) {
				GUI.Label (new Rect (340f, 485-50, 600f, 60f), "<SIZE=55>HIGH SCORE: " + highscore.ToString("F2") + " METERS</SIZE>");
			}
			if (playerpos > highscoreOld) {
				GUI.Label (new Rect (140f, 485-50, 1000f, 60f), "<COLOR=RED><SIZE=55>NEW HIGH SCORE: " + highscore.ToString("F2") + " METERS</SIZE></COLOR>");
			}

		}

		// RESTART SCREEN BUTTON:
		if (dead && deathCoolDown <= 0 && !quit) {

			GUI.Box (new Rect (390, 540, 500f, 70f), string.Empty);
			GUI.Label (new Rect (390f, 547, 500f, 60f), "<COLOR=YELLOW><SIZE=50>TAP TO RESTART</SIZE></COLOR>");

			if(GUI.Button(new Rect(0f, 100f, 1280f, 520f),string.Empty) || GUI.Button(new Rect(980f, 100f, 300f, 620f),string.Empty))
			{
				firstTime = false;

				if (AdsScript01.randomAd01 == 1) {
					StartApp.StartAppWrapper.removeBanner (StartApp.StartAppWrapper.BannerPosition.TOP);
				}
				if (AdsScript01.randomAd01 == 2) {
					AdsScript01.banner.Hide ();
					AdsScript01.banner = null;
				}

				if (adCount >= 5) {
					adCount = 0;
					firstTime = true;
					// RANDOM CHANCES TO SHOW ADS:
					int rnd = UnityEngine.Random.Range (0, 2);
					// STARTAPP EXTRA ADS:
					if (rnd == 0) {
						StartApp.StartAppWrapper.showAd ();
					}
					// WEBTRACKER EXTRA ADS:
					if (rnd == 1) {
						if (AppTrackerAndroid.isAdReady ("inapp")) {
							AppTrackerAndroid.loadModule ("inapp");
						} else {
							StartApp.StartAppWrapper.showAd (); // USED AS A "ELSE" IF THERE ISN'T ANY WEBTRACKER ADS READY . . 
						}
					}
					// This restart path also starts loading a rewarded video after the
					// interstitial.
					StartApp.StartAppWrapper.loadAd (StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
				}

				Application.LoadLevel("Game");
			}

			GUI.Box (new Rect (415f, 625f, 450f, 85f), string.Empty);
			GUI.Label (new Rect (415f, 625f, 450f, 85f), "<SIZE=75>HIGH  SCORES</SIZE>");
			if(GUI.Button(new Rect(300f, 625f, 660f, 85f),string.Empty))
			{
				firstTime = false;
				Application.LoadLevel("OnlineHighscore");
			}
		}
			
		// The quit box draws on top of the current screen. While quit is set, the HUD high score
		// and the restart buttons are hidden.
		if (quit) {
			GUI.Box (new Rect (340, 525, 600f, 185f), string.Empty);
			GUI.Label (new Rect (390f, 535, 500f, 80f), "<SIZE=70>REALLY QUIT?</SIZE>");

			// YES resumes time before loading the menu, since Time.timeScale carries across scene
			// loads.
			if(GUI.Button(new Rect(300 + 100, 610-5, 180f, 100f),"<COLOR=BLUE><SIZE=83>YES</SIZE></COLOR>")){
				Time.timeScale = 1;

				if (AdsScript01.randomAd01 == 1) {
					StartApp.StartAppWrapper.removeBanner (StartApp.StartAppWrapper.BannerPosition.TOP);
				}
				if (AdsScript01.randomAd01 == 2) {
					AdsScript01.banner.Hide ();
					AdsScript01.banner = null;
				}

				if (adCount >= 5) {
					adCount = 0;
					firstTime = true;
					// RANDOM CHANCES TO SHOW ADS:
					int rnd = UnityEngine.Random.Range (0, 2);
					// STARTAPP EXTRA ADS:
					if (rnd == 0) {
						StartApp.StartAppWrapper.showAd ();
					}
					// WEBTRACKER EXTRA ADS:
					if (rnd == 1) {
						if (AppTrackerAndroid.isAdReady ("inapp")) {
							AppTrackerAndroid.loadModule ("inapp");
						} else {
							StartApp.StartAppWrapper.showAd (); // USED AS A "ELSE" IF THERE ISN'T ANY WEBTRACKER ADS READY . . 
						}
					}
				}

				Application.LoadLevel ("GameMenuVehicle");
			}

			if(GUI.Button(new Rect(300 + 100 + 300, 610-5, 180f, 100f),"<COLOR=RED><SIZE=83>NO</SIZE></COLOR>")){
				// Going back after the quit prompt restores the earlier pause state. While the
				// first-start pause is still on, time stays stopped; a finish also sets firstTime,
				// and its screens need time to run.
				if (firstTime && !finish) {
					Time.timeScale = 0;

				} else {
					Time.timeScale = 1;
				}
				quit = false;
			}

		}
	}
}
