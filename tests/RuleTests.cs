// Rule tests: the game's rules the jobs rest on, called in-process on the engine stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The tests share one process's static state: the singletons made below, Player's instance and one
/// save folder. This is why Host.cs turns off parallel runs and why each test that needs a player
/// makes its own.
/// </summary>
public class RuleTests {
    /// <summary>
    /// Makes the protected preventFastClose writable so a test can set it.
    /// </summary>
    class TestAds : AdManager { public float limit { set { preventFastClose = value; } } }
    /// <summary>
    /// With a maximum index of 3, the index runs only from 0 to 2, as
    /// IndexablePanel_stays_within_its_ends finds.
    /// </summary>
    class ThreeSteps : IndexablePanel { protected override int GetMaxIndex() => 3; }

    /// <summary>
    /// Built once in the static constructor with its two sound toggles, and reused by the revive
    /// test.
    /// </summary>
    static readonly StagePage stage;

    // Once a process: a temporary save folder, placeholder hero prefabs for HeroDB, and the live
    // singletons the rules call (FileManager, AudioManager, AdManager) with a StagePage.
    static RuleTests() {
        var dir = Path.Combine(Path.GetTempPath(), "rule-tests-" + Guid.NewGuid().ToString("N"));
        // Set before FileManager is created, so every save in these tests lands in the temporary
        // folder, which is removed when the process exits.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(dir, true);
        UnityEngine.Host.MakingAssets = true;
        // Each of the four heroes gets a placeholder object holding only its component, registered
        // as an asset under the type's name.
        Prefab<Soldier>(); Prefab<Reaper>(); Prefab<Genji>(); Prefab<Dva>();
        UnityEngine.Host.MakingAssets = false;
        new GameObject("FileManager").AddComponent<FileManager>();
        Live<AudioManager>(a => a.musicSource = a.gameObject.AddComponent<AudioSource>());
        Live<TestAds>(a => { });
        stage = Live<StagePage>(p => {
            p.bgmSoundToggle = new GameObject("BGM").AddComponent<Toggle>();
            p.sfxSoundToggle = new GameObject("SFX").AddComponent<Toggle>();
        });
    }

    static void Prefab<T>() where T : Hero => UnityEngine.Host.AddAsset(typeof(T).Name, new GameObject(typeof(T).Name).AddComponent<T>().gameObject);

    // Wired while inactive, so Awake finds its fields set, as in a loaded scene.
    static T Live<T>(Action<T> wire) where T : Component {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        var c = go.AddComponent<T>();
        wire(c);
        go.SetActive(true);
        return c;
    }

    static Player NewPlayer() {
        // Installed as the singleton, so quests, FileManager.Save and the revive checks read this
        // player.
        var player = new Player();
        Player.SetInstance(player);
        return player;
    }

    [Fact]
    public void Upgrade_follows_its_cost_table_and_stops_at_the_top_level() {
        var inventory = NewPlayer().heroInventorys["Soldier"];
        var damage = inventory.damage;
        Assert.Equal((5, 100f), (damage.cost, damage.value));
        inventory.Coin = 4;
        // With 4 coins, one short of the cost, LevelUp changes nothing: the level stays 0 and the
        // coins stay 4.
        damage.LevelUp();
        Assert.Equal((false, 0, 4), (damage.CanUpgrade, damage.level, inventory.Coin));

        // Starts one level below the top, where the cost is 300.
        var top = new Upgrade_Damage(14);
        top.SetOwner(inventory);
        Assert.Equal(300, top.cost);
        inventory.Coin = 300;
        top.LevelUp();
        // Paying 300 reaches level 15 and cost becomes int.MaxValue. The 400% fits 100 + 20 ×
        // level, as does 120% at level 1 in J04.
        Assert.Equal((15, 0, int.MaxValue, 400f), (top.level, inventory.Coin, top.cost, top.value));
        inventory.Coin = int.MaxValue;
        // Even int.MaxValue coins, equal to that cost, cannot buy past level 15.
        Assert.False(top.CanUpgrade);
    }

    [Fact]
    public void ReaperQuest_counts_coins_from_its_tier_and_clears_only_at_full_progress() {
        var player = NewPlayer();
        var soldier = player.heroInventorys["Soldier"];
        var quest = new ReaperQuest();
        soldier.Coin = 600;
        // At tier 1 the quest counts none of the 600 coins, and Clear throws.
        Assert.Equal((0, QuestState.cantClear), (quest.progress, quest.state));
        Assert.Throws<Exception>(() => quest.Clear());
        soldier.Tier = 3;
        // From tier 3 the coins count, capped at 500, so 600 reads as 500 and the quest can clear.
        Assert.Equal((500, QuestState.canClear), (quest.progress, quest.state));
        quest.Clear();
        // Clearing spends 500 of the 600, leaving 100, and buys Reaper.
        Assert.Equal((QuestState.isCleared, true, 100), (quest.state, player.heroInventorys["Reaper"].IsPurchased, soldier.Coin));
    }

