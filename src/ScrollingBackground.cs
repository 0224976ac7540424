/*
 * Parallax background that shifts sideways against its target's horizontal movement, scaled by
 * convertingRate. It wraps by one tile width so its repeated children appear endless. The tile
 * width is the x distance between the first two children, measured in Awake. SetTarget must run
 * before scrolling starts so that the first frame's movement is measured from the target's current
 * position.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour {
    public float convertingRate;
    public Transform target;
    private float gap;
    private Vector3 prevTargetPosition;
    private void Awake() {
        // Needs at least two children, and gap is positive only when child 0 lies to the right of
        // child 1.
        gap = transform.GetChild(0).position.x - transform.GetChild(1).position.x;
    }

    public void SetTarget(Transform target) {
        this.target = target;
        prevTargetPosition = target.position;
    }

    private void Update() {
        if (target == null) {
            return;
        }

        var targetPosition = target.position;
        var dif = targetPosition - prevTargetPosition;
        prevTargetPosition = targetPosition;

        // Example: the target moves +2 on x with a rate of 0.5, so the background moves -1.
        Move(-dif.x * convertingRate);
    }
    
    public void Move(float direction) {
        transform.position += new Vector3(direction, 0);

        // Keeps x between -gap and gap. With gap 10, an x of 10.5 becomes 0.5.
        if (gap < transform.position.x) {
            transform.position -= gap * Vector3.right;
        }

        if (transform.position.x < -gap) {
            transform.position += gap * Vector3.right;
        }
    }
}
