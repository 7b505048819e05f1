/*
 * Runs the purple bike's upgrade shop for power, handling and NOS. Start loads each level and its
 * next-tier price from ZPlayerPrefs and PlayerPrefs, normalises them and fills the UI boxes. The
 * three Buy methods each step one level up a fixed price ladder, deduct the shared Player.money
 * and refresh the boxes. Purchases live only in the statics and price fields until SaveMBPurple
 * writes them back under the same keys that Start reads.
 */
using UnityEngine;

public class MotorBikePurple : MonoBehaviour {
	
	/// <summary>
	/// Static, so every instance shares one power level; after Start it runs 50 to 100 in steps of
	/// 5.
	/// </summary>
	public static int forwardSpeedPurple = 0;
	/// <summary>
	/// Suspension values start at the level-0 figures; each handling purchase lowers them and Start
	/// restores them when handling is 0.
	/// </summary>
	public static float suspFreqFWPurple = 19.5f;
	public static float suspFreqRWPurple = 19.5f;
	public static float yFWPurple = -0.84f;
	public static float yRWPurple = -0.96f;
	/// <summary>
	/// Handling level, 0 to 25 in steps of 5; each step also shifts the four suspension statics
	/// above.
	/// </summary>
	public static int handlingPurple = 0;
	/// <summary>
	/// NOS level kept as a float, 0 to 5 in whole steps, so the == tests in BuyPurpleNOS stay
	/// exact.
	/// </summary>
	public static float nosOnPurple = 0;
	public UnityEngine.UI.InputField powerBoxPurple;
	public UnityEngine.UI.InputField HandlingBoxPurple;
	public UnityEngine.UI.InputField NOSBoxPurple;
	public UnityEngine.UI.InputField powerPriceBoxPurple;
	public UnityEngine.UI.InputField HandlingPriceBoxPurple;
	public UnityEngine.UI.InputField NOSPriceBoxPurple;

	/// <summary>
	/// An empty value read into this marker triggers the one-time copy block in Start.
	/// </summary>
	string purplesystemloaded;

	/// <summary>
	/// Next-tier prices shown in the price boxes; Start resets each one when its level is at the
	/// base value.
	/// </summary>
	int powerAmountPurple;
	int HandlingAmountPurple;
	int NOSAmountPurple;
	public UnityEngine.UI.InputField moneyBox;



