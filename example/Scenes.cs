// The two scenes, built as the Unity editor would have laid them out, with their buttons wired.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static partial class Program {
    static void LoadingScene() {
        var audio = Add<AudioManager>("AudioManager");
        // No sources made ahead: PlaySFX keeps each one it makes under the AudioManager, which outlives scenes.
        audio.Set("musicSource", audio.With<AudioSource>(), "sfxPool", Add<SFXPool>("SFXPool", audio).Set("prefab", sfx, "initialAmount", 0));
        Add<FileManager>("FileManager").Set("savingCycle", 30);
        Add<AdManager>("AdManager");
        Add<InputManager>("InputManager");
        var loader = Add<Loader>("Loader").Set("bgm", Sound("loading bgm"));
        var view = Add<LoaderView>("LoaderView");
        // form_progress is a format string; {0} takes the progress, so 42 shows as 42%.
        view.Set("loader", loader, "form_progress", "{0}%", "sl_progressBar", Bar("Progress Bar", view, 100), "txt_progress", Txt("Progress", view, "0%"),
            "txt_pressAnyKey", Txt("Message", view, "Press Start", false), "startButton", Btn("Start", view, loader.NextScene, false));
    }

    static void MainScene() {
        var game = Add<GameManager>("GameManager");
        // Tagged MainCamera so that Camera.main finds it.
        var camera = Add<Camera>("Main Camera").Tag("MainCamera");
        var chaser = camera.With<Chaser>().Set("distance", new Vector3(3, 1, -10), "fixedVertical", true);
        var status = Add<StatusPage>("StatusPage");
        var stage = Add<StagePage>("StagePage");
        // No Awake runs during this method. Load builds the scene with messages held back and
        // syncs the roots afterwards, so the order of these Set calls does not matter to Awake.
        game.Set("statusPage", status, "stagePage", stage);
        BuildStatus(status, game);
        BuildStage(stage, game, chaser);
    }

    static void Sounds(Page page, Component parent) {
        page.Set("bgmSoundToggle", Switch("BGM", parent, true, page.OnUpdateBGMVolume),
            "sfxSoundToggle", Switch("SFX", parent, true, page.OnUpdateSFXVolume));
    }

    /// <summary>
    /// The label text is given in English, Korean and Japanese, and all three keep the same {value}
    /// placeholder.
    /// </summary>
    static UpgradePanel UpgradeRow(Component page, string name, string english, string korean, string japanese) {
        var p = Add<UpgradePanel>(name + " Panel", page);
        return p.Set("txt_content", Trans(name + " Text", p, english, korean, japanese), "txt_level", Txt(name + " Level", p),
            "sl_level", Bar(name + " Bar", p), "txt_cost", Txt(name + " Cost", p), "btn_upgrade", Btn("Upgrade " + name, p, p.Upgrade));
    }

    static void BuildStatus(StatusPage status, GameManager game) {
        var select = Add<HeroSelectPanel>("HeroSelect", status);
        select.Set("leftButton", Btn("Left", select, select.Left), "heroIcon", Img("Hero Icon", select), "rightButton", Btn("Right", select, select.Right));
        status.Set("gameManager", game, "bgm", Sound("title bgm"), "img_lock", Img("Lock", status, "lock"), "img_tier", Img("Tier", status),
            "txt_coin", Txt("Coins", status), "form_coin", "{0}", "img_ultimateImage", Img("Ultimate Icon", status),
            "upgradePanel_damage", UpgradeRow(status, "Damage", "Damage {value}%", "공격력 {value}%", "攻撃力 {value}%"),
            "upgradePanel_hp", UpgradeRow(status, "HP", "HP {value}%", "체력 {value}%", "体力 {value}%"),
            "upgradePanel_healPack", UpgradeRow(status, "Heal Pack", "Heal pack drop {value}%", "회복팩 드롭 {value}%", "回復パック {value}%"),
            "upgradePanel_coin", UpgradeRow(status, "Coin Drop", "Coin drop {value}%", "코인 드롭 {value}%", "コインドロップ {value}%"),
            "upgradePanel_ultimate", UpgradeRow(status, "Ultimate", "Ultimate x{value}", "궁극기 x{value}", "アルティメット x{value}"),
            "upgradePanel_magnetic", UpgradeRow(status, "Magnet", "Magnet +{value}", "자석 +{value}", "マグネット +{value}"),
            "heroSelectPanel", select);

        var quest = Add<QuestPanel>("Quest", status);
        quest.Set("icon", Img("Quest Icon", quest), "txt_contidion", Txt("Quest Condition", quest, "Unlock with the previous hero's coins"),
            "sl_progress", Bar("Quest Bar", quest), "txt_progress", Txt("Quest Progress", quest), "btn_clear", Btn("Clear", quest, quest.Clear));
        Btn("GameStart", status, status.GameStart);
        var adCoin = Btn("AdCoin", status, status.AdToCoin);
        // adCoinCoolTime is 180.
        status.Set("questPanel", quest, "btn_adCoin", adCoin, "txt_adCoin", Txt("AdCoin Amount", status), "form_adCoin", "+{0}",
            "txt_remainAdCoinCoolTime", Txt("AdCoin CoolTime", status), "adCoinCoolTime", 180);

        var setting = MakePopup<SettingPopup>("Setting Popup", status);
        var language = MakePopup<LanguagePopup>("Language Popup", status);
        var review = MakePopup<ReviewPopup>("Review Popup", status);
        Btn("Setting", status, setting.Float);
        status.Set("reviewButton", Btn("Review", status, review.Float).gameObject);

        var quit = MakePopup<Popup>("Quit Popup", status);
        Txt("Quit Message", quit, "Quit the game?");
        Btn("Quit", quit, game.Quit);
        Btn("Cancel", quit, quit.Close);
        var adEx = MakePopup<Popup>("AdEx Popup", status);
        Txt("AdEx Message", adEx, "No ad is ready now. Please try again later.");
        Btn("OK", adEx, adEx.Close);
        status.Set("quitPopup", quit, "adExPopup", adEx);

        setting.Set("idText", Trans("Id", setting, "ID: {value}", "아이디: {value}", "ID: {value}"), "languagePopup", language);
        Btn("Language", setting, setting.FloatLanguagePopup);
        var dropdown = Add<Dropdown>("Language Dropdown", setting);
        var languages = LanguageSetting.supporteds;
        // Options are filled before value is set, so the index refers to this list. The option
        // order follows LanguageSetting.supporteds, which is the list FindIndex searches.
        dropdown.options = languages.Select(l => new Dropdown.OptionData(l.name)).ToList();
        // FindIndex gives -1 when the selected code is not among the supported languages.
        dropdown.value = languages.FindIndex(l => l.code == LanguageSetting.SelectedLanguage);
        // The listener is added after value is set, so that first assignment does not call
        // OnChangeLanguageDropdown.
        dropdown.onValueChanged.AddListener(setting.OnChangeLanguageDropdown);
        // These toggles live in the setting popup but report to the status page. The pause popup
        // does the same for the stage page.
        Sounds(status, setting);
        Btn("Close Setting", setting, setting.Close);

        var content = Go("Content", language);
        var template = Btn("Language Button", content.transform, null);
        Txt("Label", template);
        language.Set("buttonTemplate", template, "content", content.transform);
        Btn("Close Language", language, language.Close);

        review.Set("txtReview", Txt("Review Message", review, "Enjoying the game? Please leave a review."));
        Btn("Rate", review, review.Review);
        Btn("Later", review, review.Close);
    }

    static void BuildStage(StagePage stage, GameManager game, Chaser chaser) {
        var background = Add<ScrollingBackground>("Background", stage).Set("convertingRate", .5f);
        // Two 20 × 10 tiles, the second 20 further right, so they sit edge to edge.
        Part("Background", background, 20, 10, x: 20);
        Part("Background", background, 20, 10);
        var manager = Add<StageManager>("StageManager", stage);
        var platforms = Add<PlatformManager>("Platforms", manager).Set("prefab_startPlatform", startPlatform, "prefabs_middlePlatform", middlePlatforms,
            "prefab_destinationPlatform", destinationPlatform, "startPositionX", -5, "interval", 2, "length", 3);
        manager.Set("platformManager", platforms, "progressBar", Bar("Progress", stage));

        var panel = Add<StatusPanel>("StatusPanel", stage);
        panel.Set("stagePage", stage, "form_hp", "{0} / {1}", "form_coin", "{0}", "txt_hp", Txt("HP", panel), "img_hp", Img("HP Bar", panel),
            "txt_coin", Txt("Coins", panel), "img_tear", Img("Tier", panel), "img_ultimate", Img("Ultimate Icon", panel),
            "img_skill", Img("Skill Icon", panel), "img_poisonTick", Img("Poison", panel));

        var pad = Add<GamePad>("GamePad", stage);
        var ultimate = Add<UltimateUI>("Ultimate", pad);
        ultimate.Set("btn_active", Btn("B", ultimate, pad.PressSkillB), "img_cooltimeSpan", Img("Ultimate CoolTime", ultimate),
            "sl_ultiCount", Bar("Ultimate Count", ultimate));
        var skill = Add<SkillUI>("Skill", pad);
        skill.Set("btn_active", Btn("C", skill, pad.PressSkillC), "img_cooltimeSpan", Img("Skill CoolTime", skill));
        pad.Set("ultimateUI", ultimate, "normalSkillUI", skill);
        Btn("Pause", stage, stage.Pause);

        var resurrect = MakePopup<ContinuePopup>("Continue Popup", stage);
        resurrect.Set("stagePage", stage, "txt_resurrectionCount", Trans("Revives", resurrect, "Revives left {cur}/{max}", "남은 부활 {cur}/{max}", "残り復活 {cur}/{max}"),
            "txt_lifePrice", Txt("Life Price", resurrect), "btn_coin", Btn("Coin Revive", resurrect, stage.ResurrectionAsCoin),
            "btn_video", Btn("Video Revive", resurrect, stage.ResurrectionAsVideo));
        // Giving up skips the revive offer and goes on to GameOverPhase2.
        Btn("Give Up", resurrect, stage.GameOverPhase2);
        var over = MakePopup<GameOverPopup>("GameOver Popup", stage);
        Txt("GameOver Message", over, "Game Over");
        over.Set("stagePage", stage, "img_tear", Img("Tier Reached", over), "img_bestTear", Img("Best Tier", over));
        Btn("OK", over, game.TitlePage);
        // The clear screen reuses GameOverPopup with its own message and tier images.
        var clear = MakePopup<GameOverPopup>("Clear Popup", stage);
        Txt("Clear Message", clear, "All tiers cleared!");
        clear.Set("stagePage", stage, "img_tear", Img("Tier Reached", clear), "img_bestTear", Img("Best Tier", clear));
        Btn("OK", clear, () => { clear.Close(); game.TitlePage(); });
        var pause = MakePopup<PausePopup>("Pause Popup", stage);
        // Resume calls the same Pause handler as the Pause button.
        Btn("Resume", pause, stage.Pause);
        // Exit runs on the stage before TitlePage leaves it.
        Btn("Exit", pause, () => { stage.Exit(); game.TitlePage(); });
        Sounds(stage, pause);

        // maxResurrectionCount 2 is the {max} the revives text shows.
        stage.Set("stageManager", manager, "bgm", Sound("stage bgm"), "defaultLifePrice", 25, "maxResurrectionCount", 2,
            "img_hero", Img("Stage Hero", stage), "img_tear", Img("Tier Banner", stage, active: false), "scrollingBackGround", background,
            "gamePad", pad, "statusPanel", panel, "inGameCameraChaser", chaser, "continuePopup", resurrect, "gameOverPopup", over,
            "pausePopup", pause, "clearPopup", clear);
    }
}
