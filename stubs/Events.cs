// Stand-in for Unity's UnityEngine.Events, written from the game's callers: events with listeners added at runtime.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // A copy made by Instantiate starts with no listeners, as Unity copies none added at runtime.
    [Serializable]
    public class UnityEvent {
        List<UnityAction> calls;
        public void AddListener(UnityAction call) { (calls = calls ?? new List<UnityAction>()).Add(call); }
        public void Invoke() { if (calls != null) foreach (var call in calls.ToArray()) call(); }
    }

    [Serializable]
    public class UnityEvent<T0> {
        List<UnityAction<T0>> calls;
        public void AddListener(UnityAction<T0> call) { (calls = calls ?? new List<UnityAction<T0>>()).Add(call); }
        public void Invoke(T0 arg0) { if (calls != null) foreach (var call in calls.ToArray()) call(arg0); }
    }
}
