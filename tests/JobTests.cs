// One test a job of shared/JOBS.md, played through the example host (Host.cs).
using Xunit;
using static Session;

/// <summary>
/// Each test types one script through Session.Run, and s[k] is the output of the (k+1)-th show the
/// script reached, so the indexes below count shows in the script. Play adds one show for each
/// second of play.
/// </summary>
public class JobTests {
    [Fact]
    public void J01_StartAndLoad() {
        // Five shows are taken: before the first frame, after 0.1 s of loading, right after Start,
        // then 0.9 s and 1.1 s after Start. The status page appears only between the last two,
        // which is why Enter waits 1.1 s.
        var s = new Session().Run("show;wait 0.1;show;click Start;show;wait 0.9;show;wait 0.2;show", "ko_KR.UTF-8");
        Assert.Contains("Progress: 0%\n[Start] (disabled)", s[0]);
        Assert.Contains("Message: Press Start\n[Start]\n", s[1]);
        Assert.DoesNotContain("Progress", s[1]);
        Assert.Contains("Message:  Loading ... ", s[2]);
        Assert.DoesNotContain("Hero Icon", s[3]);
        Assert.Contains("Hero Icon: SoldierIcon", s[4]);
        Assert.Contains("Damage Text: 공격력 100%", s[4]);   // the device language, on the first run
    }

    [Fact]
    public void J02_SaveAndLoad() {
        // The old-format save holds one hero's data, and the status page shows it on the Soldier,
        // as the VersionSaveData rule test checks.
        var game = new Session().OldSave(new PlayerSaveData { coin = 40, tear = 2, damageLevel = 3 });
        var s = game.Run(Enter + "show;click Upgrade HP");
        Assert.Contains("Tier: Tier2\nCoins: 40\n", s[0]);
        Assert.Contains("Damage Level: 3 / 15", s[0]);
        // A coin picked up in a stage, then back to safety until the autosaver's first cycle (30 s).
        s = game.Run(Enter + "show;click GameStart;wait 0.1;press Right;wait 3.4;press Jump;wait 1.8;release Right;" +
            "press Left;wait 0.8;press Jump;wait 2.6;release Left;show;wait 22");
        // The 35 is the save's 40 less the 5 that Upgrade HP cost in the first run.
        Assert.Contains("Tier: Tier2\nCoins: 35\n", s[0]);   // saved with the upgrade
        Assert.Contains("Damage Level: 3 / 15", s[0]);
        Assert.Contains("HP Level: 1 / 15", s[0]);
        // The second show comes after the walk through the stage, where one coin worth 5 took 35
        // to 40.
        Assert.Contains("Coins: 40\n", s[1]);
        // A new run shows 40, so the coin was written while the host still stood in the stage. The
        // script's game time adds up to 31.9 s: 1.2 to enter, then 0.1 + 3.4 + 1.8 + 0.8 + 2.6 of
        // play, then 22 of waiting.
        s = game.Run(Enter + "show");
        Assert.Contains("Coins: 40\n", s[0]);
    }

    [Fact]
    public void J03_HeroSelection() {
        // The heroes come in the order Soldier, Reaper, Genji, Dva. Left is disabled on the first
        // and Right on the last, and a locked hero shows a Lock line.
        var s = new Session().Run(Enter + "show;click Right;show;click Right;click Right;show;click Left;show");
        Assert.Contains("[Left] (disabled)\nHero Icon: SoldierIcon\n[Right]\n", s[0]);
        Assert.Contains("Tier: Tier1\nCoins: 0\nUltimate Icon: SoldierUltimateIcon", s[0]);
        Assert.DoesNotContain("Lock", s[0]);
        Assert.Contains("[Left]\nHero Icon: ReaperIcon\n[Right]\nLock: lock\n", s[1]);
        Assert.Contains("Ultimate Icon: ReaperUltimateIcon", s[1]);
        Assert.Contains("Hero Icon: DvaIcon\n[Right] (disabled)\nLock: lock", s[2]);
        Assert.Contains("Hero Icon: GenjiIcon\n[Right]\n", s[3]);
        foreach (var row in new[] { "Damage", "HP", "Heal Pack", "Coin Drop", "Ultimate", "Magnet" })
            Assert.Contains("[Upgrade " + row + "]", s[3]);
        Assert.Contains("AdCoin Amount: +15", s[3]);
    }

