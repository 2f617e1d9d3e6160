// Part of the Unity stand-in's player loop: finds script messages by name (private ones too, on the
// declaring type and its bases) and sends Awake / OnEnable / OnDisable as objects change state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            if (s_methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters) { found = m; break; }
                if (found != null) break;
            }
            s_methods[(type, name)] = found;
            return found;
        }

        internal static bool Has(Component c, string name) { return Find(c.GetType(), name) != null; }

        // calls a message; an exception in it is logged and the game goes on, as in Unity
        internal static object Call(Component c, string name, object arg = null)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        // SendMessage: every script on the object that has the method
        internal static bool Send(GameObject go, string name, object arg)
        {
            bool received = false;
            foreach (Component c in go.m_components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_destroyed || !Has(c, name)) continue;
                received = true;
                Call(c, name, arg);
            }
            return received;
        }

        // brings every behaviour of the object and its children up to date (parents first)
        internal static void Refresh(GameObject go)
        {
            if (!go.m_live || go.m_destroyed) return;
            foreach (Component c in go.m_components.ToArray()) RefreshComponent(c);
            foreach (Transform child in go.m_transform.m_children.ToArray()) Refresh(child.gameObject);
        }

        internal static void RefreshComponent(Component c)
        {
            Behaviour b = c as Behaviour;
            GameObject go = c.m_gameObject;
            if (b == null || !go.m_live || go.m_destroyed || b.m_destroyed) return;
            if (go.activeInHierarchy && !b.m_awoken)
            {
                b.m_awoken = true;
                Call(b, "Awake");
                if (b.m_destroyed) return;
            }
            bool active = go.activeInHierarchy && b.m_awoken;
            bool want = active && b.enabled;
            if (want != b.m_enabledSent)
            {
                b.m_enabledSent = want;
                if (want) { Call(b, "OnEnable"); b.EngineEnabled(); }
                else { b.EngineDisabled(); Call(b, "OnDisable"); }
            }
            if (!active && b is MonoBehaviour mb) Coroutines.StopAll(mb);
        }

        // OnDisable then OnDestroy, as an object goes away
        internal static void Destroying(Component c)
        {
            if (c is Behaviour b && !b.m_destroyed)
            {
                if (b.m_enabledSent)
                {
                    b.m_enabledSent = false;
                    b.EngineDisabled();
                    Call(b, "OnDisable");
                }
                if (b.m_awoken) Call(b, "OnDestroy");
                if (b is MonoBehaviour mb)
                {
                    Coroutines.StopAll(mb);
                    Host.CancelInvoke(mb, null);
                }
            }
        }

        // Start once before the first Update; Start may be a coroutine
        internal static void Start(Behaviour b)
        {
            b.m_started = true;
            object result = Call(b, "Start");
            if (result is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
        }
    }
}
