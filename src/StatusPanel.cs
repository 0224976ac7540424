/*
 * In-stage display that follows one hero and one inventory at a time. It moves its hp and coin
 * subscriptions whenever either is replaced and shows the image for stagePage's tier.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusPanel : MonoBehaviour {
	public StagePage stagePage;
	public Image img_poisonTick;
	public Text txt_hp;
	public Text txt_coin;
	public Image img_tear;
	public Image img_ultimate;
	public Image img_skill;
	public Image img_hp;
	public string form_hp;
	public string form_coin;
	Player player;
	Hero hero;
	HeroInventory heroInventory;
	int curHp;
	int dstHp;


	private void Start() {
		player = Player.GetInstance();
		UpdateTier();
	}

	public void SetHeroInventory(HeroInventory heroInventory) {
		// The old inventory is unsubscribed first so that only the current one drives the coin
		// text.
		if (this.heroInventory != null) {
			this.heroInventory.OnUpdateCoin -= UpdateCoin;
		}

		this.heroInventory = heroInventory;
		UpdateCoin();
		heroInventory.OnUpdateCoin += UpdateCoin;
	}

	public void SetHero(Hero hero) {
		if(this.hero != null) {
			this.hero.OnUpdateHp -= UpdateHp;
		}
		this.hero = hero;
		hero.OnUpdateHp += UpdateHp;
		UpdateHp();
	}

	public void UpdateTier() {
		img_tear.sprite = TierDB.GetSprite(stagePage.tier);
	}

	void UpdateHp() {
		txt_hp.text = string.Format(form_hp, hero.Hp, hero.maxHp);
		// The float cast keeps the ratio fractional: 30 of 120 hp fills 0.25.
		img_hp.fillAmount = (float)hero.Hp / hero.maxHp;
	}

	void UpdateCoin() {
		txt_coin.text = string.Empty + heroInventory.Coin;
	}
}
