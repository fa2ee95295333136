// The engine's host part: builds each scene the scripts load, with the objects, prefabs, field
// values and tags the Unity inspector would give them (blank sprites, circle radii).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene the game loads, by name, into the engine. Open installs Build as the engine's
/// scene builder, so the first load and every later level load pass through the same switch, which
/// throws for a name it does not know. The scene methods stack components with small helpers that
/// take a GameObject and return it, so Damage(Pooled(Looks(Prefab(...)))) adds a renderer, sprites,
/// a pool timer and damage to one object, in that order. Prefabs are objects made with the prefab
/// flag and handed to script fields for those scripts to clone. Field values are set right after
/// each AddComponent, and LoadScene sends Awake only after the whole builder has returned.
/// </summary>
public static class Scenes
{
    /// <summary>Opens a scene as pressing Play on it does; later level loads build theirs here too.</summary>
    public static void Open(string name)
    {
        // Set before loading, because Engine.LoadScene calls SceneBuilder, and Frame calls
        // LoadScene again for any load queued during a frame.
        Engine.SceneBuilder = Build;
        Engine.LoadScene(name);
    }

    public static void Build(string name)
    {
        switch (name)
        {
            case "Intro": Intro(); break;
            case "BaseLevel": BaseLevel(); break;
            case "Loading": Add<TimerLoading>(Obj("Loading")); break;
            case "GameLevel": GameLevel(); break;
            // An unknown name throws out of LoadScene; its finally block still clears the building
            // flag.
            default: throw new ArgumentException("No scene " + name);
        }
    }