    [Fact]
    public void VersionSaveData_gives_the_oldest_save_to_the_Soldier_and_assigns_an_id() {
        var old = PlayerSaveData.Default;
        old.coin = 120; old.tear = 4; old.damageLevel = 2; old.magneticLevel = 3;
        // Convert moves the old save's coins, tier and levels onto the Soldier. The other heroes
        // get tier 1, no coins and no purchase.
        var data = VersionSaveData.Convert(old);
        var soldier = data.heroSaveDatas["Soldier"];
        var reaper = data.heroSaveDatas["Reaper"];
        Assert.Equal((120, 4, true, 2, 3), (soldier.coin, soldier.tier, soldier.isPurchased, soldier.damageLevel, soldier.magneticLevel));
        Assert.Equal((0, 1, false, 0), (reaper.coin, reaper.tier, reaper.isPurchased, reaper.damageLevel));
        Assert.NotEqual(0, data.id);
    }

    [Fact]
    public void FileManager_loads_what_it_saved() {
        var player = NewPlayer();
        player.atAdCoin = new DateTime(2020, 1, 2);
        player.heroInventorys["Soldier"].Coin = 77;
        player.heroInventorys["Soldier"].Tier = 5;
        player.heroInventorys["Genji"].IsPurchased = true;
        // Replacing Dva's inventory with one built from save data checks that a hero's levels
        // survive the save and load.
        player.heroInventorys["Dva"] = new HeroInventory(new HeroInventorySaveData { hpLevel = 2 });
        FileManager.GetInstance().Save();
        var loaded = FileManager.GetInstance().Load();
        // The id and the ad-coin time are saved along with the heroes.
        Assert.Equal((player.id, player.atAdCoin), (loaded.id, loaded.atAdCoin));
        Assert.Equal((77, 5), (loaded.heroInventorys["Soldier"].Coin, loaded.heroInventorys["Soldier"].Tier));
        Assert.Equal((true, 2), (loaded.heroInventorys["Genji"].IsPurchased, loaded.heroInventorys["Dva"].hp.level));
    }

    [Fact]
    public void FileManager_loads_a_corrupt_save_as_a_new_player_and_saves_over_it() {
        // 300 'x' characters in the current save file cannot be read. Writing the file first also
        // makes this test independent of what earlier tests saved.
        File.WriteAllText(Application.persistentDataPath + "/versionSaveData.data", new string('x', 300));
        var player = FileManager.GetInstance().Load();
        Assert.Equal((0, 1), (player.heroInventorys["Soldier"].Coin, player.heroInventorys["Soldier"].Tier));
        // Load returned a new player (0 coins, tier 1). The following Save writes over the bad
        // file, so Load then reads 15 back.
        Player.SetInstance(player);
        player.heroInventorys["Soldier"].Coin = 15;
        FileManager.GetInstance().Save();
        Assert.Equal(15, FileManager.GetInstance().Load().heroInventorys["Soldier"].Coin);
    }

    [Fact]
    public void TransString_fills_placeholders_from_getters_and_reads_a_missing_language_as_empty() {
        var text = new TransString();
        text[SystemLanguage.English] = "{cur} of {max} left";
        int cur = 0;
        // SetParam keeps the getter, not its result, so the later cur = 2 is what Translate fills
        // in.
        text.SetParam("cur", () => cur);
        text.SetParam("max", () => 3);
        cur = 2;
        Assert.Equal("2 of 3 left", text.Translate(SystemLanguage.English));
        // Korean was never set, so it translates to an empty string rather than falling back to
        // English.
        Assert.Equal("", text.Translate(SystemLanguage.Korean));
    }

