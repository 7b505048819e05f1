using UnityEngine;

public class SuspensionBlue : MonoBehaviour {

	/**
	 *  Must have two references of the wheel joints below.
	 *  Wheel joints are front and rear.
	 *  You can name these in which ever way you like.
	*/

	public WheelJoint2D FWheel, RWheel;

	/**
	 *  speed = float variable that holds the speed for the moments of the power shafts of wheel joints.
	 *  jointAnchorFW = Vector2 variable that holds an anchor to the vehicle for a slot to a wheel joint.
	 *  jointAnchorRW = same as above.
	 *  jointSuspension = class variable to set for suspension of wheels.
	 *  jointMotor = class variable to set for the moments of the power shafts of wheel joints.
	*/

	private float speed;
	private Vector2 jointAnchorFW, jointAnchorRW;
	private JointSuspension2D jointSuspension, jointDamping, jointAngle;
	private JointMotor2D jointMotor;

	/// <summary>
	/// The flags mark that this script set a forward or reverse motor, so each release block
	/// zeroes it once and never cancels the other direction.
	/// </summary>
	private bool forwardMotorSet = false, reverseMotorSet = false;

	// Physic 2D joint to wheel joints
	private float dampRatioFW = 0.7f, angleFW = 120f;
	private float dampRatioRW = 0.7f, angleRW = 90f;
	
	private void Start () {

		/**
		 *  The Camera movements are required legacy inputs to work, and are in "ProjectSettings/Input.."
		 *  You may want to add any controller inputs here too.
		 *  This class is setting up the bike with suspension and lets it drive forward and reverse.
		*/

		//  assign xyz to front and rear wheel's Anchor by bike scripts static variables, FWheel & RWheel is looking up Component for wheel objects, WheelJoint2D.
		jointAnchorFW = new Vector2 (2.18f, MotorBikeBlue.yFWBlue);
		FWheel.anchor = jointAnchorFW;

		jointAnchorRW = new Vector2 ( -2.2f, MotorBikeBlue.yRWBlue);
		RWheel.anchor = jointAnchorRW;

		//  Set front wheel's damper, frequency and angle by bike scripts static variable
		jointSuspension.dampingRatio = dampRatioFW;
		jointSuspension.frequency = MotorBikeBlue.suspFreqFWBlue;
		// The front axis sits 30 degrees off the rear's 90.
		jointSuspension.angle = angleFW;
		// JointSuspension2D is a struct copied into the joint, so refilling it for the rear wheel
		// leaves the front settings as they are.
		FWheel.suspension = jointSuspension;

		//  Set rear wheel's damper, frequency and angle by bike scripts static variable
		jointSuspension.dampingRatio = dampRatioRW;
		jointSuspension.frequency = MotorBikeBlue.suspFreqRWBlue;
		jointSuspension.angle = angleRW;
		RWheel.suspension = jointSuspension;
	}
	
	private void Update () {

		//  Press Arrow Key Right or Camera Touch
		if (Input.GetKey (KeyCode.RightArrow) || PlayerCam.gasOnButton) {

			forwardMotorSet = true;
			// Latches the shared gas flag, so the release check below stays false until the
			// GetKeyUp block clears it.
			PlayerCam.gasOnButton = true;

			//  speed is by static value, refer to script, Menu Vehicle Customize
			speed = GameVehicleSettings.forwardSpeed * 12;
			//  Set jointmotor's motor speed for wheel joints
			jointMotor.motorSpeed = -speed;
			//  jointmotor's maximum motor torque is by float variable, speed...
			jointMotor.maxMotorTorque = speed;
			//   set RWheel.motor to this class's jointMotor
			RWheel.motor = jointMotor;
		}

		//  Or on Key Up Right Arrow or physical buttons ups
		if ( Input.GetKeyUp (KeyCode.RightArrow) || !PlayerCam.gasOnButton ) {

			if ( forwardMotorSet ) {
				
				forwardMotorSet = false;
				PlayerCam.gasOnButton = false;
				// So not pressed, nullify motor for joint
				jointMotor.motorSpeed = 0f;
				jointMotor.maxMotorTorque = 0f;
				RWheel.motor = jointMotor;
			}
		}

		//  Press Arrow Key Left
		if ( Input.GetKey (KeyCode.LeftArrow) || PlayerCam.brakeOnButton ) {
			
			// Left input only drives when reverse is set; otherwise reverseMotorSet stays false and
			// nothing is released.
			if ( MotorBikeMovement.reverse ) {
				reverseMotorSet = true;
				PlayerCam.brakeOnButton = true;
				speed = GameVehicleSettings.forwardSpeed * 12;
				// Reverse spins opposite to forward's negative speed; torque equals speed, e.g.
				// forwardSpeed 10 gives motorSpeed 120 at torque 120.
				jointMotor.motorSpeed = speed;
				jointMotor.maxMotorTorque = speed;
				RWheel.motor = jointMotor;
			}
		}

		//  Or on Key Up Arrow Left
		if ( Input.GetKeyUp (KeyCode.LeftArrow) || !PlayerCam.brakeOnButton ) {

			if (reverseMotorSet) {
				
				reverseMotorSet = false;
				PlayerCam.brakeOnButton = false;
				jointMotor.motorSpeed = 0f;
				jointMotor.maxMotorTorque = 0f;
				RWheel.motor = jointMotor;
			}
		}
	}
}
