/*
 * On each physics step, tilts the bike by pushing the objects named "Up" and "Down", according to
 * flags from MotorBikeMovement and TouchGroundFW, with force scaled by GameVehicleSettings.
 */
using UnityEngine;


public class BikeRotate : MonoBehaviour {

	void FixedUpdate() {
		if (MotorBikeMovement.didGas) {
			GameObject wheel = GameObject.Find("Up");
			// Higher handling gives less lift: with forwardSpeed 10 and handling 30, the force is
			// 10 × 20 / 9 ≈ 22.2 upward.
			wheel.GetComponent<Rigidbody2D>().AddForce(Vector2.up * GameVehicleSettings.forwardSpeed * ((50f - GameVehicleSettings.handling) / (GameVehicleSettings.forwardSpeed - 1)));
		}
		
		if((MotorBikeMovement.brake || MotorBikeMovement.reverse) && TouchGroundFW.touchDownFW)
		{
			GameObject wheel = GameObject.Find("Down");
			wheel.GetComponent<Rigidbody2D>().AddForce(-Vector2.up * GameVehicleSettings.forwardSpeed * ((85f - GameVehicleSettings.handling) / 2 / (GameVehicleSettings.forwardSpeed + 1)));
		}
		
		if((MotorBikeMovement.brake || MotorBikeMovement.reverse) && !TouchGroundFW.touchDownFW)
		{
			GameObject wheel = GameObject.Find("Down");
			wheel.GetComponent<Rigidbody2D>().AddForce(Vector2.up * GameVehicleSettings.forwardSpeed * ((85f - GameVehicleSettings.handling) / (GameVehicleSettings.forwardSpeed + 1)));
		}
	}
}
