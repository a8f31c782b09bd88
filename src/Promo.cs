/*
 * Opens the URL set on this component when the button is pressed.
 */
using UnityEngine;

public class Promo : MonoBehaviour {

	public string url = string.Empty;
	
	public void OnPromo()
	{
		Application.OpenURL(url);
	}
}
