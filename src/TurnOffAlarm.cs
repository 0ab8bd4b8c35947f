/*
 * When the player enters, deactivates the alarm object so its Lose trigger stops firing, and
 * rotates poluga to 45 degrees on local z over half a second.
 */
using UnityEngine;

public class TurnOffAlarm : MonoBehaviour {

    public AlarmGuard alarm;
    public Transform poluga;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if( other.transform.tag == "Player")
        {
            alarm.gameObject.SetActive(false);
            LeanTween.rotateLocal(poluga.gameObject, new Vector3(0,0,45),0.5f);
        }
    }
}
