// Stand-in for UnityEngine.GameObject: a named, activatable holder of components placed in the
// transform hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal RectTransform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_live;                 // false for prefab assets and objects still being built
        internal bool m_dontDestroyOnLoad;

        public GameObject(string name)
        {
            this.name = name;
            // Every object here gets a RectTransform as its transform, whereas in Unity a
            // GameObject made this way gets a plain Transform and only UI objects carry a
            // RectTransform.
            m_transform = new RectTransform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            Host.Created(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }

        #region active
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get { return m_activeSelf && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            Lifecycle.Refresh(this);
        }
        #endregion

        #region components
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            Lifecycle.RefreshComponent(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return m_components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.m_destroyed); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return m_components.Where(c => c is T && !c.m_destroyed).Cast<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        // this object's and its children's, active ones only unless includeInactive
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.m_transform.m_children.ToArray()) Collect(child.gameObject, includeInactive, found);
        }
        #endregion

        #region messages
        // calls the method of that name (private ones too) on every script of this object
        public void SendMessage(string methodName, object value = null)
        {
            if (!Lifecycle.Send(this, methodName, value)) NoReceiver(methodName);
        }
        // the same on this object and each of its parents
        public void SendMessageUpwards(string methodName, object value = null)
        {
            bool received = false;
            for (Transform t = m_transform; t != null; t = t.parent)
                received |= Lifecycle.Send(t.gameObject, methodName, value);
            if (!received) NoReceiver(methodName);
        }
        void NoReceiver(string methodName) { Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!"); }
        #endregion

        // the newest active object of that name
        public static GameObject Find(string name)
        {
            return Host.LiveObjects().Reverse().FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }
    }
}
