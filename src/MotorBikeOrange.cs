/*
 * Keeps the orange bike's power, handling and NOS upgrade tracks: it restores them at start, sells
 * one tier per button press out of Player.money, and saves on request. Start first copies legacy
 * PlayerPrefs levels into ZPlayerPrefs once, guarded by a marker. It then reads levels and
 * next-tier prices, lifts low values to the base tier, fills the text boxes and caps at the top
 * tier. The Buy methods touch only memory and the UI until SaveMBOrange is called.
 * MotorBikeMovement reads forwardSpeedOrange when bikeType is 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class MotorBikeOrange : MonoBehaviour
{
	/// <summary>
	/// Power level, 50 to 100 in steps of 5; public static so the movement script can read it
	/// directly.
	/// </summary>
	public static int forwardSpeedOrange;
	/// <summary>
	/// Handling level, 0 to 25 in steps of 5, tied to the four suspension statics below.
	/// </summary>
	public static int handlingOrange;

	/// <summary>
	/// Starting suspension values for handling 0. Five handling tiers subtract 1.5 from each
	/// frequency, 0.01 from yFWOrange and 0.024 from yRWOrange, giving 12, 12, -0.89 and -1.08 at
	/// level 25.
	/// </summary>
	public static float suspFreqFWOrange = 19.5f;
	public static float suspFreqRWOrange = 19.5f;
	public static float yFWOrange = -0.84f;
	public static float yRWOrange = -0.96f;

	/// <summary>
	/// NOS level in whole steps from 0 to 5, held as a float to match the SetFloat and GetFloat
	/// calls.
	/// </summary>
	public static float nosOnOrange;

	public InputField powerBoxOrange;
	public InputField HandlingBoxOrange;
	public InputField NOSBoxOrange;

	public InputField powerPriceBoxOrange;
	public InputField HandlingPriceBoxOrange;
	public InputField NOSPriceBoxOrange;

	/// <summary>
	/// Marker that, once read back as "loaded", stops Start from repeating the copy out of
	/// PlayerPrefs.
	/// </summary>
	string orangesystemloaded;

	/// <summary>
	/// Next-tier prices shown in the price boxes and kept in plain PlayerPrefs; after the top tier
	/// they keep their last value while the box shows nothing.
	/// </summary>
	int powerAmountOrange;
	int HandlingAmountOrange;
	int NOSAmountOrange;

	public InputField moneyBox;

	void Start ()
	{
		// On an empty marker, levels are read from PlayerPrefs with the statics as defaults,
		// written to ZPlayerPrefs, and saved together with the marker.
		orangesystemloaded = ZPlayerPrefs.GetString ("Orangesystemloaded");
		if (orangesystemloaded == string.Empty) {
			orangesystemloaded = "loaded";
			forwardSpeedOrange = PlayerPrefs.GetInt ("FSpeedOrange", forwardSpeedOrange);
			handlingOrange = PlayerPrefs.GetInt ("HandlingOrange", handlingOrange);
			nosOnOrange = PlayerPrefs.GetFloat ("NOSOrange", nosOnOrange);

			ZPlayerPrefs.SetInt ("FSpeedOrange", forwardSpeedOrange);
			ZPlayerPrefs.SetInt ("HandlingOrange", handlingOrange);
			ZPlayerPrefs.SetFloat ("NOSOrange", nosOnOrange);

			ZPlayerPrefs.SetString ("Orangesystemloaded", orangesystemloaded);
			ZPlayerPrefs.Save ();
		}
		// Current values are passed as defaults, so a key never written leaves the initializer
		// value or the value already in the static.
		forwardSpeedOrange = ZPlayerPrefs.GetInt ("FSpeedOrange", forwardSpeedOrange, true);
		powerAmountOrange = PlayerPrefs.GetInt ("PricePowerAmountOrange", powerAmountOrange);
		handlingOrange = ZPlayerPrefs.GetInt ("HandlingOrange", handlingOrange, true);
		HandlingAmountOrange = PlayerPrefs.GetInt ("PriceHandlingAmountOrange", HandlingAmountOrange);
		suspFreqFWOrange = PlayerPrefs.GetFloat ("SuspFreqFWOrange", suspFreqFWOrange);
		suspFreqRWOrange = PlayerPrefs.GetFloat ("SuspFreqRWOrange", suspFreqRWOrange);
		yFWOrange = PlayerPrefs.GetFloat ("YFWOrange", yFWOrange);
		yRWOrange = PlayerPrefs.GetFloat ("YRWOrange", yRWOrange);
		nosOnOrange = ZPlayerPrefs.GetFloat ("NOSOrange", nosOnOrange, true);
		NOSAmountOrange = PlayerPrefs.GetInt ("PriceNOSAmountOrange", NOSAmountOrange);

		// Values at or below the base are lifted to it, which covers a new save where the int
		// statics read 0. The next price restarts at the first tier: 10000 for power, 100000 for
		// handling and NOS.
		if (forwardSpeedOrange <= 50) {
			forwardSpeedOrange = 50;
			powerAmountOrange = 10000;
		}

		// Resetting handling also restores the tier-0 suspension values so they cannot stay
		// shifted from an earlier save.
		if (handlingOrange <= 0) {
			handlingOrange = 0;
			suspFreqFWOrange = 19.5f;
			suspFreqRWOrange = 19.5f;
			yFWOrange = -0.84f;
			yRWOrange = -0.96f;
			HandlingAmountOrange = 100000;
		}

		if (nosOnOrange <= 0) {
			nosOnOrange = 0;
			NOSAmountOrange = 100000;
		}

		// These boxes are written before the caps below run, so a cap clamps the static and clears
		// the price box but leaves the level text as read.
		powerBoxOrange.text = forwardSpeedOrange.ToString () + " HP";
		powerPriceBoxOrange.text = powerAmountOrange.ToString () + " $";
		HandlingBoxOrange.text = handlingOrange.ToString ();
		HandlingPriceBoxOrange.text = HandlingAmountOrange.ToString () + " $";
		NOSBoxOrange.text = nosOnOrange.ToString () + "s";
		NOSPriceBoxOrange.text = NOSAmountOrange.ToString () + " $";

		if (forwardSpeedOrange >= 100) {
			forwardSpeedOrange = 100;
			powerPriceBoxOrange.text = "";
		}

		// The cap writes the tier-25 suspension results directly instead of trusting the stored
		// ones.
		if (handlingOrange >= 25) {
			handlingOrange = 25;
			suspFreqFWOrange = 12;
			suspFreqRWOrange = 12;
			yFWOrange = -0.89f;
			yRWOrange = -1.08f;
			HandlingPriceBoxOrange.text = "";
		}

		if (nosOnOrange >= 5) {
			nosOnOrange = 5;
			NOSPriceBoxOrange.text = "";
		}
	}

	/// <summary>
	/// One step of 5 power per call, chosen by matching the exact current level; each branch checks
	/// its own price. Example: at 75 with 310000 money, 300000 is paid, the level becomes 80, money
	/// 10000 and the next price 425000.
	/// </summary>
	public void BuyOrangePower ()
	{
		// The outer check uses 10000, the lowest price, so calls with less money exit before any
		// branch.
		if (forwardSpeedOrange < 100 && Player.money >= 10000) {
			if (forwardSpeedOrange == 50 && Player.money >= 10000) {
				Player.money -= 10000;
				powerAmountOrange = 30000;
				powerPriceBoxOrange.text = powerAmountOrange.ToString () + " $";
				forwardSpeedOrange += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxOrange.text = forwardSpeedOrange.ToString () + " HP";
			} else if (forwardSpeedOrange == 55 && Player.money >= 30000) {
				Player.money -= 30000;
				powerAmountOrange = 75000;
				powerPriceBoxOrange.text = powerAmountOrange.ToString () + " $";
				forwardSpeedOrange += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxOrange.text = forwardSpeedOrange.ToString () + " HP";
			} else if (forwardSpeedOrange == 60 && Player.money >= 75000) {
				Player.money -= 75000;
				powerAmountOrange = 125000;
				powerPriceBoxOrange.text = powerAmountOrange.ToString () + " $";
				forwardSpeedOrange += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxOrange.text = forwardSpeedOrange.ToString () + " HP";
			} else if (forwardSpeedOrange == 65 && Player.money >= 125000) {
				Player.money -= 125000;
				powerAmountOrange = 200000;
				powerPriceBoxOrange.text = powerAmountOrange.ToString () + " $";
				forwardSpeedOrange += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxOrange.text = forwardSpeedOrange.ToString () + " HP";
			} else if (forwardSpeedOrange == 70 && Player.money >= 200000) {
				Player.money -= 200000;
				powerAmountOrange = 300000;
				powerPriceBoxOrange.text = powerAmountOrange.ToString () + " $";
				forwardSpeedOrange += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxOrange.text = forwardSpeedOrange.ToString () + " HP";
			} else if (forwardSpeedOrange == 75 && Player.money >= 300000) {
				Player.money -= 300000;
				powerAmountOrange = 425000;
				powerPriceBoxOrange.text = powerAmountOrange.ToString () + " $";
				forwardSpeedOrange += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxOrange.text = forwardSpeedOrange.ToString () + " HP";
			} else if (forwardSpeedOrange == 80 && Player.money >= 425000) {
				Player.money -= 425000;
				powerAmountOrange = 575000;
				powerPriceBoxOrange.text = powerAmountOrange.ToString () + " $";
				forwardSpeedOrange += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxOrange.text = forwardSpeedOrange.ToString () + " HP";
			} else if (forwardSpeedOrange == 85 && Player.money >= 575000) {
				Player.money -= 575000;
				powerAmountOrange = 750000;
				powerPriceBoxOrange.text = powerAmountOrange.ToString () + " $";
				forwardSpeedOrange += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxOrange.text = forwardSpeedOrange.ToString () + " HP";
			} else if (forwardSpeedOrange == 90 && Player.money >= 750000) {
				Player.money -= 750000;
				powerAmountOrange = 1000000;
				powerPriceBoxOrange.text = powerAmountOrange.ToString () + " $";
				forwardSpeedOrange += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxOrange.text = forwardSpeedOrange.ToString () + " HP";
			} else if (forwardSpeedOrange == 95 && Player.money >= 1000000) {
				Player.money -= 1000000;
				powerPriceBoxOrange.text = "";
				forwardSpeedOrange += 5;
				moneyBox.text = Player.money.ToString () + " $";
				powerBoxOrange.text = forwardSpeedOrange.ToString () + " HP";
			}
		}
	}

	/// <summary>
	/// Tiers at 0, 5, 10, 15 and 20 cost 100000, 250000, 500000, 700000 and 1000000. Each purchase
	/// adds 5 and applies the same suspension deltas, so the four suspension statics follow the
	/// level only through this method.
	/// </summary>
	public void BuyOrangeHandling ()
	{
		if (handlingOrange < 25 && Player.money >= 100000) {
			if (handlingOrange == 0 && Player.money >= 100000) {
				Player.money -= 100000;
				HandlingAmountOrange = 250000;
				HandlingPriceBoxOrange.text = HandlingAmountOrange.ToString () + " $";
				handlingOrange += 5;
				suspFreqFWOrange -= 1.5f;
				suspFreqRWOrange -= 1.5f;
				yFWOrange -= 0.01f;
				yRWOrange -= 0.024f;
				moneyBox.text = Player.money.ToString () + " $";
				HandlingBoxOrange.text = handlingOrange.ToString ();
			} else if (handlingOrange == 5 && Player.money >= 250000) {
				Player.money -= 250000;
				HandlingAmountOrange = 500000;
				HandlingPriceBoxOrange.text = HandlingAmountOrange.ToString () + " $";
				handlingOrange += 5;
				suspFreqFWOrange -= 1.5f;
				suspFreqRWOrange -= 1.5f;
				yFWOrange -= 0.01f;
				yRWOrange -= 0.024f;
				moneyBox.text = Player.money.ToString () + " $";
				HandlingBoxOrange.text = handlingOrange.ToString ();
			} else if (handlingOrange == 10 && Player.money >= 500000) {
				Player.money -= 500000;
				HandlingAmountOrange = 700000;
				HandlingPriceBoxOrange.text = HandlingAmountOrange.ToString () + " $";
				handlingOrange += 5;
				suspFreqFWOrange -= 1.5f;
				suspFreqRWOrange -= 1.5f;
				yFWOrange -= 0.01f;
				yRWOrange -= 0.024f;
				moneyBox.text = Player.money.ToString () + " $";
				HandlingBoxOrange.text = handlingOrange.ToString ();
			} else if (handlingOrange == 15 && Player.money >= 700000) {
				Player.money -= 700000;
				HandlingAmountOrange = 1000000;
				HandlingPriceBoxOrange.text = HandlingAmountOrange.ToString () + " $";
				handlingOrange += 5;
				suspFreqFWOrange -= 1.5f;
				suspFreqRWOrange -= 1.5f;
				yFWOrange -= 0.01f;
				yRWOrange -= 0.024f;
				moneyBox.text = Player.money.ToString () + " $";
				HandlingBoxOrange.text = handlingOrange.ToString ();
			} else if (handlingOrange == 20 && Player.money >= 1000000) {
				Player.money -= 1000000;
				HandlingPriceBoxOrange.text = "";
				handlingOrange += 5;
				suspFreqFWOrange -= 1.5f;
				suspFreqRWOrange -= 1.5f;
				yFWOrange -= 0.01f;
				yRWOrange -= 0.024f;
				moneyBox.text = Player.money.ToString () + " $";
				HandlingBoxOrange.text = handlingOrange.ToString ();
			}
		}
	}

	/// <summary>
	/// Adds one NOS step per purchase, same price ladder as handling; exact float comparisons hold
	/// because the level only moves by whole increments from 0.
	/// </summary>
	public void BuyOrangeNOS ()
	{
		if (nosOnOrange < 5 && Player.money >= 100000) {
			if (nosOnOrange == 0 && Player.money >= 100000) {
				Player.money -= 100000;
				NOSAmountOrange = 250000;
				NOSPriceBoxOrange.text = NOSAmountOrange.ToString () + " $";
				nosOnOrange++;
				moneyBox.text = Player.money.ToString () + " $";
				NOSBoxOrange.text = nosOnOrange.ToString () + " s";
			} else if (nosOnOrange == 1 && Player.money >= 250000) {
				Player.money -= 250000;
				NOSAmountOrange = 500000;
				NOSPriceBoxOrange.text = NOSAmountOrange.ToString () + " $";
				nosOnOrange++;
				moneyBox.text = Player.money.ToString () + " $";
				NOSBoxOrange.text = nosOnOrange.ToString () + " s";
			} else if (nosOnOrange == 2 && Player.money >= 500000) {
				Player.money -= 500000;
				NOSAmountOrange = 700000;
				NOSPriceBoxOrange.text = NOSAmountOrange.ToString () + " $";
				nosOnOrange++;
				moneyBox.text = Player.money.ToString () + " $";
				NOSBoxOrange.text = nosOnOrange.ToString () + " s";
			} else if (nosOnOrange == 3 && Player.money >= 700000) {
				Player.money -= 700000;
				NOSAmountOrange = 1000000;
				NOSPriceBoxOrange.text = NOSAmountOrange.ToString () + " $";
				nosOnOrange++;
				moneyBox.text = Player.money.ToString () + " $";
				NOSBoxOrange.text = nosOnOrange.ToString () + " s";
			} else if (nosOnOrange == 4 && Player.money >= 1000000) {
				Player.money -= 1000000;
				NOSPriceBoxOrange.text = "";
				nosOnOrange++;
				moneyBox.text = Player.money.ToString () + " $";
				NOSBoxOrange.text = nosOnOrange.ToString () + " s";
			}
		}
	}

	/// <summary>
	/// Writes levels and NOS to ZPlayerPrefs and suspension and prices to PlayerPrefs, matching
	/// where Start reads them, and saves both stores.
	/// </summary>
	public void SaveMBOrange ()
	{
		ZPlayerPrefs.SetInt ("FSpeedOrange", forwardSpeedOrange);
		ZPlayerPrefs.SetInt ("HandlingOrange", handlingOrange);

		PlayerPrefs.SetFloat ("SuspFreqFWOrange", suspFreqFWOrange);
		PlayerPrefs.SetFloat ("SuspFreqRWOrange", suspFreqRWOrange);
		PlayerPrefs.SetFloat ("YFWOrange", yFWOrange);
		PlayerPrefs.SetFloat ("YRWOrange", yRWOrange);

		ZPlayerPrefs.SetFloat ("NOSOrange", nosOnOrange);

		PlayerPrefs.SetInt ("PricePowerAmountOrange", powerAmountOrange);
		PlayerPrefs.SetInt ("PriceHandlingAmountOrange", HandlingAmountOrange);
		PlayerPrefs.SetInt ("PriceNOSAmountOrange", NOSAmountOrange);

		PlayerPrefs.Save ();
		ZPlayerPrefs.Save ();
	}
}
