/*
 * Trigger zone that sets couldGrab on an entering PlayerControl when grabOrPush is true, or
 * couldPush when false, and clears that same flag when it leaves.
 */
using UnityEngine;

public class SetGrabOrPush : MonoBehaviour {

	public bool grabOrPush = true;
	// Use this for initialization
	void Start () {
	
	}
	
	 void OnTriggerEnter(Collider other) {
		if(grabOrPush){
			if(other.GetComponent<PlayerControl>())
			other.GetComponent<PlayerControl>().couldGrab = true;
		}
		else{
			if(other.GetComponent<PlayerControl>())
			other.GetComponent<PlayerControl>().couldPush = true;
		}
	}
	 void OnTriggerExit(Collider other) {
		if(other.GetComponent<PlayerControl>()){
			if(grabOrPush)
			other.GetComponent<PlayerControl>().couldGrab = false;
			else
			other.GetComponent<PlayerControl>().couldPush = false;
		}
	}
	
}
