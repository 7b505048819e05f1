/*
 * Drives a horizontal carousel of bike buttons. Each frame it finds the button nearest the center
 * marker, maps that button's x position to a bike type, and eases the panel toward it unless the
 * user is dragging. Start restores the last position and type and loads the money, reconciling it
 * with a base-2 text copy stored beside it. Save copies the chosen bike's static stats into shared
 * fields and writes the type, the money and the binary copy.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameVehicleSettings : MonoBehaviour {

    public RectTransform panel;
    public Button[] bttn;
    public RectTransform center;

    private float[] distance;
    private bool dragging = false;
    private int bttnDistance;
    private int minButtonNum;

    private int buttonPos = 0;
    private int buttonPosOld = 0;
    public static int bikeType = 0;
    public static int forwardSpeed;
    public static int handling;
    public static float nosOn;
    public static string systembinaryencode;
    private string systemloaded;

    public InputField moneyBox;

    // Use this for initialization
    void Start () {
        buttonPos = PlayerPrefs.GetInt ("NewPos", buttonPos);
        if (buttonPos < 0 || buttonPos > 2880)
        {
            buttonPos = 0;
        }
        buttonPosOld = buttonPos;
        distance = new float[bttn.Length];
        // Button spacing is measured between buttons 1 and 2, so at least three buttons are
        // needed. Update multiplies this spacing by the nearest button's index to get the snap
        // target.
        bttnDistance = (int)Mathf.Abs(bttn[2].GetComponent<RectTransform>().anchoredPosition.x-bttn[1].GetComponent<RectTransform>().anchoredPosition.x);
        panel.GetComponent<RectTransform>().transform.position = new Vector2(-buttonPos,0f);
        bikeType = PlayerPrefs.GetInt("BikeType", bikeType);
        if (bikeType < 0 || bikeType > 4)
        {
            bikeType = 0;
        }
        Player.money = ZPlayerPrefs.GetInt("Money", Player.money, true);
        // A negative stored amount is flipped to its absolute value.
        if (Player.money < 0)
        {
            Player.money *= -1;
        }
        systemloaded = ZPlayerPrefs.GetString("Systemloaded");
        // Runs once: copies Money from PlayerPrefs into ZPlayerPrefs together with its binary
        // copy, then sets the flag so later starts skip it.
        if (systemloaded == string.Empty) {
	    	systemloaded = "loaded";	
        	Player.money = PlayerPrefs.GetInt("Money", Player.money);
			ZPlayerPrefs.SetString("Systemloaded", systemloaded);
			systembinaryencode = Convert.ToString(Player.money, 2);
			ZPlayerPrefs.SetInt("Money", Player.money);
			ZPlayerPrefs.SetString("Systembinaryencode", systembinaryencode);
			ZPlayerPrefs.Save();
		}
		systembinaryencode = ZPlayerPrefs.GetString("Systembinaryencode");
		// The binary text wins when the two values differ. For 1500 the stored text is
		// "10111011100", which decodes back to 1500.
		int integerval = Convert.ToInt32(systembinaryencode, 2);
		if (Player.money != integerval)
		{
			Player.money = integerval;
		}
        moneyBox.text = Player.money.ToString () + " $";
    }

    void Update()
    {
        for (int i = 0; i < bttn.Length; i++)
        {
            distance[i] = Mathf.Abs(center.transform.position.x - bttn[i].transform.position.x);
        }
        // Mathf.Min returns one of the array values itself, so the exact equality below matches at
        // least one button. On a tie the last matching index is kept.
        float minDistance = Mathf.Min(distance);
        for (int a = 0; a < bttn.Length; a++)
        {
            if(minDistance == distance[a])
            {
                minButtonNum = a;
                buttonPos = (int)bttn[a].GetComponent<RectTransform>().anchoredPosition.x;
                // Type and position are written only when the nearest button changes. Positions 0,
                // 720, 1440, 2160 and 2880 map to types 0 to 4, and any other x leaves bikeType
                // unchanged.
                if(buttonPosOld != buttonPos)
                {
                    buttonPosOld = buttonPos;
                    if(buttonPos == 0)
                    {
                        bikeType = 0;
                    }
                    if (buttonPos == 720)
                    {
                        bikeType = 1;
                    }
                    if (buttonPos == 1440)
                    {
                        bikeType = 2;
                    }
                    if (buttonPos == 2160)
                    {
                        bikeType = 3;
                    }
                    if (buttonPos == 2880)
                    {
                        bikeType = 4;
                    }
                    PlayerPrefs.SetInt("BikeType", bikeType);
                    PlayerPrefs.SetInt("NewPos", buttonPos);
                }
            }
        }
        if (!dragging)
        {
            // With a spacing of 720 and nearest index 2, the target x is -1440.
            LerpToBttn(minButtonNum * -bttnDistance);
        }
    }

    void LerpToBttn(int position)
    {
        // Each frame closes the fraction deltaTime * 10 of the remaining gap, about a sixth at 60
        // fps. Mathf.Lerp clamps that fraction at 1, so the panel cannot overshoot the target.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 10f);
        Vector2 newPosition = new Vector2(newX, panel.anchoredPosition.y);

        panel.anchoredPosition = newPosition;
    }

    public void StartDrag()
    {
        // While this is true, Update still tracks the nearest button but stops snapping the panel.
        dragging = true;
    }

    public void EndDrag()
    {
        dragging = false;
    }

    public void Save()
    {
        // Only types 0 to 4 set the stats; for any other type the shared fields keep their
        // previous values.
        if (bikeType == 0) {
			forwardSpeed = MotorBikeBlack.forwardSpeedBlack;
			handling = MotorBikeBlack.handlingBlack;
			nosOn = MotorBikeBlack.nosOnBlack;
		}
		if (bikeType == 1) {
			forwardSpeed = MotorBikeBlue.forwardSpeedBlue;
			handling = MotorBikeBlue.handlingBlue;
			nosOn = MotorBikeBlue.nosOnBlue;
		}
		if (bikeType == 2) {
			forwardSpeed = MotorBikeOrange.forwardSpeedOrange;
			handling = MotorBikeOrange.handlingOrange;
			nosOn = MotorBikeOrange.nosOnOrange;
		}
		if (bikeType == 3) {
			forwardSpeed = MotorBikeRed.forwardSpeedRed;
			handling = MotorBikeRed.handlingRed;
			nosOn = MotorBikeRed.nosOnRed;
		}
		if (bikeType == 4) {
			forwardSpeed = MotorBikePurple.forwardSpeedPurple;
			handling = MotorBikePurple.handlingPurple;
			nosOn = MotorBikePurple.nosOnPurple;
		}
        PlayerPrefs.SetInt("BikeType", bikeType);
        ZPlayerPrefs.SetInt("Money", Player.money);
		// The binary copy is rewritten together with Money, so the comparison in Start finds them
		// equal on the next load.
		systembinaryencode = Convert.ToString(Player.money, 2);
		ZPlayerPrefs.SetString("Systembinaryencode", systembinaryencode);
		PlayerPrefs.Save();
		ZPlayerPrefs.Save();
    }
}
