/*
 * Buttons of the rate dialog that GameController.OnComplete opens.
 */
using UnityEngine;


public class RateUsScript : MonoBehaviour {

	void Start ()
	{
	}

	public void Later()
	{
		gameObject.SetActive(false);
	}

	public void Rate()
	{
		// Setting RateUs to "yes" stops OnComplete from opening the dialog again. Never does the
		// same, but Later does not, so the dialog can come back.
		PlayerPrefs.SetString("RateUs","yes");
		Application.OpenURL(UserPreferences.rateUsLink);
		HideObj();
	}

	void HideObj()
	{
		gameObject.SetActive(false);
	}

	public void Never()
	{
		PlayerPrefs.SetString("RateUs","yes");
		
		gameObject.SetActive(false);
	}

	void Update()
	{

	}
}
