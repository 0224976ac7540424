/*
 * Status page for the selected hero. heroSelectPanel's index picks the HeroInventory whose coin,
 * tier, upgrade panels and ultimate icon are shown, and coin and upgrade events are rebound on
 * each change. Every frame it recomputes the ad-reward cooldown from the player's last reward time
 * and refreshes the quest panel. GameStart launches a session below the stored tier, and AdToCoin
 * pays a reward scaled by upgrade spending.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class StatusPage : Page {
	public GameManager gameManager;
	AdManager adManager;
	public Image img_lock;
	public Text txt_coin;
	public Text txt_adCoin;
	public Text txt_remainAdCoinCoolTime;
	public Image img_ultimateImage;
	public string form_coin;
	public string form_adCoin;
	public Button btn_adCoin;
	public HeroSelectPanel heroSelectPanel;
	public UpgradePanel upgradePanel_damage;
	public UpgradePanel upgradePanel_healPack;
	public UpgradePanel upgradePanel_coin;
	public UpgradePanel upgradePanel_ultimate;
	public UpgradePanel upgradePanel_hp;
	public UpgradePanel upgradePanel_magnetic;
	public QuestPanel questPanel;
	public Popup quitPopup;
	public Popup adExPopup;
	public int adCoin;
	public float adCoinCoolTime;
	Player player;
	HeroInventory heroInventory;
	public Image img_tier;
	public GameObject reviewButton;
	bool canAdCoin;
	[HideInInspector] public int remainAdCoinCoolTime;

	public void GameStart() {
		// Unpurchased heroes cannot start a session.
		if (!heroInventory.IsPurchased) return;
		// Starts two tiers below the stored tier but never below 1: a Tier of 5 starts at 3, and a
		// Tier of 2 starts at 1.
		int tier = Mathf.Max(1, heroInventory.Tier - 2);
		GameOption option = new GameOption(tier, heroSelectPanel.selectedHeroName);
		gameManager.GameStart(option);
	}

	protected override void Awake() {
		base.Awake();
		// GetInt returns 0 for a missing key, so the button stays unless the key is set to 1.
		if(PlayerPrefs.GetInt("Review") == 1)
			reviewButton.SetActive(false);
		adManager = AdManager.GetInstance();
		player = Player.GetInstance();
		UpdateHeroInventory();
		heroSelectPanel.OnUpdateIndex += UpdateHeroInventory;
	}

	void UpdateAdCoin() {
		// Four percent of all upgrade spending, truncated, plus 15: 1000 spent gives 55, and 30
		// spent gives 16.
		adCoin = ((int)(heroInventory.upgrades.Sum(upgrade => upgrade.spentCost) * 0.04f)) + 15;
		txt_adCoin.text = string.Format(form_adCoin, adCoin);
	}

	public override void Float(bool flag) {
		base.Float(flag);
		if (flag) {
			FileManager.GetInstance().Save();
			UpdateCoin();
			UpdateTier();
			// Removing before adding leaves a single UpdateCoin handler, even though
			// UpdateHeroInventory has already added one.
			heroInventory.OnUpdateCoin -= UpdateCoin;
			heroInventory.OnUpdateCoin += UpdateCoin;
			InputManager.OnPressBack += quitPopup.Float;
		}
		else {
			heroInventory.OnUpdateCoin -= UpdateCoin;
			InputManager.OnPressBack -= quitPopup.Float;
		}
	}

	void UpdatePurchasePanel() {
		HeroQuest quest = null;
		// Indices 0 to 2 each have a quest aimed at the next entry in heroInventorys, so index 0
		// checks entry 1, and the panel shows only while that hero is unpurchased.
		if (heroSelectPanel.index == 0) quest = new ReaperQuest();
		if (heroSelectPanel.index == 1) quest = new GenjiQuest();
		if (heroSelectPanel.index == 2) quest = new DvaQuest();
		int index = heroSelectPanel.index + 1;
		if (quest != null && !player.heroInventorys.ElementAt(index).Value.IsPurchased) {
			questPanel.icon.sprite = HeroDB.Dictionary[index].Value.icon;
			questPanel.gameObject.SetActive(true);
			questPanel.Quest = quest;
		}
		else {
			questPanel.gameObject.SetActive(false);
		}
	}

	void UpdateHeroInventory() {
		// Handlers on the previous inventory and its upgrades are detached so an unselected hero
		// no longer updates this page.
		if(heroInventory != null) {
			heroInventory.OnUpdateCoin -= UpdateCoin;
			foreach (Upgrade upgrade in heroInventory.upgrades) {
				upgrade.OnUpdateLevel -= UpdateAdCoin;
			}
		}
		// Selection is positional, taking the inventory at the panel's index in the dictionary's
		// enumeration order.
		heroInventory = player.heroInventorys.ElementAt(heroSelectPanel.index).Value;
		heroInventory.OnUpdateCoin += UpdateCoin;
		foreach (Upgrade upgrade in heroInventory.upgrades) {
			upgrade.OnUpdateLevel += UpdateAdCoin;
		}
		img_lock.enabled = !heroInventory.IsPurchased;
		UpdateAdCoin();
		UpdateCoin();
		UpdateTier();
		upgradePanel_damage.SetUpgrade(heroInventory.damage);
		upgradePanel_healPack.SetUpgrade(heroInventory.healPackDrop);
		upgradePanel_coin.SetUpgrade(heroInventory.coinDrop);
		upgradePanel_ultimate.SetUpgrade(heroInventory.ultimate);
		upgradePanel_hp.SetUpgrade(heroInventory.hp);
		upgradePanel_magnetic.SetUpgrade(heroInventory.magnetic);
		UpdatePurchasePanel();
		HeroDBData data = HeroDB.Dictionary[heroSelectPanel.index].Value;
		img_ultimateImage.sprite = data.ultimateIcon;
	}

	public void UpdateCoin() {
		txt_coin.text = string.Format(form_coin, heroInventory.Coin);
	}

	public void UpdateTier() {
		img_tier.sprite = TierDB.GetSprite(heroInventory.Tier);
	}

	protected virtual void Update() {
		UpdateCanAdCoin();
		UpdatePurchasePanel();
	}

	void UpdateCanAdCoin() {
		DateTime now = DateTime.Now;
		// Seconds left are truncated and clamped at 0: a cooldown of 600 with 450.7 seconds
		// elapsed leaves 149, and any longer wait gives 0 and enables the button.
		remainAdCoinCoolTime = (int)(adCoinCoolTime - (now - player.atAdCoin).TotalSeconds);
		if (remainAdCoinCoolTime < 0) remainAdCoinCoolTime = 0;
		canAdCoin = (remainAdCoinCoolTime == 0);
		btn_adCoin.interactable = canAdCoin;
		txt_remainAdCoinCoolTime.gameObject.SetActive(!canAdCoin);
		txt_remainAdCoinCoolTime.text = string.Empty + remainAdCoinCoolTime;
	}

	public void AdToCoin() {
		// When no ad can be shown, an explanation popup opens instead.
		if (!adManager.canShow) {
			adExPopup.Float();
		}
		else {
			adManager.Show(GetReward, "rewardedVideo");
		}
	}

	void GetReward() {
		heroInventory.Coin += adCoin;
		// Stamping the time restarts the cooldown that UpdateCanAdCoin reads, and saving keeps the
		// reward across sessions.
		player.atAdCoin = DateTime.Now;
		FileManager.GetInstance().Save();
	}
}
