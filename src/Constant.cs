/*
 * Gathers PlayerPrefs key names, store links and shared game state as static fields that other
 * scripts read and write directly. Most fields change at runtime, and the MonoBehaviour itself
 * does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class Constant : MonoBehaviour {
	
	public static string _Cash = "Cash";
	public static string _CurrentLevel = "currentLevel";
	public static string _LevelCompleted = "completed";
	public static string _Weapon1 = "UnLockW1";
	public static string _Weapon2 = "UnLockW2";
	public static string _Weapon3 = "UnLockW3";
	public static string _Weapon4 = "UnLockW4";
	public static string _Weapon5 = "UnLockW5";
	public static string _Weapon6 = "UnLockW6";

	public static string _Weapon = "Weapon";
	public static string _dName = string.Empty;

	public static int RateUsCount = 0;
	public static bool IsExitShow = false;
	public static int AdShown = 0;
	public static bool isBombDisplay = false ;

	public static string _totalCash = "cash";

	public static string GalvodexURLMoreApp = "https://play.google.com/store/apps/developer?id=Example+Publisher";
	public static string TorterenURLMoreApp = "https://play.google.com/store/apps/details?id=&hl=en";
	public static string PrivelinURLMoreApp = "https://play.google.com/store/apps/details?id=&hl=en";
	
	public static string GalvodexURLRate = "https://play.google.com/store/apps/details?id=com.example.publisher.game&hl=en";
	public static string TorterenURLRate = "https://play.google.com/store/apps/details?id=&hl=en";
	public static string PrivelinURlRate = "https://play.google.com/store/apps/details?id=&hl=en";
	public static bool isObjectiveDisplay= false;

	public static bool isMoveToLevelSelection = false ;

	public static int _CNumber = 0;


	/// <summary>
	/// These three arrays are aligned by position and each holds 15 entries, so an index outside 0
	/// to 14 throws IndexOutOfRangeException.
	/// </summary>
	public static int[] enemyArr = {4,5,6,6,7,8,7,9,10,10,11,12,13,13,13};
	public static float[] timeArr = {400,400,400,400,400,300,300,300,320,320,320,320,400,400,400};
	public static int[] BombArr = {1,1,1,1,1,2,1,2,1,1,2,2,4,4,4};
	/// <summary>
	/// TotalEnemy, killEnemy and TotalBomb start at 0. DifuseBombScript.Start sets DifcuseBomb to
	/// 0, and each defused bomb raises it by one.
	/// </summary>
	public static int TotalEnemy=0;
	public static int killEnemy=0;
	public static bool isLevelUp = false;
	public static int TotalBomb=0;
	public static int DifcuseBomb=0;

	public static bool isAdDisplayOnRestart = false;
	public static bool isAdDisplayOnMainMenu = false;
	public static int randomIncrement = 0;
	public static int moveToPosition = 0;
	public static int LevelNo = 0;
	public static bool _isCompanionActive = false;
	/// <summary>
	/// randompos is a fixed array of 10 ints and sortPos is a single list shared by every caller,
	/// so entries persist until some code clears them.
	/// </summary>
	public static int[] randompos = new int[10];
	public static List < int > sortPos = new List< int >();
	/// <summary>
	/// Static fields outlive scene loads, so these flags keep their values until code resets them.
	/// </summary>
	public static bool gamepause = false;
	public static bool isLevelFail = false;
	public static bool isLevelComeplete = false;
	public static bool isGameComplete = false;
	public static bool isTimeUp = false;
	void Start () {


	}

}
