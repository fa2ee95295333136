/*
 * Checks the base screen and the in-level interface against saved player preferences. Each test
 * seeds PlayerPrefs, opens a scene, advances simulated time with Engine.Run or Engine.Frame, and
 * then asserts on text, sprites, time scale, the loaded level and saved values. MainGameManager
 * fields are static, so tests set them directly and then call the script that reads them. Every
 * test ends by requiring Engine.errors to be empty, so a logged error fails it even when every
 * other assertion passes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BaseTests : GameTest
{
    static string Text(string name) => Named(name).GetComponent<Text>().text;

    [Fact]
    public void BaseLevelShowsSavedStatsAndCosts()
    {
        // The stats are saved before the scene opens, so the values shown prove the scene reads
        // them when it starts.
        PlayerPrefs.SetFloat("PlayerHP", 14);
        PlayerPrefs.SetFloat("PlayerDamage", 3);
        PlayerPrefs.SetInt("Credits", 42);
        PlayerPrefs.SetInt("BeaconAmount", 2);
        Scenes.Open("BaseLevel");
        Engine.Run(0.1f);
        Assert.Equal("HP 14", Text("HP"));
        Assert.Equal("Dmg 3", Text("Damage"));
        Assert.Equal("520", Text("HPCost"));
        Assert.Equal("510", Text("DamageCost"));
        Assert.Equal("2", Text("Beacons"));
        Assert.Equal("42", Text("Credits"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void ShipSpriteFollowsHpAndDamageAndClampsToTheLast()
    {
        PlayerPrefs.SetFloat("PlayerHP", 14);
        PlayerPrefs.SetFloat("PlayerDamage", 2);
        Scenes.Open("BaseLevel");
        Engine.Run(0.1f);
        var ship = Find<ChangePlayer>();
        string Sprite() => ship.GetComponent<SpriteRenderer>().sprite.name;
        // HP 14 with damage 2 gives Ship2. After HP 16 and damage 3 the sprite changes only once
        // CheckPlayer is called, giving Ship4. HP 30 stops at Ship5 rather than running past the
        // last sprite.
        Assert.Equal("Ship2", Sprite());
        MainGameManager.PlayerHp = 16;
        MainGameManager.PlayerDamage = 3;
        ship.CheckPlayer();
        Assert.Equal("Ship4", Sprite());
        MainGameManager.PlayerHp = 30;
        ship.CheckPlayer();
        Assert.Equal("Ship5", Sprite());
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void ClockCountsDownFromSavedTimeAndIsSaved()
    {
        Scenes.Open("BaseLevel");
        Engine.Run(0.5f);
        // With no saved time the clock already reads 29:59 half a second in.
        Assert.Equal("29:59", Text("Clock"));

        PlayerPrefs.SetInt("minutes", 4);
        PlayerPrefs.SetInt("seconds", 1);
        Scenes.Open("BaseLevel");
        Engine.Run(1.1f);
        // A saved 4:01 reads 4:00 after 1.1 seconds and 3:59 one second later, so the count drops
        // once per second of game time.
        Assert.Equal("4:00", Text("Clock"));
        Engine.Run(1);
        Assert.Equal("3:59", Text("Clock"));

        // SaveGameStat writes 3:59; after one more second, Quit alone writes 3:58 with no explicit
        // save call.
        MainGameManager.SaveGameStat();
        PlayerPrefs.Reload();
        Assert.Equal((3, 59), (PlayerPrefs.GetInt("minutes"), PlayerPrefs.GetInt("seconds")));
        Engine.Run(1);
        Engine.Quit();
        PlayerPrefs.Reload();
        Assert.Equal((3, 58), (PlayerPrefs.GetInt("minutes"), PlayerPrefs.GetInt("seconds")));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void EndingShowsEndAndLoadsIntro()
    {
        Scenes.Open("BaseLevel");
        Engine.Run(0.1f);
        Find<ShowOverdrive>().Show();
        Assert.Equal("The End", Named("End(Clone)").GetComponent<Text>().text);
        Assert.Equal("BaseLevel", Application.loadedLevelName);
        // Show leaves the level unchanged; Intro loads only after the next frame runs.
        Engine.Frame();
        Assert.Equal("Intro", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void HpBarFollowsHpAndShieldFollowsResistance()
    {
        PlayerPrefs.SetFloat("PlayerHP", 14);
        Scenes.Open("GameLevel");
        Engine.Run(0.1f);
        var bar = Named("HpBar").GetComponent<Slider>();
        // A saved HP of 14 sets both the maximum and the value of the bar. Lowering Player.HP to 9
        // moves only the value, and only after a frame.
        Assert.Equal((14f, 14f), (bar.maxValue, bar.value));
        Player.HP = 9;
        Engine.Frame();
        Assert.Equal((14f, 9f), (bar.maxValue, bar.value));

        var shield = Find<AlphaColorShield>();
        float Alpha() => shield.GetComponent<SpriteRenderer>().color.a;
        // In each checked case the shield's alpha equals the slider over 100: 0.9 at 90 and 0.8 at
        // 80. The child shield shows at 90 and is hidden again at 80.
        Assert.Equal(0.1f, Alpha(), 3);
        Assert.False(shield.childShield.activeSelf);
        var slider = Named("SliderMechanic").GetComponent<Slider>();
        slider.value = 90;
        Engine.Frame();
        Assert.Equal(0.9f, Alpha(), 3);
        Assert.True(shield.childShield.activeSelf);
        slider.value = 80;
        Engine.Frame();
        Assert.Equal(0.8f, Alpha(), 3);
        Assert.False(shield.childShield.activeSelf);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AbilityGearSlowsTimeAndPauseStopsAndLeaves()
    {
        Scenes.Open("GameLevel");
        Engine.Run(0.1f);
        var gear = Find<AbilityGear>();
        var anim = gear.AbilityGearObj.GetComponent<Animator>();
        gear.PopOut();
        // PopOut slows time to a tenth and sets both the static GearOpened flag and the PopOut
        // animator bool; PopIn undoes all three.
        Assert.Equal(0.1f, Time.timeScale);
        Assert.True(PlayerShooting.GearOpened && anim.GetBool("PopOut"));
        gear.PopIn();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(PlayerShooting.GearOpened || anim.GetBool("PopOut"));

        var pause = Find<PauseScript>();
        pause.StopTime();
        Assert.Equal(0f, Time.timeScale);
        pause.UnStopTime();
        Assert.Equal(1f, Time.timeScale);
        pause.StopTime();
        // Leaving for the menu while paused must restore a time scale of 1, and the switch to
        // BaseLevel shows after one frame.
        pause.LoadMainMenu();
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("BaseLevel", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void BeaconCountsDownSetsCheckpointAndDrifts()
    {
        PlayerPrefs.SetInt("BeaconAmount", 1);
        Scenes.Open("GameLevel");
        Engine.Run(0.1f);
        var put = Find<PutBeacon>();
        // The one saved beacon is spent here, so the second call later finds none and makes no
        // second Beacon(Clone).
        put.PutBeaconNow();
        Assert.Equal(0, MainGameManager.BeaconAmount);
        var timer = Named("BeaconTimer");
        Assert.Equal("100", Text("BeaconTimer"));
        Engine.Run(0.15f);
        Assert.Equal("99", Text("BeaconTimer"));
        RowCreator.WaveCounter = 4;
        // WaveCounter is set to 4 before the countdown ends. Checkpoint still reads 1 about 9.65
        // seconds after placing and 4 one second later, so it is written with the wave that is
        // current when the timer runs out.
        Engine.Run(9.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("Checkpoint"));
        Engine.Run(1);
        Assert.Equal(4, PlayerPrefs.GetInt("Checkpoint"));
        var beacon = Named("Beacon(Clone)").transform;
        Assert.False(timer.activeSelf);
        // After the countdown the timer is hidden, and the beacon, at y 0 just after, drifts below
        // 0 within 0.6 seconds.
        Engine.Run(0.1f);
        Assert.Equal(0f, beacon.position.y);
        Engine.Run(0.6f);
        Assert.True(beacon.position.y < 0);

        put.PutBeaconNow();
        Engine.Run(0.2f);
        Assert.Equal(0, MainGameManager.BeaconAmount);
        Assert.Single(All<Transform>(), t => t.name == "Beacon(Clone)");
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void SoundtrackPlaysOneTrack()
    {
        Scenes.Open("GameLevel");
        // No time is run, so the single playing AudioSource must start while the scene opens.
        Assert.Single(Named("Soundtrack").GetComponents<AudioSource>(), a => a.isPlaying);
        Assert.Empty(Engine.errors);
    }
}
