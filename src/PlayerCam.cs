/*
 * Runs the race scene for the chosen bike. Start copies that bike's nitro budget, spawns its
 * prefab and records the camera's horizontal offset from the object tagged Player. Each frame,
 * Update drains the stage timer, burns nitro, shapes the engine audio, reads the arrow and N keys
 * and moves the camera after the player. The button methods repeat the keyboard handlers and write
 * the same static MotorBikeMovement flags. SandTime refills the static timer and nitro values and
 * sets nosUP so the nitro bar is redrawn once.
 */
using UnityEngine;

public class PlayerCam : MonoBehaviour
{
	/// <summary>
	/// time and nosTime are bar fractions that fall from 1 toward 0, and stageTimer counts seconds
	/// down once a stage is complete; all three are reset in Start.
	/// </summary>
	public static float time=1,nosTime=1,stageTimer=3;

	public GameObject NOSButton;

	public Transform Stop;
	public Transform MCamera;

	public GameObject MotorBikeBlackPrefab;
	public GameObject MotorBikeBluePrefab;
	public GameObject MotorBikeOrangePrefab;
	public GameObject MotorBikeRedPrefab;
	public GameObject MotorBikePurplePrefab;
	/// <summary>
	/// Only the field matching bikeType is assigned in Start; the others keep whatever they held
	/// before.
	/// </summary>
	public static GameObject MotorBikeBlackGO;
	public static GameObject MotorBikeBlueGO;
	public static GameObject MotorBikeOrangeGO;
	public static GameObject MotorBikeRedGO;
	public static GameObject MotorBikePurpleGO;

    private Transform player;
    /// <summary>
    /// Set once in Start, so the camera keeps the same horizontal distance from the player for the
    /// whole run.
    /// </summary>
    private float offsetX;

	public UnityEngine.UI.InputField moneyField;

	public AudioSource motorBikeIdle;
	public AudioSource motorBikeGas;
	public AudioSource motorBikeGasFull;
	public AudioSource nitrousOxide;
	public AudioSource playerHit;
	public static bool groundHit;
	/// <summary>
	/// Latches after the first ground hit so playerHit plays only once per run.
	/// </summary>
	private bool playHit;

	private bool nosActive;
	public static float camPosX;
	public static float camMaxPosX;

	public UnityEngine.UI.Image Timer;
	public UnityEngine.UI.Image NOS;
	/// <summary>
	/// At 0.02 per second a full timer empties in 50 seconds of play.
	/// </summary>
	private float decreaseAmountTime;
	/// <summary>
	/// Set to 1/nosOn so the bar empties just as the nitro seconds run out; with nosOn 4 it falls
	/// 0.25 per second.
	/// </summary>
	private float decreaseAmountNOS;
	public static bool timeUP, nosUP;

	//buttons
	public static bool gasOnButton, gasOffButton, brakeOnButton, brakeOffButton;
	/// <summary>
	/// True once the rising gas loop has been swapped for the full-throttle loop; every release
	/// path clears it.
	/// </summary>
	private bool gasFull;
	private bool soundOff;
	
    // Start is called before the first frame update
    void Start()
    {
		// Only bikeType values 0 to 4 set nosOn; any other value leaves it unchanged.
		if(GameVehicleSettings.bikeType==0)
			GameVehicleSettings.nosOn=MotorBikeBlack.nosOnBlack;
		if(GameVehicleSettings.bikeType==1)
			GameVehicleSettings.nosOn=MotorBikeBlue.nosOnBlue;
		if(GameVehicleSettings.bikeType==2)
			GameVehicleSettings.nosOn=MotorBikeOrange.nosOnOrange;
		if(GameVehicleSettings.bikeType==3)
			GameVehicleSettings.nosOn=MotorBikeRed.nosOnRed;
		if(GameVehicleSettings.bikeType==4)
			GameVehicleSettings.nosOn=MotorBikePurple.nosOnPurple;

		nosActive=false;
		camMaxPosX=0;
		decreaseAmountTime = 0.02f;
		// Float division by zero gives infinity rather than throwing, and the NOS button is hidden
		// below in that case.
		decreaseAmountNOS = 1f/GameVehicleSettings.nosOn;
		time=1;
		nosTime=1;
		timeUP=false;
		groundHit=false;
		playHit=false;
		stageTimer=3;
		if(GameVehicleSettings.nosOn<=0)
			NOSButton.SetActive(false);
		if(GameVehicleSettings.nosOn>0)
			NOSButton.SetActive(true);
		if(GameVehicleSettings.bikeType==0)
			MotorBikeBlackGO = Instantiate(MotorBikeBlackPrefab, new Vector3(0, 3.02f,-2.5f),Quaternion.identity);
		if(GameVehicleSettings.bikeType==1)
			MotorBikeBlueGO = Instantiate(MotorBikeBluePrefab, new Vector3(0, 3.02f,-2.5f),Quaternion.identity);
		if(GameVehicleSettings.bikeType==2)
			MotorBikeOrangeGO = Instantiate(MotorBikeOrangePrefab, new Vector3(0, 3.02f,-2.5f),Quaternion.identity);
		if(GameVehicleSettings.bikeType==3)
			MotorBikeRedGO = Instantiate(MotorBikeRedPrefab, new Vector3(0, 3.02f,-2.5f),Quaternion.identity);
		if(GameVehicleSettings.bikeType==4)
			MotorBikePurpleGO = Instantiate(MotorBikePurplePrefab, new Vector3(0, 3.02f,-2.5f),Quaternion.identity);

        // If no object is tagged Player, the null result makes the .transform access throw.
        player = GameObject.FindGameObjectWithTag("Player").transform;

        // Pembeda jarak kamera dengan player dalam sumbu x
        offsetX = transform.position.x - player.position.x;
		motorBikeIdle.Play();
    }

