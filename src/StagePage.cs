/*
 * Singleton page that runs a session around StageManager. SetGameOption must come first, since
 * StageStart reads its tier and hero. Showing the page starts the stage and binds Back to Pause.
 * Hero death goes through GameOverPhase1, which offers a continue or ends the run. A boss kill
 * advances the tier in place, and at the top tier it ends the run as a clear. Time.timeScale
 * serves as the shared freeze switch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StagePage : Page {
	static StagePage instance;
	public static event Action OnGameOver;
	[HideInInspector]public int tier;
	public int defaultLifePrice;
	[HideInInspector] public int lifePrice;
	int deathCount;
	public StageManager stageManager;
	public Image img_hero;
	public ContinuePopup continuePopup;
	public GameOverPopup gameOverPopup;
	public Popup pausePopup;
	public int maxResurrectionCount;
	[HideInInspector]public int remainResurrectionCount;
	public ScrollingBackground scrollingBackGround;
	public GamePad gamePad;
	public GameOverPopup clearPopup;
	public Chaser inGameCameraChaser;
	public StatusPanel statusPanel;
	public Image img_tear;
	GameOption option;
	Player player;
	AdManager adManager;
	public HeroInventory heroInventory;
	[HideInInspector] public bool canResurrectionAsCoin;
	[HideInInspector] public bool canResurrectionAsVideo;
	protected bool canResurrection;

	public static StagePage GetInstance() {
		return instance;
	}

	public void SetGameOption(GameOption option) {
		this.option = option;
		HeroDBData heroData = HeroDB.Dictionary[option.heroName];
		heroInventory = Player.GetInstance().heroInventorys[option.heroName];
		statusPanel.img_ultimate.sprite = heroData.ultimateIcon;
		statusPanel.img_skill.sprite = heroData.normalSkillIcon;
		statusPanel.SetHeroInventory(heroInventory);

		stageManager.SetHero(option.heroName);
		img_hero.sprite = heroData.icon;

		tier = option.tier;
	}

	protected override void Awake() {
		base.Awake();
		instance = this;
		player = Player.GetInstance();
		adManager = AdManager.GetInstance();
		// OnKillBoss is static, so this handler stays attached to the event beyond this page's own
		// lifetime.
		StageManager.OnKillBoss += () => {
			StageClear();
		};
	}

	public override void Float(bool flag) {
		base.Float(flag);
		if (flag) {
			InputManager.OnPressBack += Pause;
			StageStart();
		}
		else {
			// Hiding the page records the tier reached into the inventory.
			if(heroInventory != null) heroInventory.RefreshTier(tier);
			InputManager.OnPressBack -= Pause;
		}
	}

	public void StageClear() {
		if(tier == TierDB.GetMaxTier()) {
			GameOverPhase2(true);
			return;
		}
		tier++;
		UpdateLifePrice();
		// A restart keeps the current hero, so the OnDeath subscription made in StageStart stays
		// valid.
		stageManager.StageStart(true);
		
		img_tear.gameObject.SetActive(true);
		img_tear.sprite = TierDB.GetSprite(tier);
		statusPanel.UpdateTier();
		Action action = () => img_tear.gameObject.SetActive(false);
		StartCoroutine(action.After(3));
	}

	public void StageStart() {
		System.GC.Collect();
		// Each new session begins again from the option's tier with the full number of revives.
		tier = option.tier;
		statusPanel.UpdateTier();
		deathCount = 0;
		remainResurrectionCount = maxResurrectionCount;
		UpdateLifePrice();
		stageManager.StageStart();
		Hero hero = stageManager.hero;
		// Each fresh hero is a new object, so its death handler is wired here.
		hero.OnDeath += GameOverPhase1;
		scrollingBackGround.SetTarget(hero.transform);
		inGameCameraChaser.SetTarget(hero.transform);
		hero.SetGamePad(gamePad);
		statusPanel.SetHero(hero);
		statusPanel.SetHeroInventory(heroInventory);
		gameOverPopup.Close();
		Pause(false);
		img_tear.gameObject.SetActive(true);
		img_tear.sprite = TierDB.GetSprite(tier);
		Action action = () => img_tear.gameObject.SetActive(false);
		StartCoroutine(action.After(3));
	}

	public void UpdateCanResurrection() {  
		// A coin revive needs a remaining revive and Coin of at least lifePrice; a video revive
		// needs a remaining revive and a showable ad.
		canResurrection = (remainResurrectionCount == 0) ? false : true;
		canResurrectionAsCoin = canResurrection && (lifePrice <= heroInventory.Coin) ? true : false;
		canResurrectionAsVideo = canResurrection && adManager.canShow;
	}

	void UpdateLifePrice() {
		// The price follows tier only, so tier 3 costs 25 + 30 = 55.
		lifePrice = 25 + tier * 10;
	}
	
	public void ResurrectionAsCoin() {
		UpdateCanResurrection();
		// This throws rather than doing nothing, so callers must check canResurrectionAsCoin
		// first.
		if (!canResurrectionAsCoin) throw new System.Exception("Can't Resurrection");

		heroInventory.Coin -= lifePrice;
		Resurrection();
		deathCount++;
		UpdateLifePrice();
	}

	public void ResurrectionAsVideo() {
		UpdateCanResurrection();
		adManager.Show(Resurrection, null);
	}

	void Resurrection() {
		UpdateCanResurrection();
		remainResurrectionCount--;
		// This rebinds the Back handler removed in GameOverPhase1 and undoes the freeze applied
		// after death.
		InputManager.OnPressBack += Pause;
		continuePopup.Float(false);
		Hero hero = stageManager.hero;
		hero.Resurrection();
		Time.timeScale = 1;
	}

	public void GameOverPhase1() {
		UpdateCanResurrection();
		// Back is unbound while the hero is dead, because Pause(false) would reset timeScale to 1.
		InputManager.OnPressBack -= Pause;

		System.Action after = () => {
			// After 0.5 seconds the run ends if no revives remain; otherwise the continue popup
			// opens, and 0.3 seconds later time freezes only if the hero is still dead.
			if(remainResurrectionCount == 0) {
				GameOverPhase2();
				return;
			}
			continuePopup.Float(true);
			System.Action freezeIfDead = () => {if(stageManager.hero.isDeath) Time.timeScale = 0; };
			StartCoroutine(freezeIfDead.After(0.3f));
		};

		StartCoroutine(after.After(0.5f));

	}

	public void GameOverPhase2() {
		GameOverPhase2(false);
	}

	public void GameOverPhase2(bool isClear) {
		// Normal time is restored in case the continue popup had frozen it.
		Time.timeScale = 1;
		OnGameOver();
		stageManager.hero.GetComponent<Rigidbody2D>().isKinematic = true;
		heroInventory.RefreshTier(tier);
		Debug.Log(tier);
		continuePopup.Float(false);
		GameOverPopup popup = isClear ? clearPopup : gameOverPopup;
		popup.Float(true);
		FileManager.GetInstance().Save();
	}

	public void Pause() {
		// Toggles against the popup's current state, so each Back press alternates pausing and
		// resuming.
		if (pausePopup.isFloated)
			Pause(false);
		else
			Pause(true);
	}

	public void Pause(bool flag) {
		pausePopup.Float(flag);
		if (flag) Time.timeScale = 0;
		else Time.timeScale = 1;
	}

	public void Exit() {
		stageManager.Destroy();
	}
}

/// <summary>
/// Starting tier and hero name for a session; StageStart resets tier to this value each time.
/// </summary>
public struct GameOption {
	public int tier;
	public string heroName;

	public GameOption(int tier, string heroName) {
		this.tier = tier;
		this.heroName = heroName;
	}
}
