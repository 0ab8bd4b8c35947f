/*
 * Loads the Lose scene when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class AlarmGuard : MonoBehaviour {
	
	 void OnTriggerEnter(Collider col) {
		if( col.transform.tag=="Player"){
            Application.LoadLevel("Lose");
		}
	}
	
}