    [Fact]
    public void J04_Upgrades() {
        // 420 coins buy five Ultimate levels plus one Damage and one HP level, leaving 5. Damage
        // and HP cost 5 each at level 0 (see J02 and the Damage Cost shown first), so the five
        // Ultimate levels cost 420 − 5 − 5 − 5 = 405.
        var s = new Session().OldSave(new PlayerSaveData { coin = 420, tear = 1 }).Run(Enter + "show;click Upgrade Ultimate;click Upgrade Ultimate;" +
            "click Upgrade Ultimate;click Upgrade Ultimate;click Upgrade Ultimate;click Upgrade Damage;click Upgrade HP;show;" +
            "click GameStart;press Right;wait 3;release Right;press A;wait 1;show");
        Assert.Contains("Damage Text: Damage 100%\nDamage Level: 0 / 15\nDamage Bar: 0/15\nDamage Cost: 5\n[Upgrade Damage]\n", s[0]);
        Assert.Contains("Coins: 5\n", s[1]);
        Assert.Contains("Damage Text: Damage 120%\nDamage Level: 1 / 15\nDamage Bar: 1/15\nDamage Cost: 10\n[Upgrade Damage] (disabled)", s[1]);
        Assert.Contains("HP Text: HP 112.5%\nHP Level: 1 / 15", s[1]);
        Assert.Contains("Ultimate Text: Ultimate x5\nUltimate Level: 5 / 5\nUltimate Bar: 5/5\nUltimate Cost: MAX\n[Upgrade Ultimate] (disabled)", s[1]);
        Assert.Contains("Magnet Cost: 5\n[Upgrade Magnet]\n", s[1]);
        Assert.Contains("Ultimate Count: 5/5", s[2]);
        // The 112.5 HP from HP level 1 shows as 112.
        Assert.Contains("hero: 12, 0 hp 112/112", s[2]);
        Assert.Contains("enemy TrainingBot: 23, 0.1 hp 28/40", s[2]);   // one shot of 10 × 120%
    }

    [Fact]
    public void J05_UnlockByQuest() {
        var game = new Session().OldSave(new PlayerSaveData { coin = 505, tear = 3 });
        // Clear spends the 500 the quest counted, leaving 5 of 505. Then one 0.02-s frame runs
        // before the show.
        var s = game.Run(Enter + "show;click Clear;wait 0.02;show;click Right;show");
        Assert.Contains("Quest Icon: ReaperIcon\nQuest Condition: Unlock with the previous hero's coins\nQuest Bar: 500/500\n" +
            "Quest Progress: 500 / 500\n[Clear]\n", s[0]);
        Assert.Contains("Coins: 5\n", s[1]);
        Assert.DoesNotContain("Quest", s[1]);
        // There is no Lock line between [Right] and Tier, so Reaper is bought, and the quest has
        // moved on to Genji with nothing counted yet.
        Assert.Contains("Hero Icon: ReaperIcon\n[Right]\nTier: Tier1\n", s[2]);
        Assert.Contains("Quest Icon: GenjiIcon", s[2]);
        Assert.Contains("Quest Progress: 0 / 500\n[Clear] (disabled)", s[2]);
        // A fresh run still finds Reaper unlocked, so the purchase was saved.
        s = game.Run(Enter + "click Right;show");
        Assert.Contains("Hero Icon: ReaperIcon\n[Right]\nTier: Tier1\n", s[0]);
    }

    [Fact]
    public void J06_AdCoins() {
        var game = new Session().OldSave(new PlayerSaveData { tear = 1, damageLevel = 10 });   // 430 coins spent
        var s = game.Run(Enter + "show;click AdCoin;wait 0.02;show");
        Assert.Contains("Coins: 0\n", s[0]);
        // The reward is +32 for a player who has spent 430, against +15 for a new player in J03.
        Assert.Contains("[AdCoin]\nAdCoin Amount: +32\n", s[0]);
        Assert.Contains("Coins: 32\n", s[1]);
        Assert.Matches("\\[AdCoin\\] \\(disabled\\)\nAdCoin Amount: \\+32\nAdCoin CoolTime: 1\\d\\d\n", s[1]);   // of 180 s
        // With ADS_UNAVAILABLE set, the click gives no coin and opens the error popup instead.
        s = new Session().Run(Enter + "click AdCoin;wait 0.02;show", noAds: true);
        Assert.Contains("Coins: 0\n", s[0]);
        Assert.Contains("AdEx Message: No ad is ready now. Please try again later.\n[OK]", s[0]);
    }

