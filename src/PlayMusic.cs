using UnityEngine;

public class PlayMusic : MonoBehaviour {

    public AudioClip music;

	// Update is called once per frame
	void Update () {

        SoundManager.Get.PlayMusic(music);
        // Runs once: the first Update starts the music and disables this component.
        this.enabled = false;

        camera.aspect = 16f/9f;

	}
}
