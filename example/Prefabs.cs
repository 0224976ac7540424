// The prefabs, built as assets and registered under the names the JSON assets use. Facing left is the
// unrotated pose (BaseCharacterController.FacingLeft), so "in front" is a negative local x.
using UnityEngine;
using UnityEngine.UI;

static partial class Program {
    static GameObject heroBullet, enemyBullet, rocket, ghost, sfx;
    static PlatformSet startPlatform, destinationPlatform;
    static PlatformSet[] middlePlatforms;

    /// <summary>
    /// Order matters. The ghost exists before anything calls Ghosts. The three bullets exist before
    /// the heroes and enemies whose shooters point at them. Coin, heal pack and barrel exist before
    /// the platforms whose generators point at them.
    /// </summary>
    static void BuildPrefabs() {
        sfx = Go("SFX");
        sfx.AddComponent<AudioSource>();
        ghost = Go("Ghost");
        Draw(ghost.transform, "ghost");
        // Hero bullets and the rocket stay Untagged; only enemy bullets carry the Enemy Bullet
        // tag.
        heroBullet = Bullet<Projectile>("Bullet", "Untagged", 12);
        enemyBullet = Bullet<Projectile>("Enemy Bullet", "Enemy Bullet", 10);
        rocket = Bullet<HelixRocket>("Helix Rocket", "Untagged", 14);
        // The after-image is a child of the rocket prefab, so every copy of the rocket brings its
        // own.
        Ghosts(rocket.transform);

        SoldierPrefab();
        ReaperPrefab();
        GenjiPrefab();
        DvaPrefab();
        Enemies();

        // Coins go on the Coin layer, which is the one layer the hero magnets pull (HeroPrefab).
        var coin = Add<Coin>("Coin").Tag(null, "Coin").Set("degree", 5, "acquiringSound", Sound("coin"));
        // Gravity 0 keeps coins and heal packs where they are placed, while the barrel (gravity 2)
        // falls onto the platform.
        Body(coin, 0);
        Circle(coin, .3f);
        Draw(coin, "coin", .5f, .5f);
        var heal = Add<HealPack>("HealPack").Set("degree", 30, "acquiringSound", Sound("heal"));
        Body(heal, 0);
        Circle(heal, .3f);
        Draw(heal, "heal pack", .5f, .5f);
        var barrel = Add<Barrel>("Barrel");
        Body(barrel, 2);
        Box(barrel, .8f, 1);
        barrel.Set("maxHp", 3, "destroySpan", 3, "spriteRenderer", Draw(barrel, "barrel", .8f, 1), "hitEffector", Add<HitEffector>("HitEffector", barrel));
        foreach (var asset in new Component[] { coin, heal, barrel }) Host.AddAsset(asset.name, asset.gameObject);

        // Platforms: a platform set spans from its x to x + width (PlatformManager); its top is at y -0.5.
        startPlatform = Platform("Start Platform", 20);
        var a = Platform("Middle Platform A", 20);
        Spawner(a, 6, EnemyType.ZomnicBlue, EnemyType.TrainingBot);
        Spawner(a, 14, EnemyType.ZomnicYellow, EnemyType.Drone);
        // Heal pack at (2 + 17) / 2 = 9.5 and barrel at 10.5, between the two runs of coins.
        Generators(a, coin, heal, barrel, 2, 3, 4, 9, 10, 11, 16, 17);
        var b = Platform("Middle Platform B", 16);
        Spawner(b, 8, EnemyType.ZomnicBlue, EnemyType.ZomnicYellow, EnemyType.Drone, EnemyType.TrainingBot);
        // Heal pack at (3 + 13) / 2 = 8 and barrel at 9.
        Generators(b, coin, heal, barrel, 3, 4, 5, 11, 12, 13);
        middlePlatforms = new[] { a, b };
        destinationPlatform = Platform("Destination Platform", 24);
        Spawner(destinationPlatform, 14, EnemyType.Boss);
        // Here mid is 3 and mid + 1 is 4, both on coin positions.
        Generators(destinationPlatform, coin, heal, barrel, 2, 3, 4);
    }

    static GameObject Bullet<T>(string name, string tag, int distance) where T : Projectile {
        var p = Add<T>(name).Tag(tag).Set("distance", distance);
        Body(p, 0);
        Circle(p, .15f);
        Draw(p, name, .3f, .2f);
        return p.gameObject;
    }

    static Shooter MakeShooter(Component parent, GameObject bullet, float x, float y, float speed, int amount = 4) =>
        Add<Shooter>("Shooter", parent, x, y).Set("prefab", bullet, "initialAmount", amount, "speed", speed);

    static AfterImage Ghosts(Component parent) =>
        Add<AfterImage>("AfterImage", parent).Set("prefab", ghost, "sprites", new[] { Art("ghost") }, "rand", .3f, "interval", .05f, "fadeOutSpan", .3f);

