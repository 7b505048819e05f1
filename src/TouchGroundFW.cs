using UnityEngine;

public class TouchGroundFW : MonoBehaviour {

	/**
	 *  This is a script is to be attached to front wheel vehicle.
	 *  (Wheel object should have a trigger collider for touch to the Track detection)
	*/

	public static bool touchDownFW;

	private void Start () {
		// Static fields outlive scene loads, so each Start treats the front wheel as grounded
		// again.
		touchDownFW = true;
	}
	
	/// <summary>
	/// Entering Track sets the shared static flag, BG clears it, other tags leave it; leaving a
	/// trigger changes nothing.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider) {

		// If tag is Track, Enable static bool.
		if (collider.transform.tag == "Track") {
			touchDownFW = true;
		}

		// If tag is BG, Disable static bool.
		if (collider.transform.tag != "Track") {

			if (collider.transform.tag == "BG") {
				touchDownFW = false;
			}
		}
	}
}
