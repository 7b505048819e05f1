/*
 * Each frame, fires the DirtFly trigger while the gas and ground-contact flags are both set,
 * otherwise replays DirtStop.
 */
using UnityEngine; 

public class Dirt : MonoBehaviour {

	public Animator animator;

	void Start () { 
			animator = GetComponent<Animator>();
			}

	void Update () {
		if (MotorBikeMovement.didGas && TouchGroundRW.touchDownRW) {
			animator.SetTrigger ("DirtFly");
		}
		
		if (!MotorBikeMovement.didGas || !TouchGroundRW.touchDownRW) {
			
			// Layer -1 and time 0 restart DirtStop from its beginning on every frame this branch
			// runs.
			animator.Play("DirtStop", -1,0.0f);
		}
	
	}
}
