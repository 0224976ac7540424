/*
 * Scales the heal pack chance by the inventory's percent drop bonus; for example, a default of 0.2
 * at a value of 150 gives 0.3.
 */
using UnityEngine;

public class HealPackGenerator : RatioGenerator
{
    protected override void UpdateGenerateRatio()
    {
        generateRatio = defaultGenerateRatio * StageManager.heroInventory.healPackDrop.value / 100f;
    }
}
