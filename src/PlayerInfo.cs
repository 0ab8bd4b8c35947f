using UnityEngine;
public class PlayerInfo : MonoBehaviour {
    /// <summary>
    /// Saved levels below this load normally; reaching it ends the game.
    /// </summary>
    public static int maxLevel = 6;

    public static void SetLevel(int i)
    {
        PlayerPrefs.SetInt("level",i);
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
