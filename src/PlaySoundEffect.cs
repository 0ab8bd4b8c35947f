using UnityEngine;

/// <summary>
/// plays audio clip as sound
/// </summary>
public class PlaySoundEffect : Effect
{
    public AudioClip audioClip;

    protected override void AddOnActivateEffect()
    {
        base.AddOnActivateEffect();

        // Needs SoundManager.Get to be set first, otherwise this throws.
        SoundManager.Get.PlaySound(audioClip);
    }
}
