/*
 * Shows and hides a popup, setting "Float" or "Close" animator triggers, and closes it when the
 * back event fires while the object is enabled.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class Popup : MonoBehaviour {
    Animator animator;
    public bool isFloated = false;

    protected virtual void Awake() {
        animator = GetComponent<Animator>();
    }

    protected virtual void OnEnable() {
        // Deactivating the object in Close runs OnDisable, which removes this handler, so only
        // visible popups react to back.
        InputManager.OnPressBack += Close;
    }

    protected virtual void OnDisable() {
        InputManager.OnPressBack -= Close;
    }

    public virtual void Float(bool flag) {
        if (flag) {
            Float();
        } else {
            Close();
        }
    }

    public virtual void Float() {
        // The isFloated flag makes repeated Float or Close calls no-ops, so triggers are never set
        // twice.
        if (isFloated) {
            return;
        }
        isFloated = true;
        gameObject.SetActive(true);
        GetComponent<Animator>().SetTrigger("Float");
    }

    public virtual void Close() {
        if (!isFloated) {
            return;
        }
        isFloated = false;
        GetComponent<Animator>().SetTrigger("Close");
        gameObject.SetActive(false);
    }
}
