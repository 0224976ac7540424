/*
 * Holds the player's id, ad-coin timestamp and one HeroInventory per hero name, shared through a
 * static instance that callers assign with SetInstance. A new player gets a random id and default
 * inventories from the hero database. A loaded player first runs the save through
 * VersionSaveData.Convert, then builds an inventory for each hero key in the database, using an
 * empty record when the save lacks that hero. Upgrade pays for an upgrade from that hero's own
 * coins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Player : ISave {

    public int id;

    private static Player instance;

    public DateTime atAdCoin;
    public Dictionary<string, HeroInventory> heroInventorys;
    public Player() {
        // The int overload of Random.Range excludes its maximum, so ids fall between 0 and
        // 2147483645.
        id = UnityEngine.Random.Range(0, 2147483646);
        atAdCoin = DateTime.MinValue;
        heroInventorys = new Dictionary<string, HeroInventory>();
        foreach (var heroName in HeroDB.HeroNames) {
            var dbData = DB<HeroDB, string, HeroDBData>.Dictionary[heroName];
            heroInventorys[heroName] = new HeroInventory(dbData);
        }
    }

    public Player(SaveData saveData) {
        FromSaveData(saveData);
    }

    /// <summary>
    /// When cheat is false no field is set: id stays 0, atAdCoin keeps its default and
    /// heroInventorys stays null.
    /// </summary>
    public Player(bool cheat) {
        if (cheat) {
            id = UnityEngine.Random.Range(0, 2147483646);
            atAdCoin = DateTime.MinValue;
            heroInventorys = new Dictionary<string, HeroInventory>();
            foreach (var heroName in HeroDB.HeroNames) {
                var dbData = DB<HeroDB, string, HeroDBData>.Dictionary[heroName];
                heroInventorys[heroName] = new HeroInventory(dbData);
            }
        }
    }

    #region Singleton
    /// <summary>
    /// Returns null until SetInstance has been called.
    /// </summary>
    public static Player GetInstance() {
        return instance;
    }

    public static void SetInstance(Player player) {
        instance = player;
    }
    #endregion

    #region ISave
    public object ToSaveData() {
        var saveData = new SaveData();
        saveData.atAdcoin = atAdCoin;
        saveData.id = id;
        saveData.heroSaveDatas = new HeroSaveDataDictionary();
        foreach (string key in heroInventorys.Keys) {
            var inventory = heroInventorys[key];

            // Each inventory's ToSaveData returns object, so the result is cast back to
            // HeroInventorySaveData.
            saveData.heroSaveDatas[key] = (HeroInventorySaveData)inventory.ToSaveData();
        }


        return saveData;
    }

    public void FromSaveData(object saveData) {
        // Older formats are upgraded first, so the code below only reads the current SaveData
        // layout.
        var convertedSaveData = VersionSaveData.Convert((ISaveData)saveData);

        atAdCoin = convertedSaveData.atAdcoin;
        id = convertedSaveData.id;

        // An id of 0 counts as unset and is replaced with a new random id.
        if (id == 0) {
            id = UnityEngine.Random.Range(0, 2147483646);
        }

        heroInventorys = new Dictionary<string, HeroInventory>();
        // The loop runs over the database keys rather than the saved keys. Saved heroes missing
        // from the database are dropped, and heroes new to the database start from a default
        // record with tier 1, zero levels and not purchased.
        var heroDBnames = DB<HeroDB, string, HeroDBData>.GetKeys();
        foreach (string heroName in heroDBnames) {
            HeroInventorySaveData convertedHeroSaveData;
            if (!convertedSaveData.heroSaveDatas.ContainsKey(heroName)) {
                convertedHeroSaveData = new HeroInventorySaveData();
            }
            else {
                convertedHeroSaveData = convertedSaveData.heroSaveDatas[heroName];
            }

            heroInventorys[heroName] = new HeroInventory(convertedHeroSaveData);
        }
    }
    #endregion



    /// <summary>
    /// Returns without any change when the hero cannot afford the cost or the upgrade is already at
    /// maxLevel. Otherwise the cost is taken through Coin, which fires OnUpdateCoin, and the
    /// upgrade levels up. Example: 100 coins and a cost of 30 leave 70.
    /// </summary>
    public void Upgrade(HeroInventory heroData, Upgrade upgrade) {
        if (heroData.Coin < upgrade.cost || upgrade.level == upgrade.maxLevel) {
            return;
        }

        heroData.Coin -= upgrade.cost;
        upgrade.LevelUp();
    }
}