    [Fact]
    public void J07_SettingsAndLanguage() {
        var game = new Session();
        // Four shows are taken: the setting popup, the language list, the page after picking
        // Korean and closing the list, and the status page after dropdown index 2, both sound
        // toggles and Close Setting.
        var s = game.Run(Enter + "click Setting;show;click Language;show;click 한국어;click Close Language;show;" +
            "select Language Dropdown 2;click BGM;click SFX;click Close Setting;show");
        Assert.Matches("Id: ID: \\d+\n\\[Language\\]\nLanguage Dropdown: English\n\\[BGM\\] on\n\\[SFX\\] on", s[0]);
        // The button for the language in use is disabled. Each button is a clone carrying its own
        // label.
        Assert.Contains("[Language Button(Clone)] (disabled)\nLabel: English\n[Language Button(Clone)]\nLabel: 한국어\n", s[1]);
        Assert.Contains("Damage Text: 공격력 100%", s[2]);
        Assert.Contains("Id: 아이디: ", s[2]);
        // Dropdown index 2 selects Japanese.
        Assert.Contains("Damage Text: 攻撃力 100%", s[3]);
        // A new run keeps Japanese and both toggles off, so all three settings were saved.
        s = game.Run(Enter + "click Setting;show");
        Assert.Contains("Damage Text: 攻撃力 100%", s[0]);
        Assert.Contains("Language Dropdown: 日本語\n[BGM] off\n[SFX] off", s[0]);
    }

    [Fact]
    public void J08_Review() {
        var game = new Session();
        var s = game.Run(Enter + "show;click Review;show;click Rate");
        Assert.Contains("[Review]", s[0]);
        Assert.Contains("Review Message: Enjoying the game? Please leave a review.\n[Rate]\n[Later]", s[1]);
        // Rate prints the store link as the host's last line of output.
        Assert.EndsWith("Open URL: https://play.google.com/store/apps/details?id=com.example.shooter\n", game.Out);
        // Once Rate is clicked, the status page stops offering Review, in later runs too.
        s = game.Run(Enter + "show");
        Assert.DoesNotContain("Review", s[0]);
    }

    [Fact]
    public void J09_Quit() {
        var game = new Session();
        // Escape on the status page opens the quit popup. The third show never runs because Quit
        // ends the host, and Run drops the text after the last end marker.
        var s = game.Run(Enter + "key Escape;show;click Cancel;show;key Escape;click Quit;show");
        Assert.Contains("Quit Message: Quit the game?\n[Quit]\n[Cancel]", s[0]);
        Assert.DoesNotContain("Quit", s[1]);
        Assert.Equal(2, s.Length);   // the host ended at Quit
    }

    [Fact]
    public void J10_StartAStage() {
        // Two shows are taken: one after GameStart on the locked Reaper, and one 2 s into a
        // Soldier stage.
        var s = new Session().OldSave(new PlayerSaveData { tear = 4 })
            .Run(Enter + "click Right;click GameStart;show;click Left;click GameStart;wait 0.1;press Right;wait 2;show");
        Assert.Contains("Hero Icon: ReaperIcon", s[0]);   // a locked hero does not start
        Assert.DoesNotContain("hero:", s[0]);
        // Progress is the hero's x measured against 75, where the last platform begins.
        Assert.Contains("Progress: 7.92/75\nHP: 100 / 100\nCoins: 0\nTier: Tier2\n", s[1]);   // best tier 4 - 2
        Assert.Contains("Stage Hero: SoldierIcon", s[1]);
        Assert.Contains("hero: 7.92, 0 hp 100/100\nplatform: -5 to 15\nplatform: 17 to 37\nplatform: 39 to 55\n" +
            "platform: 57 to 73\nplatform: 75 to 99\nenemy TrainingBot: 23, 0.1 hp 50/50", s[1]);   // the easy count below the best tier
    }

    [Fact]
    public void J11_HeroControlAndSkills() {
        // Eight shows are taken: after 3 s of running, after 1 s of firing, 0.1 s and 3.1 s after
        // the rocket, 0.2 s after the ultimate, after 1 s to the left, and 0.4 s after each of two
        // jumps.
        var s = new Session().OldSave(new PlayerSaveData { coin = 30, tear = 1 }).Run(Enter + "click Upgrade Ultimate;click GameStart;wait 0.1;" +
            "press Right;wait 3;release Right;show;press A;wait 1;show;press C;wait 0.1;show;wait 3;show;press B;wait 0.2;show;" +
            "press Left;wait 1;release Left;show;press Jump;wait 0.4;show;press Jump;wait 0.4;show");
        // One Ultimate level gives one charge, against five at level 5 in J04.
        Assert.Contains("[B]\nUltimate Count: 1/1\n[C]\n", s[0]);
        Assert.Contains("hero: 11.92, 0 hp", s[0]);
        Assert.Contains("enemy TrainingBot: 23, 0.1 hp 40/40", s[0]);
        Assert.Contains("hero: 12, 0 hp", s[1]);   // stopped
        Assert.Contains("enemy TrainingBot: 23, 0.1 hp 30/40", s[1]);   // the pulse rifle
        Assert.Contains("[C] (disabled)", s[2]);   // the rocket cools down
        Assert.Contains("[C]\n", s[3]);
        // The bot falls from 30 to 0 between these shows, while A stays pressed and the rocket
        // lands.
        Assert.Contains("enemy TrainingBot: 23, 0.1 hp 0/40", s[3]);
        Assert.Contains("[B] (disabled)\nUltimate Count: 0/1\n", s[4]);   // the visor
        // The hero moved 3.92 left from 12 in one second.
        Assert.Contains("hero: 8.08, 0 hp", s[5]);
        // The first jump lifts the hero 2.45 in 0.4 s.
        Assert.Contains("hero: 8, 2.45 hp", s[6]);
        Assert.Contains("hero: 8, 4.9 hp", s[7]);   // the second jump, in the air
    }

