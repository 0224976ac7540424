/// <summary>
/// Quest progress: not yet clearable, clearable, or already cleared.
/// </summary>
public enum QuestState {
    cantClear,
    canClear,
    isCleared,
}
