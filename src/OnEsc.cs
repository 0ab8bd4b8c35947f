using UnityEngine;

public class OnEsc : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Loads the scene named "Menu", which must be added to the build settings.
			Application.LoadLevel("Menu");
		}

	}

}
