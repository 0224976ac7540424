/*
 * Holds one hero's coins, tier, purchase flag and six upgrade objects, and raises an event
 * whenever coins, tier or purchase state is set through its properties. The inventory is built
 * either fresh from hero database data or from a HeroInventorySaveData record, and ToSaveData
 * writes the same values back out, with each upgrade stored as its level. In both construction
 * paths every upgrade is given this inventory as owner after it is created. The constructors and
 * FromSaveData write the backing fields directly, so loading raises no events.
 */
using System;
using UnityEngine;

public class HeroInventory : ISave {

    public HeroQuest quest;

    public event Action OnUpdateCoin;
    public event Action OnUpdateTier;
    public event Action OnUpdateIsPurchased;

    protected int coin;
    protected int tier;
    protected bool isPurchased;

    public Upgrade_Damage damage;
    public Upgrade_Hp hp;
    public Upgrade_HealPackDropRatio healPackDrop;
    public Upgrade_CoinDropRatio coinDrop;
    public Upgrade_Ultimate ultimate;
    public Upgrade_Magnetic magnetic;

    /// <summary>
    /// Builds a new array on every read, so callers get a snapshot of the current upgrade objects,
    /// and replacing a slot in it does not change the inventory.
    /// </summary>
    public Upgrade[] upgrades {
        get {
            return new Upgrade[]
            {
                damage,hp,coinDrop,healPackDrop,ultimate,magnetic
            };
        }
    }

    public int Coin {
        get { return coin; }
        set {
            coin = value;
            // Coin is clamped at zero: setting -5 stores 0. The event still fires after clamping.
            coin = coin < 0 ? 0 : coin;

            if (OnUpdateCoin != null) {
                OnUpdateCoin();
            }
        }
    }

    public int Tier {
        get { return tier; }
        set {
            tier = value;
            if (OnUpdateTier != null) {
                OnUpdateTier();
            }
        }
    }

    public bool IsPurchased {
        get { return isPurchased; }
        set {
            isPurchased = value;
            if (OnUpdateIsPurchased != null) {
                OnUpdateIsPurchased();
            }
        }
    }

    public HeroInventory(HeroDBData dbData) {
        Initialize(dbData);
    }

    public HeroInventory(HeroInventorySaveData saveData) {
        FromSaveData(saveData);
    }

    /// <summary>
    /// A new hero has no coins, tier 1 and every upgrade at level 0, and is purchased only when the
    /// database marks it as the default hero.
    /// </summary>
    private void Initialize(HeroDBData dbData) {
        coin = 0;
        tier = 1;
        isPurchased = dbData.isDefaultHero;
        damage = new Upgrade_Damage(0);
        hp = new Upgrade_Hp(0);
        healPackDrop = new Upgrade_HealPackDropRatio(0);
        coinDrop = new Upgrade_CoinDropRatio(0);
        ultimate = new Upgrade_Ultimate(0);
        magnetic = new Upgrade_Magnetic(0);

        damage.SetOwner(this);
        hp.SetOwner(this);
        coinDrop.SetOwner(this);
        healPackDrop.SetOwner(this);
        ultimate.SetOwner(this);
        magnetic.SetOwner(this);
    }

    /// <summary>
    /// Tier only moves up. With Tier 3, RefreshTier(2) does nothing, while RefreshTier(5) sets 5
    /// and fires OnUpdateTier.
    /// </summary>
    public void RefreshTier(int newTier) {
        if (Tier < newTier) {
            Tier = newTier;
        }
    }

    #region implement ISave
    public object ToSaveData() {
        var saveData = new HeroInventorySaveData();

        saveData.coin = coin;
        saveData.tier = tier;
        saveData.isPurchased = isPurchased;

        saveData.damageLevel = damage.level;
        saveData.hpLevel = hp.level;
        saveData.coinLevel = coinDrop.level;
        saveData.healPackLevel = healPackDrop.level;
        saveData.ultimateLevel = ultimate.level;
        saveData.magneticLevel = magnetic.level;

        return saveData;
    }

    /// <summary>
    /// Casts the argument to HeroInventorySaveData, so any other type throws InvalidCastException.
    /// The upgrade objects are recreated rather than updated, so references to upgrades taken
    /// before this call keep pointing at the old objects.
    /// </summary>
    public void FromSaveData(object saveData) {
        var heroInventorySaveData = (HeroInventorySaveData)saveData;
        coin = heroInventorySaveData.coin;
        tier = heroInventorySaveData.tier;
        isPurchased = heroInventorySaveData.isPurchased;

        damage = new Upgrade_Damage(heroInventorySaveData.damageLevel);
        hp = new Upgrade_Hp(heroInventorySaveData.hpLevel);
        coinDrop = new Upgrade_CoinDropRatio(heroInventorySaveData.coinLevel);
        healPackDrop = new Upgrade_HealPackDropRatio(heroInventorySaveData.healPackLevel);
        ultimate = new Upgrade_Ultimate(heroInventorySaveData.ultimateLevel);
        magnetic = new Upgrade_Magnetic(heroInventorySaveData.magneticLevel);

        // Links each new upgrade back to this inventory, the same way Initialize does.
        damage.SetOwner(this);
        hp.SetOwner(this);
        coinDrop.SetOwner(this);
        healPackDrop.SetOwner(this);
        ultimate.SetOwner(this);
        magnetic.SetOwner(this);
    }
    #endregion

}
