/*
 * Serializable record of a player's saved currency, best score, upgrade levels and ad-coin time;
 * Default builds a fresh starting record on each read.
 */
using System;
using UnityEngine;
[Serializable]
public struct PlayerSaveData {
    public int coin;
    public int tear;
    public int bestScore;

    public int damageLevel;
    public int healPackDropLevel;
    public int coinDropLevel;
    public int ultCountLevel;
    public int hpLevel;
    public int magneticLevel;

    public DateTime atAdCoin;

    public static PlayerSaveData Default
    {
        get
        {
            var d = new PlayerSaveData();

            d.coin = 0;
            d.tear = 1;

            d.damageLevel = 0;
            d.healPackDropLevel = 0;
            d.coinDropLevel = 0;
            d.ultCountLevel = 0;
            d.hpLevel = 0;
            d.magneticLevel = 0;

            // One day before the moment Default is read, in local time, so any check that a day
            // has passed since atAdCoin already holds.
            d.atAdCoin = DateTime.Now.AddDays(-1);
            d.bestScore = 0;

            return d;
        }
    }
}
