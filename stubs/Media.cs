// A stand-in for the Unity engine, not the engine: sound, animation, particles, cameras, movies and
// on-screen text record what they were asked to do, so a host can read it (see shared/engine.md).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class GUIStyle
    {
        public string name { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Play(clip);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Play(clip);

        static void Play(AudioClip clip)
        {
            Host.Played.Add(clip?.name);
            Console.WriteLine($"[sound] {clip?.name}");
        }
    }

    public enum WrapMode { Once = 1, Loop = 2 }

    public class AnimationState
    {
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode { get; set; }
        /// <summary>The clip playing, or null (for a host to read).</summary>
        public string playing { get; private set; }

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();
        public void Play(string animation) => playing = animation;
        public void CrossFade(string animation) => playing = animation;
        public void Stop() => playing = null;

        internal override void Copied() => states = new Dictionary<string, AnimationState>();
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; }
        /// <summary>How many bursts Emit() gave (for a host to read).</summary>
        public int bursts { get; private set; }
        public void Emit() => bursts++;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        /// <summary>The viewport, in fractions of the screen.</summary>
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        // Into the viewport, in pixels from the screen's bottom left; z is the distance in front.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.rotation.Inverse() * (position - transform.position);
            float width = rect.width * Screen.width, height = rect.height * Screen.height;
            float focal = height / 2 / MathF.Tan(fieldOfView * MathF.PI / 360);
            return new Vector3(rect.x * Screen.width + width / 2 + p.x * focal / p.z, rect.y * Screen.height + height / 2 + p.y * focal / p.z, p.z);
        }
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; }
        public Vector2 pixelOffset { get; set; }
    }

    /// <summary>Plays for its length in the frames' own seconds, not game time.</summary>
    public class MovieTexture : Texture
    {
        float at;
        /// <summary>How long the movie plays, in seconds (a host setting).</summary>
        public float length { get; set; } = 1;
        public bool isPlaying { get; private set; }

        public MovieTexture() => Host.movies.Add(this);
        public void Play() => isPlaying = at < length;

        internal void Advance(float seconds)
        {
            if (!isPlaying) return;
            at = Math.Min(at + seconds, length);
            isPlaying = at < length;
        }
    }
}
