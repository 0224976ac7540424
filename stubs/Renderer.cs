// Stand-in for Unity's Renderer, SpriteRenderer and Sprite, written from the game's callers, not from
// Unity's source. Nothing is drawn; a renderer coming into the main camera's view for the first time
// gets OnBecameVisible sent to its object.
using System;

namespace UnityEngine {
    public class Renderer : Component {
        [SerializeField] bool enabled_ = true;
        internal bool seen;
        public bool enabled { get => enabled_; set => enabled_ = value; }

        // The visibility pass, after LateUpdate.
        internal static void Visibility() {
            var cam = Camera.main;
            if (cam == null) return;
            Vector3 c = cam.transform.position;
            float h = cam.orthographicSize, w = h * cam.aspect;
            foreach (var r in Runtime.Live<SpriteRenderer>()) {
                if (!r.enabled || r.seen) continue;
                Vector3 p = r.transform.position, s = r.transform.lossyScale;
                var sprite = r.sprite;
                float rw = sprite ? sprite.width * Math.Abs(s.x) / 2 : 0, rh = sprite ? sprite.height * Math.Abs(s.y) / 2 : 0;
                if (Math.Abs(p.x - c.x) > w + rw || Math.Abs(p.y - c.y) > h + rh) continue;
                r.seen = true;
                Runtime.Send(r.gameObject, "OnBecameVisible", null);
            }
        }
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    // A blank sprite of the size the host gives, centred on its pivot.
    public class Sprite : Object {
        internal float width, height;
        internal Sprite() { }
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(width, height, 0));
    }
}
