/*
 * UI row for one Upgrade: it shows the level, cost and content text, and enables the button only
 * while CanUpgrade holds. SetUpgrade fills every field once, then subscribes the refresh methods
 * to the upgrade's events. Upgrade calls LevelUp and lets those events redraw the row.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradePanel : MonoBehaviour {
    public  TransText   txt_content;
    public  Text        txt_cost;
    public  Text        txt_level;
    public  Button      btn_upgrade;
    public  Slider      sl_level;
    
    private Player      player;

    private Upgrade     upgrade;

    public string form_cost     = "{0}";
    public string form_level    = "{0} / {1}";

    public void SetUpgrade(Upgrade upgrade) {
        this.upgrade = upgrade;
        player = Player.GetInstance();
        // The content text reads value lazily on each UpdateText, formatted with up to seven
        // significant digits.
        txt_content.SetParam("value", () => { return upgrade.value.ToString("G7"); });

        UpdateLevel();
        UpdateCost();
        UpdateContent();
        UpdateCanUpgrade();

        upgrade.OnUpdateLevel   += UpdateLevel;
        upgrade.OnUpdateContent += UpdateContent;
        upgrade.OnUpdateCost    += UpdateCost;
        upgrade.OnUpdateCanUpgrade  += UpdateCanUpgrade;
    }

    public void Upgrade() {
        upgrade.LevelUp();
    }

    private void UpdateLevel() { 
        txt_level.text = string.Format(form_level, upgrade.level, upgrade.maxLevel);
        sl_level.maxValue = upgrade.maxLevel;
        sl_level.value     = upgrade.level;
    }

    private void UpdateCost() {
        txt_cost.text    = string.Format(form_cost, upgrade.cost);
        // At max level the text reads MAX instead of showing the int.MaxValue cost.
        if (upgrade.level == upgrade.maxLevel) {
            txt_cost.text = "MAX";
        }
    }

    private void UpdateContent() {
        txt_content.UpdateText();
    }

    private void UpdateCanUpgrade() {
        btn_upgrade.interactable = upgrade.CanUpgrade;
    }
}
