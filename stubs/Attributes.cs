// Stand-in for the Unity attributes the game's scripts use, written from those callers, not from Unity's source.
// Only SerializeField (Instantiate copies such fields) and RequireComponent (AddComponent) have an effect.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public sealed class HideInInspector : Attribute { }

    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute {
        internal Type type;
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

    public sealed class ExecuteInEditMode : Attribute { }
}
