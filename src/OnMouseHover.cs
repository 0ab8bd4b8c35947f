/*
 * Shows the hover object while the pointer is over this collider and hides it on exit.
 */
using UnityEngine;

public class OnMouseHover : MonoBehaviour {

    public GameObject hover;
	// Use this for initialization
	void Start () {
	
	}

    void OnMouseEnter()
    {
        hover.SetActive(true);
    }
    void OnMouseExit()
    {
        hover.SetActive(false);
    }
	
}
