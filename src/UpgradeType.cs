/*
 * Lists six upgrade kinds with default integer values zero through five.
 */
using UnityEngine;

public enum UpgradeType
{
    Damage,
    Hp,
    HealPack,
    Coin,
    Ultimate,
    Magnetic
}