	void Start ()
	{
		purplesystemloaded = ZPlayerPrefs.GetString("Purplesystemloaded");
		// With no marker stored, the three level keys are copied from PlayerPrefs into
		// ZPlayerPrefs and the marker is saved, so later runs skip this block and the ZPlayerPrefs
		// reads below find values.
		if (purplesystemloaded == string.Empty)
		{
			purplesystemloaded = "loaded";

			//make sure all variables have values
			forwardSpeedPurple = PlayerPrefs.GetInt("FSpeedPurple", forwardSpeedPurple);
			handlingPurple = PlayerPrefs.GetInt("HandlingPurple", handlingPurple);
			nosOnPurple = PlayerPrefs.GetFloat("NOSPurple", nosOnPurple);

			//save stuff to be on the safe side
			ZPlayerPrefs.SetInt("FSpeedPurple", forwardSpeedPurple);
			ZPlayerPrefs.SetInt("HandlingPurple", handlingPurple);
			ZPlayerPrefs.SetFloat("NOSPurple", nosOnPurple);

			ZPlayerPrefs.SetString("Purplesystemloaded", purplesystemloaded);
			ZPlayerPrefs.Save();
		}
		// Each read passes the current value as the default, so a missing key keeps the field's
		// value instead of zeroing it.
		forwardSpeedPurple = ZPlayerPrefs.GetInt("FSpeedPurple", forwardSpeedPurple, true);
		powerAmountPurple = PlayerPrefs.GetInt("PricePowerAmountPurple", powerAmountPurple);

		handlingPurple = ZPlayerPrefs.GetInt("HandlingPurple", handlingPurple, true);
		HandlingAmountPurple = PlayerPrefs.GetInt("PriceHandlingAmountPurple", HandlingAmountPurple);

		suspFreqFWPurple = PlayerPrefs.GetFloat("SuspFreqFWPurple", suspFreqFWPurple);
		suspFreqRWPurple = PlayerPrefs.GetFloat("SuspFreqRWPurple", suspFreqRWPurple);
		yFWPurple = PlayerPrefs.GetFloat("YFWPurple", yFWPurple);
		yRWPurple = PlayerPrefs.GetFloat("YRWPurple", yRWPurple);
		nosOnPurple = ZPlayerPrefs.GetFloat("NOSPurple", nosOnPurple, true);
		NOSAmountPurple = PlayerPrefs.GetInt("PriceNOSAmountPurple", NOSAmountPurple);
		// A fresh save reads 0, and no Buy branch matches 0 HP because they test exact tiers, so
		// the level is raised to 50 with the first price of 10000.
		if(forwardSpeedPurple <= 50)
		{
			forwardSpeedPurple = 50;
			powerAmountPurple = 10000;
		}
		// Handling at or below 0 also restores the level-0 suspension figures, so stored
		// suspension values cannot disagree with the level.
		if(handlingPurple <= 0)
		{
			handlingPurple = 0;
			suspFreqFWPurple = 19.5f;
			suspFreqRWPurple = 19.5f;
			yFWPurple = -0.84f;
			yRWPurple = -0.96f;
			HandlingAmountPurple = 100000;
		}
		if (nosOnPurple <= 0)
		{
			nosOnPurple = 0;
			NOSAmountPurple = 100000;
		}
		powerBoxPurple.text = forwardSpeedPurple.ToString() + " HP";
		powerPriceBoxPurple.text = powerAmountPurple.ToString() + " $";
		
		HandlingBoxPurple.text = handlingPurple.ToString();
		HandlingPriceBoxPurple.text = HandlingAmountPurple.ToString() + " $";
		
		NOSBoxPurple.text = nosOnPurple.ToString() + "s";
		NOSPriceBoxPurple.text = NOSAmountPurple.ToString() + " $";

		//MAXES
		if (forwardSpeedPurple >= 100){
			forwardSpeedPurple = 100;
			powerPriceBoxPurple.text = "";}
		if (handlingPurple >= 25){
			handlingPurple = 25;
			suspFreqFWPurple = 12;
			suspFreqRWPurple = 12;
			yFWPurple = -0.89f;
			yRWPurple = -1.08f;
			HandlingPriceBoxPurple.text = string.Empty;}
		if (nosOnPurple >= 5){
			nosOnPurple = 5;
			NOSPriceBoxPurple.text = "";}
	}
	/// <summary>
	/// Adds 5 HP per tier. The outer check uses the cheapest price as a quick filter; each branch
	/// then needs the exact price for the current level: 10000, 30000, 75000, 125000, 200000,
	/// 300000, 425000, 575000, 750000, 1000000, or 3490000 from 50 to 100. A level off the 5-step
	/// grid, or too little money, matches no branch and changes nothing.
	/// </summary>
	public void BuyPurplePower() 
	{
		if (forwardSpeedPurple < 100 && Player.money >= 10000) 
		{
			if  (forwardSpeedPurple == 50 && Player.money >= 10000)
			{
				// Each branch pays the current price and then shows the next one; for example, at
				// 55 HP with 40000, money drops to 10000, the box shows 75000 $ and the level
				// becomes 60.
				Player.money = Player.money - 10000;
				powerAmountPurple = 30000;
				powerPriceBoxPurple.text = powerAmountPurple.ToString() + " $";
				
				forwardSpeedPurple = forwardSpeedPurple + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxPurple.text = forwardSpeedPurple.ToString() + " HP";
			}
			else if  (forwardSpeedPurple == 55 && Player.money >= 30000)
			{
				Player.money = Player.money - 30000;
				powerAmountPurple = 75000;
				powerPriceBoxPurple.text = powerAmountPurple.ToString() + " $";
				
				forwardSpeedPurple = forwardSpeedPurple + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxPurple.text = forwardSpeedPurple.ToString() + " HP";
			}
			else if  (forwardSpeedPurple == 60 && Player.money >= 75000)
			{
				Player.money = Player.money - 75000;
				powerAmountPurple = 125000;
				powerPriceBoxPurple.text = powerAmountPurple.ToString() + " $";
				
				forwardSpeedPurple = forwardSpeedPurple + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxPurple.text = forwardSpeedPurple.ToString() + " HP";
			}
			else if  (forwardSpeedPurple == 65 && Player.money >= 125000)
			{
				Player.money = Player.money - 125000;
				powerAmountPurple = 200000;
				powerPriceBoxPurple.text = powerAmountPurple.ToString() + " $";
				
				forwardSpeedPurple = forwardSpeedPurple + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxPurple.text = forwardSpeedPurple.ToString() + " HP";
			}
			else if  (forwardSpeedPurple == 70 && Player.money >= 200000)
			{
				Player.money = Player.money - 200000;
				powerAmountPurple = 300000;
				powerPriceBoxPurple.text = powerAmountPurple.ToString() + " $";
				
				forwardSpeedPurple = forwardSpeedPurple + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxPurple.text = forwardSpeedPurple.ToString() + " HP";
			}
			else if  (forwardSpeedPurple == 75 && Player.money >= 300000)
			{
				Player.money = Player.money - 300000;
				powerAmountPurple = 425000;
				powerPriceBoxPurple.text = powerAmountPurple.ToString() + " $";
				
				forwardSpeedPurple = forwardSpeedPurple + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxPurple.text = forwardSpeedPurple.ToString() + " HP";
			}
			else if  (forwardSpeedPurple == 80 && Player.money >= 425000)
			{
				Player.money = Player.money - 425000;
				powerAmountPurple = 575000;
				powerPriceBoxPurple.text = powerAmountPurple.ToString() + " $";
				
				forwardSpeedPurple = forwardSpeedPurple + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxPurple.text = forwardSpeedPurple.ToString() + " HP";
			}
			else if  (forwardSpeedPurple == 85 && Player.money >= 575000)
			{
				Player.money = Player.money - 575000;
				powerAmountPurple = 750000;
				powerPriceBoxPurple.text = powerAmountPurple.ToString() + " $";
				
				forwardSpeedPurple = forwardSpeedPurple + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxPurple.text = forwardSpeedPurple.ToString() + " HP";
			}
			else if  (forwardSpeedPurple == 90 && Player.money >= 750000)
			{
				Player.money = Player.money - 750000;
				powerAmountPurple = 1000000;
				powerPriceBoxPurple.text = powerAmountPurple.ToString() + " $";
				
				forwardSpeedPurple = forwardSpeedPurple + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxPurple.text = forwardSpeedPurple.ToString() + " HP";
			}
			else if  (forwardSpeedPurple == 95 && Player.money >= 1000000)
			{
				Player.money = Player.money - 1000000;
				// The last tier has no next price, so the box is blanked and powerAmountPurple
				// keeps 1000000.
				powerPriceBoxPurple.text = string.Empty;
				
				forwardSpeedPurple = forwardSpeedPurple + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxPurple.text = forwardSpeedPurple.ToString() + " HP";
			}
		}
	}
	/// <summary>
	/// Handling has five tiers priced 100000, 250000, 500000, 700000 and 1000000. Each tier lowers
	/// both frequencies by 1.5 and the y values by 0.010 and 0.024. From level 0 the first purchase
	/// gives 18, 18, -0.85 and -0.984.
	/// </summary>
	public void BuyPurpleHandling() 
	{
		if (handlingPurple < 25 && Player.money >= 100000) 
		{
			if  (handlingPurple == 0 && Player.money >= 100000)
			{
				Player.money = Player.money - 100000;
				HandlingAmountPurple = 250000;
				HandlingPriceBoxPurple.text = HandlingAmountPurple.ToString() + " $";
				
				handlingPurple = handlingPurple + 5;
				suspFreqFWPurple = suspFreqFWPurple - 1.5f;
				suspFreqRWPurple = suspFreqRWPurple - 1.5f;
				yFWPurple = yFWPurple - 0.010f;
				yRWPurple = yRWPurple - 0.024f;


				moneyBox.text = Player.money.ToString() + " $";
				HandlingBoxPurple.text = handlingPurple.ToString();
			}
			else if  (handlingPurple == 5 && Player.money >= 250000)
			{
				Player.money = Player.money - 250000;
				HandlingAmountPurple = 500000;
				HandlingPriceBoxPurple.text = HandlingAmountPurple.ToString() + " $";
				
				handlingPurple = handlingPurple + 5;
				suspFreqFWPurple = suspFreqFWPurple - 1.5f;
				suspFreqRWPurple = suspFreqRWPurple - 1.5f;
				yFWPurple = yFWPurple - 0.010f;
				yRWPurple = yRWPurple - 0.024f;
				
				
				moneyBox.text = Player.money.ToString() + " $";
				HandlingBoxPurple.text = handlingPurple.ToString();
			}
			else if  (handlingPurple == 10 && Player.money >= 500000)
			{
				Player.money = Player.money - 500000;
				HandlingAmountPurple = 700000;
				HandlingPriceBoxPurple.text = HandlingAmountPurple.ToString() + " $";
				
				handlingPurple = handlingPurple + 5;
				suspFreqFWPurple = suspFreqFWPurple - 1.5f;
				suspFreqRWPurple = suspFreqRWPurple - 1.5f;
				yFWPurple = yFWPurple - 0.010f;
				yRWPurple = yRWPurple - 0.024f;
				
				moneyBox.text = Player.money.ToString() + " $";
				HandlingBoxPurple.text = handlingPurple.ToString();
			}
			else if  (handlingPurple == 15 && Player.money >= 700000)
			{
				Player.money = Player.money - 700000;
				HandlingAmountPurple = 1000000;
				HandlingPriceBoxPurple.text = HandlingAmountPurple.ToString() + " $";
				
				handlingPurple = handlingPurple + 5;
				suspFreqFWPurple = suspFreqFWPurple - 1.5f;
				suspFreqRWPurple = suspFreqRWPurple - 1.5f;
				yFWPurple = yFWPurple - 0.010f;
				yRWPurple = yRWPurple - 0.024f;
				
				moneyBox.text = Player.money.ToString() + " $";
				HandlingBoxPurple.text = handlingPurple.ToString();
			}
			else if  (handlingPurple == 20 && Player.money >= 1000000)
			{
				Player.money = Player.money - 1000000;
				HandlingPriceBoxPurple.text = string.Empty;
				
				handlingPurple = handlingPurple + 5;
				suspFreqFWPurple = suspFreqFWPurple - 1.5f;
				suspFreqRWPurple = suspFreqRWPurple - 1.5f;
				yFWPurple = yFWPurple - 0.010f;
				yRWPurple = yRWPurple - 0.024f;
				
				moneyBox.text = Player.money.ToString() + " $";
				HandlingBoxPurple.text = handlingPurple.ToString();
			}
		}
	}
	/// <summary>
	/// NOS reuses the handling prices but moves the level by 1 up to 5; for example, at level 2
	/// with 600000, 500000 is paid, the next price becomes 700000 and the box shows "3 s".
	/// </summary>
	public void BuyPurpleNOS() 
	{
		if (nosOnPurple < 5 && Player.money >= 100000) 
		{
			if  (nosOnPurple == 0 && Player.money >= 100000)
			{
				Player.money = Player.money - 100000;
				NOSAmountPurple = 250000;
				NOSPriceBoxPurple.text = NOSAmountPurple.ToString() + " $";
				nosOnPurple = nosOnPurple + 1;

				moneyBox.text = Player.money.ToString() + " $";
				NOSBoxPurple.text = nosOnPurple.ToString() + " s";
			}
			else if  (nosOnPurple == 1 && Player.money >= 250000)
			{
				Player.money = Player.money - 250000;
				NOSAmountPurple = 500000;
				NOSPriceBoxPurple.text = NOSAmountPurple.ToString() + " $";
				nosOnPurple = nosOnPurple + 1;

				moneyBox.text = Player.money.ToString() + " $";
				NOSBoxPurple.text = nosOnPurple.ToString() + " s";
			}
			else if  (nosOnPurple == 2 && Player.money >= 500000)
			{
				Player.money = Player.money - 500000;
				NOSAmountPurple = 700000;
				NOSPriceBoxPurple.text = NOSAmountPurple.ToString() + " $";
				nosOnPurple = nosOnPurple + 1;

				moneyBox.text = Player.money.ToString() + " $";
				NOSBoxPurple.text = nosOnPurple.ToString() + " s";
			}
			else if  (nosOnPurple == 3 && Player.money >= 700000)
			{
				Player.money = Player.money - 700000;
				NOSAmountPurple = 1000000;
				NOSPriceBoxPurple.text = NOSAmountPurple.ToString() + " $";
				nosOnPurple = nosOnPurple + 1;

				moneyBox.text = Player.money.ToString() + " $";
				NOSBoxPurple.text = nosOnPurple.ToString() + " s";
			}
			else if  (nosOnPurple == 4 && Player.money >= 1000000)
			{
				Player.money = Player.money - 1000000;
				NOSPriceBoxPurple.text = "";
				nosOnPurple = nosOnPurple + 1;

				moneyBox.text = Player.money.ToString() + " $";
				NOSBoxPurple.text = nosOnPurple.ToString() + " s";
			}
		}
	}
	/// <summary>
	/// Each key is written through the same class Start reads it from: levels through ZPlayerPrefs,
	/// and suspension values and prices through PlayerPrefs. Player.money is not stored here.
	/// </summary>
	public void SaveMBPurple()
	{
		ZPlayerPrefs.SetInt("FSpeedPurple", forwardSpeedPurple);
		ZPlayerPrefs.SetInt("HandlingPurple", handlingPurple);
		
		PlayerPrefs.SetFloat("SuspFreqFWPurple", suspFreqFWPurple);
		PlayerPrefs.SetFloat("SuspFreqRWPurple", suspFreqRWPurple);
		PlayerPrefs.SetFloat("YFWPurple", yFWPurple);
		PlayerPrefs.SetFloat("YRWPurple", yRWPurple);
		ZPlayerPrefs.SetFloat("NOSPurple", nosOnPurple);
		
		PlayerPrefs.SetInt("PricePowerAmountPurple", powerAmountPurple);
		PlayerPrefs.SetInt("PriceHandlingAmountPurple", HandlingAmountPurple);
		PlayerPrefs.SetInt("PriceNOSAmountPurple", NOSAmountPurple);
		PlayerPrefs.Save();
		ZPlayerPrefs.Save();
	}
}