    /// <summary>
    /// Every object gets z = -3 whatever its x and y are; children in this file are given the same
    /// x and y as their parent.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null, bool prefab = false)
    {
        var go = prefab ? GameObject.Prefab(name) : new GameObject(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, y, -3);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// With the default radius of 0 the prefab gets no collider, as Prefab("Beacon") does;
    /// Prefab("Meteor", ..., 0.3f) gets a circle of radius 0.3.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged", float radius = 0) => Circle(Obj(name, tag: tag, prefab: true), radius);

    static GameObject Circle(GameObject go, float radius)
    {
        if (radius > 0) Add<Collider2D>(go, c => c.radius = radius);
        return go;
    }

    /// <summary>
    /// The setter runs right after AddComponent, and the component is returned so callers can chain
    /// on it, as with Label(...).gameObject.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
    {
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Sprites("Ship", 6) gives six sprites named Ship0 to Ship5.
    /// </summary>
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToArray();

    static Text Label(string name, string text, GameObject parent = null) => Add<Text>(Obj(name, parent: parent), t => t.text = text);

    /// <summary>
    /// The sprite names follow the object's name, so Looks(Prefab("Star"), 3) gives Star0, Star1
    /// and Star2.
    /// </summary>
    static GameObject Looks(GameObject go, int sprites)
    {
        Add<SpriteRenderer>(go);
        Add<ChangeTextureFunc>(go, c => c.Sprites = Sprites(go.name, sprites));
        return go;
    }

    static GameObject Pooled(GameObject go, float seconds)
    {
        Add<DisableObject>(go, d => d.TimeUntilDestroy = seconds);
        return go;
    }

    /// <summary>
    /// EnemyPrefers and FightersPrefers call WeaponPrefs.Hit() on any collider tagged PlayerShot,
    /// so every object with that tag needs this component.
    /// </summary>
    static GameObject Damage(GameObject go, float damage)
    {
        Add<WeaponPrefs>(go, w => w.Damage = damage);
        return go;
    }

    /// <summary>
    /// Player and enemy shots share this shape: a circle of radius 0.1, a WeaponPrefs holding the
    /// damage, a renderer, and ShotMove1 with its speed and side.
    /// </summary>
    static GameObject Shot(string name, string tag, float speed, bool playerShot, float damage)
    {
        var go = Damage(Prefab(name, tag, 0.1f), damage);
        Add<SpriteRenderer>(go);
        Add<ShotMove1>(go, s => { s.speed = speed; s.PlayerShot = playerShot; });
        return go;
    }

    static GameObject Border(GameObject go, float y)
    {
        Add<DiActive>(go, d => d.y_diactive_border = y);
        return go;
    }

    static void Intro()
    {
        var intro = Label("Intro", "Intro").gameObject;
        var outro = Label("Outro", "Outro").gameObject;
        outro.SetActive(false);
        // IntroMouseClick is given both labels; the outro is already inactive by then.
        Add<IntroMouseClick>(Obj("IntroClick"), c => { c.Intro = intro; c.Outro = outro; });
    }

    static void BaseLevel()
    {
        // Its MainGameManager reads the saved stats in Awake, which LoadScene sends before any
        // Start or Update of the labels below.
        Add<MainGameManager>(Obj("GameManager", tag: "GameManager"));
        // Each ShowResourse label has exactly one of its flags set.
        Add<ShowResourse>(Label("HP", "").gameObject, s => s.IsHp = true);
        Add<ShowResourse>(Label("Damage", "").gameObject, s => s.IsDamage = true);
        Add<ShowResourse>(Label("HPCost", "").gameObject, s => s.HPCost = true);
        Add<ShowResourse>(Label("DamageCost", "").gameObject, s => s.DamageCost = true);
        Add<ShowResourse>(Label("Beacons", "").gameObject, s => s.isBeacon = true);
        Add<ShowResourse>(Label("Credits", "").gameObject, s => s.isCredits = true);
        Add<TimerScript>(Label("Clock", "").gameObject);
        var ship = Obj("PlayerModel");
        Add<SpriteRenderer>(ship);
        Add<ChangePlayer>(ship, c => c.PlayerModels = Sprites("Ship", 6));
        // End is a prefab with a Text, handed to ShowOverdrive rather than placed in the scene.
        var end = Prefab("End");
        Add<Text>(end, t => t.text = "The End");
        Add<ShowOverdrive>(Obj("Overdrive"), s => s.End = end);
    }

    static void GameLevel()
    {
        // The camera is moved to z = -10, away from the z = -3 plane that Obj gives every other
        // object.
        Obj("Camera", tag: "MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        Circle(Obj("FireDistance", 0, 12, "FireDistance"), 6);
        // Aggregate runs the lambda three times on the same object, so Soundtrack has three
        // AudioSource components before RandomOst is added.
        Add<RandomOst>(Enumerable.Range(0, 3).Aggregate(Obj("Soundtrack"), (go, i) => { Add<AudioSource>(go); return go; }));

        // The UI.
        var wave = Label("WaveText", "");
        Add<Animator>(wave.gameObject);
        Add<ShowResourse>(Label("Credits", "").gameObject, s => s.isCredits = true);
        Add<Slider>(Obj("SliderMechanic", tag: "SliderMechanic"), s => { s.maxValue = 100; s.value = 10; });
        // The Text starts disabled; LoadBase.LoadBaseNow enables it before loading BaseLevel, and
        // PlayerPrefers holds the same object as DeadText.
        var deadText = Label("DeadText", "You are dead");
        deadText.enabled = false;
        Add<LoadBase>(deadText.gameObject);
        var damageCanvas = Obj("DamageCanvas");
        Add<Animator>(damageCanvas);
        var gear = Obj("AbilityGear");
        Add<Animator>(gear);
        Add<AbilityGear>(Obj("AbilityGearButton"), a => a.AbilityGearObj = gear);
        Add<PauseScript>(Obj("Pause"));
        var beacon = Prefab("Beacon");
        Add<SimpleMovingDown>(beacon, s => { s.Beacon = true; s.NoRotation = true; });
        var putBeacon = Obj("BeaconButton");
        Label("BeaconTimer", "", putBeacon);
        Add<PutBeacon>(putBeacon, p => p.Beacon = beacon);

        // Weapon buttons and their weapons.
        var explosion = Damage(Prefab("CasseteExplosion", "PlayerShot", 0.6f), 3);
        Add<DiActive>(explosion, d => { d.explosion = true; d.time = 1; });
        // Each prefab holds the next one: the bomb holds its ball, and the ball holds its
        // explosion.
        var ball = Prefab("CasseteBall");
        Add<CasseteBombBalls>(ball, b => { b.Explosion = explosion; b.speed = 1; });
        var cassette = Prefab("CasseteBomb");
        Add<CasseteBombReaction>(cassette, c => c.CasseteBall = ball);
        var laser = Prefab("PlayerLasser", "PlayerLasser", 4);
        // Engine adds the offset to the position, so the centre sits 4 above the object, and
        // radius 4 covers from the object up to 8 above it. Its PlayerLasser tag keeps it out of
        // EnemyPrefers' PlayerShot check.
        laser.GetComponent<Collider2D>().offset = new Vector2(0, 4);
        Add<LasserScript>(laser, l => { l.lasserDamage = 0.2f; l.time = 3; });
        var nuclear = Damage(Prefab("Nuclear", "PlayerShot", 6), 50);
        Add<DiActive>(nuclear, d => { d.explosion = true; d.time = 0.5f; });
        // Each button is tagged with its own name and gets a Count label child, which
        // WeaponCounter finds with GetComponentInChildren<Text>.
        foreach (var (button, weapon) in new[] { ("CasseteButton", cassette), ("NuclearButton", nuclear), ("LasserButton", laser) })
        {
            var go = Obj(button, tag: button);
            Label(button + "Count", "", go);
            Add<WeaponCounter>(go, w => w.Weapon = weapon);
        }

        // The player.
        var player = Circle(Obj("Player", 0, -3.5f, "Player"), 0.3f);
        Add<Animator>(Obj("PlayerModel", 0, -3.5f, parent: player));
        var shield = Obj("Shield", 0, -3.5f, parent: player);
        Add<SpriteRenderer>(shield);
        var upperShield = Obj("UpperShield", 0, -3.5f, parent: shield);
        Add<AlphaColorShield>(shield, a => { a.UpperSystem = true; a.childShield = upperShield; });
        var ricochet = Obj("Ricochet", 0, -3.5f, parent: player);
        Add<SpriteRenderer>(ricochet);
        Add<Animator>(ricochet);
        Add<RichocheteAndExplosion>(ricochet, r => r.RickSprite = Sprites("Ricochet", 2));
        for (int i = 0; i < 7; i++) Add<AudioSource>(player);
        Add<Rigidbody2D>(player);
        Add<PlayerPrefers>(player, p => { p.HP = 10; p.InGame = true; p.DeadText = deadText.gameObject; p.DamageCanvas = damageCanvas; p.WeaponChilds = new GameObject[0]; });
        // The rocket is built first so it can get GearRocket before it goes into PlayerShooting's
        // shot array.
        var rocket = Shot("Rocket", "PlayerShot", 3, true, 3);
        Add<GearRocket>(rocket);
        Add<PlayerShooting>(player, p => { p.ShotsAmount = 20; p.Shot = new[] { Shot("KineticShot", "PlayerShot", 5, true, 1), Shot("MinigunBullet", "PlayerShot", 6, true, 0.5f), rocket, Shot("Shot", "PlayerShot", 5, true, 1) }; });
        Add<PlayerMovingScript>(player, m => { m.speed = 150; m.Joystick = true; });
        // Made after the player, so its Start reads the loaded HP (Unity's script execution order).
        Add<GetHp>(Obj("HpBar")).gameObject.AddComponent<Slider>();

        // Bonus pickups falling in from above.
        var dron = Circle(Obj("Dron", -1, -2.5f, prefab: true), 0.2f);
        Add<Dron>(dron, d => { d.HP = 2; d.time = 1; });
        var shieldBlock = Prefab("ShieldBlock", "Shield", 0.3f);
        for (int i = 0; i < 5; i++)
        {
            int type = i;
            // Bonus i sits at x = -2 + i and y = 8 + 4i, so Bonus0 is at (-2, 8) and Bonus4 at (2,
            // 24), all falling at 0.3. Only types 3 and 4 get ActiveBonus.
            var bonus = Circle(Obj("Bonus" + i, -2 + i, 8 + 4 * i), 0.25f);
            Add<SimpleMovingDown>(bonus, s => { s.speed = new Vector3(0, -0.3f, 0); s.NoRotation = true; });
            Add<BonusWeaponsScipt>(bonus, b => { b.TypeOfBonus = type; b.ActiveBonus = type > 2; b.Dron = dron; b.Shield = shieldBlock; });
        }

        // Enemies: the ship pool and bosses of RowCreator, its bullets, effects and meteors.
        var manager = Obj("GameManager", tag: "GameManager");
        manager.transform.position = Vector3.zero;
        Add<MainGameManager>(manager);
        var enemyShot = Damage(Border(Prefab("EnemyShot", "EnemyShot", 0.1f), 6), 0.5f);
        Add<SimpleMovingDown>(enemyShot);
        var dronShot = Shot("DronShot", "PlayerShot", 5, true, 1);
        var doubleMissle = Pooled(Shot("DoubleMissle", "EnemyShot", 2, false, 0.5f), 5);
        // Only the double missile's DisableObject has EnemyShot set.
        doubleMissle.GetComponent<DisableObject>().EnemyShot = true;
        var circleMissle = Pooled(Shot("CircleMissle", "EnemyShot", 2, false, 0.5f), 5);
        Add<BulletsContainer>(manager, b => { b.Shot = new[] { enemyShot, dronShot }; b.DoubleMissle = doubleMissle; b.CircleMissle = circleMissle; b.ShotsAmount = 20; });

        var damageExplosion = Pooled(Looks(Prefab("DamageExplosion"), 2), 0.5f);
        Add<Animator>(damageExplosion);
        var destroyExplosion = Pooled(Prefab("DestroyExplosion"), 1);
        Add<Animator>(destroyExplosion);
        var credit = Pooled(Prefab("CreditVisual"), 1);
        var creditImage = Obj("CreditImage", parent: credit);
        Add<SpriteRenderer>(creditImage);
        Add<Animator>(creditImage);
        Add<ChangeCreditsTexture>(creditImage, c => c.Spritees = Sprites("Credit", 3));
        var loot = Pooled(Prefab("WeaponGear", "WeaponLoot", 0.3f), 10);
        Add<GearWeaponScript>(loot);
        Add<SimpleMovingDown>(loot, s => { s.speed = new Vector3(0, -0.5f, 0); s.NoRotation = true; });
        Add<EffectsContainer>(manager, e =>
        {
            e.EnemyRocketExplosion = Damage(Pooled(Looks(Prefab("EnemyRocketExplosion", "EnemyExplosion", 0.4f), 2), 0.5f), 1);
            e.DamageExplosion = damageExplosion;
            e.PlayerExplosion = Pooled(Looks(Prefab("PlayerExplosion"), 2), 0.5f);
            e.DestroyExplosion = destroyExplosion;
            e.CrystalisDust = Pooled(Prefab("CrystalisDust"), 0.5f);
            e.CreditVisual = credit;
            e.WeaponGear = loot;
            e.ExplosionsAmount = 10;
        });

        // EventGenerator keeps five clones and, with TimeMin 3, waits between 3 and 8 seconds
        // before each drop at y = 6.5.
        var meteor = Damage(Border(Prefab("Meteor", "SpaceHazard", 0.3f), 7), 2);
        Add<Rigidbody2D>(meteor);
        Add<MeteorMoving>(meteor, m => m.speed = 100);
        Add<EventGenerator>(manager, e => { e.Meteor = meteor; e.MeteorsAmount = 5; e.TimeMin = 3; e.SpawnHeight = 6.5f; });

        var ship = Prefab("EnemyShip", "EnemyShip", 0.25f);
        Add<SpriteRenderer>(ship);
        Add<ChooseTextureShip>(ship, c => { c.SpritesSmall = Sprites("Small", 3); c.SpritesMid = Sprites("Mid", 3); c.SpritesBig = Sprites("Big", 3); });
        Add<MovingScript>(ship, m => { m.TypicalShip = true; m.speed = 0.3f; m.LeftBorder = 0.4f; m.RightBorder = 0.4f; });
        // FireTime 3 makes EnemyPrefers.Attack wait between 3 and 6 seconds before each missile.
        Add<EnemyPrefers>(ship, e => e.FireTime = 3);
        var enemyLaser = Prefab("EnemyLasser", "Lasser", 3.5f);
        // The centre is moved 3.5 down, so radius 3.5 covers from the laser's origin down to 7
        // below it.
        enemyLaser.GetComponent<Collider2D>().offset = new Vector2(0, -3.5f);
        Add<LasserScript>(enemyLaser, l => { l.EnemyLasser = true; l.lasserDamage = 0.05f; l.time = 2; l.Boss = true; });
        // With FireTime 4, BossAttack fires five circular missiles at -60, -30, 0, 30 and 60
        // degrees, plus one laser, every 4 seconds.
        var boss = Circle(Obj("Boss", 0, 3.8f, "EnemyShip", prefab: true), 0.8f);
        Add<SpriteRenderer>(boss);
        Add<EnemyPrefers>(boss, e => { e.Boss = true; e.HP = 100; e.TypeOfShip = 2; e.FireTime = 4; e.Lasser = enemyLaser; });

        var fighter = Pooled(Looks(Prefab("Fighter", "EnemyShip", 0.25f), 2), 8);
        Add<CircularMoving>(fighter, c => { c.AngleSpeed = 30; c.forwardSpeed = 1.5f; });
        Add<FightersPrefers>(fighter, f => f.FireTime = 1);
        // Both containers share the same fighter prefab, three fighters each, at y = 2 on either
        // side.
        GameObject Fighters(string name, float x, bool left) =>
            Add<FightersContainer>(Obj(name, x, 2), f => { f.Fighter = fighter; f.Amount = 3; f.LeftSide = left; }).gameObject;

        Add<RowCreator>(manager, r =>
        {
            r.Rows = 1;
            r.ship = ship;
            r.AmountOfShips = 70;
            r.DistanseVert = 0.45f;
            r.LevelCanvas = wave.gameObject;
            r.Bosses = new[] { boss };
            r.RightFighter = Fighters("RightFighters", 3.2f, false);
            r.LeftFighter = Fighters("LeftFighters", -3.2f, true);
            r.Elemental = Prefab("Elemental", "EnemyShip", 0.8f);
        });
        Add<TimerScript>(manager, t => t.InGame = true);

        var crystal = Prefab("Crystalis", "Crystalis", 0.2f);
        Add<SimpleMovingDown>(Border(crystal, 6), s => { s.speed = new Vector3(0, -0.8f, 0); s.NoRotation = true; });
        // The same crystal prefab fills all three forms.
        Add<CrystalisSpawn>(Obj("CrystalisSpawn", 0, 5.8f), c => { c.CrystalisForms = new[] { crystal, crystal, crystal }; c.TimeMin = 5; });

        // The background.
        var star = Border(Looks(Prefab("Star"), 3), 7);
        Add<MovingScript>(star, m => m.speed = -0.5f);
        Add<NewInstansiator>(Obj("Stars", 0, 6.5f), n => { n.Star = true; n.ObjectToSpawn = star; });
        var planet = Looks(Prefab("Planet"), 3);
        // Of the two background prefabs, only the planet gets NeedRandomScaler and a Rotator.
        planet.GetComponent<ChangeTextureFunc>().NeedRandomScaler = true;
        Add<MovingScript>(planet, m => m.speed = -0.3f);
        Add<Rotator>(planet, r => r.speed = 5);
        Add<DiactiveWithPos>(planet);
        Add<NewInstansiator>(Obj("Planets", 0, 6.5f), n => { n.ObjectToSpawn = planet; n.TimeUntilDestroy = 30; });
        // The nebula is a live object, not a prefab.
        var nebula = Obj("Nebula", 0.5f, 1);
        Add<LeftRightMovement>(nebula, l => { l.speed = 0.2f; l.LeftBorder = 1; l.RightBorder = 1; l.ActivateSideMoving = true; });
        Add<PatternMoving>(nebula);
    }
}
