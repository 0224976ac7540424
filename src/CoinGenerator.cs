public class CoinGenerator : RatioGenerator
{
    /// <summary>
    /// The current tier's drop rate from TierDB, scaled by the coin-drop upgrade's percentage.
    /// </summary>
    protected override void UpdateGenerateRatio()
    {
        int tier = StagePage.GetInstance().tier;
        generateRatio = TierDB.GetCoinDropRate(tier) * StageManager.heroInventory.coinDrop.value / 100f;
    }
}
