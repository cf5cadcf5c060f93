/*
 * Tests of the player controllers. They cover kill counting against a level's total, and switching
 * between third and first person along with the camera, weapons, interface and post-processing
 * that move across. They also cover crouching, the action button at obstacles, and picking the
 * starting weapon and its damage. The last tests cover the crosshair and the loss of health from
 * hits. The Kill helper aims the first-person camera at an enemy's body and fires once, so callers
 * must switch to first person first.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : World
{
    static void Kill(LevelScene level, Enemy enemy)
    {
        level.Fps.fpsCamera.transform.LookAt(enemy.bodyCollider.transform);
        level.Fps.playerWeapon.weaponOrder[1].GetComponent<WeaponBehavior>().Fire();
    }

    [Fact]
    public void KillsShowTheFinalDestinationWhenTheLevelTotalIsReached()
    {
        var level = Level(3);
        level.Tps.SwitchToFPS();
        Kill(level, level.ShootEnemy);
        Assert.Equal(1, level.Tps.killCount);
        // Level three needs two kills: finalDestinations[2] only shows once the second one is
        // counted.
        Assert.False(level.Tps.finalDestinations[2].activeSelf);
        Kill(level, level.AlertEnemy);
        Assert.Equal(2, level.Tps.killCount);
        Assert.True(level.Tps.finalDestinations[2].activeSelf);
    }

    [Fact]
    public void SetKillsMakesTheMissionSuccessfulAtTheLevelsTotals()
    {
        var level = Level(3);
        level.Tps.SwitchToFPS();
        // One SetKills call is not enough on level three, but a second one brings up the complete
        // panel within 1.5 s.
        level.Fps.SetKills();
        Engine.Run(1.5f);
        Assert.False(level.GameOver.missionComplete_UI.activeSelf);
        level.Fps.SetKills();
        Engine.Run(1.5f);
        Assert.True(level.GameOver.missionComplete_UI.activeSelf);
    }

    [Fact]
    public void SwitchingViewsMovesTheRigWeaponsInterfaceAndPostProcessing()
    {
        var level = Level();
        var tps = level.Tps;
        // Post-processing is turned off on the third-person camera so that the test can check the
        // first-person camera copies that state.
        tps.tpsCamera.GetComponent<PostprocessStarter>().enabled = false;
        tps.weaponSelectionScript.SelectWeapon("mp5");
        // Selecting mp5 sets weaponIndex 1, and first person then shows weaponOrder[2] rather than
        // weaponOrder[1].
        Assert.Equal(1, GameConstants.weaponIndex);
        tps.transform.eulerAngles = new Vector3(0, 45, 0);
        tps.SwitchToFPS();
        Engine.Step();
        // The first-person rig is placed at y 0.5 with its camera at y 1.3, and it takes the
        // player's yaw of 45.
        Assert.Equal(0.5f, tps.fps_Player.transform.position.y);
        Assert.Equal(new Vector3(0, 1.3f, 0).ToString(), tps.fps_Player_camera.transform.position.ToString());
        Assert.Equal(45, tps.fps_Player_camera.transform.eulerAngles.y, 3);
        Assert.True(tps.fps_UI.activeSelf && !tps.tps_UI.activeSelf && !tps.tps_Player.activeSelf);
        Assert.True(level.Fps.playerWeapon.weaponOrder[2].activeSelf);
        Assert.False(level.Fps.playerWeapon.weaponOrder[1].activeSelf);
        Assert.False(level.Fps.fpsCamera.GetComponent<PostprocessStarter>().enabled);
        Assert.True(tps.crouch_Button.activeSelf);
        Assert.True(tps.weaponSelectionScript.changeFTPS && tps.buttonHint_Script.changeFTPS);

        level.Fps.fpsCamera.GetComponent<PostprocessStarter>().enabled = true;
        // The camera is pitched by 20 degrees before switching back. The third-person player then
        // takes only the yaw of 45 and drops the pitch.
        tps.fps_Player_camera.transform.eulerAngles += new Vector3(20, 0, 0);
        level.Fps.SwitchToTPS();
        Assert.Equal(new Vector3(0, 45, 0).ToString(), tps.tps_Player.transform.eulerAngles.ToString());
        Assert.True(tps.tps_Player.activeSelf && tps.tps_UI.activeSelf && !tps.fps_UI.activeSelf && !level.Fps.fps_Player.activeSelf);
        // Post-processing on the third-person camera follows the enabled state of the first-person
        // camera. The selected mp5 model shows in place of the m1911.
        Assert.True(tps.tpsCamera.GetComponent<PostprocessStarter>().enabled);
        Assert.True(level["mp5"].activeSelf && !level["m1911"].activeSelf);
        Assert.False(tps.weaponSelectionScript.changeFTPS || tps.buttonHint_Script.changeFTPS);
        // Switching a second time still activates the first-person player.
        tps.SwitchToFPS();
        Assert.True(level.Fps.fps_Player.activeInHierarchy);
    }

    [Fact]
    public void CrouchAndStandButtonsSwapAfterAFifthOfASecond()
    {
        var tps = Level().Tps;
        tps.CrouchButton_OnClick();
        // Crouch swaps the buttons between 0.18 and 0.2 s after the click, and Stand swaps them
        // back within 0.2 s.
        Engine.Run(0.18f);
        Assert.True(tps.crouch_Button.activeSelf);
        Engine.Run(0.02f);
        Assert.False(tps.crouch_Button.activeSelf);
        Assert.True(tps.stand_Button.activeSelf);
        tps.StandButton_OnClick();
        Engine.Run(0.2f);
        Assert.True(tps.crouch_Button.activeSelf);
        Assert.False(tps.stand_Button.activeSelf);
    }

    [Theory]
    [InlineData("JumpOver")]
    [InlineData("ClimbUp")]
    [InlineData("StepUp")]
    [InlineData("EnterLadderBottom")]
    [InlineData("EnterLadderTop")]
    public void ActionButtonShowsAtAnObstacleAndHidesOnLeaving(string place)
    {
        var level = Level();
        level.Walk(place);
        Assert.True(level.Tps.action_Button.activeSelf);
        // Moving back to the origin for one frame hides the button again.
        level.Tps.transform.position = Vector3.zero;
        Engine.Step();
        Assert.False(level.Tps.action_Button.activeSelf);
    }

    [Fact]
    public void WeaponNamePicksTheFirstWeaponAndItsStoredDamage()
    {
        // The weapon name MP5 makes weaponOrder[2] the first weapon and applies the damage stored
        // under damage2.
        GameConstants.weaponName = "MP5";
        PlayerPrefs.SetInt("damage2", 35);
        var level = Level();
        level.Tps.SwitchToFPS();
        Assert.Equal(2, level.Fps.playerWeapon.firstWeapon);
        Assert.Equal(35, level.Fps.playerWeapon.weaponOrder[2].GetComponent<WeaponBehavior>().damage);
        Engine.Reset();
        GameConstants.weaponName = "Knife";
        level = Level();
        // For the knife name, a firstWeapon set before switching views is kept.
        level.Fps.playerWeapon.firstWeapon = 3;
        level.Tps.SwitchToFPS();
        Assert.Equal(3, level.Fps.playerWeapon.firstWeapon);
    }

    [Fact]
    public void CrosshairIsRedOverAnEnemyAndHiddenWhileZoomed()
    {
        var level = Level();
        level.Tps.SwitchToFPS();
        Engine.Step();
        Assert.Same(level.Fps.whiteCrossheir, level.Fps.crossheir.sprite);
        level.Fps.fpsCamera.transform.LookAt(level.ShootEnemy.headCollider.transform);
        Engine.Step();
        // Aiming at the head collider turns the crosshair red. Zooming hides it and unzooming
        // shows it again.
        Assert.Same(level.Fps.redCrossheir, level.Fps.crossheir.sprite);
        level.Fps.fpsPlayer.zoomed = true;
        Engine.Step();
        Assert.False(level.Fps.crossheir.gameObject.activeSelf);
        level.Fps.fpsPlayer.zoomed = false;
        Engine.Step();
        Assert.True(level.Fps.crossheir.gameObject.activeSelf);
    }

    [Fact]
    public void PlayerHitsTakeHealthAndTheLastOneFailsTheMission()
    {
        var level = Level();
        var gamePlay = GameObject.Find("GamePlayScript").GetComponent<GamePlayScript>();
        // Health starts at 3, and each hit takes 1 and shows the blood overlay. The third hit ends
        // the game with isPlayerKilled set, and the failure panel follows within 0.1 s.
        gamePlay.SetDamage();
        Assert.Equal(2, level.Fps.currentHealth);
        Assert.True(level.Fps.bloodDemage_Sprite.gameObject.activeSelf);
        gamePlay.SetDamage();
        Assert.False(GameConstants.isGameOver);
        gamePlay.SetDamage();
        Assert.True(GameConstants.isGameOver && GameConstants.isPlayerKilled);
        Engine.Run(0.1f);
        Assert.True(level.GameOver.missionFailed_UI.activeSelf);
    }
}
