/*
 * Unlocks the Genji hero from Reaper's inventory: progress is Reaper's coins once Reaper's tier
 * reaches 4, else 0, and is rechecked on Reaper's coin and tier events. Clearing marks Genji
 * purchased and spends price coins of Reaper's.
 */
using UnityEngine;

public class GenjiQuest : HeroQuest {


    HeroInventory reaper;
    HeroInventory genji;
    public int price = 500;
    public int tier = 4;

    protected override void Initialize() {
        reaper = player.heroInventorys["Reaper"];
        genji = player.heroInventorys["Genji"];
        reaper.OnUpdateCoin += UpdateProgress;
        reaper.OnUpdateTier += UpdateProgress;
    }

    protected override string GetDBKey() {
        return "Genji";
    }

    protected override int GetProgress() {
        return 4 <= reaper.Tier ? reaper.Coin : 0;
    }

    protected override int GetMaxProgress() {
        return price;
    }

    protected override void GetReward() {
        Debug.Log(genji.IsPurchased);
        genji.IsPurchased = true;
        Debug.Log(genji.IsPurchased);
    }

    protected override void UseToken() {
        reaper.Coin -= price;
    }
}
