using UnityEngine;

public class SandTime : MonoBehaviour
{
	public static bool stageComplete;
	public static int stageMoney;
	bool collected;

	    void FixedUpdate()
    {
		 transform.Rotate(0f,0f, - Time.deltaTime*30);
    }
	void OnTriggerEnter2D(Collider2D collider)
	{
		// A dead rider collects no refill or reward, and the bike's other colliders entering
		// before the destroy takes effect collect nothing more.
		if (Player.dead || collected)
		{
			return;
		}
		collected=true;
		stageComplete=true;
		PlayerCam.nosUP=true;
		PlayerCam.time=1;
		PlayerCam.nosTime=1;
		Player.stageCount++;
		// stageCount is incremented first, so the reward grows per checkpoint: 10000, then 20000,
		// and so on.
		stageMoney = 10000 * Player.stageCount;
		Player.money += stageMoney;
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
		Destroy(gameObject);
	}
	
}
