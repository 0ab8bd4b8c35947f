/*
 * Calls PickedCheese on an entering object's PlayerControl, only when it has one and its hasCheese
 * flag is set.
 */
using UnityEngine;

public class CheckForWin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
        
	    if( other.transform.GetComponent<PlayerControl>() && other.transform.GetComponent<PlayerControl>().hasCheese)
        {
            other.transform.GetComponent<PlayerControl>().PickedCheese();
        }
	}
}
