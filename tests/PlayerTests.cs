/*
 * Exercises the player's ship in GameLevel: movement, automatic fire, damage and resistance,
 * death, pickups, bonuses, weapon buttons, background motion and the effect pools. Open runs one
 * frame after loading, so scripts have started before a test acts. Get returns null for a missing
 * name, which lets tests check that something is absent. Slider sets the SliderMechanic value that
 * the fire rate and resistance depend on. Time advances in short Engine.Run steps, and results are
 * checked at the points in time each behaviour is expected.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest
{
    static void Open() { Scenes.Open("GameLevel"); Engine.Frame(); }
    static GameObject Get(string n) => All<Transform>().FirstOrDefault(t => t.name == n)?.gameObject;
    static void Slider(float v) => Named("SliderMechanic").GetComponent<Slider>().value = v;
    static WeaponCounter Button(string n) => Named(n).GetComponent<WeaponCounter>();

    [Fact]
    public void JoystickMovesShipAndBlackHolePullsIt()
    {
        Open();
        var p = Player.transform;
        Input.axes["Horizontal"] = 1;
        // A horizontal axis of 1 held for one second moves the ship about 3 units.
        Engine.Run(1);
        Assert.InRange(p.position.x, 2.9f, 3.1f);
        Input.axes["Horizontal"] = 0;
        // A BlackHole-tagged object two units to the left, with IsBlackHoleNearby set, pulls the
        // ship left within half a second while its y stays at -3.5.
        new GameObject("BlackHole") { tag = "BlackHole" }.transform.position = p.position + new Vector3(-2, 0, 0);
        Find<PlayerMovingScript>().IsBlackHoleNearby = true;
        Engine.Run(0.5f);
        Assert.InRange(p.position.x, 1.2f, 2.95f);
        Assert.Equal(-3.5f, p.position.y, 3);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AutoFireShootsStoredDamageEverySliderOver50Seconds()
    {
        PlayerPrefs.SetFloat("PlayerDamage", 3);
        Open();
        // Following the test name, slider 25 gives shots 25/50 = 0.5 seconds apart: there is none
        // by 1.1 seconds, the first by 1.4 and a second half a second later. Damage 3 comes from
        // the saved PlayerDamage.
        Slider(25);
        Player.transform.position = new Vector3(2.9f, -3.5f, -3);
        Engine.Run(1.1f);
        Assert.Null(Get("KineticShot(Clone)"));
        Engine.Run(0.3f);
        var shot = Get("KineticShot(Clone)");
        Assert.Equal(3, shot.GetComponent<WeaponPrefs>().Damage);
        Engine.Run(0.5f);
        Assert.Equal(2, Count("KineticShot(Clone)"));
        // The shot is hidden once it reaches the top, between y 6 and 7.
        Assert.True(Until(() => !shot.activeSelf, 1.6f));
        Assert.InRange(shot.transform.position.y, 6, 7);
        var s = Find<PlayerShooting>();
        // The shot pool holds 20, so of 21 launch calls only as many succeed as shots are not
        // already in flight, and the rest return null.
        int free = 20 - Count("KineticShot(Clone)");
        Assert.Equal(free, Enumerable.Range(0, 21).Count(_ => s.LaunchPlayerMissle() != null));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void HitsCostDamageOverResistanceAndRammingKills()
    {
        Open();
        // Slider 20 gives resistance 2. One enemy missile then leaves 9.75 HP, hides the missile,
        // plays the damage and ricochet animations and starts the seventh AudioSource.
        Slider(20);
        Engine.Frame();
        var p = Player;
        var shot = Find<BulletsContainer>().LaunchEnemyMissle(p.transform.position);
        Engine.Run(0.05f);
        Assert.Equal(2, p.Resistance);
        Assert.Equal(9.75f, p.HP, 3);
        Assert.False(shot.activeSelf);
        Assert.Equal("Damage", Named("DamageCanvas").GetComponent<Animator>().state);
        Assert.Equal("Richoshet", Named("Ricochet").GetComponent<Animator>().state);
        Assert.True(p.GetComponents<AudioSource>()[6].isPlaying);
        // A meteor at the ship's position then costs one more HP.
        GameObject.Instantiate(Find<EventGenerator>().Meteor, p.transform.position, Quaternion.identity);
        Engine.Run(0.05f);
        Assert.Equal(8.75f, p.HP, 3);
        // Ramming an enemy ship destroys the player outright.
        Touch(Named("EnemyShip(Clone)"));
        Engine.Run(0.05f);
        Assert.Empty(All<PlayerPrefers>());
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AtResistanceTenEnemyShotsTurnBack()
    {
        Open();
        // At slider 100 enemy shots turn back. The simple missile moves up at 1.2, the double
        // missile turns away from 90 degrees, both are retagged PlayerShot, HP stays 10 and the
        // sixth AudioSource plays.
        Slider(100);
        Engine.Frame();
        var p = Player;
        var b = Find<BulletsContainer>();
        var s = b.LaunchEnemyMissle(p.transform.position);
        var m = b.LaunchDoubleMissle(p.gameObject);
        Engine.Run(0.05f);
        Assert.Equal(1.2f, s.GetComponent<SimpleMovingDown>().speed.y);
        Assert.NotEqual(90f, m.transform.eulerAngles.z, 1);
        Assert.All(new[] { s, m }, o => Assert.Equal("PlayerShot", o.tag));
        Assert.Equal(10, p.HP);
        Assert.True(p.GetComponents<AudioSource>()[5].isPlaying);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void DeathPostsScoreSavesStatsAndLoadsBase()
    {
        // The saved checkpoint 3 becomes the posted leaderboard score and Deads goes from 2 to 3.
        // The saved time of 4:07 is written as 4:06 after 1.1 seconds of play.
        PlayerPrefs.SetInt("Checkpoint", 3);
        PlayerPrefs.SetInt("Deads", 2);
        PlayerPrefs.SetInt("minutes", 4);
        PlayerPrefs.SetInt("seconds", 7);
        Open();
        Engine.Run(1.1f);
        Player.HP = 0.5f;
        Find<BulletsContainer>().LaunchEnemyMissle(Player.transform.position);
        Engine.Run(0.05f);
        Assert.Empty(All<PlayerPrefers>());
        Assert.Equal(3L, Social.scores["leaderboard_ships"]);
        Assert.Equal(3, MainGameManager.Deads);
        Assert.NotNull(Get("DestroyExplosion(Clone)"));
        Assert.True(Named("DeadText").GetComponent<Text>().enabled);
        PlayerPrefs.Reload();
        Assert.Equal(3, PlayerPrefs.GetInt("Deads"));
        Assert.Equal((4, 6), (PlayerPrefs.GetInt("minutes"), PlayerPrefs.GetInt("seconds")));
        // BaseLevel loads between 1.85 and 2.15 seconds after the death.
        Engine.Run(1.8f);
        Assert.Equal("GameLevel", Application.loadedLevelName);
        Engine.Run(0.3f);
        Assert.Equal("BaseLevel", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void CrystalDropsAndTouchingItAddsACredit()
    {
        Open();
        // Crystals drop on their own within 20 seconds. Touching one adds one credit, hides the
        // crystal and leaves dust behind.
        Assert.True(Until(() => Get("Crystalis(Clone)") != null, 20));
        var c = Get("Crystalis(Clone)");
        int credits = MainGameManager.Credits;
        Touch(c);
        Engine.Run(0.05f);
        Assert.Equal(credits + 1, MainGameManager.Credits);
        Assert.False(c.activeSelf);
        Assert.NotNull(Get("CrystalisDust(Clone)"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void WeaponLootStartsItsBurstAndRocketsExplodeOnShips()
    {
        Open();
        var fx = Find<EffectsContainer>();
        // Touching loot starts its weapon within 3.3 seconds and hides the loot: type 1 fires
        // minigun bullets, type 2 shots and type 0 rockets.
        foreach (var (type, name) in new[] { (1, "MinigunBullet(Clone)"), (2, "Shot(Clone)"), (0, "Rocket(Clone)") })
        {
            var g = fx.LaunchWeaponGear(Vector3.zero);
            g.GetComponent<GearWeaponScript>().ChooseTypeOfWeapon = type;
            Assert.Null(Get(name));
            Touch(g);
            Assert.True(Until(() => Get(name) != null, 3.3f));
            Assert.False(g.activeSelf);
        }
        var r = Get("Rocket(Clone)");
        // A rocket placed on an enemy ship must explode within 0.1 seconds.
        r.transform.position = Named("EnemyShip(Clone)").transform.position;
        Assert.True(Until(() => !r.activeSelf, 0.1f));
        Assert.NotNull(Get("PlayerExplosion(Clone)"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void BonusesGiveChargeDroneAndShields()
    {
        Open();
        Touch(Named("Bonus0"));
        Engine.Run(0.05f);
        // Bonus0 adds one cassette charge. Bonus4 places four shield blocks at x ±0.7 and ±1.9 and
        // y -0.57. Bonus3 brings a drone that fires within 1.1 seconds.
        Assert.Equal(1, Button("CasseteButton").AmountOfThisWeapon);
        Touch(Named("Bonus4"));
        Engine.Run(0.05f);
        var shields = All<Transform>().Where(t => t.name == "ShieldBlock(Clone)").ToList();
        Assert.Equal(new[] { -1.9f, -0.7f, 0.7f, 1.9f }, shields.Select(t => t.position.x).OrderBy(x => x));
        Assert.All(shields, t => Assert.Equal(-0.57f, t.position.y));
        Touch(Named("Bonus3"));
        Engine.Run(1.1f);
        var d = Named("Dron(Clone)");
        Assert.NotNull(Get("DronShot(Clone)"));
        // The drone survives three enemy missiles and is gone after the fourth.
        for (int i = 0; i < 4; i++)
        {
            Assert.True(d.activeInHierarchy);
            Find<BulletsContainer>().LaunchEnemyMissle(d.transform.position);
            Engine.Run(0.05f);
        }
        Assert.False(d.activeInHierarchy);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void WeaponButtonsSpendAChargeOnlyWithTheGearOpen()
    {
        Open();
        var c = Button("CasseteButton");
        foreach (var n in new[] { "CasseteButton", "NuclearButton", "LasserButton" }) Button(n).AmountOfThisWeapon = 1;
        Engine.Frame();
        Assert.Equal("1", Named("CasseteButtonCount").GetComponent<Text>().text);
        // With the gear closed, the launch spends nothing. Once GearOpened is set, the second
        // launch finds no charge left and fires no second bomb.
        c.LaunchWeapon();
        Assert.Equal(1, c.AmountOfThisWeapon);
        PlayerShooting.GearOpened = true;
        c.LaunchWeapon();
        c.LaunchWeapon();
        Assert.Equal(0, c.AmountOfThisWeapon);
        Assert.Equal(1, Count("CasseteBomb(Clone)"));
        Button("NuclearButton").LaunchWeapon();
        Assert.NotNull(Get("Nuclear(Clone)"));
        Engine.Run(0.05f);
        Assert.Equal(2, RowCreator.WaveCounter); // every ship of wave 1 stood within its radius
        var ship = Find<EnemyPrefers>();
        float hp = ship.HP;
        // The laser follows the player's x, here moved to 1, and takes more than 1 HP from a ship
        // within 0.2 seconds.
        Button("LasserButton").LaunchWeapon();
        Player.transform.position = new Vector3(1, -3.5f, -3);
        Engine.Run(0.2f);
        Assert.Equal(1, Named("PlayerLasser(Clone)").transform.position.x);
        Assert.True(ship.HP < hp - 1);
        // The cassette bomb splits into six balls within 3.3 seconds, and they explode within 4
        // more. The blast hides after 1.05 seconds, and the count text then reads 0.
        Assert.True(Until(() => Count("CasseteBall(Clone)") == 6, 3.3f));
        Assert.True(Until(() => Get("CasseteExplosion(Clone)") != null, 4));
        var blast = Get("CasseteExplosion(Clone)");
        Engine.Run(1.05f);
        Assert.False(blast.activeSelf);
        Assert.Equal("0", Named("CasseteButtonCount").GetComponent<Text>().text);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void BackgroundStarsPlanetAndNebulaMove()
    {
        Open();
        var pl = Named("Planet(Clone)").transform;
        var neb = Named("Nebula").transform;
        // The planet gets a scale between 0.8 and 1.5 other than 1, turns 5 degrees a second and
        // falls. Moved down to y -2.6, it is hidden on the next frame.
        Assert.InRange(pl.localScale.x, 0.8f, 1.5f);
        Assert.NotEqual(1f, pl.localScale.x);
        Engine.Run(1);
        Assert.Equal(5, pl.eulerAngles.z, 0.3f);
        Assert.True(pl.position.y < 6.5f);
        pl.position = new Vector3(0, -2.6f, 0);
        Engine.Frame();
        Assert.False(pl.gameObject.activeSelf);
        float lo = 9, hi = -9;
        // While waiting up to 35 seconds for a star, the nebula's x is tracked and sweeps from
        // -0.5 to 1.5. Its z angle is atan2(1, x) in degrees, so at x 1 it tilts 45 degrees.
        Assert.True(Until(() => { lo = Math.Min(lo, neb.position.x); hi = Math.Max(hi, neb.position.x); return Get("Star(Clone)") != null; }, 35));
        Assert.Equal(-0.5f, lo, 0.05f);
        Assert.Equal(1.5f, hi, 0.05f);
        Assert.Equal(Mathf.Atan2(1, neb.position.x) * Mathf.Rad2Deg, neb.eulerAngles.z, 0.5f);
        var star = Get("Star(Clone)").transform;
        Assert.NotNull(star.GetComponent<SpriteRenderer>().sprite);
        Engine.Run(0.5f);
        Assert.True(star.position.y < 6.4f);
        // Stars fall too, and one moved up to y 7.5 is hidden on the next frame.
        star.position = new Vector3(0, 7.5f, 0);
        Engine.Frame();
        Assert.False(star.gameObject.activeSelf);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void EffectPoolsReuseTheFirstFreeAndHideAfterTheirTime()
    {
        Open();
        var fx = Find<EffectsContainer>();
        var ex = Enumerable.Range(0, 9).Select(_ => fx.LaunchDamageExplosion(Vector3.zero)).ToList();
        // The damage explosion pool holds eight: eight calls give distinct objects and the ninth
        // gets null.
        Assert.Equal(8, ex.Take(8).Distinct().Count(e => e != null));
        Assert.Null(ex[8]);
        // A credit value of 2 shows the Credit1 sprite.
        var c = fx.LaunchCredit(Vector3.zero, 2);
        Assert.Equal("Credit1", c.GetComponentInChildren<SpriteRenderer>().sprite.name);
        // The explosions hide by 0.6 seconds, while the credit stays until 1.1.
        Engine.Run(0.6f);
        Assert.All(ex.Take(8), e => Assert.False(e.activeSelf));
        Assert.True(c.activeSelf);
        Engine.Run(0.5f);
        Assert.False(c.activeSelf);
        // With every explosion free again, the next launch reuses the first object in the pool.
        Assert.Same(ex[0], fx.LaunchDamageExplosion(Vector3.zero));
        Assert.Empty(Engine.errors);
    }
}
