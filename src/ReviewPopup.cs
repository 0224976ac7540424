/*
 * Popup whose Review action opens the store page, stores a Review value of 1 in PlayerPrefs, then
 * hides and closes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviewPopup : Popup {
    public Text txtReview;

    protected override void Awake() {
        base.Awake();
    }

    public void Review() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shooter");
        PlayerPrefs.SetInt("Review", 1);
        gameObject.SetActive(false);
        Close();
    }
}
