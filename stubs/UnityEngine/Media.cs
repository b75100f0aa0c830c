// Stand-in for Unity's audio, legacy animation and rendering types (not the real engine): AudioClip, AudioSource, Animation, Renderer, Material, Sprite, Graphics, Cursor.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip() { }

        public float length { get; private set; }
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        // A silent placeholder clip lasting lengthSamples / frequency seconds.
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip
            {
                name = name,
                samples = lengthSamples,
                channels = channels,
                frequency = frequency,
                length = frequency > 0 ? (float)lengthSamples / frequency : 0f,
            };
    }

    public class AudioSource : Behaviour
    {
        private bool m_Played;
        private float m_StartTime;

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;

        public bool isPlaying => m_Played && clip != null && Time.time < m_StartTime + clip.length;

        /// <summary>
        /// Disabled or inactive sources still play here, whereas Unity logs a warning and does not
        /// play a disabled AudioSource.
        /// </summary>
        public void Play()
        {
            m_Played = true;
            m_StartTime = Time.time;
        }

        public void Stop() { m_Played = false; }
    }

    public class AnimationClip : Object
    {
        public AnimationClip() { }
        public float length { get; set; }
    }

    // Legacy animation state: its time runs with Time.time while playing, at `speed`; it stops (and rewinds) at the end.
    [Serializable]
    public class AnimationState
    {
        private float m_Time, m_Speed = 1f, m_SyncTime;
        private bool m_Playing;

        public string name { get; set; }
        public AnimationClip clip { get; set; }
        public float length => clip == null ? 0f : clip.length;

        public float time
        {
            get { Sync(); return m_Time; }
            set { Sync(); m_Time = value; }
        }

        public float speed
        {
            get => m_Speed;
            set { Sync(); m_Speed = value; }
        }

        internal bool playing
        {
            get { Sync(); return m_Playing; }
        }

        internal void Start()
        {
            Sync();
            m_Playing = true;
            m_SyncTime = Time.time;
        }

        internal void Stop()
        {
            m_Playing = false;
            m_Time = 0f;
        }

        private void Sync()
        {
            if (!m_Playing) return;
            float now = Time.time;
            m_Time += (now - m_SyncTime) * m_Speed;
            m_SyncTime = now;
            if ((m_Speed > 0f && m_Time >= length) || (m_Speed < 0f && m_Time <= 0f)) Stop();
        }
    }

    public class Animation : Behaviour
    {
        // A List (not a dictionary) so that Instantiate copies the states.
        public List<AnimationState> states = new List<AnimationState>();

        // The default clip played by Play().
        public AnimationClip clip { get; set; }

        // Host side: adds a clip under a name (the first one added becomes the default clip).
        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { name = newName, clip = clip });
            if (this.clip == null) this.clip = clip;
        }

        public AnimationState this[string name] => states.Find(s => s.name == name);

        public bool isPlaying => states.Exists(s => s.playing);
        public bool IsPlaying(string name) => this[name]?.playing ?? false;

        public bool Play()
        {
            AnimationState state = states.Find(s => ReferenceEquals(s.clip, clip));
            if (state == null && states.Count > 0) state = states[0];
            return state != null && Play(state.name);
        }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState s in states)
            {
                if (!ReferenceEquals(s, state)) s.Stop();
            }
            state.Start();
            return true;
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>
        /// This returns the stored instance, so a change made through it reaches every renderer
        /// sharing that material; Unity's material getter first clones the shared material for this
        /// renderer.
        /// </summary>
        public Material material { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        public Material() { }
        /// <summary>
        /// Only the name and colour are copied here, whereas Unity's copy constructor takes the
        /// source's shader and all its properties.
        /// </summary>
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }

        public Color color { get; set; } = Color.white;
    }

    public class Sprite : Object
    {
        public Sprite() { }
    }

    public sealed class Graphics { }

    public static class Cursor { }
}
