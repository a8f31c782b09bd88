/*
 * Types the current level's objective onto a Text one character at a time, playing a sound for
 * each, and shows the OK button after the last character.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UITextTypeWriter : MonoBehaviour {

	private Text txt;
	private string story;
	public GameObject OkButton;
	private int typedCount=0;
	private int  levelNo = 1;

	void Start ()
	{
		// The delay lets the objective panel, which GameController opens after one second, appear
		// before typing starts.
		Invoke("assigCurrentLevelText",1.2f);
	}
	private void assigCurrentLevelText()
	{
		levelNo = PlayerPrefs.GetInt(Constant._CurrentLevel);
		
		txt = GetComponent<Text>();
		// For a level outside 1–12, the Text keeps its existing content and that content is typed
		// out instead.
		switch (levelNo) {
		case 1:
			txt.text = "SERVE YOUR NATION AND KILL THE TERRORISTS.";
			break;
		case 2:
			txt.text = "SEARCH AND PARCEL 5 TERRORISTS TO HELL.";
			break;
		case 3:
			txt.text = "KILL 6 TERRORISTS AND SAVE YOUR CITY.";
			break;
		case 4:
			txt.text = "CLEAN UP CITY FROM THREATS OF THESE DEADLY CRIMINALS.";
			break;
		case 5:
			txt.text = "SAVE YOUR CITY AND SHOW THEM WHO IS THE BOSS.";
			break;
		case 6:
			txt.text = "KILL 8 TERRORISTS WITH THE HELP OF YOUR SHARP SHOOTING SKILLS.";
			break;
		case 7:
			txt.text = "TIME TO MOVE ON OTHER CITY. SHOW YOUR STRENGTH AND KILL ALL TERRORISTS.";
			break;
		case 8:
			txt.text = "SHOOT UP ALL DEADLY GANGSTERS AND CRIMINALS.";
			break;
		case 9:
			txt.text = "PARCEL THEM ALL TO HELL.";
			break;
		case 10:
			txt.text = "SHOW YOUR SNIPER SKILLS TO PROVE YOURSELF A WARRIOR.";
			break;
		case 11:
			txt.text = "KILL THEM ALL AND BE A SPECIAL FORCES COMMANDO.";
			break;
		case 12:
			txt.text = "CLEAN YOUR CITY AND SAVE YOUR NATION FROM THREATS OF TERRORISTS.";
			break;
		}

		story = txt.text;
		txt.text = string.Empty;
		StartCoroutine("PlayText");
	}
	IEnumerator PlayText() 
	{
		// Each character waits 0.1 s, so a 40-character objective takes about 4 s.
		foreach (char c in story) 
		{
			txt.text += c;
			yield return new WaitForSeconds(0.1f);
			typedCount ++;
			// The OK button appears only after the last character, because typedCount counts
			// characters typed so far.
			if(typedCount == story.Length)
			{
				OkButton.SetActive(true);
			}
			if(AudioManager._Instance != null)
			{
				AudioManager._Instance.txtWriteeSound();
			}
		}
	}
}
