// Stand-in for UnityEngine.Animator: the animation clips are missing, so the scene content registers
// for each clip its trigger, length and animation events (AddClip). SetTrigger plays the clip, a clip
// with no trigger plays each time the animator is enabled; after the clip's length of game time each
// event is sent upwards from the animator's object. A disabled or inactive animator plays nothing.
// An owner whose own object carries an animator has its clips played by that animator alone.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        sealed class Clip
        {
            public Type owner;
            public string trigger;
            public float length;
            public string[] events;
        }

        static readonly List<Clip> s_clips = new List<Clip>();
        static readonly List<(Animator animator, Clip clip, float at)> s_playing = new List<(Animator, Clip, float)>();

        // registers a clip for animators whose object or a parent carries a component of type owner
        // (the nearest such object; its own animator, where it has one, takes the clip alone)
        public static void AddClip(Type owner, string trigger, float length, params string[] events)
        {
            s_clips.Add(new Clip { owner = owner, trigger = trigger, length = length, events = events });
        }

        // active and enabled (also while its object is being activated, before its own OnEnable)
        bool Playing { get { return enabled && !m_destroyed && gameObject.activeInHierarchy; } }

        public void SetTrigger(string name)
        {
            if (!Playing) return;
            Stop();
            Play(name);
        }

        internal override void EngineEnabled() { Play(null); }
        internal override void EngineDisabled() { Stop(); }

        void Play(string trigger)
        {
            foreach (Clip clip in s_clips.Where(c => c.trigger == trigger && Owned(c.owner)))
                s_playing.Add((this, clip, Time.time + clip.length));
        }

        void Stop() { s_playing.RemoveAll(p => ReferenceEquals(p.animator, this)); }

        bool Owned(Type owner)
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent(owner) != null)
                    return t.gameObject.GetComponent<Animator>() == null || t == transform;
            return false;
        }

        // called by the player loop each frame: ends the clips whose time is up
        internal static void Tick()
        {
            foreach (var p in s_playing.ToArray())
            {
                if (p.at > Time.time || !s_playing.Remove(p) || !p.animator.Playing) continue;
                foreach (string e in p.clip.events)
                    if (p.animator.Playing) p.animator.gameObject.SendMessageUpwards(e);
            }
        }
    }
}
