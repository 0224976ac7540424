/*
 * Serializable per-hero record of coins, purchase flag, tier and six upgrade levels. Tier defaults
 * to 1, and everything else defaults to zero or false.
 */
using System;

[Serializable]
public class HeroInventorySaveData{

    public int coin;
    public bool isPurchased;

    public int damageLevel;
    public int hpLevel;
    public int healPackLevel;
    public int coinLevel;
    public int ultimateLevel;
    public int magneticLevel;

    public int tier = 1;
}
