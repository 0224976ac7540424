/*
 * Pickup that heals a Hero by degree, plays a sound and then destroys itself. It responds to both
 * trigger and solid collisions.
 */
using UnityEngine;

public class HealPack : MonoBehaviour
{
    public int degree;
    public AudioClip acquiringSound;
    AudioManager audioManager;
    bool isUsed;

    private void Awake()
    {
        audioManager = AudioManager.GetInstance();
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Destroy takes effect at the end of the frame, so isUsed stops a second contact in the
        // same frame from healing again.
        if (isUsed)
            return;
        if (collider.tag == "Hero")
        {
            var hero = collider.GetComponent<Hero>();
            hero.Heal(degree);
            isUsed = true;
            audioManager.PlaySFX(acquiringSound, 1f);
            Disappear();
        }
    }

    void Disappear()
    {
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Handles a non-trigger collider the same way as the trigger path.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision2D)
    {
        if (isUsed)
            return;
        var collider = collision2D.collider;
        if (collider.tag == "Hero")
        {
            var hero = collider.GetComponent<Hero>();
            hero.Heal(degree);
            isUsed = true;
            audioManager.PlaySFX(acquiringSound, 1f);
            Disappear();
        }
    }
}
