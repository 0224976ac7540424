// Stand-in for Unity's Font, written from the game's callers, not from Unity's source: a name only.
namespace UnityEngine {
    public class Font : Object {
        internal Font() { }
    }
}
