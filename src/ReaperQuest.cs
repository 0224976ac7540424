/*
 * Unlocks the Reaper hero: progress is Soldier's coins once Soldier's tier reaches the tier field
 * (3), else 0, and is rechecked on Soldier's coin and tier events. Clearing marks Reaper purchased
 * and spends price coins of Soldier's.
 */
using UnityEngine;

public class ReaperQuest : HeroQuest {


    HeroInventory soldier;
    HeroInventory reaper;
    public int price = 500;
    public int tier = 3;

    protected override void Initialize() {
        soldier = player.heroInventorys["Soldier"];
        reaper = player.heroInventorys["Reaper"];
        soldier.OnUpdateCoin += UpdateProgress;
        soldier.OnUpdateTier += UpdateProgress;
    }

    protected override string GetDBKey() {
        return "Reaper";
    }

    protected override int GetProgress() {
        return tier <= soldier.Tier ? soldier.Coin : 0;
    }

    protected override int GetMaxProgress() {
        return price;
    }

    protected override void GetReward() {
        reaper.IsPurchased = true;
    }

    protected override void UseToken() {
        soldier.Coin -= price;
    }
}