    [Fact]
    public void J12_Enemies() {
        // Play(24, 17.8, …) gives 24 shows, with s[k] at k + 1 s of play. Right is held until 17.8
        // s, the jumps land on the 0.2-s steps at 3.6, 9 and 13.6 s, and A and C are pressed every
        // step.
        var s = new Session().Run(Stage + Play(24, 17.8, 3.6, 9, 13.6));
        Assert.DoesNotContain("enemy", s[0]);
        Assert.Contains("enemy TrainingBot: 23, 0.1 hp 40/40", s[1]);   // woke when its platform came into view
        Assert.Contains("enemy TrainingBot: 23, 0.1 hp 0/40", s[3]);
        // The hero is down 100 − 92 = 8.
        Assert.Contains("hero: 19.92, 0 hp 92/100", s[4]);   // its shot hit
        Assert.Contains("enemy Drone: 47, 1 hp 16/16", s[8]);
        Assert.Contains("enemy Drone: 44.59, 0.75 hp 16/16", s[10]);   // it dived at the hero
        Assert.Contains("hero: 43.92, 0 hp 80/100", s[10]);
        Assert.Contains("enemy Boss: 88.48, 0.5 hp 240/240", s[15]);
        // Boss HP shows the share left: 110 / 240 ≈ 0.458, shown as 0.46.
        Assert.Contains("Boss HP: 0.46/1", s[20]);
        Assert.Contains("enemy Boss: 78.48, 0.5 hp 110/240", s[20]);   // it walks up to the hero
        Assert.Contains("hero: 71.2, 0 hp 32/100", s[22]);   // the laser
        Assert.Contains("enemy Boss: 77.08, 0.5 hp 0/240", s[23]);
        // The second run ends Play after 18 shows, waits 3.4 s, runs left for a second, and shows
        // at 23.6 s, near the first run's s[22] at 23 s.
        s = new Session().Run(Stage + Play(18, 17.8, 3.6, 9, 13.6) + "wait 3.4;press Left;wait 1;release Left;wait 1.2;show");
        // 67.2 is 71.2 less 4, one second of running at the 4 units a second that J16 shows. The
        // hero keeps 72 HP where the first run had 32.
        Assert.Contains("hero: 67.2, 0 hp 72/100", s[18]);   // ran out of the laser's reach while it charged
    }

    [Fact]
    public void J13_Pickups() {
        // Three shows are taken: after 6 s of running with one jump, after 2 s standing, and after
        // 1.2 s more to the right.
        var s = new Session().OldSave(new PlayerSaveData { tear = 1, healPackDropLevel = 15, magneticLevel = 12, coinDropLevel = 12 })
            .Run(Stage + "press Right;wait 3.4;press Jump;wait 2.6;release Right;show;wait 2;show;press Right;wait 1.2;show");
        Assert.Contains("Coins: 10\n", s[0]);   // two coins on the way, at the top coin-drop level
        Assert.Contains("hero: 23.92, 0 hp 84/100", s[0]);
        // 25 − 10 = 15 for three coins, which is 5 a coin, as in J02.
        Assert.Contains("Coins: 25\n", s[1]);   // three more pulled in while standing
        Assert.Contains("hero: 24, 0 hp 76/100", s[1]);
        Assert.Contains("hero: 28.72, 0 hp 92/100", s[2]);   // a heal pack of 30, under fire
    }

