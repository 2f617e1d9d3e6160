// Stand-in for UnityEngine.Object: the base of every engine object (name, Instantiate, Destroy,
// DontDestroyOnLoad, FindObjectOfType) and Unity's "a destroyed object equals null".
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;
        string m_name = "";

        public virtual string name { get { return m_name; } set { m_name = value; } }

        #region null checks
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        #endregion

        #region instantiate
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null); }
        #endregion

        #region destroy
        // at the end of the frame, with the object's children; OnDisable and OnDestroy are sent
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) Host.QueueDestroy(obj);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Unlike Unity, which applies DontDestroyOnLoad only to root objects, this stub keeps
            // a child's whole root hierarchy across scene loads.
            if (go != null) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
        }
        #endregion

        #region find
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        // components of that type on active objects
        internal static Object[] FindObjectsOfType(Type type)
        {
            return Host.LiveObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.m_components)
                .Where(c => type.IsInstanceOfType(c) && !c.m_destroyed)
                .ToArray();
        }
        #endregion
    }
}
