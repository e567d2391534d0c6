// A plain stand-in for the Unity engine, not Unity itself: animators, sound and movies only keep
// what is set on them and whether they play; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        /// <summary>
        /// The bools and triggers set, by name.
        /// </summary>
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public float speed = 1;

        public void SetBool(string parameter, bool value)
        {
            parameters[parameter] = value;
        }

        public void SetTrigger(string parameter)
        {
            parameters[parameter] = true;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop, isPlaying, isPaused;

        public void Play()
        {
            isPlaying = true;
            isPaused = false;
        }

        public void Pause()
        {
            isPlaying = false;
            isPaused = true;
        }

        public void Stop()
        {
            isPlaying = isPaused = false;
        }
    }

    public class Texture : Object
    {
    }

    /// <summary>
    /// A movie with its own sound track.
    /// </summary>
    public class MovieTexture : Texture
    {
        public AudioClip audioClip = new AudioClip();
        public bool loop, isPlaying, isPaused;

        public void Play()
        {
            isPlaying = true;
            isPaused = false;
        }

        public void Pause()
        {
            isPlaying = false;
            isPaused = true;
        }

        public void Stop()
        {
            isPlaying = isPaused = false;
        }
    }
}
