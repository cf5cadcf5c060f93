/*
 * Tests for the terminal-style interactions of a level: door hacking, mission mini-games, bomb
 * defusal, the elevator, mission-end places and final destinations. Each test builds a fresh level
 * scene through the World base, which resets the engine, PlayerPrefs and GameConstants flags. The
 * test then walks the player into a named trigger object, presses a TPS button handler, advances
 * simulated time with Engine.Run and checks which objects and panels are active. The paired
 * Engine.Run calls bracket each timed step, so a change in a duration makes the assertion on one
 * side fail.
 */
using UnityEngine;
using Xunit;

public class TerminalTests : World
{
    [Fact]
    public void HackedDoorTurnsSeventyDegreesOpen()
    {
        var level = Level();
        level.Walk("doorhacking");
        Assert.True(level.Tps.hackDoorButton.activeSelf);
        level.Tps.HackingScurityDoor();
        Assert.True(level.Tps.securityDoorHacking_UI.activeSelf);
        Assert.False(level.Tps.tps_UI.activeSelf);
        // The hacking panel must still be up at 2.9 s and gone by 3.1 s, so the hack lasts about
        // three seconds.
        Engine.Run(2.9f);
        Assert.True(level.Tps.securityDoorHacking_UI.activeSelf);
        Engine.Run(0.2f);
        Assert.False(level.Tps.securityDoorHacking_UI.activeSelf);
        Assert.False(level.Tps.hackDoorButton.activeSelf);
        Assert.False(level["doorhacking"].GetComponent<BoxCollider>().enabled);
        Assert.False(level["doorhacking.Child1"].activeSelf);
        Engine.Run(5.1f);
        // Unity reports eulerAngles in the 0 to 360 range, so a door turned 70 degrees the
        // negative way reads as 290.
        Near(290, level["doorhacking.Child0"].transform.eulerAngles.y);
    }

    // Security hacking, data transfer, camera disabling and file stealing each end the mission.
    [Theory]
    [InlineData("securityhacking", "securityHacking_Button", "securityHacking_UI", "SecurityHacking_Button_OnClick")]
    [InlineData("datatransfering", "dataTransfer_Button", "dataTransfer_UI", "DataTransfer_Button_OnClick")]
    [InlineData("cameradisable", "cameraDisable_Button", "cameraDisable_UI", "CameraDisabling_Button_OnClick")]
    [InlineData("filesteal", "fileSteal_Button", "fileStealing_UI", "FileStealing_Button_OnClick")]
    public void TerminalMiniGameMakesTheMissionSuccessful(string place, string button, string panel, string click)
    {
        var level = Level();
        level.Walk(place);
        // The fields and handlers are looked up by name, so a renamed member makes GetField or
        // GetMethod return null and the test throws instead of failing to compile.
        Assert.True(((GameObject)typeof(TPS).GetField(button).GetValue(level.Tps)).activeSelf);
        typeof(TPS).GetMethod(click).Invoke(level.Tps, null);
        var panelObject = (GameObject)typeof(TPS).GetField(panel).GetValue(level.Tps);
        Assert.True(panelObject.activeSelf);
        Engine.Run(3.1f);
        Assert.False(panelObject.activeSelf);
        Assert.True(GameConstants.isLevelComplete && GameConstants.isGameOver);
        Assert.False(level[place].activeSelf);
        Assert.True(level.Tps.tps_UI.activeSelf);
        // The mission-complete panel must appear between 4.5 s and 4.6 s after the click, counting
        // the earlier 3.1 s.
        Engine.Run(1.4f);
        Assert.False(level.GameOver.missionComplete_UI.activeSelf);
        Engine.Run(0.1f);
        Assert.True(level.GameOver.missionComplete_UI.activeSelf);
        // World clears PlayerPrefs, so this value comes only from finishing level 1.
        Assert.Equal(2, PlayerPrefs.GetInt("unlocklevel"));
    }

