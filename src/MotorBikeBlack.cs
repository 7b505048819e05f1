/*
 * Manages upgrades for the black bike: power in 5 HP steps from 50 to 100, handling in steps of 5
 * from 0 to 25 with matching suspension changes, and NOS in one-second steps from 0 to 5. Start
 * loads the levels and next-tier prices, clamps them to those ranges and shows them in input
 * fields. Each Buy method charges Player.money for exactly one tier and updates the fields. Levels
 * live in static fields read by other code, and nothing is stored until SaveMBBlack runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MotorBikeBlack : MonoBehaviour {

	/// <summary>
	/// Current power level; GameVehicleSettings.Save copies it when bike type 0 is chosen.
	/// </summary>
	public static int forwardSpeedBlack;
    public InputField powerBoxBlack;
    public InputField HandlingBoxBlack;
    public InputField NOSBoxBlack;
    public InputField powerPriceBoxBlack;
    public InputField HandlingPriceBoxBlack;
    public InputField NOSPriceBoxBlack;
    public static int handlingBlack;
    /// <summary>
    /// Suspension frequencies and wheel heights start at their handling-0 values and move by one
    /// fixed step per handling tier.
    /// </summary>
    public static float suspFreqFWBlack = 19.5f;
	public static float suspFreqRWBlack = 19.5f;
	public static float yFWBlack = -0.84f;
	public static float yRWBlack = -0.96f;
	public static float nosOnBlack;
	private string blacksystemloaded;
	
	/// <summary>
	/// Each amount holds the price of the next tier for that upgrade, not the money already spent.
	/// </summary>
	private int powerAmountBlack;
    private int HandlingAmountBlack;
    private int NOSAmountBlack;
    public InputField moneyBox;
		
	// Use this for initialization
	void Start () {
		blacksystemloaded = ZPlayerPrefs.GetString("Blacksystemloaded");
		// Runs once: moves the three levels from PlayerPrefs into ZPlayerPrefs, and the flag keeps
		// later starts from overwriting newer values.
		if (blacksystemloaded == string.Empty) {
			blacksystemloaded = "loaded";
			forwardSpeedBlack = PlayerPrefs.GetInt ("FSpeedBlack", forwardSpeedBlack);
			handlingBlack = PlayerPrefs.GetInt ("HandlingBlack", handlingBlack);
			nosOnBlack = PlayerPrefs.GetFloat ("NOSBlack", nosOnBlack);
        	ZPlayerPrefs.SetInt("FSpeedBlack", forwardSpeedBlack);
			ZPlayerPrefs.SetInt("HandlingBlack", handlingBlack);
			ZPlayerPrefs.SetFloat("NOSBlack", nosOnBlack);
			ZPlayerPrefs.SetString("Blacksystemloaded", blacksystemloaded);
			ZPlayerPrefs.Save();
		}
		forwardSpeedBlack = ZPlayerPrefs.GetInt("FSpeedBlack", forwardSpeedBlack, true);
		// Prices come from plain PlayerPrefs, while levels come from ZPlayerPrefs.
		powerAmountBlack = PlayerPrefs.GetInt ("PricePowerAmountBlack", powerAmountBlack);
		handlingBlack = ZPlayerPrefs.GetInt("HandlingBlack", handlingBlack, true);
        HandlingAmountBlack = PlayerPrefs.GetInt ("PriceHandlingAmountBlack", HandlingAmountBlack);
		suspFreqFWBlack = PlayerPrefs.GetFloat ("SuspFreqFWBlack", suspFreqFWBlack);
		suspFreqRWBlack = PlayerPrefs.GetFloat ("SuspFreqRWBlack", suspFreqRWBlack);
		yFWBlack = PlayerPrefs.GetFloat ("YFWBlack", yFWBlack);
		yRWBlack = PlayerPrefs.GetFloat ("YRWBlack", yRWBlack);
        nosOnBlack = ZPlayerPrefs.GetFloat("NOSBlack", nosOnBlack, true);
        NOSAmountBlack = PlayerPrefs.GetInt ("PriceNOSAmountBlack", NOSAmountBlack);
		// Levels at or below the floor reset to the starting tier and its first price, so a level
		// that was never stored (0 for power) restarts that upgrade from the beginning.
		if (forwardSpeedBlack <= 50) {
			forwardSpeedBlack = 50;
			powerAmountBlack = 10000;	
		}
        if(handlingBlack <= 0)
        {
            // Resetting handling also restores the handling-0 suspension values, so they stay in
            // step with the level.
            handlingBlack = 0;
            suspFreqFWBlack = 19.5f;
			suspFreqRWBlack = 19.5f;
			yFWBlack = -0.84f;
			yRWBlack = -0.96f;
            HandlingAmountBlack = 100000;
        }
        if (nosOnBlack <= 0f)
        {
            nosOnBlack = 0f;
            NOSAmountBlack = 100000;
        }
        powerBoxBlack.text = forwardSpeedBlack.ToString () + " HP";
        powerPriceBoxBlack.text = powerAmountBlack.ToString () + " $";
        HandlingBoxBlack.text = handlingBlack.ToString();
        HandlingPriceBoxBlack.text = HandlingAmountBlack.ToString() + " $";
        NOSBoxBlack.text = nosOnBlack.ToString() + "s";
        NOSPriceBoxBlack.text = NOSAmountBlack.ToString() + " $";
        // These caps run after the fields are filled. At the top tier the price box is cleared, so
        // no further price is shown.
        if (forwardSpeedBlack >= 100)
        {
            forwardSpeedBlack = 100;
            powerPriceBoxBlack.text = string.Empty;
        }
        if (handlingBlack >= 25)
        {
            handlingBlack = 25;
            // These equal five handling purchases from the defaults: 19.5 - 5 * 1.5 = 12.0, -0.84
            // - 5 * 0.01 = -0.89 and -0.96 - 5 * 0.024 = -1.08.
            suspFreqFWBlack = 12.0f;
			suspFreqRWBlack = 12.0f;
			yFWBlack = -0.89f;
			yRWBlack = -1.08f;
            HandlingPriceBoxBlack.text = string.Empty;
        }
        if (nosOnBlack >= 5f)
        {
            nosOnBlack = 5f;
            NOSPriceBoxBlack.text = string.Empty;
        }
    }
	
	public void BuyBlackPower () {
        // The outer test uses the cheapest price, 10000. Each branch then checks the exact level
        // and its own price. A level that is not a multiple of 5 between 50 and 95 matches no
        // branch and buys nothing, as does a level whose tier costs more than Player.money.
        if (forwardSpeedBlack < 100 && Player.money >= 10000)
        {
            if (forwardSpeedBlack == 50 && Player.money >= 10000)
            {
                Player.money -= 10000;
                // Price ladder: 10000 for 50 to 55, then 30000, 75000, 125000, 200000, 300000,
                // 425000, 575000, 750000, and 1000000 for 95 to 100.
                powerAmountBlack = 30000;
                powerPriceBoxBlack.text = powerAmountBlack.ToString() + " $";
                forwardSpeedBlack += 5;
                moneyBox.text = Player.money.ToString() + " $";
                powerBoxBlack.text = forwardSpeedBlack.ToString() + " HP";
                // Returning here stops the next branch from matching the new level 55 and buying a
                // second tier in the same call.
                return;
            }
            if (forwardSpeedBlack == 55 && Player.money >= 30000)
            {
                Player.money -= 30000;
                powerAmountBlack = 75000;
                powerPriceBoxBlack.text = powerAmountBlack.ToString() + " $";
                forwardSpeedBlack += 5;
                moneyBox.text = Player.money.ToString() + " $";
                powerBoxBlack.text = forwardSpeedBlack.ToString() + " HP";
                return;
            }
            if (forwardSpeedBlack == 60 && Player.money >= 75000)
            {
                Player.money -= 75000;
                powerAmountBlack = 125000;
                powerPriceBoxBlack.text = powerAmountBlack.ToString() + " $";
                forwardSpeedBlack += 5;
                moneyBox.text = Player.money.ToString() + " $";
                powerBoxBlack.text = forwardSpeedBlack.ToString() + " HP";
                return;
            }
            if (forwardSpeedBlack == 65 && Player.money >= 125000)
            {
                Player.money -= 125000;
                powerAmountBlack = 200000;
                powerPriceBoxBlack.text = powerAmountBlack.ToString() + " $";
                forwardSpeedBlack += 5;
                moneyBox.text = Player.money.ToString() + " $";
                powerBoxBlack.text = forwardSpeedBlack.ToString() + " HP";
                return;
            }
            if (forwardSpeedBlack == 70 && Player.money >= 200000)
            {
                Player.money -= 200000;
                powerAmountBlack = 300000;
                powerPriceBoxBlack.text = powerAmountBlack.ToString() + " $";
                forwardSpeedBlack += 5;
                moneyBox.text = Player.money.ToString() + " $";
                powerBoxBlack.text = forwardSpeedBlack.ToString() + " HP";
                return;
            }
            if (forwardSpeedBlack == 75 && Player.money >= 300000)
            {
                Player.money -= 300000;
                powerAmountBlack = 425000;
                powerPriceBoxBlack.text = powerAmountBlack.ToString() + " $";
                forwardSpeedBlack += 5;
                moneyBox.text = Player.money.ToString() + " $";
                powerBoxBlack.text = forwardSpeedBlack.ToString() + " HP";
                return;
            }
            if (forwardSpeedBlack == 80 && Player.money >= 425000)
            {
                Player.money -= 425000;
                powerAmountBlack = 575000;
                powerPriceBoxBlack.text = powerAmountBlack.ToString() + " $";
                forwardSpeedBlack += 5;
                moneyBox.text = Player.money.ToString() + " $";
                powerBoxBlack.text = forwardSpeedBlack.ToString() + " HP";
                return;
            }
            if (forwardSpeedBlack == 85 && Player.money >= 575000)
            {
                Player.money -= 575000;
                powerAmountBlack = 750000;
                powerPriceBoxBlack.text = powerAmountBlack.ToString() + " $";
                forwardSpeedBlack += 5;
                moneyBox.text = Player.money.ToString() + " $";
                powerBoxBlack.text = forwardSpeedBlack.ToString() + " HP";
                return;
            }
            if (forwardSpeedBlack == 90 && Player.money >= 750000)
            {
                Player.money -= 750000;
                powerAmountBlack = 1000000;
                powerPriceBoxBlack.text = powerAmountBlack.ToString() + " $";
                forwardSpeedBlack += 5;
                moneyBox.text = Player.money.ToString() + " $";
                powerBoxBlack.text = forwardSpeedBlack.ToString() + " HP";
                return;
            }
            if (forwardSpeedBlack == 95 && Player.money >= 1000000)
            {
                Player.money -= 1000000;
                // The last tier has no next price, so the box is cleared and powerAmountBlack
                // keeps 1000000.
                powerPriceBoxBlack.text = string.Empty;
                forwardSpeedBlack += 5;
                moneyBox.text = Player.money.ToString() + " $";
                powerBoxBlack.text = forwardSpeedBlack.ToString() + " HP";
                return;
            }
        }
    }

    public void BuyBlackHandling()
    {
        // Tiers cost 100000, 250000, 500000, 700000 and 1000000; levels other than 0, 5, 10, 15 or
        // 20 match no branch.
        if (handlingBlack < 25 && Player.money >= 100000)
        {
            if (handlingBlack == 0 && Player.money >= 100000)
            {
                Player.money -= 100000;
                HandlingAmountBlack = 250000;
                HandlingPriceBoxBlack.text = HandlingAmountBlack.ToString() + " $";
                handlingBlack += 5;
                // Each tier lowers both suspension frequencies by 1.5 and drops the front and rear
                // wheel heights by 0.01 and 0.024. After the first tier they are 18.0, -0.85 and
                // -0.984.
                suspFreqFWBlack -= 1.5f;
				suspFreqRWBlack -= 1.5f;
				yFWBlack -= 0.01f;
				yRWBlack -= 0.024f;
                moneyBox.text = Player.money.ToString() + " $";
                HandlingBoxBlack.text = handlingBlack.ToString();
                // As in the power upgrade, the return limits one call to one tier.
                return;
            }
            if (handlingBlack == 5 && Player.money >= 250000)
            {
                Player.money -= 250000;
                HandlingAmountBlack = 500000;
                HandlingPriceBoxBlack.text = HandlingAmountBlack.ToString() + " $";
                handlingBlack += 5;
                suspFreqFWBlack -= 1.5f;
				suspFreqRWBlack -= 1.5f;
				yFWBlack -= 0.01f;
				yRWBlack -= 0.024f;
                moneyBox.text = Player.money.ToString() + " $";
                HandlingBoxBlack.text = handlingBlack.ToString();
                return;
            }
            if (handlingBlack == 10 && Player.money >= 500000)
            {
                Player.money -= 500000;
                HandlingAmountBlack = 700000;
                HandlingPriceBoxBlack.text = HandlingAmountBlack.ToString() + " $";
                handlingBlack += 5;
                suspFreqFWBlack -= 1.5f;
				suspFreqRWBlack -= 1.5f;
				yFWBlack -= 0.01f;
				yRWBlack -= 0.024f;
                moneyBox.text = Player.money.ToString() + " $";
                HandlingBoxBlack.text = handlingBlack.ToString();
                return;
            }
            if (handlingBlack == 15 && Player.money >= 700000)
            {
                Player.money -= 700000;
                HandlingAmountBlack = 1000000;
                HandlingPriceBoxBlack.text = HandlingAmountBlack.ToString() + " $";
                handlingBlack += 5;
                suspFreqFWBlack -= 1.5f;
				suspFreqRWBlack -= 1.5f;
				yFWBlack -= 0.01f;
				yRWBlack -= 0.024f;
                moneyBox.text = Player.money.ToString() + " $";
                HandlingBoxBlack.text = handlingBlack.ToString();
                return;
            }
            if (handlingBlack == 20 && Player.money >= 1000000)
            {
                Player.money -= 1000000;
                HandlingPriceBoxBlack.text = string.Empty;
                handlingBlack += 5;
                suspFreqFWBlack -= 1.5f;
				suspFreqRWBlack -= 1.5f;
				yFWBlack -= 0.01f;
				yRWBlack -= 0.024f;
                moneyBox.text = Player.money.ToString() + " $";
                HandlingBoxBlack.text = handlingBlack.ToString();
                return;
            }
        }
    }

    public void BuyBlackNOS()
    {
        if (nosOnBlack < 5f && Player.money >= 100000)
        {
            // Exact float comparison holds for levels reached by adding 1f from 0, since small
            // whole numbers are exact in float. The tiers cost the same as the handling tiers.
            if (nosOnBlack == 0f && Player.money >= 100000)
            {
                Player.money -= 100000;
                NOSAmountBlack = 250000;
                NOSPriceBoxBlack.text = NOSAmountBlack.ToString() + " $";
                nosOnBlack += 1f;
                moneyBox.text = Player.money.ToString() + " $";
                NOSBoxBlack.text = nosOnBlack.ToString() + " s";
                return;
            }
            if (nosOnBlack == 1f && Player.money >= 250000)
            {
                Player.money -= 250000;
                NOSAmountBlack = 500000;
                NOSPriceBoxBlack.text = NOSAmountBlack.ToString() + " $";
                nosOnBlack += 1f;
                moneyBox.text = Player.money.ToString() + " $";
                NOSBoxBlack.text = nosOnBlack.ToString() + " s";
                return;
            }
            if (nosOnBlack == 2f && Player.money >= 500000)
            {
                Player.money -= 500000;
                NOSAmountBlack = 700000;
                NOSPriceBoxBlack.text = NOSAmountBlack.ToString() + " $";
                nosOnBlack += 1f;
                moneyBox.text = Player.money.ToString() + " $";
                NOSBoxBlack.text = nosOnBlack.ToString() + " s";
                return;
            }
            if (nosOnBlack == 3f && Player.money >= 700000)
            {
                Player.money -= 700000;
                NOSAmountBlack = 1000000;
                NOSPriceBoxBlack.text = NOSAmountBlack.ToString() + " $";
                nosOnBlack += 1f;
                moneyBox.text = Player.money.ToString() + " $";
                NOSBoxBlack.text = nosOnBlack.ToString() + " s";
                return;
            }
            if (nosOnBlack == 4f && Player.money >= 1000000)
            {
                Player.money -= 1000000;
                // At 5 seconds the upgrade is at its maximum, so the price box is cleared.
                NOSPriceBoxBlack.text = string.Empty;
                nosOnBlack += 1f;
                moneyBox.text = Player.money.ToString() + " $";
                NOSBoxBlack.text = nosOnBlack.ToString() + " s";
                return;
            }
        }
    }

    public void SaveMBBlack () {
		// Levels go to ZPlayerPrefs, where Start reads them. Player.money is not written here;
		// GameVehicleSettings.Save writes it.
		ZPlayerPrefs.SetInt ("FSpeedBlack", forwardSpeedBlack);
        ZPlayerPrefs.SetInt ("HandlingBlack", handlingBlack);
        PlayerPrefs.SetFloat("SuspFreqFWBlack", suspFreqFWBlack);
		PlayerPrefs.SetFloat("SuspFreqRWBlack", suspFreqRWBlack);
		PlayerPrefs.SetFloat("YFWBlack", yFWBlack);
		PlayerPrefs.SetFloat("YRWBlack", yRWBlack);
        ZPlayerPrefs.SetFloat("NOSBlack", nosOnBlack);
        // Prices are saved as well because Start reads them back rather than deriving them from
        // the levels; only the floor resets in Start restore a price on their own.
        PlayerPrefs.SetInt("PricePowerAmountBlack", powerAmountBlack);
        PlayerPrefs.SetInt("PriceHandlingAmountBlack", HandlingAmountBlack);
        PlayerPrefs.SetInt("PriceNOSAmountBlack", NOSAmountBlack);
        PlayerPrefs.Save();
        ZPlayerPrefs.Save();
    }
}
