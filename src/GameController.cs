/*
 * Runs one level of play: Awake resets the shared Constant flags and counters, and Start loads the
 * enemy count, bomb count, time limit and bomb object for the level stored in PlayerPrefs. Update
 * then counts down the timer, shows the level's bomb once all enemies are dead, and fades out into
 * OnComplete once every bomb is defused. OnComplete and OnFail each freeze time, show the result
 * panel and add cash. The pause, restart, main menu and next-level buttons reload scenes and set
 * the ad flags they share through Constant.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	public GameObject pausePanel, congratxPanel, gFailPanel, gCompletePanel, RateDialog, objectivePanel, _next;
	public Image bombBar;
	public GameObject mainPanel;
	public Image Healthbar;
	public string levelName;
	GameObject Bomb;
	/// <summary>
	/// Hours is computed in CalculateTime but never shown; the display uses only Minutes and
	/// Seconds.
	/// </summary>
	float Minutes, Hours, Seconds;
	bool isGameOver, isGameFail, isAdDisplay;
	int completedLevel, selectedLevel;
	int tEnemy, kEnemy;
	public Text lblEnemy, lblTime;
	public Text[] infoLbl;
	float totalTime;

	/// <summary>
	/// One-based level index, so level 1 reads entry 0 of each Constant table.
	/// </summary>
	private int levelNo = 1;
	
	public static GameController Instance;
	private string timeText = string.Empty;
	
	private void Awake() 
	{
		if (Instance == null) 
		{
			Instance = this;
		}
		// A scene reload after pause or game over arrives with timeScale still 0, so it is set
		// back to 1 here.
		Time.timeScale = 1;
		Constant.killEnemy = 0;
		Constant.TotalBomb = 0;
		Constant.DifcuseBomb = 0;
		Constant.isLevelFail = false;
		Constant.gamepause= false;
		Constant.isGameComplete = false;
		Constant.isLevelUp = false;
		Constant.isTimeUp = false;
		Constant.isBombDisplay = false;
		Constant.isAdDisplayOnRestart = false;
		Constant.isAdDisplayOnMainMenu = false;
	}
	
	void Start () 
	{
		// Expects _CurrentLevel to be at least 1; VariableIntilize seeds it to 1 when the key is
		// missing.
		levelNo = PlayerPrefs.GetInt(Constant._CurrentLevel);
		Constant.TotalEnemy = Constant.enemyArr[levelNo -1];
		Constant.TotalBomb = Constant.BombArr[levelNo -1];
		totalTime = Constant.timeArr[levelNo -1];
		// PlayerInitlize sets Instance in its own Awake, and every Awake runs before any Start, so
		// Instance is set when this line runs.
		Bomb = PlayerInitlize.Instance.BombObj[levelNo -1];
		
		objectivePanel.SetActive(false);
		mainPanel.SetActive(false);
		// Level 12 is the last level, so the Next button is hidden there.
		if(levelNo == 12)
		{
			_next.SetActive(false);
		}
		congratxPanel.SetActive(false);
		// The objective panel opens one second after the level starts.
		Invoke("ShowObject",1);
	}
	
	void ShowObject ()
	{
		objectivePanel.SetActive(true);
	}
	
	public void OkButton()
	{
		AudioManager._Instance.buttonSound();
		objectivePanel.SetActive(false);
		mainPanel.SetActive(true);
	}

	void Update() 
	{
		if (lblEnemy) 
		{
			lblEnemy.text = Constant.killEnemy + "/" + Constant.TotalEnemy;
		}
		totalTime -= Time.deltaTime;
		// The cast truncates, so eTime is 0 while totalTime is anywhere between -1 and 1; at 0.7 s
		// left the level fails.
		int eTime = (int)totalTime;
		CalculateTime();
		timeText = string.Empty;
		timeText += (int)Minutes;
		timeText += ":";
		timeText += (int)Seconds;

		if (lblTime) 
		{
			lblTime.text = timeText;
		}
		// isTimeUp makes the timeout call OnFail only once, even though eTime stays 0 for about
		// two seconds.
		if (eTime == 0 && !Constant.isTimeUp) 
		{
			Constant.isTimeUp = true;
			OnFail ();
		}
		if (Constant.TotalEnemy == Constant.killEnemy && !Constant.isBombDisplay) 
		{
			Constant.isBombDisplay = true;
			if (Bomb) 
			{
				Bomb.SetActive(true);
			}
		}
		// If a level's bomb count is 0, this is already true on the first frame and the level
		// completes at once.
		if (Constant.TotalBomb == Constant.DifcuseBomb && !Constant.isLevelUp) 
		{
			Constant.isLevelUp = true;

			iTween.CameraFadeAdd();
			iTween.CameraFadeTo(1.0f , 1.99f);

			// The delay lets the fade start before the result panel appears.
			Invoke ("OnComplete", 0.8f);
		}
	}

	public void OnRestart() 
	{
		AudioManager._Instance.adSource[0].volume =1;
		AudioManager._Instance.buttonSound();
		pausePanel.SetActive (false);
		if(Constant.isAdDisplayOnRestart)
		{
			Constant.isAdDisplayOnRestart = false;
			Constant.isAdDisplayOnMainMenu =false;
		}
		AdsNetwork.ShowNonIncentiveAd("adcolony",true,false,true,true,true);
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void OnResume() 
	{
		Time.timeScale = 1;
		AudioManager._Instance.adSource[0].volume =1;
		AudioManager._Instance.buttonSound ();
		pausePanel.SetActive (false);
	}
	
	public void OnPause() {
		AudioManager._Instance.buttonSound ();
		AudioManager._Instance.adSource[0].volume =0;
		pausePanel.SetActive (true);
		// Both ad flags are set on pause and cleared by whichever of restart or main menu runs
		// next.
		Constant.isAdDisplayOnMainMenu = true;
		Constant.isAdDisplayOnRestart = true;
		AdsNetwork.ShowNonIncentiveAd("chartboost",true,false,true,true,true);
		SetTimeScale ();
	}
	
	public void MainMenu () 
	{
		AudioManager._Instance.adSource[0].volume =1;
		AudioManager._Instance.buttonSound();
		Constant.isMoveToLevelSelection = true;
		if(Constant.isAdDisplayOnMainMenu)
		{
			Constant.isAdDisplayOnMainMenu = false;
			Constant.isAdDisplayOnRestart = false;
		}
		AdsNetwork.ShowNonIncentiveAd("adcolony",true,false,true,true,true);
		Application.LoadLevel ("MainMenu");
	}
	
	public void OnObjective () 
	{
		
	}
	
	public void OnComplete () 
	{
		// The guard keeps the ad and rate-dialog logic to one run, but the cash and progress code
		// below runs on every call.
		if(!Constant.isGameComplete)
		{
			Constant.isGameComplete = true;
			Constant.RateUsCount++;
			AdsNetwork.ShowNonIncentiveAd("unity",true,false,true,true,true);
			// The dialog opens on the first completion while RateUs is not "yes", and the counter
			// is reset so it can open again later.
			if(Constant.RateUsCount == 1)
			{
				if (PlayerPrefs.GetString("RateUs") != "yes")
				{
					RateDialog.SetActive(true);
					Constant.RateUsCount = 0;
				}
			}
		}
		AudioManager._Instance.adSource[0].volume =0;
		InfoDisplay ();
		SetTimeScale();
		congratxPanel.SetActive (true);
		gCompletePanel.SetActive (true);
		
		selectedLevel = PlayerPrefs.GetInt(Constant._CurrentLevel);
		completedLevel = PlayerPrefs.GetInt(Constant._LevelCompleted);
		
		// Progress moves on only when the player finishes their furthest level: current 3 and
		// completed 3 make completed 4. If the player replays level 2 while completed is 4, only
		// the current level is written back.
		if(completedLevel == selectedLevel)
		{
			if(completedLevel <= 12)
			{
				completedLevel = completedLevel+1;
				PlayerPrefs.SetInt(Constant._LevelCompleted, completedLevel);
			}
			else{
				levelName = "MainMenu";
			}
		}
		else{
			PlayerPrefs.SetInt(Constant._CurrentLevel, selectedLevel);
		}
		
	}
	
	public void OnFail () 
	{
		// The guard keeps the freeze and the ad to the first failure; InfoDisplay below still runs
		// on each call.
		if(!Constant.isLevelFail)
		{
			Constant.isLevelFail = true;
			Invoke("SetTimeScale",0);
			AdsNetwork.ShowNonIncentiveAd("unity",true,false,true,true,true);
		}
		AudioManager._Instance.adSource[0].volume =0;
		InfoDisplay ();
		congratxPanel.SetActive (true);
		gFailPanel.SetActive (true);
	}
	
	public void NextLevel () 
	{
		AudioManager._Instance.buttonSound();
		// Writes the following level as the current one and loads the level selection scene, which
		// reads it back.
		selectedLevel = levelNo + 1;
		PlayerPrefs.SetInt (Constant._CurrentLevel, selectedLevel);
		Debug.Log ("The Selected Value is==" + selectedLevel);
		AdsNetwork.ShowNonIncentiveAd("chartboost",true,false,true,true,true);
		Application.LoadLevel ("LevelSelection");
	}
	
	void CalculateTime() 
	{
		// Minutes is fractional and truncated when shown, so 125 s displays as "2:5".
		Minutes = totalTime / 60;
		Hours = Minutes / 60;
		Seconds = totalTime % 60;
	}

	void SetTimeScale () 
	{
		// Freezes the game; OnResume or a scene load sets timeScale back to 1.
		Time.timeScale = 0;
		if(GameObject.Find("As"))
		{
			GameObject.Find("As").GetComponent<AudioSource>().volume =0;
		}
	}
	
	void InfoDisplay () 
	{
		// Pays 300 per kill: 5 kills add 1500 to the saved cash.
		float earnedCash = Constant.killEnemy * 300;
		PlayerPrefs.SetFloat(Constant._Cash ,PlayerPrefs.GetFloat(Constant._Cash) + earnedCash);
		// infoLbl needs at least three entries, for kills, time and earnings.
		if (infoLbl[0]) 
		{
			infoLbl[0].text = Constant.killEnemy.ToString();
		}
		if (infoLbl[1]) 
		{
			infoLbl[1].text = timeText;
		}
		if (infoLbl[2]) 
		{
			infoLbl[2].text = "$ " + earnedCash.ToString();
		}
	}
}
