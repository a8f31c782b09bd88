/*
 * Writes default save values on first run, setting only keys that are missing so existing progress
 * is kept. Cash starts at 500, the current and completed level at 1, _Weapon and _Weapon1 at 1,
 * _Weapon2 to _Weapon5 at 0, and RateUs at "no".
 */
using UnityEngine;

public class VariableIntilize : MonoBehaviour {
	void Start ()
	{
		if(!PlayerPrefs.HasKey(Constant._Cash))
		{
			PlayerPrefs.SetFloat(Constant._Cash,500);
		}
		if(!PlayerPrefs.HasKey(Constant._CurrentLevel))
		{
			PlayerPrefs.SetInt(Constant._CurrentLevel,1);
		}
		if(!PlayerPrefs.HasKey(Constant._LevelCompleted))
		{
			PlayerPrefs.SetInt(Constant._LevelCompleted,1);
		}
		if(!PlayerPrefs.HasKey(Constant._Weapon))
		{
			PlayerPrefs.SetInt(Constant._Weapon,1);
		}
		if(!PlayerPrefs.HasKey(Constant._Weapon1))
		{
			PlayerPrefs.SetInt(Constant._Weapon1,1);
		}
		if(!PlayerPrefs.HasKey(Constant._Weapon2))
		{
			PlayerPrefs.SetInt(Constant._Weapon2,0);
		}
		if(!PlayerPrefs.HasKey(Constant._Weapon3))
		{
			PlayerPrefs.SetInt(Constant._Weapon3,0);
		}
		if(!PlayerPrefs.HasKey(Constant._Weapon4))
		{
			PlayerPrefs.SetInt(Constant._Weapon4,0);
		}
		if(!PlayerPrefs.HasKey(Constant._Weapon5))
		{
			PlayerPrefs.SetInt(Constant._Weapon5,0);
		}
		if(!PlayerPrefs.HasKey("RateUs"))
		{
			PlayerPrefs.SetString("RateUs","no");
		}
	}
	void Update () 
	{
	
	}
}
