/*
 * Damaging trigger object. When it enters a collider that has a BaseCharacterController, it
 * applies its damage and then may deactivate, depending on its penetration. A normal flight ends
 * by deactivation, either from SetLife's timer or from a failed penetration roll. The object is
 * destroyed when StagePage raises OnGameOver, and it unsubscribes from that event in OnDestroy.
 */
using System;
using UnityEngine;

public class Projectile : MonoBehaviour {
    [Range(0, 1)]
    public float penetration;

    [HideInInspector] public int damage;
    public int distance;

    public Animator hitAnimator;

    private Vector3 startPoint;

    public Rigidbody2D rigidbody2D;

    [HideInInspector]
    public string layer {
        get { return LayerMask.LayerToName(gameObject.layer); }
        set {
            gameObject.layer = LayerMask.NameToLayer(value);
        }
    }

    private void Awake() {
        StagePage.OnGameOver += Destroy;
        rigidbody2D = GetComponent<Rigidbody2D>();

    }

    protected virtual void OnTriggerEnter2D(Collider2D collider) {
        var bcc = collider.gameObject.GetComponent<BaseCharacterController>();
        if (bcc == null) {
            return;
        }

        Hit(bcc);
        Penetrate();
    }

    public void Penetrate() {
        // Deactivates when penetration is below the value returned by Extension.Random, so a
        // higher penetration lets the projectile keep flying more often.
        if (penetration < Extension.Random("0~1")) {
            gameObject.SetActive(false);
        }
    }

    void OnEnable() {
        startPoint = transform.position;
    }

    void OnDestroy() {
        StagePage.OnGameOver -= Destroy;
    }

    void Destroy() {
        Destroy(gameObject);
    }

    /// <summary>
    /// Deactivates the object after life seconds using a coroutine from Extension.After.
    /// </summary>
    public void SetLife(float life) {
        Action toDisActive = () => {
            gameObject.SetActive(false);
        };

        StartCoroutine(Extension.After(toDisActive, life));
    }

    void Hit(BaseCharacterController bcc) {
        bcc.Hited(damage);
    }
}
