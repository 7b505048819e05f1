using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DisplayHighscores : MonoBehaviour 
{
    public Text[] highscoreFields;	//Reference to all highscore Text fields

    Highscores highscoresManager;	//Reference to highscores component
	public InputField notInTOP;
	bool inList;

	// Use this for initialization
	void Start () 
    {
		// fill every highscore field on the screen with "Loading..."
        for (int i = 0; i < highscoreFields.Length; i++)
        {
			highscoreFields[i].text = (i + 1) + ". Loading scores...";
        }

        highscoresManager = GetComponent<Highscores>(); //Get reference to the Highscores component
        StartCoroutine("RefreshHighscores");	//Start Coroutine that loads and refreshes the highscores
	}

    //Updates all fields with values
    public void OnHighscoresDownloaded(Highscore[] highscoreList)
    {
		// Reset per download so the "not in TOP" message is recomputed from each fresh list.
		inList = false;
        // Cycle through all fields.
        for (int i = 0; i < highscoreFields.Length; i++)
        {
            highscoreFields[i].text = (i + 1) + ". ";
            // Fields beyond the downloaded list keep only their rank number.
            if (i < highscoreList.Length)
            {
				//high score is you
                if (highscoreList[i].username == Highscores.youusername)
                {
				    //highlight own scores
					// GOLD
					if (i == 0){highscoreFields[i].text += "<COLOR=RED>" + highscoreList[i].username + " >: </COLOR>" + highscoreList[i].score + " m - " + highscoreList[i].niceTime1000 + " - GOLD";}
					// SILVER
					if (i == 1){highscoreFields[i].text += "<COLOR=RED>" + highscoreList[i].username + " >: </COLOR>" + highscoreList[i].score + " m - " + highscoreList[i].niceTime1000 + " - SILVER";}
					// BRONZE
					if (i == 2){highscoreFields[i].text += "<COLOR=RED>" + highscoreList[i].username + " >: </COLOR>" + highscoreList[i].score + " m - " + highscoreList[i].niceTime1000 + " - BRONZE";}
                	
					if (i >= 3){highscoreFields[i].text += "<COLOR=RED>" + highscoreList[i].username + " >: </COLOR>" + highscoreList[i].score + " m - " + highscoreList[i].niceTime1000;}
				}
				
				//high score is others
				if(highscoreList[i].username != Highscores.youusername)
				{
					// GOLD
					if (i == 0){highscoreFields[i].text += highscoreList[i].username + ": " + highscoreList[i].score + " m - " + highscoreList[i].niceTime1000 + " - GOLD";}
					// SILVER
					if (i == 1){highscoreFields[i].text += highscoreList[i].username + ": " + highscoreList[i].score + " m - " + highscoreList[i].niceTime1000 + " - SILVER";}
					// BRONZE
					if (i == 2){highscoreFields[i].text += highscoreList[i].username + ": " + highscoreList[i].score + " m - " + highscoreList[i].niceTime1000 + " - BRONZE";}
				
					if (i >= 3) {highscoreFields[i].text += "<COLOR=WHITE>" + highscoreList[i].username + ": </COLOR>" + highscoreList[i].score + " m - " + highscoreList[i].niceTime1000;}
				}
				
				// Own entries are stored with a "< " prefix; the message is set until a matching
				// row is found and inList stops further changes.
				if(highscoreList[i].username != "< " + GameNameSettings.username && !inList)
					{
					   notInTOP.text = GameNameSettings.username + " you're not in TOP 100 list.";	
					}

				if(highscoreList[i].username == "< " + GameNameSettings.username && !inList)
					{
						inList = true;
					   notInTOP.text = string.Empty;	
					}   
            }
        }
    }

    IEnumerator RefreshHighscores()
    {
		while (true)
        {
            highscoresManager.DownloadHighscores();
            // Downloads repeat every 30 seconds for as long as this component lives.
            yield return new WaitForSeconds(30);	// 30 sec refresh
        }
    }
}
