/*
 * Tests of level objectives and interaction points. They cover the start-up state of the
 * third-person controller, the target arrow and distance text, and the visibility meter with its
 * warning sound. They also cover the security card that reveals a passcode, the keypad door, and
 * the lock-picking door. Each objective advances playerTargetDestination to the next TargetN.M
 * object and swaps the active PartN.M objects. On some levels an objective jumps ahead to a later
 * target. The AtKeypad and AtLock helpers walk to the door and open its interface, asserting each
 * screen on the way, so that tests start at the puzzle.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : World
{
    [Fact]
    public void LevelStartHidesTheInteractionsAndPointsAtTheFirstTarget()
    {
        var level = Level();
        var tps = level.Tps;
        // Every interaction button and panel, along with the passcode bar, must start hidden. The
        // object's name is passed as the failure message.
        foreach (var hidden in new[] { tps.action_Button, tps.door_Button, tps.hackDoorButton, tps.securityDoorHacking_UI, tps.securityHacking_Button,
            tps.securityHacking_UI, tps.dataTransfer_Button, tps.dataTransfer_UI, tps.cameraDisable_Button, tps.cameraDisable_UI, tps.fileSteal_Button,
            tps.fileStealing_UI, tps.passCode_Button, tps.securityPassCode_UI, tps.bombDeffused_Button, tps.bombDeffused_UI, tps.passCodeBar })
            Assert.False(hidden.activeSelf, hidden.name);
        Assert.Same(level["Target1.0"], tps.playerTargetDestination);
        // The first-person and third-person players share their x position at start.
        Assert.Equal(tps.tps_Player.transform.position.x, tps.fps_Player.transform.position.x);
        Engine.Reset();
        // A second level is loaded after a reset to show that the first target depends on the
        // level number: level seven starts at Target7.0.
        level = Level(7);
        Assert.Same(level["Target7.0"], level.Tps.playerTargetDestination);
    }

    [Fact]
    public void ArrowTurnsTowardTheTargetAndShowsItsDistance()
    {
        var level = Level();
        var tps = level.Tps;
        // At the start the first target reads 24m and the arrow's z angle lies between 340 and
        // 350. Moving the player to x 10 swings the angle to between 10 and 20.
        Assert.Equal("24m", tps.distance_Text.text);
        Assert.InRange(tps.targetPointing_Arrow.localEulerAngles.z, 340, 350);
        tps.transform.position = new Vector3(10, 0, 0);
        Engine.Step();
        Assert.InRange(tps.targetPointing_Arrow.localEulerAngles.z, 10, 20);
        Assert.True(tps.distance_Text.gameObject.activeSelf);
        // Next to the target, the distance reads 1m and the text and its frame image are hidden
        // instead of showing.
        tps.transform.position = level["Target1.0"].transform.position - new Vector3(0, 2, -2.5f);
        Engine.Step();
        Assert.Equal("1m", tps.distance_Text.text);
        Assert.False(tps.distance_Text.gameObject.activeSelf);
        Assert.False(tps.distance_Text.transform.parent.GetComponent<UnityEngine.UI.Image>().enabled);
    }

    [Fact]
    public void VisibilityMeterFillsInsideAZoneAndDrainsOutside()
    {
        var level = Level();
        var bar = level.Tps.whiteProgressBar_Image;
        level.Walk("visibilty");
        Engine.Run(1);
        // Inside the zone the bar fills at 0.15 per second, so after 1 s it reads 0.15 and the
        // text reads 14 or 15.
        Near(0.15f, bar.fillAmount, 0.01f);
        Assert.InRange(int.Parse(level.Tps.visibilityText.text), 14, 15);
        level.Tps.transform.position = Vector3.zero;
        Engine.Run(0.5f);
        // Outside, the bar drains at 0.2 per second: 0.15 falls to 0.05 in 0.5 s, and after
        // another 0.5 s it stops at 0 rather than going negative.
        Near(0.05f, bar.fillAmount, 0.01f);
        Engine.Run(0.5f);
        Assert.Equal(0, bar.fillAmount);
        Assert.Equal("0", level.Tps.visibilityText.text);
    }

    [Fact]
    public void VisibilityMeterTurnsRedAboveSixtyAndFailsWhenFull()
    {
        var level = Level();
        var bar = level.Tps.whiteProgressBar_Image;
        level.Walk("visibilty");
        // This value is one frame's fill below 0.6, so the first step lands exactly on 0.6 and
        // stays green. Only the next step goes past 0.6 and turns red, which shows the threshold
        // is strictly above sixty.
        bar.fillAmount = 0.6f - 0.15f * Engine.FrameTime;
        Engine.Step();
        Assert.Same(level.Tps.greenBgBar_Sprite, level.Tps.visibilityBg_Image.sprite);
        Engine.Step();
        Assert.Same(level.Tps.redBgBar_Sprite, level.Tps.visibilityBg_Image.sprite);
        // From 0.999 one frame passes 1. This ends the game as seen and resets the bar to 0, while
        // the failure panel appears only within the next 0.3 s.
        bar.fillAmount = 0.999f;
        Engine.Step();
        Assert.True(GameConstants.isGameOver);
        Assert.True(GameConstants.isPlayerVisible);
        Assert.Equal(0, bar.fillAmount);
        Assert.False(level.GameOver.missionFailed_UI.activeSelf);
        Engine.Run(0.3f);
        Assert.True(level.GameOver.missionFailed_UI.activeSelf);
    }

    [Fact]
    public void StayInvisibleSoundPlaysAtMostOncePerCooldown()
    {
        var level = Level();
        var sound = level.Tps.stayInvisible_Clip;
        level.Walk("visibilty");
        Assert.True(sound.isPlaying);
        // The sound is marked stopped by hand, so that a second play would show up in the asserts.
        sound.isPlaying = false;
        // Walking away and back inside the cooldown does not replay the sound. The same round trip
        // after 1.5 s does.
        level.Walk("securityhacking");
        level.Walk("visibilty");
        Assert.False(sound.isPlaying);
        Engine.Run(1.5f);
        level.Walk("securityhacking");
        level.Walk("visibilty");
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void SecurityCardShowsThePasscodeAndIsGone()
    {
        var level = Level();
        level.Walk("securitycard");
        // The card fills the passcode bar's digit texts in order. It plays the pickup sound, moves
        // the target to Target1.1, swaps Part1.0 for Part1.1 and removes the card object.
        Assert.Equal("3940", string.Concat(level.Tps.passCodeBar_Text.Select(t => t.text)));
        Assert.True(level.Tps.passCodeBar.activeSelf);
        Assert.True(level.Tps.cardCollect_Sound.isPlaying);
        Assert.Same(level["Target1.1"], level.Tps.playerTargetDestination);
        Assert.False(level["Part1.0"].activeSelf);
        Assert.True(level["Part1.1"].activeSelf);
        Assert.Null(GameObject.Find("securitycard"));
    }

    [Fact]
    public void SecurityCardOnLevelNineMovesToTargetTwoAndOnLevelTwoDoesNothing()
    {
        var level = Level(9);
        level.Walk("securitycard");
        // Level nine shows its own code and skips straight to Target9.2.
        Assert.Equal("2378", string.Concat(level.Tps.passCodeBar_Text.Select(t => t.text)));
        Assert.Same(level["Target9.2"], level.Tps.playerTargetDestination);
        Engine.Reset();
        level = Level(2);
        // On level two the card triggers nothing: the bar stays hidden and the card object
        // remains.
        level.Walk("securitycard");
        Assert.False(level.Tps.passCodeBar.activeSelf);
        Assert.NotNull(GameObject.Find("securitycard"));
    }

    static void Enter(LevelScene level, string code)
    {
        // Each character is turned into a key number by subtracting '0', so '3' presses key 3. Any
        // character that is not a digit would give some other integer.
        foreach (var digit in code) level.Tps.passCodeDoor_Script.NumberPressed_Button_OnClick(digit - '0');
    }

    static LevelScene AtKeypad(int levelNo)
    {
        var level = Level(levelNo);
        level.Walk("cardcode");
        Assert.True(level.Tps.passCode_Button.activeSelf);
        // The keypad interface is asserted only after one engine step.
        level.Tps.PassCodeDoor_Button_OnClick();
        Engine.Step();
        Assert.True(level.Tps.securityPassCode_UI.activeSelf);
        return level;
    }

    [Fact]
    public void PasscodeDoorOpensWithTheLevelsCode()
    {
        var level = AtKeypad(1);
        Enter(level, "3940");
        // The door sound starts on the fourth correct digit. The keypad interface stays open until
        // between 1.4 and 1.5 s.
        Assert.True(level.Tps.passCodeDoor_Script.DoorOpenSound.isPlaying);
        Engine.Run(1.4f);
        Assert.True(level.Tps.securityPassCode_UI.activeSelf);
        Engine.Run(0.1f);
        Assert.False(level.Tps.securityPassCode_UI.activeSelf);
        // After the close, the door's collider is disabled, its first child is hidden and the
        // target moves to Target1.2.
        Assert.False(level["cardcode"].GetComponent<BoxCollider>().enabled);
        Assert.False(level["cardcode.Child0"].activeSelf);
        Assert.Same(level["Target1.2"], level.Tps.playerTargetDestination);
        Engine.Run(5.1f);
        // By 6.6 s in total, the door's second child has turned to a y angle of 270.
        Near(270, level["cardcode.Child1"].transform.eulerAngles.y);
    }

    [Fact]
    public void WrongCodeShowsTheDialogueAndOkAndBackClearTheEntry()
    {
        var level = AtKeypad(1);
        var keypad = level.Tps.passCodeDoor_Script;
        Enter(level, "1234");
        Assert.True(keypad.wrongDialog.activeSelf);
        // A wrong code brings up the wrong dialog and blanks every digit to a single space.
        Assert.All(keypad.pressedNumber_Text, t => Assert.Equal(" ", t.text));
        keypad.OkButton_OnClick();
        Assert.False(keypad.wrongDialog.activeSelf);
        Enter(level, "39");
        // The back button closes the keypad and also clears a partial entry.
        level.Tps.PassCode_Back_Button_OnClick();
        Assert.False(level.Tps.securityPassCode_UI.activeSelf);
        Assert.Equal(" ", keypad.pressedNumber_Text[0].text);
        level.Tps.PassCodeDoor_Button_OnClick();
        Enter(level, "39");
        // OK after a partial entry lets the full code be entered afresh and still open the door.
        keypad.OkButton_OnClick();
        Enter(level, "3940");
        Engine.Run(1.5f);
        Assert.False(level["cardcode"].GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void PasscodeOnLevelSixSwapsTheParts()
    {
        var level = AtKeypad(6);
        // Level six's code moves the target to Target6.2 and swaps Part6.1 for Part6.2.
        Enter(level, "2501");
        Engine.Run(1.5f);
        Assert.Same(level["Target6.2"], level.Tps.playerTargetDestination);
        Assert.False(level["Part6.1"].activeSelf);
        Assert.True(level["Part6.2"].activeSelf);
    }

    static LevelScene AtLock(int levelNo)
    {
        var level = Level(levelNo);
        level.Walk("doorcrack");
        Assert.True(level.Tps.door_Button.activeSelf);
        // Opening the lock hides the third-person camera and interface behind the lock canvas.
        level.Tps.UnlockTheDoor();
        Assert.True(level.Tps.lockMainCanvas.activeSelf);
        Assert.False(level.Tps.tpsCamera.activeSelf);
        Assert.False(level.Tps.tps_UI.activeSelf);
        return level;
    }

    [Fact]
    public void PickedLockOpensTheDoorAndResetsAfterTwoSeconds()
    {
        var level = AtLock(2);
        var pick = level.Tps.pinHitScript;
        pick.PinHit_OnClick();
        pick.PinHit_OnClick();
        // Two pin hits leave the door locked. The third opens it at once.
        Assert.True(level["doorcrack"].GetComponent<BoxCollider>().enabled);
        pick.PinHit_OnClick();
        // Once open, the pick hides and becomes unusable and the bolt animation runs. The view
        // returns to third person and the door's collider is disabled. The target moves to
        // Target2.1 and Part2.1 shows.
        Assert.False(pick.gameObject.activeSelf);
        Assert.False(pick.isUseable);
        Assert.True(level.Tps.lockPinScript.boltAnim.enabled);
        Assert.True(level.Tps.tpsCamera.activeSelf);
        Assert.False(level.Tps.lockMainCanvas.activeSelf);
        Assert.False(level["doorcrack"].GetComponent<BoxCollider>().enabled);
        Assert.False(level["doorcrack.Child0"].activeSelf);
        Assert.Same(level["Target2.1"], level.Tps.playerTargetDestination);
        Assert.True(level["Part2.1"].activeSelf);
        // After 2 s the pick comes back usable and animated, the bolt animation stops and Pin0
        // returns to y 0. The lock object itself hides between 2 and 2.3 s.
        Engine.Run(2);
        Assert.True(pick.gameObject.activeSelf);
        Assert.True(pick.isUseable && pick.anim.enabled);
        Assert.False(level.Tps.lockPinScript.boltAnim.enabled);
        Assert.Equal(0, level["Pin0"].transform.localPosition.y);
        Assert.True(level.Tps.lockMainObject.activeSelf);
        Engine.Run(0.3f);
        Assert.False(level.Tps.lockMainObject.activeSelf);
        Engine.Run(3);
        // The door's second child has turned to a y angle of 270 by 5.3 s.
        Near(270, level["doorcrack.Child1"].transform.eulerAngles.y);
    }

    [Fact]
    public void LockBackButtonLeavesWithoutOpening()
    {
        var level = AtLock(1);
        level.Tps.pinHitScript.PinHit_OnClick();
        // Backing out after one hit restores the interface and resets Pin0, but leaves the door's
        // collider enabled, so the door stays locked.
        level.Tps.LockBackButton();
        Assert.True(level.Tps.tps_UI.activeSelf);
        Assert.False(level.Tps.lockMainCanvas.activeSelf);
        Assert.Equal(0, level["Pin0"].transform.localPosition.y);
        Assert.True(level["doorcrack"].GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void OpenedDoorOnLevelTenMovesToTargetTwo()
    {
        var level = AtLock(10);
        // Three hits on level ten skip to Target10.2 and swap Part10.1 for Part10.2.
        for (var i = 0; i < 3; i++) level.Tps.pinHitScript.PinHit_OnClick();
        Assert.Same(level["Target10.2"], level.Tps.playerTargetDestination);
        Assert.False(level["Part10.1"].activeSelf);
        Assert.True(level["Part10.2"].activeSelf);
    }
}
