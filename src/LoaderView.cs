/*
 * Shows the Loader's progress as text and a bar. At 100 it hides both, shows the prompt and
 * enables the start button; once the scene change starts, the prompt shows a loading message.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoaderView : MonoBehaviour
{

    public Loader loader;

    public Text txt_progress;
    public Text txt_pressAnyKey;
    public Selectable startButton;
    public string form_progress;

    public Slider sl_progressBar;


    void Awake()
    {
        // Subscribed in Awake, so it is attached before Loader's Start begins reporting.
        loader.OnUpdateProgress += UpdateProgress;
        loader.OnNextScene += NextScene;
    }

    void NextScene() {
        txt_pressAnyKey.text = " Loading ... ";
        txt_pressAnyKey.enabled = true;
    }

    void UpdateProgress()
    {
        var progress = loader.progress;
        if (progress == 100)
        {
            sl_progressBar.gameObject.SetActive(false);
            txt_progress.gameObject.SetActive(false);
            txt_pressAnyKey.gameObject.SetActive(true);
            startButton.interactable = true;
        }
        txt_progress.text = string.Format(form_progress, progress);
        sl_progressBar.value = progress;
        sl_progressBar.maxValue = 100;
    }
}
