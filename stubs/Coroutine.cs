// Stand-in for Unity's coroutine types, written from the game's callers (src/*.cs), not from Unity's source.
// Runtime (Host.cs) resumes them.
using System.Collections;

namespace UnityEngine {
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction {
        internal IEnumerator e;
        internal MonoBehaviour owner;
        internal int frame;      // the frame of its last yield
        internal double until;   // game time it waits for
        internal bool eof, done;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
