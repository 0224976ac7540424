/*
 * Binds a HeroQuest to UI. Setting Quest unsubscribes from the previous quest, refreshes the
 * button and progress display at once, then subscribes to the new quest's events so later changes
 * keep the panel current. The clear button forwards to the quest's Clear.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestPanel : MonoBehaviour {
    public Image icon;
    public Text txt_progress;
    public Text txt_contidion;
    public Button btn_clear;
    public Slider sl_progress;
    HeroQuest quest;
    /// <summary>
    /// Needs a non-null value, because UpdateState dereferences the quest immediately.
    /// </summary>
    public HeroQuest Quest {
        set {
            if (this.quest != null) {
                this.quest.OnUpdateState -= UpdateState;
                this.quest.OnUpdateProgress -= UpdateProgress;
            }
            this.quest = value;
            UpdateState();
            UpdateProgress();
            this.quest.OnUpdateState += UpdateState;
            this.quest.OnUpdateProgress += UpdateProgress;
        }
    }

    public void Clear() {
        quest.Clear();
    }

    private void UpdateState() {
        // The clear button is clickable only while the quest is in the canClear state.
        btn_clear.interactable = quest.state == QuestState.canClear;
    }

    private void UpdateProgress() {
        sl_progress.maxValue = quest.maxProgress;
        sl_progress.value = quest.progress;
        txt_progress.text = quest.progress + " / " + quest.maxProgress;
    }
}
