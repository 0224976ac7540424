/*
 * Popup subclass with empty Start and Update, so all its behaviour comes from Popup.
 */
using UnityEngine;

public class PausePopup : Popup
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