    [Fact]
    public void J14_DeathAndContinue() {
        var game = new Session();
        // Play(29, …) fills s[0] to s[28]. The 6-s waits then give s[29] at the death popup, s[30]
        // after the coin revive and s[31] after the video revive. s[32] follows OK.
        var s = game.Run(Stage + Play(29, 17.8, 3.6, 9, 13.6) + "press Right;wait 6;show;click Coin Revive;wait 6;show;" +
            "click Video Revive;wait 6;show;click OK;show");
        Assert.Contains("Tier: Tier2", s[28]);   // after clearing tier 1
        Assert.Contains("Coins: 45\n", s[29]);
        Assert.Contains("Revives: Revives left 2/2\n", s[29]);
        Assert.Contains("Life Price: 45\n[Coin Revive]\n[Video Revive]\n[Give Up]\n", s[29]);   // 25 + 10 a tier
        // Paying 45 of 45 left 0, and the coin picked up added 5.
        Assert.Contains("Coins: 5\n", s[30]);   // a coin picked up after paying
        Assert.Contains("Revives: Revives left 1/2\nLife Price: 45\n[Video Revive]\n[Give Up]\n", s[30]);
        Assert.Contains("hero: 43.92, -5.52 hp 75/100", s[30]);   // 32 + 10 + 100 / 3, fallen again
        Assert.Contains("GameOver Message: Game Over\nTier Reached: Tier2\nBest Tier: Tier2\n[OK]", s[31]);
        Assert.DoesNotContain("Revives", s[31]);
        Assert.Contains("Hero Icon: SoldierIcon\n[Right]\nTier: Tier2\n", s[32]);
        s = game.Run(Enter + "show");
        // A new run still shows Tier2, so the tier reached was saved.
        Assert.Contains("Tier: Tier2\n", s[0]);
    }

    [Fact]
    public void J15_StageClear() {
        // The three Play calls give 27 + 32 + 46 = 105 shows, s[0] to s[104]. s[105] comes after
        // OK and a new GameStart. With a best tier of 5 the stage opens at Tier3, and Damage and
        // HP start at level 15.
        var s = new Session().OldSave(new PlayerSaveData { tear = 5, damageLevel = 15, hpLevel = 15 })
            .Run(Stage + Play(27, 18.8, 3.6, 9, 14.6) + Play(32, 24.2, 3.6, 9, 14.6, 20) + Play(46, 36.8, 3.6, 9, 13.6, 19, 23.6, 28, 32.6) +
                "click OK;click GameStart;wait 0.1;show");
        Assert.Contains("enemy Boss: 84.48, 0.5 hp 0/360", s[20]);
        Assert.Contains("Tier: Tier3\n", s[25]);
        Assert.Contains("Tier: Tier4\nUltimate Icon: SoldierUltimateIcon", s[26]);
        // At HP level 15 the hero has 287 HP. On the new tier it stands at x 0 again, on six
        // platforms reaching 125.
        Assert.Contains("hero: 0, 0 hp 287/287\nplatform: -5 to 15\nplatform: 17 to 37\nplatform: 39 to 59\nplatform: 61 to 81\n" +
            "platform: 83 to 99\nplatform: 101 to 125\n", s[26]);
        Assert.DoesNotContain("Clear Message", s[103]);
        // s[104] is the last show of the third Play. Clearing Tier5 ends with the all-clear popup
        // instead of a next tier.
        Assert.Contains("Clear Message: All tiers cleared!\nTier Reached: Tier5\nBest Tier: Tier5\n[OK]", s[104]);
        // OK and GameStart begin a fresh stage with the hero back at 0 and the popup gone.
        Assert.Contains("hero: 0, 0", s[105]);
        Assert.DoesNotContain("Clear Message", s[105]);
    }

    [Fact]
    public void J16_PauseAndBack() {
        // Five shows are taken: 1 s after Escape paused, 1 s after Escape resumed, right after the
        // Pause button, 1 s after Resume, and on the status page after Exit, Setting and Escape.
        var s = new Session().Run(Stage + "press Right;wait 1;key Escape;wait 1;show;key Escape;wait 1;show;click Pause;show;click Resume;wait 1;show;" +
            "click Pause;click Exit;click Setting;key Escape;show");
        Assert.Contains("[Resume]\n[Exit]\n[BGM] on\n[SFX] on\n", s[0]);
        Assert.Contains("hero: 4, 0", s[0]);   // a second ran before the pause, none during it
        Assert.DoesNotContain("[Resume]", s[1]);
        // 8 = 4 + 4, so the second after the resume ran.
        Assert.Contains("hero: 8, 0", s[1]);
        Assert.Contains("[Resume]", s[2]);
        Assert.Contains("hero: 12", s[3]);
        Assert.Contains("Hero Icon: SoldierIcon", s[4]);
        Assert.DoesNotContain("Id:", s[4]);   // the setting popup closed
        Assert.DoesNotContain("hero:", s[4]);
    }
}
