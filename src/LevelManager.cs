/*
 * Runs a level-select screen where levels up to the saved completed count are unlocked and
 * choosing one saves it as the current level. Choosing a locked level disables the next button and
 * shows a dialog for one second. The next button shows a loading panel and an ad, then loads a
 * scene picked from the saved level 1.2 seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class LevelManager : MonoBehaviour {

	public GameObject dialog;
	public GameObject loading;
	public GameObject[] level;
	public GameObject[] lockImg;
	public GameObject[] replaceImage;
	public GameObject _next;
	private int selectedLevel;
	private int unLockCount;



	void Awake ()
	{
		


	}
	// Use this for initialization
	void Start () {
		
		
		Time.timeScale = 1;

		

		// Level numbers are 1-based, so this count bounds the unlock loop and is also the highest
		// level that can be selected.
		unLockCount = PlayerPrefs.GetInt (Constant._LevelCompleted);
		loading.SetActive (false);
		for (int i = 0; i < unLockCount; i++) {
			lockImg [i].SetActive (false);
			replaceImage [i].SetActive (false);
		}
		// Preselects the highest unlocked level; for example, a count of 4 highlights
		// replaceImage[3].
		OnClickLevel (unLockCount);

		_next.GetComponent<Button> ().interactable = true;
	}
	 

	// Update is called once per frame
	void Update () {

	
	}



	public void OnClickLevel(int val){

		// Clears every highlight so that only the new selection stays marked.
		for (int i = 0; i < level.Length; i++) {
			replaceImage [i].SetActive (false);
		 }



		if (val <= unLockCount) {
			selectedLevel = val;
			AudioManager._Instance.buttonSound1 ();
			// loadScene reads this key back, so a level must be selected before NextButton runs.
			PlayerPrefs.SetInt (Constant._CurrentLevel, val);
			replaceImage [selectedLevel - 1].SetActive (true);
			_next.GetComponent<Button> ().interactable = true;

		} else {
			
			_next.GetComponent<Button> ().interactable = false;
			AudioManager._Instance.buttonSound ();
			ShowDialog ();
		}
	
	}





	/// <summary>
	/// click on next button
	/// </summary>
	public void NextButton(){
		AudioManager._Instance.buttonSound ();
		loading.SetActive (true);
		AdsNetwork.ShowNonIncentiveAd ("admob",true,true,true,true,true);

		Invoke ("loadScene", 1.2f);
	}

	public void BackButton(){
		AudioManager._Instance.buttonSound ();
		SceneManager.LoadScene ("WeaponSelection");

	}

	void ShowDialog()
	{
		dialog.SetActive(true);
		Invoke("HideDialog", 1f);
	}

	void HideDialog()
	{
		dialog.SetActive(false);
	}

	public void Ok()
	{
		dialog.SetActive(false);
	}

	private void loadScene(){

		int i = PlayerPrefs.GetInt (Constant._CurrentLevel);

		// Levels map to scenes in groups: 5 loads Level2, 10 loads Level4, and 11 or 12 load
		// Level5.
		if (i <= 3) {
			SceneManager.LoadScene ("Level1");

		}
		else if (i > 3 && i <= 6) {
			SceneManager.LoadScene ("Level2");

		}
		else if (i > 6 && i <= 9) {
			SceneManager.LoadScene ("Level3");

		}
		else if (i > 9 && i <= 10) {
			SceneManager.LoadScene ("Level4");

		}
		else if (i > 10 && i <= 12) {
			SceneManager.LoadScene ("Level5");

		}
	}
}
