/*
 * Runs the red bike's upgrade shop, with the same structure, prices and keys (suffixed Red) as the
 * purple one. Start reads the stored levels and next-tier prices, lifts base-level values to their
 * starting figures and shows them in the InputFields. BuyRedPower, BuyRedHandling and BuyRedNOS
 * each raise one level by a tier, taking the tier price from the shared Player.money. SaveMBRed
 * must be called for the changes to outlive the next Start, which reloads the statics from
 * storage.
 */
using UnityEngine;

public class MotorBikeRed : MonoBehaviour {
	
	/// <summary>
	/// Static power level, shared across instances; after Start it lies between 50 and 100 in steps
	/// of 5.
	/// </summary>
	public static int forwardSpeedRed = 0;
	public static float suspFreqFWRed = 19.5f;
	public static float suspFreqRWRed = 19.5f;
	public static float yFWRed = -0.84f;
	public static float yRWRed = -0.96f;
	/// <summary>
	/// Handling level in steps of 5 up to 25; it moves together with the four suspension values
	/// above it.
	/// </summary>
	public static int handlingRed = 0;
	/// <summary>
	/// NOS level in whole steps from 0 to 5, stored as a float but compared with == in BuyRedNOS.
	/// </summary>
	public static float nosOnRed = 0;
	public UnityEngine.UI.InputField powerBoxRed;
	public UnityEngine.UI.InputField HandlingBoxRed;
	public UnityEngine.UI.InputField NOSBoxRed;
	public UnityEngine.UI.InputField powerPriceBoxRed;
	public UnityEngine.UI.InputField HandlingPriceBoxRed;
	public UnityEngine.UI.InputField NOSPriceBoxRed;
	
	/// <summary>
	/// Marker that gates the one-time migration block in Start.
	/// </summary>
	string redsystemloaded;
	
	/// <summary>
	/// Prices of the next tier, reset by Start whenever the matching level is at its base.
	/// </summary>
	int powerAmountRed;
	int HandlingAmountRed;
	int NOSAmountRed;
	public UnityEngine.UI.InputField moneyBox;
	
	
	
