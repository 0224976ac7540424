/*
 * Builds and tears down a stage run. SetHero must come first to pick the prefab and the static
 * inventory. StageStart creates a hero on a fresh start or keeps it on restart, regenerates
 * platforms sized by tier, spans the progress bar over them and hooks the last set's first enemy
 * to OnKillBoss. Update tracks the hero's x while a stage is running.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StageManager : MonoBehaviour {
	public Slider progressBar;
	public PlatformManager platformManager;
	public static event System.Action OnKillBoss;
	public Hero prefab_hero { get; private set; }
	public Hero hero { get; private set; }
	public static HeroInventory heroInventory { get; private set; }
	bool isStarted;

	public void StageStart() {
		StageStart(false);
	}

	public void SetHero(string heroName) {
		prefab_hero = HeroDB.Dictionary[heroName].prefab;
		heroInventory = Player.GetInstance().heroInventorys[heroName];
	}

	public void StageStart(bool isRestart) {
		Projectile[] projs = FindObjectsOfType<Projectile>();
		for (int i = 0; i < projs.Length; i++)
			projs[i].gameObject.SetActive(false);

		// A fresh start clears any previous run; Destroy returns early when nothing was started.
		if(!isRestart) Destroy();
		if (isRestart) platformManager.DestroyAll();

		isStarted = true;


		if (!isRestart) {
			hero = Instantiate(prefab_hero);
			hero.SetInventory(heroInventory);
			hero.transform.parent = transform;
			Hero.instance = hero;
		}

		int platformCount;
		int curTier = StagePage.GetInstance().tier;
		Debug.Log(curTier + " / " + heroInventory.Tier);
		// Playing below the inventory's stored tier uses the easier count, so tier 2 with an
		// inventory Tier of 4 takes GetEasyPlatformCount(2).
		if (curTier < heroInventory.Tier) {
			platformCount = TierDB.GetEasyPlatformCount(curTier);
		}
		else {
			platformCount = TierDB.GetPlatformCount(curTier);
		}
		platformManager.Generate(platformCount);
		PlatformSet[] platformSets = platformManager.platformSets;
		// The bar spans from the first set's x to the last set's x, so the hero x written in
		// Update reads as progress.
		progressBar.minValue = platformSets[0].transform.position.x;
		progressBar.maxValue = platformSets[platformSets.Length - 1].transform.position.x;

		for (int i = 0; i < platformSets.Length; i++) {
			PlatformSet set = platformSets[i];
			foreach(Enemy enemy in set.enemys) {
			}
		}

		PlatformSet lastPlatform = platformSets[platformSets.Length - 1];
		lastPlatform.enemys[0].OnDeath += () => {
			// OnKillBoss is read when the boss dies, so subscribers added after StageStart still
			// receive it.
			StartCoroutine(OnKillBoss.After(5));
		};

		// A restart also moves the kept hero back to the origin.
		hero.transform.position = Vector2.zero;
	}

	private void Update()
	{
		if (isStarted)
			progressBar.value = hero.transform.position.x;
	}

	/// <summary>
	/// The isStarted guard makes repeated calls harmless after the first.
	/// </summary>
	public void Destroy() {
		if (!isStarted) return;
		isStarted = false;

		Destroy(hero.gameObject);
		platformManager.DestroyAll();
	}
}
