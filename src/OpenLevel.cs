/*
 * Loads "Level" plus the stored level while it is below PlayerInfo.maxLevel; otherwise loads Menu
 * and stores level 0.
 */
using UnityEngine;

public class OpenLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnMouseDown () {
	
        if( PlayerPrefs.GetInt("level")< PlayerInfo.maxLevel)
        Application.LoadLevel("Level"+PlayerPrefs.GetInt("level"));
        else
        {
            Application.LoadLevel("Menu");
            PlayerPrefs.SetInt("level", 0);
        }
	}
}
