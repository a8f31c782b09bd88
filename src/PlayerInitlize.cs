/*
 * Prepares the scene for the current level. Awake hides every level and bomb object, and Start
 * turns on the stored level, moves the player to that level's start point and sets the camera's
 * starting yaw. Start also gives the player more hit points on later levels.
 */
using UnityEngine;

public class PlayerInitlize : MonoBehaviour {
	public GameObject fpsPlayer;
	public GameObject fpsCamera;
	public GameObject[] level;
	public GameObject[] playerPos;
	public GameObject[] BombObj;
	int levelNo;
	
	public static PlayerInitlize Instance;
	
	void Awake() 
	{
		if (Instance == null) 
		{
			Instance = this;
		}
		// BombObj needs at least as many entries as level, because the same index is used for
		// both.
		for (int i = 0; i < level.Length; i++) 
		{
			level[i].SetActive(false);
			BombObj[i].SetActive(false);
			
		}
	}
	

	void Start () 
	{
		levelNo = PlayerPrefs.GetInt (Constant._CurrentLevel);
		
		// A level of 0 skips the placement step but still falls through to the 250 hit point
		// branch below.
		if (levelNo != 0) 
		{
			level[levelNo - 1].SetActive(true);
			Debug.Log("Object ----"+level[levelNo - 1].name);
			fpsPlayer.transform.position = playerPos[levelNo - 1].transform.position;
			fpsCamera.GetComponent<SmoothMouseLook>().originalRotation.eulerAngles = new Vector3(0,playerPos[levelNo - 1].transform.eulerAngles.y,0);
		}
		// Levels 1–5 get 150 hit points and levels 6–10 get 200; every other value, 11 and 12
		// included, gets 250.
		if(levelNo >0 && levelNo <=5)
		{
			fpsPlayer.GetComponent<FPSPlayer>().hitPoints =150;
			fpsPlayer.GetComponent<FPSPlayer>().maximumHitPoints =150;
		}
		else if(levelNo > 5 && levelNo <= 10)
		{
			fpsPlayer.GetComponent<FPSPlayer>().hitPoints =200;
			fpsPlayer.GetComponent<FPSPlayer>().maximumHitPoints =200;
		}
		else{
			fpsPlayer.GetComponent<FPSPlayer>().hitPoints =250;
			fpsPlayer.GetComponent<FPSPlayer>().maximumHitPoints =250;
		}
		
	}

	void Update () 
	{
	
	}
}
