/*
 * Pays 2500 cash when a rewarded video finishes, and listens for that reward only while the object
 * is enabled.
 */
using UnityEngine;

public class GameRewarded : MonoBehaviour {

	void OnEnable() 
	{
		// Subscribing here and removing the handler in OnDisable keeps a disabled or destroyed
		// object from receiving the reward.
		AdsNetwork.IncentiveAdReward += GetCoinsReward;
	}
	
	void OnDisable() 
	{
		AdsNetwork.IncentiveAdReward -= GetCoinsReward;
	}

	public void showVideo()
	{
		AdsNetwork.ShowIncentiveAd("unity");
		AudioManager._Instance.buttonSound();
	}

	void GetCoinsReward()
	{
		float coinReward = 2500;
		PlayerPrefs.SetFloat (Constant._Cash, PlayerPrefs.GetFloat (Constant._Cash) + coinReward);
	}
	
}
