/*
 * Coin-bought upgrade with a level, a per-level cost table and a value that grows linearly: value
 * = defaultValue + level × valueStep. Subclasses fill the fields, then call UpdateCost and
 * UpdateValue. SetOwner must run before LevelUp or UpdateCanUpgrade, since both read owner.Coin.
 * Each change raises its event so panels can refresh, and LevelUp saves through FileManager.
 */
using UnityEngine;

public class Upgrade {
    public  bool            canUpgrade  = false;
    public  bool            CanUpgrade {
        set {
            // Setting it always raises OnUpdateCanUpgrade, even when the value is unchanged.
            canUpgrade = value;
            if (OnUpdateCanUpgrade != null) OnUpdateCanUpgrade();
        }
        get {
            return canUpgrade;
        }
    }

    private HeroInventory   owner;

    public  int             level;
    public  int             maxLevel;
    public  int             cost;
    public  float           value;

    protected
            int[]           costArray;
    protected
            float           defaultValue;
    protected
            float           valueStep;   
            
    /// <summary>
    /// For example, level 3 with costs 5, 10, 15 gives 30.
    /// </summary>
    public  int             spentCost { // 총 사용한 코인 개수
        get {
            int result = 0;
            for(int i=0; i < level; i++) {
                result += costArray[i];
            }
            return result;
        }
    }

    #region Events
    public event System.Action OnUpdateCanUpgrade;
    public event System.Action OnUpdateLevel;
    public event System.Action OnUpdateCost;
    public event System.Action OnUpdateValue;
    public event System.Action OnUpdateContent;
    #endregion


    public void SetOwner(HeroInventory owner) {
        // Unsubscribes from the previous owner so that its coin changes no longer update this
        // upgrade.
        if (this.owner != null) {
            this.owner.OnUpdateCoin  -= UpdateCanUpgrade;
        }
        this.owner          = owner;

        UpdateCanUpgrade();
        owner.OnUpdateCoin  += UpdateCanUpgrade;
    }

    protected virtual void UpdateContent() {
        if (OnUpdateContent != null) OnUpdateContent();
    }

    protected void UpdateCost() {
        if (maxLevel <= level) { // 최대 레벨일 경우 업그레이드 불가능하게 하기 위해 값 튀움
            cost    = int.MaxValue;
        } else {
            // Price of the next level: level 0 costs costArray[0], level 2 costs costArray[2].
            cost    = costArray[level];
        }

        if (OnUpdateCost != null) OnUpdateCost();
    }

    protected void UpdateValue() {
        // For example, an Hp upgrade at level 4 gives 100 + 4 × 12.5 = 150.
        value = defaultValue + level * valueStep;

        UpdateContent();
        if (OnUpdateValue != null) OnUpdateValue();
    }

    protected void UpdateCanUpgrade() {
        CanUpgrade = cost <= owner.Coin && // 비용은 충분한지
                        level < maxLevel;   // 최대 레벨은 아닌지
    }
    public void LevelUp() {
        UpdateCanUpgrade();
        // Rechecks just before spending, so the current coin count is used.
        if (!CanUpgrade) return;

        owner.Coin   -= cost;
        level++;

        UpdateCost();
        UpdateValue();

        // Recomputed with the new cost, since the earlier check used the old one.
        UpdateCanUpgrade();

        if (OnUpdateLevel != null) OnUpdateLevel();

        FileManager.GetInstance().Save();
    }
}
