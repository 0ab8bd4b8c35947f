/*
 * When the player enters, deactivates the camera object, disables the first SecurityCamera found
 * under its hierarchy's root, and rotates poluga to 45 degrees on local z over half a second.
 */
using UnityEngine;

public class TurnOffCamera : MonoBehaviour {

    public GameObject camera;
    public GameObject poluga;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            camera.gameObject.SetActive(false);
            camera.transform.root.GetComponentInChildren<SecurityCamera>().enabled = false;
            LeanTween.rotateLocal(poluga.gameObject, new Vector3(0, 0, 45), 0.5f);
        }
    }
}