    static T Character<T>(string name, string tag, string layer, float gravity, float w, float h, float speed) where T : BaseCharacterController {
        var g = Go(name);
        Body(g.transform, gravity);
        Box(g.transform, w, h);
        g.AddComponent<Animator>();
        Draw(g.transform, name, w, h);
        Add<HitEffector>("HitEffector", g.transform);
        // The checks sit at ±w/3 and 0.05 below the collider's bottom edge. For a .8 × 1 body that
        // is x ±0.267, y -0.55.
        var checks = new[] { Go("GroundCheck", g.transform, -w / 3, -h / 2 - .05f).transform, Go("GroundCheck", g.transform, w / 3, -h / 2 - .05f).transform };
        // Every character gets a double jump at jump speed 10. The speed argument is 4 for heroes
        // and 2 for enemies.
        var c = g.AddComponent<T>().Tag(tag, layer).Set("groundChecks", checks, "defaultSpeed", speed, "maxJumpCount", 2, "jumpSpeed", 10);
        Host.AddAsset(name, g);
        return c;
    }

    // Each hero: stats (HeroDB copies its hp and damage in), ground checks, hit effector and a magnet.
    static T HeroPrefab<T>(string name) where T : Hero {
        var h = Character<T>(name, "Hero", "Hero", 2, .8f, 1, 4).Set("defaultMaxHp", 100, "defaultDamage", 10, "resurrectionHp", 10,
            "deathSounds", new[] { Sound("death") }, "damagedSounds", new[] { Sound("damaged") });
        var magnet = Add<MagneticForce>("Magnet", h).Set("defaultRadius", .4f, "radiusPerLevel", .3f);
        Circle(magnet, .4f);
        // A negative force on a PointEffector2D pulls toward the magnet. The mask is the single
        // bit of the Coin layer, so that layer must be named before this runs. An unknown name
        // gives -1, and 1 << -1 is bit 31.
        magnet.GetComponent<PointEffector2D>().Set("forceMagnitude", -40, "colliderMask", 1 << LayerMask.NameToLayer("Coin"));
        return h;
    }

    static T SkillOf<T>(string name, Component hero, float damage, float coolTime) where T : Skill =>
        Add<T>(name, hero).Set("defaultDamage", damage, "coolTime", coolTime);

    static void SoldierPrefab() {
        var s = HeroPrefab<Soldier>("Soldier");
        var rifle = SkillOf<Skill_HeavyPulseRifle>("HeavyPulseRifle", s, 1, .2f);
        // Hero shooters sit at (-.6, .1), in front of the hero (negative local x) and past the
        // body's edge at -.4.
        rifle.Set("shooter", MakeShooter(rifle, heroBullet, -.6f, .1f, 15, 6));
        var visor = SkillOf<Skill_TacticalVisor>("TacticalVisor", s, 2, 1);
        Circle(Add<Sight>("Sight", visor), 9);
        var screen = Add<Chaser>("Visor Screen", visor);
        var mark = Add<Chaser>("Visor", visor, active: false);
        Draw(mark, "visor");
        visor.Set("animator", screen.With<Animator>(), "aniChaser", screen, "visor", mark, "duration", 5);
        var helix = SkillOf<Skill_HelixRocket>("HelixRocket", s, 4, 3);
        helix.Set("shooter", MakeShooter(helix, rocket, -.6f, .1f, 10, 2));
        s.Set("fireSound", Sound("fire"), "heavyPulseRifle", rifle, "tacticalVisor", visor, "herixRocket", helix);
    }

    static void ReaperPrefab() {
        var r = HeroPrefab<Reaper>("Reaper");
        var shotguns = SkillOf<Skill_HellfireShotguns>("HellfireShotguns", r, 2, .8f);
        // A 3 × 1.2 box centred at -1.5 spans local x -3 to 0, so it lies wholly in front of the
        // hero.
        shotguns.Set("range", Box(shotguns, 3, 1.2f, true, -1.5f, 0, false), "during", .2f, "shotGunAnimator", shotguns.With<Animator>(),
            "shotSounds", new[] { Sound("shotgun") });
        var blossom = SkillOf<Skill_DeathBlossom>("DeathBlossom", r, 1, 1);
        // This circle is not offset, so Death Blossom reaches 3 units on both sides of the hero.
        blossom.Set("range", Circle(blossom, 3, false), "during", 3, "hitCheckCycle", .5f, "shotSounds", new[] { Sound("shotgun") },
            "ai1", Ghosts(blossom), "ai2", Ghosts(blossom));
        var wraith = SkillOf<Skill_WraithForm>("WraithForm", r, 0, 8);
        wraith.Set("during", 3, "afterImage", Ghosts(wraith), "spriteRenderer", Part("Wraith", wraith, on: false));
        var body = Part("Body", r);
        r.Set("hellFireShotguns", shotguns, "deathBlossom", blossom, "wraithform", wraith, "legSpriteRenderer", Part("Legs", r),
            "bodySpriteRenderer", body, "bodyAnimator", body.With<Animator>(), "armSpriteRenderers", new[] { Part("Arm", r), Part("Arm", r) });
    }

