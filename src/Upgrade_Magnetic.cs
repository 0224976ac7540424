/// <summary>
/// Magnetic upgrade with twelve levels, from 0 plus 0.3 per level, about 3.6 at level 12.
/// </summary>
public class Upgrade_Magnetic : Upgrade {
    public Upgrade_Magnetic (int level) {
        this.level     = level;
        maxLevel       = 12;
        costArray      = new int[] { 5, 10, 15, 20, 25, 30, 50, 75, 100, 100, 150, 150 };
        defaultValue   = 0;
        valueStep      = 0.3f;

        UpdateCost();
        UpdateValue();
    }
}
