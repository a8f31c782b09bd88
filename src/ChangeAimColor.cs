/*
 * Each frame casts a 20-unit ray from the main camera: a hit tagged Flesh tints the crosshair red
 * and sets the player's fireHold, and any other hit turns the crosshair white and clears fireHold.
 */
using UnityEngine;

public class ChangeAimColor : MonoBehaviour {
	RaycastHit hit;
	InputControl inputControl;
	// Use this for initialization
	void Start () {
		inputControl = GameObject.Find("FPS Player").GetComponent<InputControl>();
	}
	
	// Update is called once per frame
	void Update () {
		
        // A miss changes neither, so the colour and fireHold keep their last state.
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 20)) {
			Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * 50f, Color.green);
			if(hit.transform.gameObject.tag.Equals("Flesh")){
				if(GameObject.Find("Crosshair(Clone)")){
					GameObject.Find("Crosshair(Clone)").GetComponent<GUITexture>().color = Color.red;
				}
				if(inputControl){
					inputControl.fireHold = true;
				}
			}else{
				if(GameObject.Find("Crosshair(Clone)")){
					GameObject.Find("Crosshair(Clone)").GetComponent<GUITexture>().color = Color.white;
				}
				if(inputControl){
					inputControl.fireHold = false;
				}
			}
		}
	}
}
