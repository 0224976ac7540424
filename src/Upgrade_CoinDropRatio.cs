/// <summary>
/// Coin drop ratio upgrade with twelve levels, from 100 plus 8 per level, so level 12 gives 196;
/// costs come from the first twelve table entries.
/// </summary>
public class Upgrade_CoinDropRatio : Upgrade {
    public Upgrade_CoinDropRatio(int level) {
        this.level      = level;
        maxLevel        = 12;
        costArray       = new int[] { 5, 10, 15, 20, 25, 30, 50, 75, 100, 100, 150, 150, 200, 250, 300 };
        defaultValue    = 100;
        valueStep       = 8f;

        UpdateCost();
        UpdateValue();
    }
}
