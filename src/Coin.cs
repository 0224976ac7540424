/*
 * A collectible that reacts when an object tagged Hero touches it, by trigger or by collision. It
 * passes degree to that Hero's GetCoin, plays its pickup sound and destroys itself. isUsed keeps
 * the two callbacks, or repeated contacts, from counting the same coin twice.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public int degree;

    public AudioClip acquiringSound;

    private Player player;
    private AudioManager audioManager;

    bool isUsed;

    private void Awake()
    {
        audioManager = AudioManager.GetInstance();
    }

    private void Start()
    {
        player = Player.GetInstance();
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Destroy takes effect at the end of the frame, so later contacts in the same frame still
        // reach this check.
        if (isUsed)
        {
            return;
        }

        if (collider.tag == "Hero")
        {
            var hero = collider.GetComponent<Hero>();
            hero.GetCoin(degree);
            isUsed = true;

            audioManager.PlaySFX(acquiringSound, 1);

            Disappear();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision2D)
    {
        if (isUsed)
        {
            return;
        }

        var collider = collision2D.collider;

        if (collider.tag == "Hero")
        {
            var hero = collider.GetComponent<Hero>();
            isUsed = true;
            hero.GetCoin(degree);

            audioManager.PlaySFX(acquiringSound, 1);

            Disappear();
        }
    }

    private void Disappear()
    {
        Destroy(gameObject);
    }
}
