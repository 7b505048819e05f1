/*
 * Loads the player's display name and a random ID into a UI input field. On Save it checks the
 * name and builds combined name-plus-ID strings in static fields for other code to read. Start
 * first copies PlayerPrefs values into ZPlayerPrefs once, then reads both values back from
 * ZPlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class GameNameSettings : MonoBehaviour {

    public InputField userName;
    string usernameR;
    public static string uniqueUsername;
    public static string uniqueUsernameR;
    public static string username = "No Name";
    private string uniqueID= string.Empty;
	private string namesystemloaded;
	
	// Use this for initialization
	void Start () {
        ZPlayerPrefs.Initialize("YOUR_PASSWORD", "YOUR_SALT");		
		namesystemloaded = ZPlayerPrefs.GetString("Namesystemloaded");
		// Runs only while the flag is empty. The flag is saved as "loaded" afterwards, so later
		// starts never copy PlayerPrefs values over those already held in ZPlayerPrefs.
		if (namesystemloaded == string.Empty) {
			namesystemloaded = "loaded";
            userName.text = PlayerPrefs.GetString("PlayerName");
            username = userName.text;
            uniqueID = PlayerPrefs.GetString("UID");
            ZPlayerPrefs.SetString("PlayerName", username);
			ZPlayerPrefs.SetString("UID", uniqueID);
            ZPlayerPrefs.SetString("Namesystemloaded", namesystemloaded);
			ZPlayerPrefs.Save();
		}
        userName.text = ZPlayerPrefs.GetString("PlayerName");
        username = userName.text;
        uniqueID = ZPlayerPrefs.GetString("UID");
        if (uniqueID == string.Empty) {
            string chars = "01253456789abcdefghijklmnopqrstuvwxyz";
            // Random.Range with int arguments excludes its upper bound, so each drawn index stays
            // within chars.
            for (int i = 0; i < Random.Range(6, 9); i++) {
                uniqueID += chars [Random.Range(0, chars.Length)];
            }
            ZPlayerPrefs.SetString("UID", uniqueID);
            ZPlayerPrefs.Save();
        }
	}
	
	public void Save () {
        username = userName.text;
        // Empty names and names containing any digit both fall back to "No Name".
        if (username == string.Empty) {
            username = "No Name";
        }
        if (username.Any(char.IsDigit))
        {
		    username = "No Name";
        }
        usernameR = username.Replace(' ', '+');
        // For the name "Red Rider" and ID "k3x9ab", uniqueUsername is "Red Rider=k3x9ab" and
        // uniqueUsernameR is "Red+Rider=k3x9ab".
        uniqueUsername = username + "=" + uniqueID;
        uniqueUsernameR = usernameR + "=" + uniqueID;
        ZPlayerPrefs.SetString("PlayerName", username);
		ZPlayerPrefs.Save();
    }
}
