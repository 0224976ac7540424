/*
 * Holds a character's damage inputs and recomputes damage whenever one of them is set, raising
 * OnUpdateDamage so that listeners can refresh.
 */
using UnityEngine;

class Character
{
    public event System.Action OnUpdateDamage;

    public int damage;
    int defaultDamage;
    int strength;
    int dfBanDamage;

    public int Damage 
    {
        set
        {
            damage = value;
            if (OnUpdateDamage != null)
                OnUpdateDamage();
        }
    }

    int DefualtDamage
    {
        set
        {
            defaultDamage = value;
            UpdateDamage();
        }
    }
    int Strength
    {
        set
        {
            strength = value;
            UpdateDamage();
        }
    }
    int DfBanDamage
    {
        set
        {
            dfBanDamage = value;
            UpdateDamage();
        }
    }

    void UpdateDamage()
    {
        // This uses integer division: strength 500 gives 500/250 - 1 = 1, so damage is
        // defaultDamage plus dfBanDamage, and strength 749 also gives 749/250 - 1 = 1.
        Damage = defaultDamage * (strength / 250 - 1) + dfBanDamage;
    }
}
