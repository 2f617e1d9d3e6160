// Stand-in for UnityEngine.Events.UnityEvent: a list of listeners called in the order they were
// added. Invoke calls the listeners present when it starts. UnityEvent<T0> is only the base the
// game's typed events derive from (nothing adds to or invokes them).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<UnityAction> m_listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { m_listeners.Add(call); }
        public void RemoveListener(UnityAction call) { m_listeners.RemoveAll(l => l == call); }
        public void RemoveAllListeners() { m_listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in m_listeners.ToArray())
                call();
        }
    }

    public abstract class UnityEvent<T0>
    {
    }
}
