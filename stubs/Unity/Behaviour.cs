// Stand-in for UnityEngine.Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool m_enabled = true;
        // engine state: Awake done, the last OnEnable/OnDisable sent, Start done
        internal bool m_awoken, m_enabledSent, m_started;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                Lifecycle.RefreshComponent(this);
            }
        }
        public bool isActiveAndEnabled { get { return m_enabledSent; } }

        // hooks for engine behaviours (Animator): called after OnEnable / before OnDisable
        internal virtual void EngineEnabled() { }
        internal virtual void EngineDisabled() { }
    }
}
