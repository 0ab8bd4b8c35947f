using UnityEngine;

public class Test : MonoBehaviour {
    public Action test;
    public bool trigger = true;
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Clearing trigger after invoking makes test run once, unless trigger is set true again.
        if (trigger)
        {
            Action.InvokeAction(test);
            trigger = false;
        }
    }
}