    // Update is called once per frame
    void Update()
    {
		if (!Player.dead && !Player.finish)
		{
			// After 10 seconds of play, time is 1 - 10 × 0.02 = 0.8.
			time -= (decreaseAmountTime) * Time.deltaTime;
			Timer.fillAmount = time;
			// Image.fillAmount is clamped to 0..1, so this test also catches time going below
			// zero; timeUP keeps GameOver to a single call.
			if (Timer.fillAmount <= 0 && !timeUP)
			{
				timeUP = true;
				Player.Instance.GameOver();
			}
		}

		if (groundHit && !playHit)
        {
			playHit=true;
			playerHit.Play();
        }
			
		// stageTimer only decreases here and is reset to 3 only in Start.
		if(SandTime.stageComplete)
			{
			 stageTimer -= Time.deltaTime;
			}

        // The drain block below redraws the bar only while nitro is active, so a refill made by
        // SandTime needs this one-time repaint.
        if (nosUP)
        {
			nosUP = false;
            NOS.fillAmount = nosTime;
        }

        if (!Player.dead && nosActive)
		{
            // nosOn counts the remaining seconds and nosTime the bar fraction, and both fall
            // together; at zero, NosOff restores base speed.
            GameVehicleSettings.nosOn -= Time.deltaTime;
            nosTime -= decreaseAmountNOS*Time.deltaTime;
            NOS.fillAmount = nosTime;
            if (GameVehicleSettings.nosOn <= 0)
			{
				NosOff();
			}
		}
		if (!Player.dead && !Player.finish)
		{
			if (MotorBikeMovement.didGas || MotorBikeMovement.reverse)
			{
				// These steps are per frame, not scaled by deltaTime. Pitch climbs from 0.6 to
				// 0.85 in 250 frames, and then the loops swap once.
				motorBikeGas.volume += 0.005f;
				motorBikeGas.pitch += 0.001f;
				if (motorBikeGas.pitch >= 0.85f && !gasFull)
                {
					gasFull = true;
					motorBikeGas.Stop();
					motorBikeGasFull.Play();
				}
				// After the swap, the gas pitch is held at 0.85 and the full loop rises from 0.8
				// to its cap of 1 in 80 frames.
				if (motorBikeGas.pitch >= 0.85f)
				{
					motorBikeGas.pitch = 0.85f;
					motorBikeGasFull.pitch += 0.0025f;
					if (motorBikeGasFull.pitch > 1f)
                    {
						motorBikeGasFull.pitch = 1f;
					}
				}
			}
		}

		// Ignored while paused (timeScale not 1), while reversing or while the brake is held.
		if (Input.GetKeyDown(KeyCode.RightArrow)  && !Player.dead && !Player.finish && Time.timeScale==1 && !MotorBikeMovement.reverse && !brakeOnButton)
		{
			MotorBikeMovement.brake = false;
			MotorBikeMovement.reverse = false;

			motorBikeIdle.Stop();
			motorBikeGas.Play();
			MotorBikeMovement.didGas = true;
		}
		// Resets power, rotation and audio to the idle defaults, the same as GasOff.
		if (Input.GetKeyUp(KeyCode.RightArrow) && Time.timeScale==1 && !MotorBikeMovement.reverse && !brakeOnButton)
		{
			MotorBikeMovement.powerTime = 0;
			MotorBikeMovement.bikeRotate = 0;
			MotorBikeMovement.powerTimeMax = false;
			MotorBikeMovement.didGas = false;
			MotorBikeMovement.reverse = false;
			motorBikeGas.volume = 0.6f;
			motorBikeGas.pitch = 0.6f;
			motorBikeGasFull.pitch = 0.8f;
			motorBikeGas.Stop();
			motorBikeGasFull.Stop();
			motorBikeIdle.Play();
			gasFull = false;
		}
		// brakeOnButton is shared with the touch brake, so holding it blocks gas from both inputs.
		if (Input.GetKeyDown(KeyCode.LeftArrow)  && !Player.dead && !Player.finish && Time.timeScale==1 && !MotorBikeMovement.reverse)
		{
			brakeOnButton=true;
			MotorBikeMovement.didGas = false;
			MotorBikeMovement.brake = true;
			MotorBikeMovement.brakeCoolDown=.5f;
		}
		// Re-arming the cooldown at 1 means the gas sound restarts only after it next drops below
		// zero.
		if(MotorBikeMovement.reverse && MotorBikeMovement.brakeCoolDown<0)
		{
			MotorBikeMovement.brakeCoolDown=1f;
			motorBikeIdle.Stop();
			motorBikeGas.Play();
		}
		// No dead or finish check here, so releasing the key always clears the brake and reverse
		// state.
		if (Input.GetKeyUp(KeyCode.LeftArrow))
		{
			brakeOnButton=false;
			MotorBikeMovement.brakeCoolDown=0;
			MotorBikeMovement.powerTime = 0;
			MotorBikeMovement.brake = false;
			MotorBikeMovement.reverse = false;
			motorBikeGas.volume = 0.6f;
			motorBikeGas.pitch = 0.6f;
			motorBikeGasFull.pitch = 0.8f;
			motorBikeGas.Stop();
			motorBikeGasFull.Stop();
			motorBikeIdle.Play();
			gasFull = false;
		}

		// Adds 50 to the speed, and release sets the speed back to the bike's base value instead
		// of subtracting the 50.
		if (Input.GetKeyDown(KeyCode.N) && !Player.dead && !Player.finish && Time.timeScale==1 && GameVehicleSettings.nosOn>0)
		{
			nitrousOxide.Play();
			nosActive = true;
			GameVehicleSettings.forwardSpeed += 50;
		}
		if (Input.GetKeyUp(KeyCode.N))
		{
			nitrousOxide.Stop();
			nosActive = false;
			if(GameVehicleSettings.bikeType==0)
				GameVehicleSettings.forwardSpeed = MotorBikeBlack.forwardSpeedBlack;
			if(GameVehicleSettings.bikeType==1)
				GameVehicleSettings.forwardSpeed = MotorBikeBlue.forwardSpeedBlue;
			if(GameVehicleSettings.bikeType==2)
				GameVehicleSettings.forwardSpeed = MotorBikeOrange.forwardSpeedOrange;
			if(GameVehicleSettings.bikeType==3)
				GameVehicleSettings.forwardSpeed = MotorBikeRed.forwardSpeedRed;
			if(GameVehicleSettings.bikeType==4)
				GameVehicleSettings.forwardSpeed = MotorBikePurple.forwardSpeedPurple;
		}

		// Returning early freezes the camera and skips the finish and quit audio block below.
		if (Player.dead)
		{
			motorBikeGas.Stop();
			motorBikeGasFull.Stop();
			nitrousOxide.Stop();
			return;
		}
		
		
        if (player != null)
        {
            Vector3 pos = transform.position;
            // update posisi 
            pos.x = player.position.x + offsetX;
            pos.y = player.position.y+.5f; // agar posisi kamera lebih ke atas
            transform.position = pos;
			// camPosX holds the current camera x, and camMaxPosX keeps the furthest x reached this
			// run.
			camPosX=pos.x;
			// camMaxPosX only increases, so it records the farthest x the camera has reached.
			if(camPosX>camMaxPosX)
				camMaxPosX=camPosX;
			// Stop is detached when the camera falls more than 11 behind its farthest x (max 40,
			// camera at 28) or when the player is near the start. It is reattached 5 units behind
			// the camera once the camera is back within 11 of its farthest x and the player is
			// past x 11.
			if(camPosX<camMaxPosX-11 || player.position.x<2.5f)
				Stop.parent=null;
			if( pos.x>camMaxPosX-11 )
				{		
					if(player.position.x>11)
					{
						Stop.transform.parent = MCamera.transform; 
     					Stop.transform.position = new Vector3(pos.x-5, pos.y, 0.0f); 
					}
				}		
        }
		if(Player.finish || Player.quit)
		{
			// soundOff makes this reset run once per finish or quit, and the check below clears it
			// when play resumes.
			if(!soundOff)
			{
			soundOff=true;
			MotorBikeMovement.didGas = false;
			MotorBikeMovement.brake = false;
			motorBikeGas.Stop();
			motorBikeGasFull.Stop();
			nitrousOxide.Stop();
			motorBikeIdle.Play();
			}
		}
		if(!Player.quit && !Player.finish && soundOff)
			soundOff=false;	
    }

