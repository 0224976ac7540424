/// <summary>
/// Damage upgrade with fifteen levels, from 100 plus 20 per level, reaching 400; costs run from 5
/// to 300.
/// </summary>
public class Upgrade_Damage : Upgrade {
    public Upgrade_Damage(int level) {
        this.level      = level;
        maxLevel        = 15;
        costArray       = new int[] { 5, 10, 15, 20, 25, 30, 50, 75, 100, 100, 150, 150, 200, 250, 300 };
        defaultValue    = 100;
        valueStep       = 20;
        
        UpdateCost();
        UpdateValue();
    }
}
