/*
 * Drives the enemy waves of GameLevel and checks wave numbering, rows, bosses, fighters, meteors,
 * achievements and kill rewards against RowCreator's counts. Open can seed a saved checkpoint,
 * gives the player 1000 HP so enemy fire never ends a test early, runs one frame and returns the
 * RowCreator. Clear and Shoot each run 0.05 seconds after acting, so deaths, rewards and any
 * following wave are processed before the next assertion. Rows measures rows as the distinct
 * heights of non-boss enemies.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : GameTest
{
    static RowCreator Open(int checkpoint = 0)
    {
        if (checkpoint > 0) PlayerPrefs.SetInt("Checkpoint", checkpoint);
        PlayerPrefs.SetFloat("PlayerHP", 1000);
        Scenes.Open("GameLevel");
        Engine.Frame();
        return Find<RowCreator>();
    }

    static string Wave => Named("WaveText").GetComponent<Text>().text;
    static int Rows() => All<EnemyPrefers>().Where(e => !e.Boss).Select(e => e.transform.position.y).Distinct().Count();
    /// <summary>
    /// The 0.5 unit radius lets an effect count as spawned at the ship even when it is slightly
    /// offset.
    /// </summary>
    static bool Near(string name, Component c) => All<Transform>().Any(t => t.name == name && (t.position - c.transform.position).magnitude < 0.5f);

    static void Clear()
    {
        foreach (var e in All<EnemyPrefers>()) e.HP = 0;
        Engine.Run(0.05f);
    }

    static GameObject Shoot(Component target)
    {
        // Nothing is fired here: the KineticShot clone found by name is moved onto the target, so
        // a player shot must already exist.
        var shot = Named("KineticShot(Clone)");
        shot.transform.position = target.transform.position;
        Engine.Run(0.05f);
        return shot;
    }

    [Fact]
    public void ClearingEveryShipStartsTheNextWaveWithOneMoreRow()
    {
        var rc = Open();
        Assert.Equal("Wave 1", Wave);
        // Wave 1 has one row and wave 2 has two, and ShipsCount matches the live enemy count each
        // time.
        Assert.Equal(1, Rows());
        Assert.Equal(rc.ShipsCount, All<EnemyPrefers>().Length);
        Clear();
        Assert.Equal("Wave 2", Wave);
        Assert.Equal(2, Rows());
        Assert.Equal(rc.ShipsCount, All<EnemyPrefers>().Length);
        Clear();
        Clear();
        // Three clears end wave 3, after which at least one WeaponGear loot clone exists.
        Assert.True(Count("WeaponGear(Clone)") > 0);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void EveryTenthWaveIsABossWaveThatRaisesEnemyShotDamage()
    {
        var rc = Open(10);
        var boss = Named("Boss(Clone)").GetComponent<EnemyPrefers>();
        // Starting at checkpoint 10 puts the boss among three rows. The live count equals
        // ShipsCount and includes the boss, so the boss is counted as a ship.
        Assert.Equal(3, Rows());
        Assert.Equal(All<EnemyPrefers>().Length, rc.ShipsCount);
        Assert.Contains(boss, All<EnemyPrefers>());

        // Reaching wave 10 by clearing wave 9 must give the same result, and enemy missiles
        // launched then carry 1.5 damage.
        Open(9);
        Clear();
        Assert.Equal("Wave 10", Wave);
        Assert.Equal(1, Count("Boss(Clone)"));
        Assert.Equal(3, Rows());
        var shot = Find<BulletsContainer>().LaunchEnemyMissle(Vector3.zero);
        Assert.Equal(1.5f, shot.GetComponent<WeaponPrefs>().Damage);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void ResumingFromACheckpointStartsItsRowsFightersAndMeteors()
    {
        Open(23);
        Assert.Equal(3, Rows());
        var fighters = new System.Collections.Generic.HashSet<FightersPrefers>();
        bool meteor = false;
        // Fighters die or hide, so the set collects every distinct fighter over time. The wait
        // ends once six different fighters have appeared, and any meteor seen along the way is
        // recorded.
        Assert.True(Until(() => { fighters.UnionWith(All<FightersPrefers>()); meteor |= Count("Meteor(Clone)") > 0; return fighters.Count == 6; }, 40));
        Assert.True(meteor);

        Open(15);
        Assert.True(Until(() => Count("Meteor(Clone)") > 0, 9));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void WaveStartsPostAchievementsOrRollTheElemental()
    {
        foreach (var (wave, id) in new[] { (5, 0), (15, 1), (30, 4), (50, 3) })
        {
            // Progress is cleared before each open, so the single key left must be the achievement
            // for that starting wave.
            Social.progress.Clear();
            Open(wave);
            Assert.Equal(new[] { "achievement_" + id }, Social.progress.Keys);
        }
        // Clearing wave 14 to reach 15 posts achievement_2, unlike opening at 15 directly, which
        // posts achievement_1.
        Open(14);
        Clear();
        Assert.Contains("achievement_2", Social.progress.Keys);

        // With probability 1 saved, wave 3 spawns one Elemental instead of ships, leaving
        // ShipsCount at 0.
        PlayerPrefs.SetFloat("probability", 1);
        var rc = Open(3);
        Assert.Equal(1, Count("Elemental(Clone)"));
        Assert.Empty(All<EnemyPrefers>());
        Assert.Equal(0, rc.ShipsCount);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void EnemyShipsFireLoseHpToPlayerShotsAndDieForCredits()
    {
        var rc = Open(15);
        var ships = All<EnemyPrefers>();
        // At wave 15 each ship's HP is 18 plus twice its type, so a type 1 ship has 20.
        Assert.All(ships, e => Assert.Equal(18 + 2 * e.TypeOfShip, e.HP));
        Assert.True(ships.Select(e => e.TypeOfShip).Distinct().Count() > 1);
        Assert.True(Until(() => Count("EnemyShot(Clone)") > 0, 6));

        // The ship farthest from the centre is chosen, and its HP is dropped to 1 so that one shot
        // kills it.
        var ship = All<EnemyPrefers>().OrderBy(e => -Mathf.Abs(e.transform.position.x)).First();
        int credits = MainGameManager.Credits, count = rc.ShipsCount;
        ship.HP = 1;
        var shot = Shoot(ship);
        Assert.False(shot.activeSelf);
        Assert.True(Near("DamageExplosion(Clone)", ship));
        Assert.True(Near("DestroyExplosion(Clone)", ship));
        Assert.True(Near("CreditVisual(Clone)", ship));
        // The reward is the ship's type plus one, e.g. a type 2 ship adds 3 credits.
        Assert.Equal(credits + ship.TypeOfShip + 1, MainGameManager.Credits);
        Assert.False(ship.gameObject.activeSelf);
        Assert.Equal(count - 1, rc.ShipsCount);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void BossFansCircleMissilesAndItsLaserFollowsAndHurtsThePlayer()
    {
        Open(10);
        var boss = Named("Boss(Clone)").transform;
        Engine.Run(4.1f);
        // About four seconds after wave 10 opens, the boss has fired five circle missiles and a
        // laser. Half a second later the laser has cost the player between 1.2 and 1.3 HP.
        Assert.Equal(5, Count("CircleMissle(Clone)"));
        var laser = Named("EnemyLasser(Clone)");
        float hp = Player.HP;
        Engine.Run(0.5f);
        Assert.InRange(hp - Player.HP, 1.2f, 1.3f);

        boss.position += new Vector3(1, 0, 0);
        Engine.Frame();
        // The laser sits one unit below the boss and follows it within one frame.
        Assert.Equal(boss.position + new Vector3(0, -1, 0), laser.transform.position);
        boss.GetComponent<EnemyPrefers>().HP = 0;
        Engine.Run(0.05f);
        Assert.False(boss.gameObject.activeSelf);
        // Killing the boss also removes its laser.
        Assert.Empty(All<LasserScript>());
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void FightersLaunchInBurstsFireFlyAnArcAndDie()
    {
        Open(6);
        // At wave 6 a fighter appears within 40 seconds with 9 HP, and a second one launches
        // between 0.55 and 0.65 seconds later.
        Assert.True(Until(() => All<FightersPrefers>().Any(), 40));
        var f = Find<FightersPrefers>();
        var start = f.transform.position;
        Assert.Equal(9, f.HP);
        Engine.Run(0.55f);
        Assert.Single(All<FightersPrefers>());
        Engine.Run(0.1f);
        Assert.Equal(2, All<FightersPrefers>().Length);
        Engine.Run(0.45f);
        Assert.True(Count("DoubleMissle(Clone)") > 0);
        Assert.NotEqual(start, f.transform.position);
        // By 1.1 seconds the first fighter has fired, moved and turned to between 65 and 80
        // degrees along its arc.
        Assert.InRange(f.transform.eulerAngles.z, 65, 80);

        var second = All<FightersPrefers>().Last();
        second.HP = 1;
        Assert.False(Shoot(second).activeSelf);
        Assert.False(second.gameObject.activeSelf);
        Assert.True(Near("DestroyExplosion(Clone)", second));
        // The first fighter is still active 7.8 seconds after it was found (0.55 + 0.1 + 0.45 +
        // 6.7) and is gone by 8.0.
        Engine.Run(6.7f);
        Assert.True(f.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(f.gameObject.activeSelf);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void MeteorsFallFromTheTopAndHurtThePlayer()
    {
        Open();
        Find<EventGenerator>().LaunchMeteors();
        Assert.True(Until(() => Count("Meteor(Clone)") > 0, 8));
        var meteor = Named("Meteor(Clone)").transform;
        // Meteors start at y 6.5 within 2.2 units of the centre and fall below 6 within half a
        // second.
        Assert.Equal(6.5f, meteor.position.y);
        Assert.InRange(meteor.position.x, -2.2f, 2.2f);
        Engine.Run(0.5f);
        Assert.True(meteor.position.y < 6);
        float hp = Player.HP;
        Touch(meteor.gameObject);
        Engine.Run(0.05f);
        // A meteor touching the player costs exactly 2 HP.
        Assert.Equal(hp - 2, Player.HP);
        Assert.Empty(Engine.errors);
    }
}
