// Stand-ins for the Unity attributes the scripts carry.
using System;

namespace UnityEngine
{
    // a private field the inspector (here: Instantiate and the prefab builder) treats as public
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    // a static method Host.Boot calls once before the first scene loads
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}
