public class CoinGenerator : RatioGenerator
{
    /// <summary>
    /// The drop ratio follows the current stage's tier, as given by TierDB.
    /// </summary>
    protected override void UpdateGenerateRatio()
    {
        int tier = StagePage.GetInstance().tier;
        generateRatio = TierDB.GetCoinDropRate(tier);
    }
}
