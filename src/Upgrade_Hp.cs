/// <summary>
/// HP upgrade with fifteen levels, from 100 plus 12.5 per level, reaching 287.5 at level 15.
/// </summary>
public class Upgrade_Hp : Upgrade {
    public Upgrade_Hp(int level) {
        this.level   = level;
        maxLevel     = 15;
        costArray    = new int[]  { 5, 10, 15, 20, 25, 30, 50, 75, 100, 100, 150, 150, 200, 250, 300 };
        defaultValue = 100;
        valueStep    = 12.5f;

        UpdateCost();
        UpdateValue();
    }
}
