/*
 * Unlocks the Dva hero: progress is Genji's coin count once Genji's tier reaches 4, else 0, and is
 * rechecked on Genji's coin and tier events. Clearing marks Dva purchased and takes price coins
 * from Genji.
 */
using UnityEngine;

public class DvaQuest : HeroQuest
{
    HeroInventory genji;
    HeroInventory dva;
    public int price = 500;
    public int tier = 4;

    protected override void Initialize()
    {
        genji = player.heroInventorys["Genji"];
        dva = player.heroInventorys["Dva"];
        genji.OnUpdateCoin += UpdateProgress;
        genji.OnUpdateTier += UpdateProgress;
    }

    protected override string GetDBKey()
    {
        return "Dva";
    }

    protected override int GetProgress()
    {
        return 4 <= genji.Tier ? genji.Coin : 0;
    }

    protected override int GetMaxProgress()
    {
        return price;
    }

    protected override void GetReward()
    {
        dva.IsPurchased = true;
    }

    protected override void UseToken()
    {
        genji.Coin -= price;
    }
}
