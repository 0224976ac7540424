// Stand-in for Unity's Camera, written from the game's callers, not from Unity's source.
// Nothing is drawn; the view (orthographicSize and aspect around the position) decides what is visible.
using System.Linq;

namespace UnityEngine {
    public class Camera : Behaviour {
        public float orthographicSize = 5, aspect = 16f / 9;

        // The first enabled camera on an active live object tagged MainCamera.
        public static Camera main => Runtime.Live<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
    }
}
