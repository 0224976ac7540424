using UnityEngine;

/// <summary>
/// Raises OnPressBack in the frame the back key (Escape, the phone's back button) goes down. Kept
/// across scenes like AudioManager, since the pages that listen live in the main scene.
/// </summary>
public class InputManager : MonoBehaviour
{
    private static InputManager instance;

    public static event System.Action OnPressBack;

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        instance = this;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && OnPressBack != null)
        {
            OnPressBack();
        }
    }
}
