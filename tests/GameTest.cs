using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh: empty saved prefs, a fixed seed, the game's statics as at start.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.path = Path.GetTempFileName();
        PlayerPrefs.Reload();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        RowCreator.WaveCounter = 1;
        PlayerShooting.GearOpened = false;
        TimerScript.seconds = 59;
        TimerScript.minutes = 29;
        Social.scores.Clear();
        Social.progress.Clear();
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    /// <summary>The first active component of that type in the scene.</summary>
    protected static T Find<T>() => UnityEngine.Object.FindObjectsOfType<T>().First();
    protected static T[] All<T>() => UnityEngine.Object.FindObjectsOfType<T>();
    protected static GameObject Named(string name) => All<Transform>().First(t => t.name == name).gameObject;
    protected static PlayerPrefers Player => Find<PlayerPrefers>();
    protected static int Count(string name) => All<Transform>().Count(t => t.name == name);

    /// <summary>Runs frames until the condition holds or the simulated seconds are over.</summary>
    protected static bool Until(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !condition(); i++) Engine.Frame();
        return condition();
    }

    /// <summary>Moves an object onto the player, so their triggers meet in the next physics step.</summary>
    protected static void Touch(GameObject go) => go.transform.position = Player.transform.position;
}
