/// <summary>
/// Ultimate upgrade with five levels, from 0 plus one per level, costing 30 up to 150.
/// </summary>
public class Upgrade_Ultimate : Upgrade {
    public Upgrade_Ultimate(int level) {
        this.level     = level;
        maxLevel       = 5;
        costArray      = new int[] { 30, 50, 75, 100, 150 };
        defaultValue   = 0;
        valueStep      = 1;

        UpdateCost();
        UpdateValue();
    }
}
