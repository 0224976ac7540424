// Stand-in for Unity's Animator, written from the game's callers, not from Unity's source.
// There are no animations: the current state is the last trigger set.
using System.Collections.Generic;

namespace UnityEngine {
    public class Animator : Behaviour {
        string state;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) => state = name;
        public void SetBool(string name, bool value) => bools[name] = value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public struct AnimatorStateInfo {
        internal string state;
        public bool IsName(string name) => name == state;
    }
}
