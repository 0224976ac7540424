// Stand-in for Unity's UI (UnityEngine.UI and RectTransform), written from the game's callers: the
// controls keep their state; the host clicks them by calling their events. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine {
    public class RectTransform : Transform {
        public Rect rect;
    }
}

namespace UnityEngine.UI {
    public class Graphic : MonoBehaviour {
        public Color color = new Color(1, 1, 1);
    }

    public class Text : Graphic {
        public string text = "";
        public Font font;
        protected virtual void Awake() { }
        protected virtual void OnDestroy() { }
    }

    public class Image : Graphic {
        public Sprite sprite;
        [SerializeField] float fillAmount_ = 1;
        public float fillAmount { get { return fillAmount_; } set { fillAmount_ = Mathf.Clamp01(value); } }
    }

    public class Selectable : MonoBehaviour {
        public bool interactable = true;
    }

    public class Button : Selectable {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable {
        [SerializeField] bool isOn_;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        // Sends onValueChanged only on a change.
        public bool isOn {
            get { return isOn_; }
            set { if (isOn_ == value) return; isOn_ = value; onValueChanged.Invoke(value); }
        }
    }

    /// <summary>
    /// This stub's Slider has no onValueChanged, and setting value sends nothing, unlike Unity's
    /// Slider, which invokes onValueChanged when the value changes.
    /// </summary>
    public class Slider : Selectable {
        [SerializeField] float minValue_, maxValue_ = 1, value_;
        public float minValue { get { return minValue_; } set { minValue_ = value; this.value = value_; } }
        public float maxValue { get { return maxValue_; } set { maxValue_ = value; this.value = value_; } }
        public float value { get { return value_; } set { value_ = Mathf.Clamp(value, minValue_, maxValue_); } }
    }

    public class Dropdown : Selectable {
        [Serializable]
        public class OptionData {
            public string text;
            public OptionData(string text) { this.text = text; }
        }

        public List<OptionData> options = new List<OptionData>();
        [SerializeField] int value_;
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        // Kept within the options; sends onValueChanged only on a change.
        public int value {
            get { return value_; }
            set {
                if (value == value_ || options.Count == 0) return;
                value_ = Mathf.Clamp(value, 0, options.Count - 1);
                onValueChanged.Invoke(value_);
            }
        }
    }

    public class GridLayoutGroup : MonoBehaviour {
        public RectOffset padding = new RectOffset();
        public Vector2 spacing;
        public Vector2 cellSize = new Vector2(100, 100);
    }
}
