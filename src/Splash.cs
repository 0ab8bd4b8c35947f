/*
 * Shows splashScreen and plays the splash clip. FinishCrap stops the clip, hides the screen and
 * tells GameManager to build the current level.
 */
using UnityEngine;

public class Splash : MonoBehaviour
{
    public AnimationClip splashAnimationClip;

    public Transform splashScreen;

    private void Start()
    { }

    private void Update()
    { }

    public void StartSplash()
    {
        splashScreen.gameObject.SetActive(true);
        GetComponent<Animation>().Play(splashAnimationClip.name);
    }

    public void FinishCrap()
    {
        GetComponent<Animation>().Stop();
        splashScreen.gameObject.SetActive(false);
        GameManager.Get.SplashDone();
    }

    public void ExitGameCrap()
    {
    }
}
