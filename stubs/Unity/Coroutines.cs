// Stand-ins for Unity's coroutine types (Coroutine, YieldInstruction, WaitForSeconds,
// WaitForEndOfFrame, WaitUntil, WaitWhile, CustomYieldInstruction) and the part of the player
// loop that resumes coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal object m_wait;           // what the routine yielded last
        internal float m_resumeAt;        // for WaitForSeconds
        internal int m_frame;             // frame of the last step
        internal Coroutine m_child;       // a nested IEnumerator run as its own coroutine
        internal bool m_done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitUntil(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting { get { return !m_predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitWhile(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting { get { return m_predicate(); } }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> s_running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.m_live || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            return Run(owner, routine);
        }

        static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { m_owner = owner, m_routine = routine };
            s_running.Add(co);
            Step(co);
            return co;
        }

        // runs the routine to its next yield and notes what it waits for
        static void Step(Coroutine co)
        {
            co.m_child = null;
            bool more;
            try { more = co.m_routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more || co.m_done) { co.m_done = true; s_running.Remove(co); return; }
            co.m_frame = Time.frameCount;
            object wait = co.m_routine.Current;
            co.m_wait = wait;
            if (wait is WaitForSeconds w) co.m_resumeAt = Time.time + w.m_seconds;
            else if (wait is IEnumerator e && !(wait is CustomYieldInstruction)) co.m_child = Run(co.m_owner, e);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object wait = co.m_wait;
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (wait is WaitForSeconds) return Time.time >= co.m_resumeAt;
            if (wait is Coroutine c) return c.m_done;
            if (co.m_child != null) return co.m_child.m_done;
            if (wait is CustomYieldInstruction y) return !y.keepWaiting;
            return co.m_frame < Time.frameCount;
        }

        // called by the player loop after Update (endOfFrame false) and at the end of the frame
        internal static void Resume(bool endOfFrame)
        {
            foreach (Coroutine co in s_running.ToArray())
                if (!co.m_done && Ready(co, endOfFrame)) Step(co);
        }

        internal static void Stop(MonoBehaviour owner, Coroutine co)
        {
            if (co == null || co.m_owner != owner) return;
            End(co);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_running.ToArray())
                if (ReferenceEquals(co.m_owner, owner)) End(co);
        }

        static void End(Coroutine co)
        {
            co.m_done = true;
            s_running.Remove(co);
            if (co.m_child != null) End(co.m_child);
        }
    }
}
