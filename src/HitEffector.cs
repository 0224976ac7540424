/*
 * Plays a hit or explosion animation at a random offset from the effect's starting local position.
 */
using UnityEngine;
[RequireComponent(typeof(SpriteRenderer))]
[RequireComponent(typeof(Animator))]
public class HitEffector : MonoBehaviour
{
    Vector3 center;
    Animator animator;

    void Awake() {
        animator = GetComponent<Animator>();
        center = transform.localPosition;
    }

    void Active(string trigger) {
        float randomPositionX = Random.Range(0, 0.5f);
        float randomPositionY = Random.Range(0, 0.5f);
        Vector3 random = new Vector3(randomPositionX, randomPositionY);
        // The offset is taken from the position captured in Awake, not the last one, so repeated
        // hits stay within 0 to 0.5 units right of and above it.
        transform.localPosition = center + random;

        animator.SetTrigger(trigger);
    }

    public void ActiveHit() {
        Active("Hit");
    }

    public void ActiveExplosion() {


        Active("Explosion");
    }
}
