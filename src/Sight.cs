/*
 * Forwards the enter, stay and exit callbacks of its required circle trigger as events, each
 * raised only when a listener is attached.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(CircleCollider2D))]
public class Sight : MonoBehaviour {

    public event Action<Collider2D> OnDetectIn;
    public event Action<Collider2D> OnDetect;
    public event Action<Collider2D> OnDetectOut;

    void OnTriggerEnter2D(Collider2D collider) {
        if (OnDetectIn != null) {
            OnDetectIn(collider);
        }
    }

    void OnTriggerStay2D(Collider2D collider) {
        if (OnDetect != null) {
            OnDetect(collider);
        }
    }

    void OnTriggerExit2D(Collider2D collider) {
        if (OnDetectOut != null) {
            OnDetectOut(collider);
        }

    }
}