    [Fact]
    public void LanguageSetting_tells_of_changes_only_to_live_texts_and_falls_back_to_English() {
        LanguageSetting.SelectedLanguage = SystemLanguage.English;
        var gone = Live<TransText>(t => { t[SystemLanguage.English] = "Start"; t[SystemLanguage.Korean] = "시작"; });
        // Host.Step runs a frame after Destroy, before the language changes.
        UnityEngine.Object.Destroy(gone.gameObject);
        UnityEngine.Host.Step();
        int events = 0;
        Action count = () => events++;
        var culture = CultureInfo.CurrentCulture;
        LanguageSetting.OnUpdateSelectedLanguage += count;
        try {
            LanguageSetting.SelectedLanguage = SystemLanguage.Korean;
            // The second, equal assignment sends no event.
            LanguageSetting.SelectedLanguage = SystemLanguage.Korean;
            Assert.Equal((1, "Start"), (events, gone.text));   // a destroyed text no longer follows
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");   // listed, but not supported
            LanguageSetting.UseDeviceLanguage();
            // UseDeviceLanguage falls back to English, which is a change from Korean, so a second
            // event is sent.
            Assert.Equal((SystemLanguage.English, 2), (LanguageSetting.SelectedLanguage, events));
        } finally {
            // The event and the current culture are static and shared with other tests, so both
            // are put back even when an assertion fails.
            LanguageSetting.OnUpdateSelectedLanguage -= count;
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void SerializableDictionary_throws_on_a_missing_key_and_appends_then_replaces() {
        var d = new SerializableDictionary<string, int>();
        Assert.Throws<KeyNotFoundException>(() => d["a"]);
        d["a"] = 1;
        d["b"] = 2;
        // Assigning an existing key replaces its value in place: the count stays 2 and "a" keeps
        // position 0, so the int indexer d[1] gives the pair for "b".
        d["a"] = 3;
        Assert.Equal((2, 3), (d.Count, d["a"]));
        Assert.Equal(new KeyValuePair<string, int>("b", 2), d[1]);
    }

    [Fact]
    public void ScrollingBackground_stays_between_minus_gap_and_gap() {
        var background = Live<ScrollingBackground>(b => {
            new GameObject("Tile").transform.SetParent(b.transform);
            new GameObject("Tile").transform.SetParent(b.transform);
            // Child 0's x of 20 is the gap the loop below uses as its bound.
            b.transform.GetChild(0).position = new Vector3(20, 0);   // the gap
        });
        for (int i = 0; i < 40; i++) {
            // Twenty steps of −15 then twenty of +15 move the root 300 each way, so it must wrap
            // many times to stay within ±20.
            background.Move(i < 20 ? -15 : 15);
            Assert.InRange(background.transform.position.x, -20, 20);
        }
    }

    [Fact]
    public void IndexablePanel_stays_within_its_ends() {
        var panel = new GameObject("Panel").AddComponent<ThreeSteps>();
        // Left at index 0 does nothing, and three Rights stop at 2.
        panel.Left();
        Assert.Equal(0, panel.index);
        panel.Right(); panel.Right(); panel.Right();
        Assert.Equal(2, panel.index);
    }

    // lifePrice and the revive count change only in StageStart and Resurrection, which need the whole
    // stage (StageManager.hero is set only by StageStart); the job test covers them through the host.
    [Fact]
    public void StagePage_allows_a_coin_revive_only_with_the_price_and_a_revive_left() {
        UnityEngine.Host.Step();   // AdManager.Update finds the ad ready
        var inventory = NewPlayer().heroInventorys["Soldier"];
        stage.heroInventory = inventory;
        stage.lifePrice = 35;
        stage.remainResurrectionCount = 1;
        inventory.Coin = 34;
        // 34 coins, one under the price of 35, keep the coin revive off even with a revive left.
        stage.UpdateCanResurrection();
        Assert.False(stage.canResurrectionAsCoin);
        inventory.Coin = 35;
        stage.UpdateCanResurrection();
        Assert.Equal((true, true), (stage.canResurrectionAsCoin, stage.canResurrectionAsVideo));
        stage.remainResurrectionCount = 0;
        stage.UpdateCanResurrection();
        // With no revive left, both revives are off whatever the coins.
        Assert.Equal((false, false), (stage.canResurrectionAsCoin, stage.canResurrectionAsVideo));
    }

    [Fact]
    public void AdManager_drops_a_result_that_comes_before_preventFastClose() {
        var ads = (TestAds)AdManager.GetInstance();
        while (Time.time < 1.5f) UnityEngine.Host.Step();   // past the one-second guard on results
        ads.limit = 5;   // the stand-in's video takes 4 seconds
        bool finished = false;
        ads.Show(() => finished = true);
        // The 4-s video finishes under the 5-s limit, so its result is dropped: the callback never
        // runs and canShow stays true.
        Assert.True(ads.canShow);
        Assert.False(finished);
    }
}
