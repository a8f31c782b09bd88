/*
 * Loads a scene in the background with activation held back, then lets it activate once loading is
 * nearly done.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	public string sceneName = "Level1";
	
	private AsyncOperation async;
	private bool fading;

	void Start () 
	{
		StartCoroutine(LoadScene());
	}

	IEnumerator LoadScene() 
	{
		// With an empty name no load starts, async stays null, and Update does nothing.
		if(sceneName == string.Empty)
			yield break;
		
		async = Application.LoadLevelAsync(sceneName);
		async.allowSceneActivation = false;
		Debug.Log("start loading");
		yield return async;
	}
	
	void SwitchScene() 
	{
		Debug.Log("switching");
		if(async != null)
			async.allowSceneActivation = true;
	}
	
	void Update() {
		Debug.Log("chummi...");
		// While activation is held back, Unity's load progress stops at 0.9, so that value counts
		// as loaded.
		if(async != null && async.progress >= 0.9f) {
			Debug.Log("done loading");
			
			// fading makes the switch happen only once.
			if(!fading) {
				Debug.Log("done loading");
				fading = true;
				SwitchScene();
			}
		}
	}
}
