using UnityEngine;

public class WheelRotate : MonoBehaviour {

	/**
	 *  This is a script is to be attached to wheels objects.
	*/
	
	private void Update() {

		if (MotorBikeMovement.didGas) {
			// powerTime is degrees per frame; negative z spins forward, so gas and reverse
			// together cancel.
			transform.Rotate(0f, 0f, -MotorBikeMovement.powerTime);
		}

		if (MotorBikeMovement.reverse) {
			transform.Rotate(0f, 0f, MotorBikeMovement.powerTime);
		}

		if (MotorBikeMovement.brake) {
			transform.Rotate(0f, 0f, 0f);
		}
	}
}