    static void GenjiPrefab() {
        var g = HeroPrefab<Genji>("Genji");
        var shuriken = SkillOf<Skill_Shuriken>("Shuriken", g, 1, .6f);
        shuriken.Set("sound", Sound("shuriken"), "shooter", MakeShooter(shuriken, heroBullet, -.6f, .1f, 15, 6), "gap", .1f);
        var swift = SkillOf<Skill_SwiftStrike>("SwiftStrike", g, 3, 4);
        swift.Set("sound", Sound("swift"), "afterImage", Part("Swift", swift, active: false), "distance", 4, "immuneSpan", .5f,
            "boxCollider2D", Box(swift, 5, 1, true, 2.5f, 0, false), "swiftBodySprite", Art("swift body"));
        var sword = SkillOf<Skill_DragonSword>("DragonSword", g, 3, 1);
        // Radius 1.5 centred .8 in front, so the circle reaches 2.3 ahead and .7 behind.
        Circle(sword, 1.5f, false, -.8f);
        sword.Set("hackSound", Sound("hack"), "generateSound", Sound("dragon blade"), "afterImage", Ghosts(sword),
            "deflectAnimator", Add<Animator>("Deflect", sword), "generateEffectAnimator", Add<Animator>("Generate", sword),
            "deflectSpeed", 1.5f, "afterImageAngle", new Vector2(30, 30), "during", 5, "hackCooltime", .3f, "hackAfterImageDuring", .2f);
        var body = Part("Body", g);
        g.Set("shuriken", shuriken, "swiftStrike", swift, "draonSword", sword, "bodySpriteRenderer", body, "bodyAnimator", body.With<Animator>());
    }

    static void DvaPrefab() {
        var d = HeroPrefab<Dva>("Dva");
        var gun = SkillOf<Skill_LightGun>("LightGun", d, 1, .25f);
        gun.Set("shooter", MakeShooter(gun, heroBullet, -.6f, .1f, 15, 6), "shootSound", Sound("light gun"));
        var mech = SkillOf<Skill_CallMech>("Mech", d, 0, 1);
        var mechRenderer = Draw(mech, "mech", 1.2f, 1.4f);
        var attack = SkillOf<Skill_MechAttack>("MechAttack", mech, 2, .3f);
        // Same layout as the shotguns: 3 wide, centred at -1.5, from -3 to 0.
        Box(attack, 3, 1.5f, true, -1.5f, 0, false);
        attack.Set("attackInterval", .1f, "m_attackSound", Sound("mech attack"), "m_hitEffects", new[] { Part("Hit", attack), Part("Hit", attack) });
        var bomb = SkillOf<Skill_MechBomb>("MechBomb", mech, 5, 0);
        Circle(bomb, 3, false);
        bomb.Set("after", 2, "chargeSound", Sound("charge"), "bombSound", Sound("bomb"));
        mech.Set("hp", 2, "attackDamage", 1, "boosterDamage", 1, "m_mechAnimator", mech.With<Animator>(), "m_callAnimator", Add<Animator>("Call", mech),
            "m_attackAnimator", Add<Animator>("Attack", mech), "attack", attack, "bomb", bomb);
        var boosters = SkillOf<Skill_Boosters>("Boosters", d, 1, 3);
        Draw(boosters, "booster pilot", 1, 1, false);
        var hitZone = Add<HitZone>("HitZone", boosters);
        hitZone.Set("collider2D", Box(hitZone, 1.5f, 1.5f, true));
        var projectileZone = Add<ProjectileZone>("ProjectileZone", boosters);
        projectileZone.Set("collider2D", Box(projectileZone, 2, 2, true));
        boosters.Set("hitZone", hitZone, "projectileZone", projectileZone, "dva", d, "during", 1, "speed", 2, "jumpSpeed", 3,
            "boosterSprite", Part("Booster Fire", boosters, on: false));
        d.Set("attack", gun, "mech", mech, "booster", boosters, "hanaAnimator", d.GetComponent<Animator>(), "mechAnimator", mech.GetComponent<Animator>(),
            "mechRenderer", mechRenderer);
    }

    // Stats come from EnemyDB; here the reach (attack, approach) and pace.
    static T EnemyPrefab<T>(string name, float w, float h, float gravity, float attack, float approach, float delay) where T : Enemy =>
        Character<T>(name, "Enemy", "Enemy", gravity, w, h, 2).Set("attackDistance", attack, "minApproachDistance", approach, "attackDelay", delay,
            "shootSound", Sound("enemy shot"), "explosionSounds", new[] { Sound("explosion") });

