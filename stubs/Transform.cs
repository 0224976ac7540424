// Stand-in for Unity's Transform, written from the game's callers (src/*.cs), not from Unity's source.
// World = parent's × local: position = parent.position + parent.rotation * (parent.lossyScale ∘ localPosition).
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component {
        [SerializeField] Vector3 lp;
        [SerializeField] Quaternion lr = Quaternion.identity;
        [SerializeField] Vector3 ls = new Vector3(1, 1, 1);
        internal Transform par;
        internal List<Transform> kids = new List<Transform>();

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 lossyScale => par == null ? ls : Vector3.Scale(par.lossyScale, ls);

        public Vector3 position {
            get => par == null ? lp : par.TransformPoint(lp);
            set => lp = par == null ? value : Div(Quaternion.Inverse(par.rotation) * (value - par.position), par.lossyScale);
        }

        public Quaternion rotation {
            get => par == null ? lr : par.rotation * lr;
            set => lr = par == null ? value : Quaternion.Inverse(par.rotation) * value;
        }

        public Transform parent { get => par; set => SetParent(value); }
        public int childCount => kids.Count;
        /// <summary>
        /// In this stub an index out of range throws the List's ArgumentOutOfRangeException,
        /// whereas Unity's GetChild throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => kids[index];

        public void Translate(Vector3 translation) => position += rotation * translation;

        public Vector3 TransformPoint(Vector3 position) => this.position + rotation * Vector3.Scale(lossyScale, position);

        public void SetParent(Transform parent, bool worldPositionStays = true) {
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            par?.kids.Remove(this);
            par = parent;
            par?.kids.Add(this);
            if (worldPositionStays) {
                position = p;
                rotation = r;
                ls = par == null ? s : Div(s, par.lossyScale);
            }
            Runtime.Sync(gameObject);
        }

        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(D(a.x, b.x), D(a.y, b.y), D(a.z, b.z));
        static float D(float a, float b) => b == 0 ? 0 : a / b;
    }
}
