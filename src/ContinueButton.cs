/*
 * Hidden while the stored level is 1 or less, including when none is stored; a click loads "Level"
 * plus that number, e.g. Level3.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if (PlayerPrefs.GetInt("level") <= 1)
        {
            gameObject.SetActive(false);
        }
	}
	
    void OnMouseDown()
    {
        Application.LoadLevel("Level"+PlayerPrefs.GetInt("level"));
    }
}
