using UnityEngine;

public class TouchGroundRW : MonoBehaviour {

	/**
	 *  This is a script is to be attached to rear wheel vehicle.
	 *  (Wheel object should have a trigger collider for touch to the Track detection)
	*/

	public static bool touchDownRW;

	private void Start () {
		// Static fields outlive scene loads, so each Start treats the rear wheel as grounded
		// again.
		touchDownRW = true;
	}

	private void OnTriggerEnter2D(Collider2D collider) {

		// If tag is Track, Enable static bool.
		if (collider.transform.tag == "Track") {
			touchDownRW = true;
		}

		// If tag is BG, Disable static bool.
		if (collider.transform.tag != "Track") {
			
			if (collider.transform.tag == "BG") {
				touchDownRW = false;
			}
		}
	}
}
