/*
 * Promotion buttons; each one opens a link read from UserPreferences.
 */
using UnityEngine;

public class GamePromotion : MonoBehaviour 
{
	public void OnAd1()
	{
		Application.OpenURL(UserPreferences.ad1Link);
	}
	public void OnAd2()
	{
		Application.OpenURL(UserPreferences.ad2Link);
	}
	public void OnAd3()
	{
		Application.OpenURL(UserPreferences.ad3Link);
	}
	public void OnAd4()
	{
		Application.OpenURL(UserPreferences.ad4Link);
	}
}
