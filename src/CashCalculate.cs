using UnityEngine;

/// <summary>
/// Has no behaviour of its own. It only exposes the static _instance reference.
/// </summary>
public class CashCalculate : MonoBehaviour {

	public static CashCalculate _instance;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
