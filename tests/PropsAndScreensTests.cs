/*
 * Tests of scene props and end-of-mission screens, run over many engine frames. The props are the
 * arrow's texture swap, the globe's scrolling texture, the flickering bulb, the elevator and the
 * moving platform. The end-of-mission tests cover the failure delay, level unlocking and its
 * limits, and the Timer component's toggle rules.
 */
using UnityEngine;
using Xunit;

public class PropsAndScreensTests : World
{
    [Fact]
    public void ArrowGlobeAndLightAnimate()
    {
        var level = Level();
        var arrow = level["ArrowProp"].GetComponent<ArrowAnimation>();
        Assert.Same(arrow.Arrow2_Texture, arrow.Arrow_Material.mainTexture);
        // The arrow's texture swaps every half second, starting on Arrow2.
        Engine.Run(0.5f);
        Assert.Same(arrow.Arrow1_Texture, arrow.Arrow_Material.mainTexture);
        Engine.Run(0.5f);
        Assert.Same(arrow.Arrow2_Texture, arrow.Arrow_Material.mainTexture);
        var materials = level["DestinationGlobe"].GetComponent<DestinationPointRotaion>().destinationPoint_Materials;
        // The globe's texture offset scrolls at 0.2 per second of Time.time.
        Near(0.2f * Time.time, materials[2].mainTextureOffset.x, 0.001f);
        var bulb = level["FlickeringBulb"];
        var blinks = 0;
        for (var i = 0; i < 250; i++)
        {
            var wasOn = bulb.activeSelf;
            Engine.Step();
            if (wasOn && !bulb.activeSelf) blinks++;
        }
        // Over 250 frames the bulb goes from on to off between 3 and 9 times.
        Assert.InRange(blinks, 3, 9);
    }

    [Fact]
    public void ElevatorAndPlatformMoveBetweenTheirPoints()
    {
        var level = Level();
        var lift = level["MovingElevator"].transform;
        var platform = level["MovingPlatform"].transform;
        // The running minimum and maximum start beyond the asserted ranges, so the extremes
        // reached in 100 frames decide the result.
        float lowest = 0, highest = -10, nearest = 0, farthest = -200;
        for (var i = 0; i < 100; i++)
        {
            Engine.Step();
            lowest = Mathf.Min(lowest, lift.position.y);
            highest = Mathf.Max(highest, lift.position.y);
            nearest = Mathf.Min(nearest, platform.position.z);
            farthest = Mathf.Max(farthest, platform.position.z);
            // The platform moves along a diagonal where x = 20 - (z + 100): at z -100 it is at x
            // 20, and at z -95 it is at x 15.
            Near(20 - (platform.position.z + 100), platform.position.x, 0.01f);
        }
        Assert.InRange(lowest, -6.3f, -5);
        Assert.InRange(highest, 0, 1.3f);
        Assert.InRange(nearest, -106.3f, -105);
        Assert.InRange(farthest, -95, -93.7f);
    }

    [Fact]
    public void MissionFailedShowsItsPanelAfterTheDelay()
    {
        var level = Level();
        // MissionFailed ends the game at once but shows the panel only after its delay, between
        // 0.48 and 0.5 s.
        level.GameOver.MissionFailed(0.5f);
        Assert.True(GameConstants.isGameOver);
        Engine.Run(0.48f);
        Assert.False(level.GameOver.missionFailed_UI.activeSelf);
        Engine.Run(0.02f);
        Assert.True(level.GameOver.missionFailed_UI.activeSelf);
    }

    [Fact]
    public void MissionSuccessfulUnlocksTheNextLevelThatTheMenuShows()
    {
        var level = Level(2);
        level.GameOver.MissionSuccessful();
        Assert.True(level.GameOver.missionComplete_UI.activeSelf);
        // Completing level 2 unlocks level 3. A fresh menu then shows level three's objective
        // text.
        Assert.Equal(3, PlayerPrefs.GetInt("unlocklevel"));
        Engine.Reset();
        var menu = new MenuScene().Menu;
        Engine.Step();
        Assert.Equal("Clear Meeting Room", menu.mainMenuObjective_Text.text);
    }

    [Fact]
    public void UnlockedLevelNeverGoesBackOrPastTen()
    {
        PlayerPrefs.SetInt("unlocklevel", 5);
        // Finishing level 2 with level 5 already unlocked keeps 5, and finishing level 10 stops at
        // 10 instead of 11.
        Level(2).GameOver.MissionSuccessful();
        Assert.Equal(5, PlayerPrefs.GetInt("unlocklevel"));
        Engine.Reset();
        Level(10).GameOver.MissionSuccessful();
        Assert.Equal(10, PlayerPrefs.GetInt("unlocklevel"));
    }

    [Fact]
    public void TimerTogglesOncePerPeriodKeepsItsCountOnStartAndClearsOnStop()
    {
        var timer = new GameObject("Timer").AddComponent<Timer>();
        timer.SetTimeDuration(0.5f);
        timer.StartTimer();
        Engine.Run(0.3f);
        // Starting a running timer again does not restart it: it still fires at 0.5 s from the
        // first start.
        timer.StartTimer();
        Engine.Run(0.2f);
        Assert.True(timer.Toggle());
        // Toggle is true once per elapsed period and false when read again.
        Assert.False(timer.Toggle());
        Engine.Run(0.3f);
        // Stop clears the count, so after a restart the next toggle comes a full 0.5 s later.
        timer.Stop();
        timer.StartTimer();
        Engine.Run(0.3f);
        Assert.False(timer.Toggle());
        Engine.Run(0.2f);
        Assert.True(timer.Toggle());
    }
}
