/*
 * Pickup that, when an object with PlayerControl enters its trigger, sets hasCheese, hides itself
 * and shows the player's pickedCheese. Meanwhile its glow alternates between invisibleColor and
 * fullColor through chained LeanTween callbacks.
 */
using UnityEngine;

public class Cheese : TriggerTracker
{
    public Transform glow;
    public Color fullColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    public Color invisibleColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    public float glowFadeTime = 1.0f;

    private bool mStop;

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.GetComponent<PlayerControl>())
        {
            other.transform.GetComponent<PlayerControl>().hasCheese = true;
            gameObject.SetActive(false);
            other.transform.GetComponent<PlayerControl>().pickedCheese.SetActive(true);
        }
    }

    protected override void AddOnStart()
    {
        base.AddOnStart();

        // Starts the loop from Tracker's Start hook: each fade's onComplete queues the opposite
        // fade while mStop is false.
        LeanTween.color(glow.gameObject, invisibleColor, glowFadeTime).onComplete = HideDone;
    }

    protected void HideDone()
    {
        if (!mStop)
        {
            LeanTween.color(glow.gameObject, fullColor, glowFadeTime).onComplete = ShowDone;
        }
    }

    protected void ShowDone()
    {
        if (!mStop)
        {
            LeanTween.color(glow.gameObject, invisibleColor, glowFadeTime).onComplete = HideDone;
        }
    }
}
