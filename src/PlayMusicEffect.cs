using UnityEngine;

/// <summary>
/// plays audio clip as music
/// </summary>
public class PlayMusicEffect : Effect
{
    public AudioClip musicClip;

    protected override void AddOnActivateEffect()
    {
        base.AddOnActivateEffect();

        // Replaces any music that is playing. Needs SoundManager to have run Start.
        SoundManager.Get.PlayMusic(musicClip);
    }
}
