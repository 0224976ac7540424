/// <summary>
/// Heal pack drop ratio upgrade with fifteen levels, from 100 plus 8 per level, reaching 220 at
/// level 15.
/// </summary>
public class Upgrade_HealPackDropRatio : Upgrade {
    public Upgrade_HealPackDropRatio(int level) {
        this.level = level;
        maxLevel = 15;                         
        costArray       = new int[] { 5, 10, 15, 20, 25, 30, 50, 75, 100, 100, 150, 150, 200, 250, 300 };
        defaultValue    = 100;  
        valueStep       = 8f;

        UpdateCost();
        UpdateValue();
    }
}