    /// <summary>
    /// Shared by the level five and level ten tests. Level five calls it twice on one scene, and
    /// each call walks to the place named "bombdiffusion" again.
    /// </summary>
    static void Defuse(LevelScene level)
    {
        level.Walk("bombdiffusion");
        Assert.True(level.Tps.bombDeffused_Button.activeSelf);
        level.Tps.BombDiffusion_Button_OnClick();
        Assert.True(level.Tps.bombDeffused_UI.activeSelf);
        Engine.Run(3.1f);
        Assert.False(level.Tps.bombDeffused_UI.activeSelf);
        Assert.True(level["BombGreenSprite"].activeSelf);
    }

    [Fact]
    public void EachBombOnLevelFiveMovesTheTargetAndPartsOn()
    {
        var level = Level(5);
        Defuse(level);
        Assert.Same(level["Target5.2"], level.Tps.playerTargetDestination);
        Assert.False(level["Part5.1"].activeSelf);
        Assert.True(level["Part5.2"].activeSelf);
        Defuse(level);
        Assert.Same(level["Target5.3"], level.Tps.playerTargetDestination);
        Assert.True(level["Part5.3"].activeSelf);
    }

    [Fact]
    public void BombOnLevelTenMovesToTargetOne()
    {
        var level = Level(10);
        Defuse(level);
        Assert.Same(level["Target10.1"], level.Tps.playerTargetDestination);
        Assert.False(level["Part10.0"].activeSelf);
        Assert.True(level["Part10.1"].activeSelf);
    }

    [Fact]
    public void ElevatorFadesMovesThePlayerAndFadesBack()
    {
        var level = Level();
        var black = level.Tps.elevatorWorking_Script.elevatorBlack_Image;
        Assert.False(black.gameObject.activeSelf);
        level.Walk("elevator");
        Assert.False(level["elevator"].activeSelf);
        // The black image only turns on one frame after the trigger.
        Engine.Step();
        Assert.True(black.gameObject.activeSelf);
        Engine.Run(0.6f);
        Assert.True(black.color.a >= 0.99f);
        // The move happens once the fade is fully opaque, at about 0.6 s.
        Assert.Equal(110, level.Tps.transform.position.x);
        Engine.Run(1);
        Assert.Equal(-20, level.Tps.transform.position.z);
        Near(180, level.Tps.transform.eulerAngles.y);
        // Fade-in, move and fade-out take about 2.4 s in total.
        Engine.Run(0.8f);
        Assert.False(black.gameObject.activeSelf);
    }

    [Theory]
    [InlineData("elevator2")]
    [InlineData("complete")]
    [InlineData("prison")]
    public void MissionEndPlaceMakesTheMissionSuccessful(string place)
    {
        var level = Level();
        level.Walk(place);
        Assert.False(level[place].activeSelf);
        // The panel shows within 1.5 s for each of the three places.
        Engine.Run(1.5f);
        Assert.True(level.GameOver.missionComplete_UI.activeSelf);
    }

    [Fact]
    public void FinalDestinationCompletesTheLevel()
    {
        var level = Level();
        // Index 0 of finalDestinations is the "FinalDestination1" object. It must be active before
        // the walk can reach it.
        level.Tps.finalDestinations[0].SetActive(true);
        level.Walk("FinalDestination1");
        Assert.False(level.Tps.gameObject.activeSelf);
        Assert.True(GameConstants.isLevelComplete);
        Assert.True(level.GameOver.missionComplete_UI.activeSelf);
        Assert.True(level["DestinationStay1"].activeSelf);
        var camera = level["FinalCamera1"].transform;
        // After 5 s the camera is near x = 4, and 2.5 s later it is near x = 2.
        Engine.Run(5);
        Near(4, camera.position.x, 0.1f);
        Engine.Run(2.5f);
        Near(2, camera.position.x, 0.1f);
    }
}
