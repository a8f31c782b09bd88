/*
 * At Awake, stores a fixed name under the PlayerPrefs key UserPref and reads it back. It uses that
 * name to pick one of two groups of private ad ids and links to copy into public static fields
 * that other scripts read. Constant._dName receives the same name. Each Set method is a switch on
 * that name, so all three calls must see the same value for the groups to match.
 */
using UnityEngine;

public class UserPreferences : MonoBehaviour {

	private string unityGameId_Privelin = "YOUR_UNITY_GAME_ID";
	private string admobBannerId_Privelin = "YOUR_ADMOB_BANNER_ID";
	private string admobInterstitialId_Privelin = "YOUR_ADMOB_INTERSTITIAL_ID";
	private string adcolonyAppId_Privelin = "YOUR_ADCOLONY_APP_ID";
	private string adColonyZoneId_Privelin = "YOUR_ADCOLONY_ZONE_ID";
	private string moreAppsLink_Privelin = "https://play.google.com/store/apps/developer?id=Example+Studio";
	private string rateUsLink_Privelin = "https://play.google.com/store/apps/details?id=com.example.game.main";

	private string ad1Link_Privelin = "https://play.google.com/store/apps/details?id=com.example.game.one";
	private string ad2Link_Privelin = "https://play.google.com/store/apps/details?id=com.example.game.two";
	private string ad3Link_Privelin = "https://play.google.com/store/apps/details?id=com.example.game.three";
	private string ad4Link_Privelin = "https://play.google.com/store/apps/details?id=com.example.game.four";

	private string unityGameId_Galvodex = string.Empty;
	private string admobBannerId_Galvodex = string.Empty;
	private string admobInterstitialId_Galvodex = string.Empty;
	private string adcolonyAppId_Galvodex = string.Empty;
	private string adColonyZoneId_Galvodex = string.Empty;
	private string moreAppsLink_Galvodex = string.Empty ;
	private string rateUsLink_Galvodex = string.Empty ;
	private string ad1Link_Galvodex = string.Empty ;
	private string ad2Link_Galvodex = string.Empty ;
	private string ad3Link_Galvodex = string.Empty ;
	private string ad4Link_Galvodex = string.Empty ;

	/// <summary>
	/// These public copies are filled by the Set methods; until Awake runs, or when the name
	/// matches no case, they keep their initial values.
	/// </summary>
	public static string unityGameId = string.Empty;
	public static string admobBannerId = string.Empty;
	public static string admobInterstitialId = string.Empty;
	public static string adcolonyAppId = string.Empty ;
	public static string adcolonyZoneId = string.Empty ;
	public static string moreAppsLink = string.Empty ;
	public static string rateUsLink = string.Empty ; 
	public static string ad1Link = string.Empty ;
	public static string ad2Link = string.Empty ;
	public static string ad3Link = string.Empty ;
	public static string ad4Link = string.Empty ;

	void Awake()
	{
		// Awake always stores "Privelin" before reading the key back, so any value saved on an
		// earlier run is overwritten and never used.
		SetUserPreferences ("Privelin");
		// Awake runs before Start on objects loaded with this one, so scripts that read these
		// statics from Start see the selected values.
		Constant._dName = GetUserPreferences ();
		// Each call reads PlayerPrefs again rather than reusing a local, and every one returns the
		// string just stored.
		SetAdIds (GetUserPreferences());
		SetStoreLinks (GetUserPreferences());
		SetAdLinks (GetUserPreferences());
	}

	void SetUserPreferences(string _user)
	{
		PlayerPrefs.SetString ("UserPref",_user);
	}

	string GetUserPreferences()
	{
		// A missing key yields the default, which matches no case in the switches below and leaves
		// every public static unchanged.
		return PlayerPrefs.GetString ("UserPref",string.Empty);
	}

	void SetAdIds(string _userPref)
	{
		switch (_userPref) {
		case "Privelin":
			unityGameId = unityGameId_Privelin ;
			admobBannerId = admobBannerId_Privelin ;
			admobInterstitialId = admobInterstitialId_Privelin ;
			adcolonyAppId = adcolonyAppId_Privelin;
			adcolonyZoneId = adColonyZoneId_Privelin ;
			break;
		// This group is selected only when the argument holds this name, and Awake never stores
		// it.
		case "Galvodex":
			unityGameId = unityGameId_Galvodex ;
			admobBannerId = admobBannerId_Galvodex ;
			admobInterstitialId = admobInterstitialId_Galvodex ;
			adcolonyAppId = adcolonyAppId_Galvodex;
			adcolonyZoneId = adColonyZoneId_Galvodex ;
			break;
		}
	}

	void SetStoreLinks(string _userPref)
	{
		switch (_userPref) {
		case "Privelin":
			moreAppsLink = moreAppsLink_Privelin ;
			rateUsLink = rateUsLink_Privelin ;
			break;
		case "Galvodex":
			moreAppsLink = moreAppsLink_Galvodex ;
			rateUsLink = rateUsLink_Galvodex ;
			break;
		}
	}

	/// <summary>
	/// This follows the same switch pattern as SetAdIds and SetStoreLinks, so a new name needs a
	/// case in all three to be fully applied.
	/// </summary>
	void SetAdLinks(string _userPref)
	{
		switch (_userPref) {
		case "Privelin":
			ad1Link = ad1Link_Privelin ;
			ad2Link = ad2Link_Privelin ;
			ad3Link = ad3Link_Privelin ;
			ad4Link = ad4Link_Privelin ;
			break;
		case "Galvodex":
			ad1Link = ad1Link_Galvodex ;
			ad2Link = ad2Link_Galvodex ;
			ad3Link = ad3Link_Galvodex ;
			ad4Link = ad4Link_Galvodex ;
			break;
		}
	}

}
