using UnityEngine;

public class PCControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// Only sets flags, which PlayerControl consumes in FixedUpdate. Each key fires once per press,
		// not while held, and several may be set together.
		if (Input.GetKeyDown(KeyCode.UpArrow)){
			GetComponent<PlayerControl>().clickedUp = true;
		}
		if (Input.GetKeyDown(KeyCode.DownArrow)){
			GetComponent<PlayerControl>().clickedDown = true;
		}
		if (Input.GetKeyDown(KeyCode.LeftArrow)){
			GetComponent<PlayerControl>().clickedLeft = true;
		}
		if (Input.GetKeyDown(KeyCode.RightArrow)){
			GetComponent<PlayerControl>().clickedRight = true;
		}
		if (Input.GetKeyDown(KeyCode.G)){
			GetComponent<PlayerControl>().clickGrab = true;
		}
		if (Input.GetKeyDown(KeyCode.P)){
			GetComponent<PlayerControl>().clickPush = true;
		}
	}
}
