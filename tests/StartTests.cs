/*
 * Tests open a scene, advance the engine clock with Engine.Run and then check which level is
 * loaded or which text is shown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void IntroClickLoadsBaseLevelOnlyWhileMainBossIsZero()
    {
        Scenes.Open("Intro");
        Engine.Run(1);
        Input.click = true;
        Engine.Run(0.1f);
        Assert.Equal("BaseLevel", Application.loadedLevelName);

        // With MainBoss at 1, Intro shows "Outro"; after a click and 24 seconds Intro is loaded
        // again, and 1.1 seconds later BaseLevel loads.
        PlayerPrefs.SetInt("MainBoss", 1);
        Scenes.Open("Intro");
        Engine.Run(0.1f);
        Assert.Equal("Outro", Find<Text>().text);
        Input.click = true;
        Engine.Run(24);
        Assert.Equal("Intro", Application.loadedLevelName);
        Engine.Run(1.1f);
        Assert.Equal("BaseLevel", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingSceneLoadsGameLevelAfterOneSecond()
    {
        Scenes.Open("Loading");
        // Checking at 0.9 and then 1.1 seconds brackets the one-second load from both sides.
        Engine.Run(0.9f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("GameLevel", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
    }
}
