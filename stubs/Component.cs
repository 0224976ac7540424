// Stand-in for Unity's Component, Behaviour and MonoBehaviour, written from the game's callers (src/*.cs),
// not from Unity's source. The lifecycle messages are sent by Runtime (Host.cs).
using System.Collections;

namespace UnityEngine {
    public class Component : Object {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string tag) => go.CompareTag(tag);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component {
        [SerializeField] bool enabled_ = true;

        public bool enabled {
            get => enabled_;
            set {
                if (enabled_ == value) return;
                enabled_ = value;
                if (this is MonoBehaviour) Runtime.Sync(go);
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, on, started;

        // Runs to the first yield now; an inactive object starts none, as in Unity.
        public Coroutine StartCoroutine(IEnumerator routine) {
            if (!Runtime.IsLive(go) || !go.activeInHierarchy) {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }
            var c = new Coroutine { e = routine, owner = this };
            Runtime.routines.Add(c);
            Runtime.Advance(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine) => routine.done = true;
    }
}
