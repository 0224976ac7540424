// Stand-in for Unity: the namespace UnityEngine.Rendering, which PlatformSet names in a using directive.
// A namespace with no type does not reach the assembly, hence the empty class.
namespace UnityEngine.Rendering {
    static class Marker { }
}
