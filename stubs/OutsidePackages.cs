// Stand-ins for the outside packages that the scripts call: the ad network plug-in (AdsNetwork), iTween's
// camera fade (a renderer's effect), the first-person controller package's components (InputControl,
// FPSPlayer, SmoothMouseLook) and the minimap package's MapMarker. Called members only; nothing is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdsNetwork {
	public static event Action IncentiveAdReward;
	// The networks asked for an interstitial, in order.
	public static readonly List<string> requests = new List<string>();

	public static void ShowNonIncentiveAd (string network, bool flag1, bool flag2, bool flag3, bool flag4, bool flag5) {
		requests.Add(network);
		Debug.Log("Ad requested from " + network);
	}

	// The stand-in video plays to its end at once, and the reward is raised.
	public static void ShowIncentiveAd (string network) {
		Debug.Log("Rewarded video from " + network + " finished");
		if (IncentiveAdReward != null) IncentiveAdReward();
	}
}

public class iTween {
	// The fade that was asked for last; nothing is drawn.
	public static float fadedTo;

	public static void CameraFadeAdd () { }
	public static void CameraFadeTo (float amount, float time) { fadedTo = amount; }
}

public class InputControl : MonoBehaviour {
	public bool fireHold, leftHold, rightHold, forwardHold, backHold, sprintHold, reloadPress, jumpPress;
	public bool useHold, pausePress, throwHold, dropPress, zoomHold;
	public float mouseWheel;
}

public class FPSPlayer : MonoBehaviour {
	public float hitPoints, maximumHitPoints;
}

public class SmoothMouseLook : MonoBehaviour {
	public Quaternion originalRotation;
}

public class MapMarker : MonoBehaviour {
	public bool isActive = true;
}