    static void Enemies() {
        // Arguments are width, height, gravity, attack distance, minimum approach distance and
        // attack delay. Blue attacks from 6 and closes to 4.
        var blue = EnemyPrefab<ZomnicBlue>("ZomnicBlue", .8f, 1, 2, 6, 4, 2);
        blue.Set("shooter", MakeShooter(blue, enemyBullet, -.5f, 0, 8));
        var yellow = EnemyPrefab<ZomnicYellow>("ZomnicYellow", .8f, 1, 2, 1.2f, .5f, 3);
        var bomb = SkillOf<Skill_ZomnicBomb>("Bomb", yellow, 1, 3);
        Circle(bomb, 1.5f);
        bomb.Set("bombInterval", .1f, "hitEffecors", new[] { Add<HitEffector>("Explosion", bomb), Add<HitEffector>("Explosion", bomb, .5f) });
        yellow.Set("zomnicBomb", bomb);
        // Gravity 0, so the drone is not pulled down.
        EnemyPrefab<Drone>("Drone", .6f, .6f, 0, .5f, 0, 1);
        var bot = EnemyPrefab<TrainingBot>("TrainingBot", 1, 1.2f, 2, 8, 8, 1.5f);
        MakeShooter(bot, enemyBullet, -.6f, 0, 6);
        var boss = EnemyPrefab<Boss>("Boss", 1.6f, 2, 2, 7, 3, 1);
        // The head is 0.8 above centre, just under the top edge at 1 of the 2-high boss.
        var head = Go("Head", boss, 0, .8f).transform;
        boss.Set("chargingSound", Sound("charging"), "laserSound", Sound("laser"), "walkSound", Sound("walk"),
            "bodyAnimator", Add<Animator>("Body", boss), "legAnimator", Add<Animator>("Legs", boss), "shooter", Go("Laser", boss, -.9f, .2f).transform,
            "headShooter", head, "headShooterHole", MakeShooter(head, enemyBullet, -.5f, 0, 6),
            "explosions", new[] { Add<HitEffector>("Explosion", boss), Add<HitEffector>("Explosion", boss, .5f), Add<HitEffector>("Explosion", boss, -.5f) },
            "laserDelay", 4, "missileDelay", 6, "moveSoundDelay", .5f);
        // The bar is at 1.5, half a unit above the boss's top edge.
        var bar = Add<HpBar>("Boss HP", boss, 0, 1.5f);
        bar.Set("target", boss, "img_fill", Img("Boss HP Fill", bar), "sl_hp", bar.With<Slider>(),
            "maxHpColor", new Color(0, 1, 0), "minHpColor", new Color(1, 0, 0));
    }

    static PlatformSet Platform(string name, float width) {
        var p = Add<PlatformSet>(name);
        Draw(p, "platform set");   // seen by the camera: wakes its enemies
        var ground = Part("Ground", p, width, 1).Tag("PlatForm", "PlatForm");
        Box(ground, width, 1, false, width / 2, -1);
        return p;
    }

    static void Spawner(Component platform, float x, params EnemyType[] types) {
        // At y 1 the spawner is 1.5 above the platform's top at -0.5.
        var s = Add<EnemySpawner>("EnemySpawner", platform, x, 1);   // enemies drop onto the platform
        Draw(s, "spawner");
        var toSpawns = new EnemySpawnDictionary();
        // A type listed twice collapses into one key.
        foreach (var t in types) toSpawns[t] = true;
        s.Set("toSpawns", toSpawns, "sight", 8);
    }

    // Coins at the given x, a heal pack and a barrel between them.
    static void Generators(Component platform, Coin coin, HealPack heal, Barrel barrel, params float[] coinXs) {
        foreach (var x in coinXs) {
            var g = Add<CoinGenerator>("CoinGenerator", platform, x);
            Draw(g, "marker");
            g.Set("prefab", coin.gameObject, "defaultGenerateRatio", 1);
        }
        // This needs at least one coin x, or the index is out of range. It uses the first and last
        // x, not the min and max, so mid is the centre of the run only when the xs ascend.
        float mid = (coinXs[0] + coinXs[coinXs.Length - 1]) / 2;
        var h = Add<HealPackGenerator>("HealPackGenerator", platform, mid);
        Draw(h, "marker");
        h.Set("prefab", heal.gameObject, "defaultGenerateRatio", .5f);
        var o = Add<ObjectGenerator>("ObjectGenerator", platform, mid + 1);
        Draw(o, "marker");
        o.Set("prefab", barrel.gameObject, "rate", .2f);
    }
}