	private void FixedUpdate()
	{
		// Redraws the money text at the physics rate.
		moneyField.text = Player.money.ToString() + " $";
	}

	/// <summary>
	/// Touch version of the right-arrow press, with the same guards, and it also raises
	/// gasOnButton.
	/// </summary>
	public void GasOn()
    {
        if (!Player.dead && !Player.finish && Time.timeScale == 1 && !MotorBikeMovement.reverse && !brakeOnButton)
        {
			gasOnButton = true;
			MotorBikeMovement.brake = false;
			MotorBikeMovement.reverse = false;

			motorBikeIdle.Stop();
			motorBikeGas.Play();
			MotorBikeMovement.didGas = true;
        }
    }

	  	/// <summary>
	  	/// Touch version of the right-arrow release, blocked while reversing or braking.
	  	/// </summary>
	  	public void GasOff()
    {
        if (Time.timeScale == 1 && !MotorBikeMovement.reverse && !brakeOnButton)
        {
			gasOnButton = false;
			MotorBikeMovement.powerTime = 0;
			MotorBikeMovement.bikeRotate = 0;
			MotorBikeMovement.powerTimeMax = false;
			MotorBikeMovement.didGas = false;
			MotorBikeMovement.reverse = false;
			motorBikeGas.volume = 0.6f;
			motorBikeGas.pitch = 0.6f;
			motorBikeGasFull.pitch = 0.8f;
			motorBikeGas.Stop();
			motorBikeGasFull.Stop();
			motorBikeIdle.Play();
			gasFull = false;
        }
    }

