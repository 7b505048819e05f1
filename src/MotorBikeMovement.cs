/*
 * Pushes the bike's Rigidbody2D using the selected bike's power. Start copies the forward speed
 * for bikeType 0 to 4 and leaves it unchanged for other values. Update advances powerTime and the
 * brake countdown, and FixedUpdate applies forward force while didGas is set and backward force
 * while reverse is set.
 */
using UnityEngine;

public class MotorBikeMovement : MonoBehaviour
{
	public static bool brake;
	public static bool reverse;
	public static float powerTime;
	public static bool powerTimeMax;
	public static float bikeRotate;
    public static float brakeCoolDown;
    [HideInInspector] public static bool didGas = false;

    void Start ()
	{
		if (GameVehicleSettings.bikeType == 0) {
			GameVehicleSettings.forwardSpeed = MotorBikeBlack.forwardSpeedBlack;
		}
		if (GameVehicleSettings.bikeType == 1) {
			GameVehicleSettings.forwardSpeed = MotorBikeBlue.forwardSpeedBlue;
		}
		if (GameVehicleSettings.bikeType == 2) {
			GameVehicleSettings.forwardSpeed = MotorBikeOrange.forwardSpeedOrange;
		}
		if (GameVehicleSettings.bikeType == 3) {
			GameVehicleSettings.forwardSpeed = MotorBikeRed.forwardSpeedRed;
		}
		if (GameVehicleSettings.bikeType == 4) {
			GameVehicleSettings.forwardSpeed = MotorBikePurple.forwardSpeedPurple;
		}
        didGas = false;
	}

	void Update ()
	{
        // powerTime grows 30 per second while accelerating, 15 per second in reverse, and resets
        // to 0 while braking.
        if(didGas)
            powerTime += Time.deltaTime * 30;

        if (brake) {
			powerTime = 0;
		}

		if (reverse) {
			powerTime += Time.deltaTime * 15;
		}

		// Counts down only while brakeCoolDown is in (0, 0.5]; once it drops below zero the brake
		// is released and reverse is switched on.
		if (brakeCoolDown > 0 && brakeCoolDown <= 0.5f) {
			brakeCoolDown -= Time.deltaTime;
			if (brakeCoolDown < 0) {
				brake = false;
				reverse = true;
			}
		}
	}

	void FixedUpdate ()
	{
        if (didGas)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * GameVehicleSettings.forwardSpeed);
        }

        if (brake) {
			GetComponent<Rigidbody2D> ().AddForce (Vector2.zero * 0);
		}

		if (reverse) {
			GetComponent<Rigidbody2D> ().AddForce (-Vector2.right * GameVehicleSettings.forwardSpeed);
		}
	}
}
