/*
 * Keeps the blue bike's three upgrade tracks (power, handling and NOS), loads them at start, sells
 * one tier per button call against Player.money, and writes them back on request. Start copies
 * older PlayerPrefs levels into ZPlayerPrefs once, then reads levels and next-tier prices. It
 * raises low values to the base tier, fills the text boxes and caps at the top tier. The Buy
 * methods change only the statics, the price fields and the boxes; nothing is stored until
 * SaveMBBlue runs. MotorBikeMovement reads forwardSpeedBlue as its driving force when bikeType is
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MotorBikeBlue : MonoBehaviour
{
	/// <summary>
	/// Power level in steps of 5 from 50 to 100; static so other scripts read it without a
	/// reference to this component.
	/// </summary>
	public static int forwardSpeedBlue;
	/// <summary>
	/// Handling level in steps of 5 from 0 to 25; each step also moves the four suspension statics
	/// below.
	/// </summary>
	public static int handlingBlue;

	/// <summary>
	/// Base wheel values for handling 0. Each handling tier takes 1.5 off both frequencies, 0.01
	/// off yFWBlue and 0.024 off yRWBlue, so tier 25 gives 12, 12, -0.89 and -1.08, the numbers
	/// Start forces at the cap.
	/// </summary>
	public static float suspFreqFWBlue = 19.5f;
	public static float suspFreqRWBlue = 19.5f;
	public static float yFWBlue = -0.84f;
	public static float yRWBlue = -0.96f;

	/// <summary>
	/// NOS level counted in whole steps from 0 to 5, kept as a float because it is stored with
	/// SetFloat.
	/// </summary>
	public static float nosOnBlue;

	public InputField powerBoxBlue;
	public InputField HandlingBoxBlue;
	public InputField NOSBoxBlue;

	public InputField powerPriceBoxBlue;
	public InputField HandlingPriceBoxBlue;
	public InputField NOSPriceBoxBlue;

	/// <summary>
	/// Marker read from ZPlayerPrefs; once it holds "loaded", Start skips the one-time copy out of
	/// PlayerPrefs.
	/// </summary>
	string bluesystemloaded;

	/// <summary>
	/// Price of the next tier on each track, shown in the price boxes and saved to plain
	/// PlayerPrefs; at the top tier the value is left unchanged and only the box is blanked.
	/// </summary>
	int powerAmountBlue;
	int HandlingAmountBlue;
	int NOSAmountBlue;

	public InputField moneyBox;

	void Start ()
	{
		// The copy runs only while the marker reads empty. Levels read from PlayerPrefs,
		// defaulting to the current statics, are written to ZPlayerPrefs, and the marker is saved
		// in the same Save call so later starts go straight to the reads below.
		bluesystemloaded = ZPlayerPrefs.GetString ("Bluesystemloaded");
		if (bluesystemloaded == string.Empty) {
			bluesystemloaded = "loaded";
			forwardSpeedBlue = PlayerPrefs.GetInt ("FSpeedBlue", forwardSpeedBlue);
			handlingBlue = PlayerPrefs.GetInt ("HandlingBlue", handlingBlue);
			nosOnBlue = PlayerPrefs.GetFloat ("NOSBlue", nosOnBlue);

			ZPlayerPrefs.SetInt ("FSpeedBlue", forwardSpeedBlue);
			ZPlayerPrefs.SetInt ("HandlingBlue", handlingBlue);
			ZPlayerPrefs.SetFloat ("NOSBlue", nosOnBlue);

			ZPlayerPrefs.SetString ("Bluesystemloaded", bluesystemloaded);
			ZPlayerPrefs.Save ();
		}
		// Each read passes the current value as its default, so a missing key keeps the field
		// initializer or whatever the static already held.
		forwardSpeedBlue = ZPlayerPrefs.GetInt ("FSpeedBlue", forwardSpeedBlue, true);
		powerAmountBlue = PlayerPrefs.GetInt ("PricePowerAmountBlue", powerAmountBlue);
		handlingBlue = ZPlayerPrefs.GetInt ("HandlingBlue", handlingBlue, true);
		HandlingAmountBlue = PlayerPrefs.GetInt ("PriceHandlingAmountBlue", HandlingAmountBlue);
		suspFreqFWBlue = PlayerPrefs.GetFloat ("SuspFreqFWBlue", suspFreqFWBlue);
		suspFreqRWBlue = PlayerPrefs.GetFloat ("SuspFreqRWBlue", suspFreqRWBlue);
		yFWBlue = PlayerPrefs.GetFloat ("YFWBlue", yFWBlue);
		yRWBlue = PlayerPrefs.GetFloat ("YRWBlue", yRWBlue);
		nosOnBlue = ZPlayerPrefs.GetFloat ("NOSBlue", nosOnBlue, true);
		NOSAmountBlue = PlayerPrefs.GetInt ("PriceNOSAmountBlue", NOSAmountBlue);

		// Raises any level at or below the base, which covers a fresh save where the int statics
		// start at 0. It also resets the matching next price: 10000 for power and 100000 for
		// handling and NOS, plus the base suspension values for handling.
		if (forwardSpeedBlue <= 50) {
			forwardSpeedBlue = 50;
			powerAmountBlue = 10000;
		}

		if (handlingBlue <= 0) {
			handlingBlue = 0;
			suspFreqFWBlue = 19.5f;
			suspFreqRWBlue = 19.5f;
			yFWBlue = -0.84f;
			yRWBlue = -0.96f;
			HandlingAmountBlue = 100000;
		}

		if (nosOnBlue <= 0) {
			nosOnBlue = 0;
			NOSAmountBlue = 100000;
		}

		// The boxes are filled before the caps below, so the caps only blank price boxes and clamp
		// the statics. A stored power of 105 shows "105 HP" while forwardSpeedBlue becomes 100.
		powerBoxBlue.text = forwardSpeedBlue.ToString () + " HP";
		powerPriceBoxBlue.text = powerAmountBlue.ToString () + " $";
		HandlingBoxBlue.text = handlingBlue.ToString ();
		HandlingPriceBoxBlue.text = HandlingAmountBlue.ToString () + " $";
		NOSBoxBlue.text = nosOnBlue.ToString () + "s";
		NOSPriceBoxBlue.text = NOSAmountBlue.ToString () + " $";

		if (forwardSpeedBlue >= 100) {
			forwardSpeedBlue = 100;
			powerPriceBoxBlue.text = "";
		}

		if (handlingBlue >= 25) {
			handlingBlue = 25;
			suspFreqFWBlue = 12;
			suspFreqRWBlue = 12;
			yFWBlue = -0.89f;
			yRWBlue = -1.08f;
			HandlingPriceBoxBlue.text = "";
		}

		if (nosOnBlue >= 5) {
			nosOnBlue = 5;
			NOSPriceBoxBlue.text = "";
		}
	}

	/// <summary>
	/// Raises power by 5 only when the level sits exactly on a tier and Player.money covers that
	/// tier's price; a level off the 5-step grid matches no branch. Example: at 60 with 80000
	/// money, 75000 is paid, the level becomes 65, money 5000 and the shown price 125000.
	/// </summary>
	public void BuyBluePower ()
	{
		// 10000 is the cheapest tier, so the outer check rejects early; each branch still checks
		// its own price.
		if (forwardSpeedBlue < 100 && Player.money >= 10000) {
			if (forwardSpeedBlue == 50 && Player.money >= 10000) {
				Player.money -= 10000;
				powerAmountBlue = 30000;
				powerPriceBoxBlue.text = powerAmountBlue.ToString () + " $";
				forwardSpeedBlue += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxBlue.text = forwardSpeedBlue.ToString () + " HP";
			} else if (forwardSpeedBlue == 55 && Player.money >= 30000) {
				Player.money -= 30000;
				powerAmountBlue = 75000;
				powerPriceBoxBlue.text = powerAmountBlue.ToString () + " $";
				forwardSpeedBlue += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxBlue.text = forwardSpeedBlue.ToString () + " HP";
			} else if (forwardSpeedBlue == 60 && Player.money >= 75000) {
				Player.money -= 75000;
				powerAmountBlue = 125000;
				powerPriceBoxBlue.text = powerAmountBlue.ToString () + " $";
				forwardSpeedBlue += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxBlue.text = forwardSpeedBlue.ToString () + " HP";
			} else if (forwardSpeedBlue == 65 && Player.money >= 125000) {
				Player.money -= 125000;
				powerAmountBlue = 200000;
				powerPriceBoxBlue.text = powerAmountBlue.ToString () + " $";
				forwardSpeedBlue += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxBlue.text = forwardSpeedBlue.ToString () + " HP";
			} else if (forwardSpeedBlue == 70 && Player.money >= 200000) {
				Player.money -= 200000;
				powerAmountBlue = 300000;
				powerPriceBoxBlue.text = powerAmountBlue.ToString () + " $";
				forwardSpeedBlue += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxBlue.text = forwardSpeedBlue.ToString () + " HP";
			} else if (forwardSpeedBlue == 75 && Player.money >= 300000) {
				Player.money -= 300000;
				powerAmountBlue = 425000;
				powerPriceBoxBlue.text = powerAmountBlue.ToString () + " $";
				forwardSpeedBlue += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxBlue.text = forwardSpeedBlue.ToString () + " HP";
			} else if (forwardSpeedBlue == 80 && Player.money >= 425000) {
				Player.money -= 425000;
				powerAmountBlue = 575000;
				powerPriceBoxBlue.text = powerAmountBlue.ToString () + " $";
				forwardSpeedBlue += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxBlue.text = forwardSpeedBlue.ToString () + " HP";
			} else if (forwardSpeedBlue == 85 && Player.money >= 575000) {
				Player.money -= 575000;
				powerAmountBlue = 750000;
				powerPriceBoxBlue.text = powerAmountBlue.ToString () + " $";
				forwardSpeedBlue += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxBlue.text = forwardSpeedBlue.ToString () + " HP";
			} else if (forwardSpeedBlue == 90 && Player.money >= 750000) {
				Player.money -= 750000;
				powerAmountBlue = 1000000;
				powerPriceBoxBlue.text = powerAmountBlue.ToString () + " $";
				forwardSpeedBlue += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxBlue.text = forwardSpeedBlue.ToString () + " HP";
			} else if (forwardSpeedBlue == 95 && Player.money >= 1000000) {
				Player.money -= 1000000;
				powerPriceBoxBlue.text = "";
				forwardSpeedBlue += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxBlue.text = forwardSpeedBlue.ToString () + " HP";
			}
		}
	}

	/// <summary>
	/// Five tiers of 5 costing 100000, 250000, 500000, 700000 and 1000000. Every tier also shifts
	/// the suspension statics by fixed steps, so level and suspension stay matched only while they
	/// change together here.
	/// </summary>
	public void BuyBlueHandling ()
	{
		if (handlingBlue < 25 && Player.money >= 100000) {
			if (handlingBlue == 0 && Player.money >= 100000) {
				Player.money -= 100000;
				HandlingAmountBlue = 250000;
				HandlingPriceBoxBlue.text = HandlingAmountBlue.ToString () + " $";
				handlingBlue += 5;
				suspFreqFWBlue -= 1.5f;
				suspFreqRWBlue -= 1.5f;
				yFWBlue -= 0.01f;
				yRWBlue -= 0.024f;
				moneyBox.text = Player.money.ToString () + " $";
				HandlingBoxBlue.text = handlingBlue.ToString ();
			} else if (handlingBlue == 5 && Player.money >= 250000) {
				Player.money -= 250000;
				HandlingAmountBlue = 500000;
				HandlingPriceBoxBlue.text = HandlingAmountBlue.ToString () + " $";
				handlingBlue += 5;
				suspFreqFWBlue -= 1.5f;
				suspFreqRWBlue -= 1.5f;
				yFWBlue -= 0.01f;
				yRWBlue -= 0.024f;
				moneyBox.text = Player.money.ToString () + " $";
				HandlingBoxBlue.text = handlingBlue.ToString ();
			} else if (handlingBlue == 10 && Player.money >= 500000) {
				Player.money -= 500000;
				HandlingAmountBlue = 700000;
				HandlingPriceBoxBlue.text = HandlingAmountBlue.ToString () + " $";
				handlingBlue += 5;
				suspFreqFWBlue -= 1.5f;
				suspFreqRWBlue -= 1.5f;
				yFWBlue -= 0.01f;
				yRWBlue -= 0.024f;
				moneyBox.text = Player.money.ToString () + " $";
				HandlingBoxBlue.text = handlingBlue.ToString ();
			} else if (handlingBlue == 15 && Player.money >= 700000) {
				Player.money -= 700000;
				HandlingAmountBlue = 1000000;
				HandlingPriceBoxBlue.text = HandlingAmountBlue.ToString () + " $";
				handlingBlue += 5;
				suspFreqFWBlue -= 1.5f;
				suspFreqRWBlue -= 1.5f;
				yFWBlue -= 0.01f;
				yRWBlue -= 0.024f;
				moneyBox.text = Player.money.ToString () + " $";
				HandlingBoxBlue.text = handlingBlue.ToString ();
			} else if (handlingBlue == 20 && Player.money >= 1000000) {
				Player.money -= 1000000;
				HandlingPriceBoxBlue.text = "";
				handlingBlue += 5;
				suspFreqFWBlue -= 1.5f;
				suspFreqRWBlue -= 1.5f;
				yFWBlue -= 0.01f;
				yRWBlue -= 0.024f;
				moneyBox.text = Player.money.ToString () + " $";
				HandlingBoxBlue.text = handlingBlue.ToString ();
			}
		}
	}

	/// <summary>
	/// NOS rises by 1 per purchase over five tiers at the handling prices; the float is compared
	/// with exact whole numbers, which increments from 0 keep exact.
	/// </summary>
	public void BuyBlueNOS ()
	{
		if (nosOnBlue < 5 && Player.money >= 100000) {
			if (nosOnBlue == 0 && Player.money >= 100000) {
				Player.money -= 100000;
				NOSAmountBlue = 250000;
				NOSPriceBoxBlue.text = NOSAmountBlue.ToString () + " $";
				nosOnBlue++;
				moneyBox.text = Player.money.ToString () + " $";
				NOSBoxBlue.text = nosOnBlue.ToString () + " s";
			} else if (nosOnBlue == 1 && Player.money >= 250000) {
				Player.money -= 250000;
				NOSAmountBlue = 500000;
				NOSPriceBoxBlue.text = NOSAmountBlue.ToString () + " $";
				nosOnBlue++;
				moneyBox.text = Player.money.ToString () + " $";
				NOSBoxBlue.text = nosOnBlue.ToString () + " s";
			} else if (nosOnBlue == 2 && Player.money >= 500000) {
				Player.money -= 500000;
				NOSAmountBlue = 700000;
				NOSPriceBoxBlue.text = NOSAmountBlue.ToString () + " $";
				nosOnBlue++;
				moneyBox.text = Player.money.ToString () + " $";
				NOSBoxBlue.text = nosOnBlue.ToString () + " s";
			} else if (nosOnBlue == 3 && Player.money >= 700000) {
				Player.money -= 700000;
				NOSAmountBlue = 1000000;
				NOSPriceBoxBlue.text = NOSAmountBlue.ToString () + " $";
				nosOnBlue++;
				moneyBox.text = Player.money.ToString () + " $";
				NOSBoxBlue.text = nosOnBlue.ToString () + " s";
			} else if (nosOnBlue == 4 && Player.money >= 1000000) {
				Player.money -= 1000000;
				NOSPriceBoxBlue.text = "";
				nosOnBlue++;
				moneyBox.text = Player.money.ToString () + " $";
				NOSBoxBlue.text = nosOnBlue.ToString () + " s";
			}
		}
	}

	/// <summary>
	/// Persists what the buy methods changed, split across the two stores the same way Start reads
	/// them; until this runs, purchases exist only in memory.
	/// </summary>
	public void SaveMBBlue ()
	{
		ZPlayerPrefs.SetInt ("FSpeedBlue", forwardSpeedBlue);
		ZPlayerPrefs.SetInt ("HandlingBlue", handlingBlue);

		PlayerPrefs.SetFloat ("SuspFreqFWBlue", suspFreqFWBlue);
		PlayerPrefs.SetFloat ("SuspFreqRWBlue", suspFreqRWBlue);
		PlayerPrefs.SetFloat ("YFWBlue", yFWBlue);
		PlayerPrefs.SetFloat ("YRWBlue", yRWBlue);

		ZPlayerPrefs.SetFloat ("NOSBlue", nosOnBlue);

		PlayerPrefs.SetInt ("PricePowerAmountBlue", powerAmountBlue);
		PlayerPrefs.SetInt ("PriceHandlingAmountBlue", HandlingAmountBlue);
		PlayerPrefs.SetInt ("PriceNOSAmountBlue", NOSAmountBlue);

		PlayerPrefs.Save ();
		ZPlayerPrefs.Save ();
	}
}
