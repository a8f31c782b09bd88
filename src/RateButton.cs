/*
 * Opens a "more apps" page chosen by Constant._dName.
 */
using UnityEngine;

public class RateButton : MonoBehaviour 
{
	public void RateButtonClick()
	{
		AudioManager._Instance.buttonSound();

		// Only three names are matched; for any other value the click plays its sound and opens
		// nothing.
		if(Constant._dName == "Galvodex")
		{
			Application.OpenURL(Constant.GalvodexURLMoreApp);
			Debug.Log("Galvodex Games link");
		}
		else if(Constant._dName == "Torteren")
		{
			Application.OpenURL(Constant.TorterenURLMoreApp);
			Debug.Log("Torteren Games link");
		}
		else if(Constant._dName == "Privelin")
		{
			Application.OpenURL(Constant.PrivelinURLMoreApp);
			Debug.Log("Privelin Games link");
		}
	}

}
