// Stand-in for Unity's Object, written from the game's callers (src/*.cs) and the host, not from Unity's source.
// A destroyed object compares equal to null, as in Unity.
using System.Linq;

namespace UnityEngine {
    public class Object {
        internal bool dead;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b) {
            bool an = a is null || a.dead, bn = b is null || b.dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => $"{name} ({GetType().FullName})";

        // A copy of the original's whole object, live unless the host is making assets.
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object => Runtime.Instantiate(original, parent);

        // Done at the end of the frame.
        public static void Destroy(Object obj) => Runtime.doomed.Add(obj);

        public static void DontDestroyOnLoad(Object target) {
            var t = (target as GameObject ?? ((Component)target).gameObject).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keep = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object => Runtime.Live<Component>().OfType<T>().ToArray();
    }
}
