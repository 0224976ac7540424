/*
 * Exposes a write-only radius that resizes the required CircleCollider2D, which sits next to the
 * required PointEffector2D; HeroController sets it from the inventory.
 */
using UnityEngine;

[RequireComponent(typeof(PointEffector2D))]
[RequireComponent(typeof(CircleCollider2D))]
public class MagneticForce : MonoBehaviour
{


    public float defaultRadius;
    public float radiusPerLevel;
    CircleCollider2D circleCollider2D;
    public float radius {
        set {
            Debug.Log("Set Radius" + value);
            GetComponent<CircleCollider2D>().radius = value;
        }
    }


    void Awake() {
        circleCollider2D = GetComponent<CircleCollider2D>();
    }

}
