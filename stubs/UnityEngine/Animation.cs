// Stand-in for the Unity engine, not the engine itself: clips play for their length of frame time,
// with no art and no sound.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode
    {
        StopSameLayer,
        StopAll
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        [SerializeField]
        private List<string> mNames = new List<string>();
        [SerializeField]
        private List<AnimationClip> mClips = new List<AnimationClip>();

        private string mPlaying;
        private float mLeft;

        public bool isPlaying { get { return mPlaying != null; } }

        public void AddClip(AnimationClip clip, string newName)
        {
            mNames.Add(newName);
            mClips.Add(clip);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        /// <summary>
        /// The mode is ignored here and any playing clip stops; in Unity, StopSameLayer leaves
        /// clips on other layers playing.
        /// </summary>
        public bool Play(string animation, PlayMode mode)
        {
            int i = mNames.IndexOf(animation);
            if (i < 0)
            {
                Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!", this);
                return false;
            }
            mPlaying = animation;
            mLeft = mClips[i].length;
            return true;
        }

        public bool IsPlaying(string name)
        {
            return mPlaying == name;
        }

        public void Stop()
        {
            mPlaying = null;
        }

        internal override void Advance(float dt)
        {
            mLeft -= dt;
            // Every clip ends after its length here; in Unity, a clip wrapped to loop goes on
            // playing.
            if (mLeft <= 0)
                mPlaying = null;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        private AudioClip mPlaying;
        private bool mLooping;
        private float mLeft;

        // The stand-in's own: the clip that sounds now, one-shot or not.
        public AudioClip playingClip { get { return mPlaying; } }
        public bool isPlaying { get { return mPlaying; } }

        public void Play()
        {
            Sound(clip, loop);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Sound(clip, false);
        }

        public void Stop()
        {
            mPlaying = null;
        }

        private void Sound(AudioClip clip, bool looping)
        {
            mPlaying = clip;
            mLooping = looping;
            mLeft = clip ? clip.length : 0;
        }

        internal override void Advance(float dt)
        {
            mLeft -= dt;
            if (!mLooping && mLeft <= 0)
                mPlaying = null;
        }
    }
}
