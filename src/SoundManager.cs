using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persistent audio singleton. It keeps one looping music source and a growing pool of one-shot
/// sound sources.
/// </summary>
public class SoundManager : MonoBehaviour
{
    //top main prefabs endpoint for catching
    static SoundManager _soundManager = null;
    public static SoundManager Get
    {
        get { return _soundManager; }
    }

    //audio source for music playing
    public AudioSource music;

    //list of audioSources for sounds
    public List<AudioSource> soundSources = new List<AudioSource>();


    void Awake()
    {
        //basic sets
        DontDestroyOnLoad(transform.gameObject);
    }

    // Use this for initialization
    void Start()
    {
        // A manager kept from an earlier load stays the only one.
        if (_soundManager)
        {
            Destroy(gameObject);
            return;
        }

        //setup static accessor
        _soundManager = this;

        // A new music source is added on every Start. It stays separate from the sound pool.
        music = gameObject.AddComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void PlaySound(AudioClip clip)
    {
        GetSoundSource().PlayOneShot(clip);
    }

    public void PlayMusic(AudioClip clip)
    {
        // Stops the previous music before the clip is swapped and looped.
        music.Stop();
        music.clip = clip;
        music.loop = true;
        music.Play();
    }

    //pool player
    private AudioSource GetSoundSource()
    {
        //find source in sound source list which is not playing currently 
        foreach (AudioSource source in soundSources)
        {
            if (!source.isPlaying)
            {
                return source;
            }
        }

        //all of the previous were playing, create a new one
        AudioSource s = gameObject.AddComponent<AudioSource>();
        soundSources.Add(s);
        return s;
    }
}