	void Start ()
	{
		redsystemloaded = ZPlayerPrefs.GetString("Redsystemloaded");
		// When the marker reads back empty, the level keys are copied from PlayerPrefs into
		// ZPlayerPrefs and the marker is written, so this block runs only until that marker is
		// saved.
		if (redsystemloaded == string.Empty)
		{
			redsystemloaded = "loaded";
			
			//make sure all variables have values
			forwardSpeedRed = PlayerPrefs.GetInt("FSpeedRed", forwardSpeedRed);
			handlingRed = PlayerPrefs.GetInt("HandlingRed", handlingRed);
			nosOnRed = PlayerPrefs.GetFloat("NOSRed", nosOnRed);
			
			//save stuff to be on the safe side
			ZPlayerPrefs.SetInt("FSpeedRed", forwardSpeedRed);
			ZPlayerPrefs.SetInt("HandlingRed", handlingRed);
			ZPlayerPrefs.SetFloat("NOSRed", nosOnRed);
			
			ZPlayerPrefs.SetString("Redsystemloaded", redsystemloaded);
			ZPlayerPrefs.Save();
		}
		// The current static serves as the fallback, so a key that is absent leaves the field
		// unchanged.
		forwardSpeedRed = ZPlayerPrefs.GetInt("FSpeedRed", forwardSpeedRed, true);
		powerAmountRed = PlayerPrefs.GetInt("PricePowerAmountRed", powerAmountRed);
		
		handlingRed = ZPlayerPrefs.GetInt("HandlingRed", handlingRed, true);
		HandlingAmountRed = PlayerPrefs.GetInt("PriceHandlingAmountRed", HandlingAmountRed);
		
		suspFreqFWRed = PlayerPrefs.GetFloat("SuspFreqFWRed", suspFreqFWRed);
		suspFreqRWRed = PlayerPrefs.GetFloat("SuspFreqRWRed", suspFreqRWRed);
		yFWRed = PlayerPrefs.GetFloat("YFWRed", yFWRed);
		yRWRed = PlayerPrefs.GetFloat("YRWRed", yRWRed);
		nosOnRed = ZPlayerPrefs.GetFloat("NOSRed", nosOnRed, true);
		NOSAmountRed = PlayerPrefs.GetInt("PriceNOSAmountRed", NOSAmountRed);
		// A level of 0 fits no power tier, so anything at or below 50 becomes 50 HP with the first
		// price of 10000.
		if(forwardSpeedRed <= 50)
		{
			forwardSpeedRed = 50;
			powerAmountRed = 10000;
		}
		// At handling 0 the suspension values go back to their starting figures and the price to
		// 100000, whatever was stored for them.
		if(handlingRed <= 0)
		{
			handlingRed = 0;
			suspFreqFWRed = 19.5f;
			suspFreqRWRed = 19.5f;
			yFWRed = -0.84f;
			yRWRed = -0.96f;
			HandlingAmountRed = 100000;
		}
		// A NOS level of 0 or below is set to 0 with the first price of 100000.
		if (nosOnRed <= 0)
		{
			nosOnRed = 0;
			NOSAmountRed = 100000;
		}
		powerBoxRed.text = forwardSpeedRed.ToString() + " HP";
		powerPriceBoxRed.text = powerAmountRed.ToString() + " $";
		
		HandlingBoxRed.text = handlingRed.ToString();
		HandlingPriceBoxRed.text = HandlingAmountRed.ToString() + " $";
		
		NOSBoxRed.text = nosOnRed.ToString() + "s";
		NOSPriceBoxRed.text = NOSAmountRed.ToString() + " $";
		
		//MAXES
		if (forwardSpeedRed >= 100){
			forwardSpeedRed = 100;
			powerPriceBoxRed.text = "";}
		if (handlingRed >= 25){
			handlingRed = 25;
			suspFreqFWRed = 12;
			suspFreqRWRed = 12;
			yFWRed = -0.89f;
			yRWRed = -1.08f;
			HandlingPriceBoxRed.text = string.Empty;}
		if (nosOnRed >= 5){
			nosOnRed = 5;
			NOSPriceBoxRed.text = "";}
	}
	/// <summary>
	/// Power rises 5 HP per tier, and each branch checks the exact price for its level after the
	/// outer 10000 filter. With 20000 at 55 HP the outer check passes but the 30000 branch does
	/// not, so nothing happens.
	/// </summary>
	public void BuyRedPower() 
	{
		if (forwardSpeedRed < 100 && Player.money >= 10000) 
		{
			if  (forwardSpeedRed == 50 && Player.money >= 10000)
			{
				// The current price is paid and the next tier's price stored and shown before the
				// level rises.
				Player.money = Player.money - 10000;
				powerAmountRed = 30000;
				powerPriceBoxRed.text = powerAmountRed.ToString() + " $";
				
				forwardSpeedRed = forwardSpeedRed + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxRed.text = forwardSpeedRed.ToString() + " HP";
			}
			else if  (forwardSpeedRed == 55 && Player.money >= 30000)
			{
				Player.money = Player.money - 30000;
				powerAmountRed = 75000;
				powerPriceBoxRed.text = powerAmountRed.ToString() + " $";
				
				forwardSpeedRed = forwardSpeedRed + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxRed.text = forwardSpeedRed.ToString() + " HP";
			}
			else if  (forwardSpeedRed == 60 && Player.money >= 75000)
			{
				Player.money = Player.money - 75000;
				powerAmountRed = 125000;
				powerPriceBoxRed.text = powerAmountRed.ToString() + " $";
				
				forwardSpeedRed = forwardSpeedRed + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxRed.text = forwardSpeedRed.ToString() + " HP";
			}
			else if  (forwardSpeedRed == 65 && Player.money >= 125000)
			{
				Player.money = Player.money - 125000;
				powerAmountRed = 200000;
				powerPriceBoxRed.text = powerAmountRed.ToString() + " $";
				
				forwardSpeedRed = forwardSpeedRed + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxRed.text = forwardSpeedRed.ToString() + " HP";
			}
			else if  (forwardSpeedRed == 70 && Player.money >= 200000)
			{
				Player.money = Player.money - 200000;
				powerAmountRed = 300000;
				powerPriceBoxRed.text = powerAmountRed.ToString() + " $";
				
				forwardSpeedRed = forwardSpeedRed + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxRed.text = forwardSpeedRed.ToString() + " HP";
			}
			else if  (forwardSpeedRed == 75 && Player.money >= 300000)
			{
				Player.money = Player.money - 300000;
				powerAmountRed = 425000;
				powerPriceBoxRed.text = powerAmountRed.ToString() + " $";
				
				forwardSpeedRed = forwardSpeedRed + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxRed.text = forwardSpeedRed.ToString() + " HP";
			}
			else if  (forwardSpeedRed == 80 && Player.money >= 425000)
			{
				Player.money = Player.money - 425000;
				powerAmountRed = 575000;
				powerPriceBoxRed.text = powerAmountRed.ToString() + " $";
				
				forwardSpeedRed = forwardSpeedRed + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxRed.text = forwardSpeedRed.ToString() + " HP";
			}
			else if  (forwardSpeedRed == 85 && Player.money >= 575000)
			{
				Player.money = Player.money - 575000;
				powerAmountRed = 750000;
				powerPriceBoxRed.text = powerAmountRed.ToString() + " $";
				
				forwardSpeedRed = forwardSpeedRed + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxRed.text = forwardSpeedRed.ToString() + " HP";
			}
			else if  (forwardSpeedRed == 90 && Player.money >= 750000)
			{
				Player.money = Player.money - 750000;
				powerAmountRed = 1000000;
				powerPriceBoxRed.text = powerAmountRed.ToString() + " $";
				
				forwardSpeedRed = forwardSpeedRed + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxRed.text = forwardSpeedRed.ToString() + " HP";
			}
			else if  (forwardSpeedRed == 95 && Player.money >= 1000000)
			{
				// No tier follows 100 HP, so the price box is emptied instead of showing a new
				// price.
				Player.money = Player.money - 1000000;
				powerPriceBoxRed.text = string.Empty;
				
				forwardSpeedRed = forwardSpeedRed + 5;
				moneyBox.text = Player.money.ToString() + " $";
				powerBoxRed.text = forwardSpeedRed.ToString() + " HP";
			}
		}
	}
	/// <summary>
	/// Handling tiers cost 100000 up to 1000000 over five steps, 2550000 in all, and each step
	/// lowers the suspension values.
	/// </summary>
	public void BuyRedHandling() 
	{
		if (handlingRed < 25 && Player.money >= 100000) 
		{
			if  (handlingRed == 0 && Player.money >= 100000)
			{
				Player.money = Player.money - 100000;
				HandlingAmountRed = 250000;
				HandlingPriceBoxRed.text = HandlingAmountRed.ToString() + " $";
				
				handlingRed = handlingRed + 5;
				// The changes are relative, so five purchases from level 0 give 12, 12, -0.89 and
				// -1.08.
				suspFreqFWRed = suspFreqFWRed - 1.5f;
				suspFreqRWRed = suspFreqRWRed - 1.5f;
				yFWRed = yFWRed - 0.010f;
				yRWRed = yRWRed - 0.024f;
				
				
				moneyBox.text = Player.money.ToString() + " $";
				HandlingBoxRed.text = handlingRed.ToString();
			}
			else if  (handlingRed == 5 && Player.money >= 250000)
			{
				Player.money = Player.money - 250000;
				HandlingAmountRed = 500000;
				HandlingPriceBoxRed.text = HandlingAmountRed.ToString() + " $";
				
				handlingRed = handlingRed + 5;
				suspFreqFWRed = suspFreqFWRed - 1.5f;
				suspFreqRWRed = suspFreqRWRed - 1.5f;
				yFWRed = yFWRed - 0.010f;
				yRWRed = yRWRed - 0.024f;
				
				
				moneyBox.text = Player.money.ToString() + " $";
				HandlingBoxRed.text = handlingRed.ToString();
			}
			else if  (handlingRed == 10 && Player.money >= 500000)
			{
				Player.money = Player.money - 500000;
				HandlingAmountRed = 700000;
				HandlingPriceBoxRed.text = HandlingAmountRed.ToString() + " $";
				
				handlingRed = handlingRed + 5;
				suspFreqFWRed = suspFreqFWRed - 1.5f;
				suspFreqRWRed = suspFreqRWRed - 1.5f;
				yFWRed = yFWRed - 0.010f;
				yRWRed = yRWRed - 0.024f;
				
				moneyBox.text = Player.money.ToString() + " $";
				HandlingBoxRed.text = handlingRed.ToString();
			}
			else if  (handlingRed == 15 && Player.money >= 700000)
			{
				Player.money = Player.money - 700000;
				HandlingAmountRed = 1000000;
				HandlingPriceBoxRed.text = HandlingAmountRed.ToString() + " $";
				
				handlingRed = handlingRed + 5;
				suspFreqFWRed = suspFreqFWRed - 1.5f;
				suspFreqRWRed = suspFreqRWRed - 1.5f;
				yFWRed = yFWRed - 0.010f;
				yRWRed = yRWRed - 0.024f;
				
				moneyBox.text = Player.money.ToString() + " $";
				HandlingBoxRed.text = handlingRed.ToString();
			}
			else if  (handlingRed == 20 && Player.money >= 1000000)
			{
				Player.money = Player.money - 1000000;
				HandlingPriceBoxRed.text = string.Empty;
				
				handlingRed = handlingRed + 5;
				suspFreqFWRed = suspFreqFWRed - 1.5f;
				suspFreqRWRed = suspFreqRWRed - 1.5f;
				yFWRed = yFWRed - 0.010f;
				yRWRed = yRWRed - 0.024f;
				
				moneyBox.text = Player.money.ToString() + " $";
				HandlingBoxRed.text = handlingRed.ToString();
			}
		}
	}
	/// <summary>
	/// NOS steps by 1 second per tier with the same prices as handling; at level 4 with 1000000,
	/// the whole amount is paid and the level becomes 5.
	/// </summary>
	public void BuyRedNOS() 
	{
		if (nosOnRed < 5 && Player.money >= 100000) 
		{
			if  (nosOnRed == 0 && Player.money >= 100000)
			{
				Player.money = Player.money - 100000;
				NOSAmountRed = 250000;
				NOSPriceBoxRed.text = NOSAmountRed.ToString() + " $";
				nosOnRed = nosOnRed + 1;
				
				moneyBox.text = Player.money.ToString() + " $";
				NOSBoxRed.text = nosOnRed.ToString() + " s";
			}
			else if  (nosOnRed == 1 && Player.money >= 250000)
			{
				Player.money = Player.money - 250000;
				NOSAmountRed = 500000;
				NOSPriceBoxRed.text = NOSAmountRed.ToString() + " $";
				nosOnRed = nosOnRed + 1;
				
				moneyBox.text = Player.money.ToString() + " $";
				NOSBoxRed.text = nosOnRed.ToString() + " s";
			}
			else if  (nosOnRed == 2 && Player.money >= 500000)
			{
				Player.money = Player.money - 500000;
				NOSAmountRed = 700000;
				NOSPriceBoxRed.text = NOSAmountRed.ToString() + " $";
				nosOnRed = nosOnRed + 1;
				
				moneyBox.text = Player.money.ToString() + " $";
				NOSBoxRed.text = nosOnRed.ToString() + " s";
			}
			else if  (nosOnRed == 3 && Player.money >= 700000)
			{
				Player.money = Player.money - 700000;
				NOSAmountRed = 1000000;
				NOSPriceBoxRed.text = NOSAmountRed.ToString() + " $";
				nosOnRed = nosOnRed + 1;
				
				moneyBox.text = Player.money.ToString() + " $";
				NOSBoxRed.text = nosOnRed.ToString() + " s";
			}
			else if  (nosOnRed == 4 && Player.money >= 1000000)
			{
				Player.money = Player.money - 1000000;
				NOSPriceBoxRed.text = "";
				nosOnRed = nosOnRed + 1;
				
				moneyBox.text = Player.money.ToString() + " $";
				NOSBoxRed.text = nosOnRed.ToString() + " s";
			}
		}
	}
	/// <summary>
	/// Levels go through ZPlayerPrefs and prices and suspension values through PlayerPrefs,
	/// matching the reads in Start.
	/// </summary>
	public void SaveMBRed()
	{
		ZPlayerPrefs.SetInt("FSpeedRed", forwardSpeedRed);
		ZPlayerPrefs.SetInt("HandlingRed", handlingRed);
		
		PlayerPrefs.SetFloat("SuspFreqFWRed", suspFreqFWRed);
		PlayerPrefs.SetFloat("SuspFreqRWRed", suspFreqRWRed);
		PlayerPrefs.SetFloat("YFWRed", yFWRed);
		PlayerPrefs.SetFloat("YRWRed", yRWRed);
		ZPlayerPrefs.SetFloat("NOSRed", nosOnRed);
		
		PlayerPrefs.SetInt("PricePowerAmountRed", powerAmountRed);
		PlayerPrefs.SetInt("PriceHandlingAmountRed", HandlingAmountRed);
		PlayerPrefs.SetInt("PriceNOSAmountRed", NOSAmountRed);
		PlayerPrefs.Save();
		ZPlayerPrefs.Save();
	}
}
