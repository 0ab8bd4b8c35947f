using UnityEngine;

public class OnFinishAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
        // Once the animation stops, this loads the saved level as if clicked.
        if( !this.animation.isPlaying)
        {
            transform.GetComponentInChildren< OpenLevel>().OnMouseDown();
        }
	}
}
