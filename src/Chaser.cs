/*
 * Each frame moves this object to its target's position plus distance, optionally pinning x or y
 * to distance's own value; nothing moves while target is null.
 */
using UnityEngine;

public class Chaser : MonoBehaviour
{
    public Transform target;
    public Vector3 distance;
    public bool fixedHorizontal;
    public bool fixedVertical;

    public void SetTarget(GameObject target)
    {
        SetTarget(target.transform);
    }

    public void SetTarget(Transform target)
    {
        this.target = target;
    }

    void Update()
    {
        if (target == null)
        {
            return;
        }

        var position = target.position + distance;

        if (fixedVertical)
        {
            // A pinned axis uses distance alone; for example, a distance.y of 2 keeps y at 2.
            position.y = distance.y;
        }

        if (fixedHorizontal)
        {
            position.x = distance.x;
        }

        transform.position = position;
    }
}
