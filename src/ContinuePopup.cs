/*
 * Popup that offers to continue a stage. It shows the video and coin resurrection buttons only
 * when StagePage allows them, along with the life price and the current and maximum resurrection
 * counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinuePopup : Popup
{
    public StagePage stagePage;


    public Button btn_video;
    public Button btn_coin;


    public Text txt_lifePrice;

    public TransText txt_resurrectionCount;

	protected override void Awake()
	{
        base.Awake();

        // The parameters are lambdas, so each UpdateText call reads the counts as they are then,
        // not as they were at Awake.
        txt_resurrectionCount.SetParam("cur", () => stagePage.remainResurrectionCount);
        txt_resurrectionCount.SetParam("max", () => stagePage.maxResurrectionCount);
	}

	protected override void OnEnable()
	{
        // This runs first so the two flags read below reflect the current state.
        stagePage.UpdateCanResurrection();

        btn_video.gameObject.SetActive(stagePage.canResurrectionAsVideo);
        btn_coin.gameObject.SetActive(stagePage.canResurrectionAsCoin);
        txt_lifePrice.text = "" + stagePage.lifePrice;

        txt_resurrectionCount.UpdateText();
	}
}
