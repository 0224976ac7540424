/*
 * Game-over popup that shows the icon of the tier reached and of the hero inventory's best tier.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverPopup : Popup
{
    public StagePage stagePage;
    Player player;


    public Image img_tear;
    public Image img_bestTear;

    /// <summary>
    /// These overrides are empty and call no base method, so the base Popup's enable and disable
    /// logic does not run here.
    /// </summary>
    protected override void OnEnable()
    {
    }

    protected override void OnDisable()
    {
    }

    public override void Float()
    {
        base.Float();
        player = Player.GetInstance();
        img_bestTear.sprite = TierDB.GetSprite(stagePage.heroInventory.Tier);
        // TierDB.GetSprite takes a 1-based tier.
        img_tear.sprite = TierDB.GetSprite(stagePage.tier);
    }
}
