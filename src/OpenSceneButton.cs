/*
 * On click, optionally resets the stored level to 1, then quits when scene is "exit" or loads the
 * named scene.
 */
using UnityEngine;

public class OpenSceneButton : MonoBehaviour {

    public string scene;

    public bool resetLevels;
    // Use this for initialization
    void Start()
    {

    }

    void OnMouseDown()
    {
        if (resetLevels)
            PlayerInfo.SetLevel(1);

        if (scene == "exit")
            Application.Quit();
        else
            Application.LoadLevel(scene);
    }
}
