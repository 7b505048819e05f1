using UnityEngine;
using System.Collections;
using System.Globalization;

/// <summary>
/// Talks to the online high score service: uploads a run's score and downloads the top 100 for
/// the DisplayHighscores on the same object.
/// </summary>
public class Highscores : MonoBehaviour {

	public string webURL;
	const string privateCode = "YOUR_PRIVATE_CODE";
	const string publicCode = "YOUR_PUBLIC_CODE";

	// The row of this install, as shown in the list; DisplayHighscores marks it.
	public static string youusername;

	static Highscores instance;

	void Awake () {
		instance = this;
	}

	public static void AddNewHighscore (string username, float score, int time) {
		instance.StartCoroutine(instance.UploadNewHighscore(username, score, time));
	}

	IEnumerator UploadNewHighscore (string username, float score, int time) {
		WWW www = new WWW(webURL + privateCode + "/add/" + WWW.EscapeURL(username) + "/" + Mathf.RoundToInt(score) + "/" + time);
		yield return www;

		if (string.IsNullOrEmpty(www.error)) {
			Debug.Log("Upload successful");
		} else {
			Debug.Log("Error uploading: " + www.error);
		}
	}

	public void DownloadHighscores () {
		StartCoroutine("DownloadHighscoresFromDatabase");
	}

	IEnumerator DownloadHighscoresFromDatabase () {
		WWW www = new WWW(webURL + publicCode + "/pipe/0/100");
		yield return www;

		if (string.IsNullOrEmpty(www.error)) {
			GetComponent<DisplayHighscores>().OnHighscoresDownloaded(FormatHighscores(www.text));
		} else {
			Debug.Log("Error downloading: " + www.error);
		}
	}

	/// <summary>
	/// Rows are "name|score|time". The service keeps the '+' of an escaped space, so this install's
	/// row is the one equal to uniqueUsernameR; other names show their part before '='. Scores are
	/// stored in centimetres and times in ms.
	/// </summary>
	Highscore[] FormatHighscores (string textStream) {
		string[] entries = textStream.Split(new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		Highscore[] highscoresList = new Highscore[entries.Length];

		for (int i = 0; i < entries.Length; i++) {
			string[] entryInfo = entries[i].Split('|');
			string username = entryInfo[0];
			if (username == GameNameSettings.uniqueUsernameR) {
				username = "< " + GameNameSettings.username;
				youusername = username;
			} else {
				username = username.Split('=')[0].Replace('+', ' ');
			}
			float score = int.Parse(entryInfo[1], CultureInfo.InvariantCulture) / 100f;
			int time = int.Parse(entryInfo[2], CultureInfo.InvariantCulture);
			string niceTime1000 = string.Format("{0:0}:{1:00}:{2:000}", time / 60000, time / 1000 % 60, time % 1000);
			highscoresList[i] = new Highscore(username, score, niceTime1000);
		}
		return highscoresList;
	}
}
