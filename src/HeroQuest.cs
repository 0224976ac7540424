/*
 * Base for quests that unlock a hero. Subclasses supply progress, target, reward and cost, and
 * call UpdateProgress from their own event subscriptions, which moves the state between cantClear
 * and canClear. isCleared is final: once it is reached, progress reports the maximum and
 * UpdateProgress does nothing.
 */
using System;
using UnityEngine;

public abstract class HeroQuest
{
    protected QuestState state_;
    protected Player player;

    public event Action OnUpdateProgress;
    public event Action OnUpdateState;

    protected abstract void Initialize();
    protected abstract void UseToken();
    protected abstract void GetReward();

    protected abstract int GetProgress();
    protected abstract int GetMaxProgress();
    protected abstract string GetDBKey();

    public int progress {
        get {
            if (state == QuestState.isCleared) return maxProgress;
            // Capped: 700 coins against a price of 500 reports 500, which equals maxProgress and
            // makes the state canClear.
            return Mathf.Min(GetProgress(), maxProgress);
        }
    }

    public int maxProgress {
        get {
            return GetMaxProgress();
        }
    }

    public QuestState state {
        get {
            return state_;
        }
        private set {
            state_ = value;
            if (OnUpdateState != null) OnUpdateState(); 
        }
    }

    public HeroQuest() {
        player = Player.GetInstance();
        // In C#, derived field initializers such as price run before this base constructor, so
        // GetMaxProgress already sees them.
        Initialize();
        UpdateProgress();
    }

    /// <summary>
    /// Fails unless the quest can be cleared; the reward and coin cost are saved together.
    /// </summary>
    public void Clear() {
        if (state != QuestState.canClear) throw new Exception("Can't Clear...");
        // isCleared is set before UseToken, so any UpdateProgress set off by the coin change
        // returns early.
        state = QuestState.isCleared;
        GetReward();
        UseToken();
        FileManager.GetInstance().Save();
    }

    protected void UpdateProgress() {

        if (state == QuestState.isCleared) return;
        state = progress == maxProgress ? QuestState.canClear : QuestState.cantClear;
        if (OnUpdateProgress != null)
            OnUpdateProgress(); 
    }

}
