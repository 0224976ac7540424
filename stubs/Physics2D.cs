// Stand-in for Unity's 2D physics, written from the game's callers, kept plain: axis-aligned boxes and
// circles, gravity and velocity, landing on platforms, trigger and collision messages, point effectors,
// and the two queries the scripts make. No sideways blocking, bounce, rotation or mass.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public abstract class Collider2D : Behaviour {
        public bool isTrigger;
        public Vector2 offset;

        static int ids;
        internal int id;            // 0 after a disabling: the contacts it had end, a new id starts new ones
        internal Vector2 p, h;      // world centre; half size (a box)
        internal float r;           // radius (a circle)
        internal int layer;
        internal Rigidbody2D body;  // on its object or a parent

        public new bool enabled {
            get { return base.enabled; }
            set { if (!value) id = 0; base.enabled = value; }
        }

        internal void Place() {
            if (id == 0) id = ++ids;
            p = transform.TransformPoint(offset);
            Vector3 s = transform.lossyScale;
            Shape(Mathf.Abs(s.x), Mathf.Abs(s.y));
            layer = gameObject.layer;
            body = null;
            for (var t = transform; t != null && body == null; t = t.parent) body = t.GetComponent<Rigidbody2D>();
        }

        internal abstract void Shape(float scaleX, float scaleY);
    }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);
        internal override void Shape(float scaleX, float scaleY) { h = new Vector2(size.x * scaleX / 2, size.y * scaleY / 2); r = 0; }
    }

    public class CircleCollider2D : Collider2D {
        public float radius = 0.5f;
        internal override void Shape(float scaleX, float scaleY) { h = Vector2.zero; r = radius * Mathf.Max(scaleX, scaleY); }
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
        internal bool moving;
        internal Vector2 target;

        public void MovePosition(Vector2 position) { moving = true; target = position; }
    }

    public class PointEffector2D : Behaviour {
        public float forceMagnitude;
        public int colliderMask = -1;
    }

    public class Collision2D {
        public readonly Collider2D collider;
        public readonly GameObject gameObject;
        internal Collision2D(Collider2D other) { collider = other; gameObject = other.gameObject; }
    }

    public struct RaycastHit2D {
        public readonly Collider2D collider;
        internal RaycastHit2D(Collider2D collider) { this.collider = collider; }
    }

    public struct LayerMask {
        public static int NameToLayer(string layerName) { return Array.IndexOf(Runtime.LayerNames ?? new string[0], layerName); }
        public static string LayerToName(int layer) {
            var names = Runtime.LayerNames ?? new string[0];
            return layer >= 0 && layer < names.Length ? names[layer] ?? "" : "";
        }
    }

    public static class Physics2D {
        const float Gravity = -9.81f, Skin = 0.01f;
        static readonly bool[,] apart = new bool[32, 32];
        static Dictionary<long, Collider2D[]> contacts = new Dictionary<long, Collider2D[]>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) {
            apart[layer1, layer2] = apart[layer2, layer1] = ignore;
        }

        public static Collider2D[] OverlapPointAll(Vector2 point) {
            return Colliders(c => Touch(point, Vector2.zero, 0, c, 0)).ToArray();
        }

        // The box is axis-aligned (angle is not applied); it sweeps on without end along a non-zero
        // direction, meeting circles on the way as their bounding squares.
        public static RaycastHit2D[] BoxCastAll(Vector2 origin, Vector2 size, float angle, Vector2 direction) {
            return Colliders(c => {
                float lo = 0, hi = direction.x == 0 && direction.y == 0 ? 0 : float.PositiveInfinity;
                return Slab(origin.x - c.p.x, direction.x, size.x / 2 + c.h.x + c.r, ref lo, ref hi)
                    && Slab(origin.y - c.p.y, direction.y, size.y / 2 + c.h.y + c.r, ref lo, ref hi)
                    && (hi > 0 || Touch(origin, size / 2, 0, c, 0));
            }).ConvertAll(c => new RaycastHit2D(c)).ToArray();
        }

        static bool Slab(float o, float d, float e, ref float lo, ref float hi) {
            if (d == 0) return Mathf.Abs(o) <= e;
            float t1 = (-e - o) / d, t2 = (e - o) / d;
            lo = Mathf.Max(lo, Mathf.Min(t1, t2));
            hi = Mathf.Min(hi, Mathf.Max(t1, t2));
            return lo <= hi;
        }

        // The colliders of live active objects with their world shapes as placed at this frame's physics
        // step (or at the frame's first query when there was none), as Unity's queries see them.
        static List<Collider2D> placed;
        static int placedFrame = -1;

        // The enabled ones of them that hit.
        static List<Collider2D> Colliders(Predicate<Collider2D> hit) {
            if (placedFrame != Runtime.frame) {
                placed = new List<Collider2D>(Runtime.Live<Collider2D>());
                foreach (var c in placed) c.Place();
                placedFrame = Runtime.frame;
            }
            return placed.FindAll(c => hit(c) && c.enabled && Alive(c.gameObject));
        }

        // Whether a shape (centre p, half size h, radius r) comes within skin of collider c.
        static bool Touch(Vector2 p, Vector2 h, float r, Collider2D c, float skin) {
            float x = Mathf.Max(Mathf.Abs(c.p.x - p.x) - h.x - c.h.x, 0), y = Mathf.Max(Mathf.Abs(c.p.y - p.y) - h.y - c.h.y, 0);
            float reach = r + c.r + skin;
            return x * x + y * y <= reach * reach;
        }

        static bool Apart(int a, int b) { return (uint)a < 32 && (uint)b < 32 && apart[a, b]; }

        static bool Alive(GameObject go) { return Runtime.IsLive(go) && go.activeInHierarchy; }

        static bool Ok(Collider2D c) { return c.id != 0 && c.enabled && Alive(c.gameObject); }

        // One fixed step: effectors, then moves and landings, then contact messages.
        internal static void Simulate(float dt) {
            var all = new List<Collider2D>();
            placed = new List<Collider2D>();
            var bodies = new List<Rigidbody2D>();
            var effectors = new List<PointEffector2D>();
            foreach (var x in Runtime.Live<Component>()) {
                if (x is Collider2D c) { c.Place(); placed.Add(c); if (c.enabled) all.Add(c); }
                else if (x is Rigidbody2D b) bodies.Add(b);
                else if (x is PointEffector2D e && e.enabled) effectors.Add(e);
            }

            var statics = all.FindAll(c => c.body is null);
            var movers = all.FindAll(c => !(c.body is null));
            foreach (var e in effectors) {
                foreach (var f in all) {
                    if (f.gameObject != e.gameObject || !f.isTrigger) continue;
                    var pulled = new HashSet<Rigidbody2D>();
                    foreach (var c in movers) {
                        var b = c.body;
                        if (!ReferenceEquals(b, f.body) && !b.isKinematic && (e.colliderMask >> c.layer & 1) != 0
                            && Touch(f.p, f.h, f.r, c, 0) && pulled.Add(b))
                            b.velocity += (f.p - (Vector2)b.transform.position).normalized * (-e.forceMagnitude * dt);
                    }
                }
            }

            foreach (var b in bodies) {
                Vector3 at = b.transform.position, to;
                if (b.moving) { b.moving = false; to = new Vector3(b.target.x, b.target.y, at.z); }
                else if (b.isKinematic) continue;
                else { b.velocity.y += Gravity * b.gravityScale * dt; to = at + (Vector3)(b.velocity * dt); }

                // Landing: a collider of the body that was on or above a platform's top and is below it now.
                if (!b.isKinematic && to.y < at.y) {
                    float lift = 0, drop = at.y - to.y;
                    foreach (var c in movers) {
                        if (!ReferenceEquals(c.body, b) || c.isTrigger) continue;
                        float x = c.p.x + to.x - at.x, bottom = c.p.y - c.h.y - c.r;
                        foreach (var g in statics) {
                            if (g.isTrigger || Apart(c.layer, g.layer)) continue;
                            float top = g.p.y + g.h.y + g.r;
                            if (bottom >= top - 0.001f && bottom - drop < top && Mathf.Abs(x - g.p.x) < c.h.x + c.r + g.h.x + g.r)
                                lift = Mathf.Max(lift, top - bottom + drop);
                        }
                    }
                    if (lift > 0) {
                        to.y += lift;
                        if (b.velocity.y < 0) b.velocity.y = 0;
                    }
                }
                b.transform.position = to;
            }

            foreach (var c in placed) if (!(c.body is null)) c.Place();
            placedFrame = Runtime.frame;
            // Pairs with a body: mover and mover (not of one body), mover and static.
            var next = new Dictionary<long, Collider2D[]>();
            for (int i = 0; i < movers.Count; i++) {
                Collider2D a = movers[i];
                for (int j = i + 1; j < movers.Count + statics.Count; j++) {
                    Collider2D b = j < movers.Count ? movers[j] : statics[j - movers.Count];
                    if (!ReferenceEquals(a.body, b.body) && !Apart(a.layer, b.layer) && Touch(a.p, a.h, a.r, b, Skin))
                        next[a.id < b.id ? (long)a.id << 32 | (uint)b.id : (long)b.id << 32 | (uint)a.id] = new[] { a, b };
                }
            }
            foreach (var kv in contacts)
                if (!next.ContainsKey(kv.Key)) End(kv.Value);
            var gone = new List<long>();
            foreach (var kv in next) {
                Collider2D a = kv.Value[0], b = kv.Value[1];
                bool old = contacts.ContainsKey(kv.Key);
                if (!Ok(a) || !Ok(b)) {
                    // ended by a message sent earlier in this step
                    gone.Add(kv.Key);
                    if (old) End(kv.Value);
                } else if (a.isTrigger || b.isTrigger) {
                    string message = old ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    Runtime.Send(a.gameObject, message, b);
                    Runtime.Send(b.gameObject, message, a);
                } else if (!old) {
                    Runtime.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                    Runtime.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                }
            }
            foreach (var k in gone) next.Remove(k);
            contacts = next;
        }

        static void End(Collider2D[] pair) {
            if (!pair[0].isTrigger && !pair[1].isTrigger) return;
            for (int i = 0; i < 2; i++)
                if (Alive(pair[i].gameObject)) Runtime.Send(pair[i].gameObject, "OnTriggerExit2D", pair[1 - i]);
        }
    }
}
