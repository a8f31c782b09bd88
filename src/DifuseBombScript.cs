/*
 * Lets the player defuse a bomb by staying inside its trigger. Each OnTriggerStay grows
 * GameController's shared bombBar, and leaving resets it. A full bar disables the collider, the
 * map marker and the first child, and counts the bomb once in Constant.DifcuseBomb.
 */
using UnityEngine;

public class DifuseBombScript : MonoBehaviour {
	public static DifuseBombScript _Instance= null;
	bool isBombDefused;
	// Use this for initialization
	void Start () {
	// This runs on every instance, so each bomb's Start zeroes the shared count.
	Constant.DifcuseBomb=0;
	    GameController.Instance.bombBar.gameObject.SetActive(false);
	    GameController.Instance.bombBar.fillAmount = 0f;
        if (_Instance == null)
        {
            _Instance = this;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Trigger Enter Collider ==" + col.gameObject.name);
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
	            // At 0.005 per call the bar needs about 200 physics steps of contact to go from 0
	            // to 1.
	            if (GameController.Instance.bombBar.fillAmount < 1f)
	            {
					FillBombBar();
	            }
	            else if (GameController.Instance.bombBar.fillAmount == 1f)
	            {
					ResetBombBar();
					GetComponent<CapsuleCollider>().enabled = false;
					if(GetComponent<MapMarker>()){
						GetComponent<MapMarker>().isActive = false ;
					}
					transform.GetChild(0).gameObject.SetActive(false);
					// The flag keeps one bomb from being counted twice.
					if(!isBombDefused){
						isBombDefused = true ;
						Constant.DifcuseBomb++;
					}
	            }
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
            ResetBombBar();
        }
    }	
    
    void FillBombBar()
    {
        GameController.Instance.bombBar.gameObject.SetActive(true);
        GameController.Instance.bombBar.fillAmount = GameController.Instance.bombBar.fillAmount + 0.005f;
    }
    void ResetBombBar()
    {
        GameController.Instance.bombBar.gameObject.SetActive(false);
        GameController.Instance.bombBar.fillAmount = 0f;

    }
}