	public void BrakeOn()
    {
        if (!Player.dead && !Player.finish && Time.timeScale == 1 && !MotorBikeMovement.reverse)
        {
			brakeOnButton = true;
			MotorBikeMovement.didGas = false;
			MotorBikeMovement.brake = true;
			MotorBikeMovement.brakeCoolDown = .5f;
        }
    }

	/// <summary>
	/// Runs without conditions, so lifting the brake button always restores idle audio and clears
	/// the brake flags.
	/// </summary>
	public void BrakeOff()
    {
		brakeOnButton = false;
		MotorBikeMovement.brakeCoolDown = 0;
		MotorBikeMovement.powerTime = 0;
		MotorBikeMovement.brake = false;
		MotorBikeMovement.reverse = false;
		motorBikeGas.volume = 0.6f;
		motorBikeGas.pitch = 0.6f;
		motorBikeGasFull.pitch = 0.8f;
		motorBikeGas.Stop();
		motorBikeGasFull.Stop();
		motorBikeIdle.Play();
		gasFull = false;
	}

	/// <summary>
	/// With no nitro left, it only stops the nitro sound.
	/// </summary>
	public void NosOn()
    {
        if (!Player.dead && !Player.finish && Time.timeScale == 1 && GameVehicleSettings.nosOn > 0)
        {
			nitrousOxide.Play();
			nosActive = true;
			GameVehicleSettings.forwardSpeed += 50;
		}
		if (GameVehicleSettings.nosOn <= 0)
		{
			nitrousOxide.Stop();
		}
    }

	/// <summary>
	/// Also called from Update when the nitro seconds run out; only bikeType 0 to 4 restore a base
	/// speed.
	/// </summary>
	public void NosOff()
    {
		nitrousOxide.Stop();
		nosActive = false;
		if (GameVehicleSettings.bikeType == 0)
			GameVehicleSettings.forwardSpeed = MotorBikeBlack.forwardSpeedBlack;
		if (GameVehicleSettings.bikeType == 1)
			GameVehicleSettings.forwardSpeed = MotorBikeBlue.forwardSpeedBlue;
		if (GameVehicleSettings.bikeType == 2)
			GameVehicleSettings.forwardSpeed = MotorBikeOrange.forwardSpeedOrange;
		if (GameVehicleSettings.bikeType == 3)
			GameVehicleSettings.forwardSpeed = MotorBikeRed.forwardSpeedRed;
		if (GameVehicleSettings.bikeType == 4)
			GameVehicleSettings.forwardSpeed = MotorBikePurple.forwardSpeedPurple;
	}
}
