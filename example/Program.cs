// The example: the host's part, as Unity would play it. It loads the main menu and level 1, plays
// one short run on the engine's frame loop, and prints what the player would see at each step.
using System;
using System.Linq;
using UnityEngine;

Engine.Reset();
PlayerPrefs.DeleteAll();
var menu = new MenuScene();
Engine.Run(2);
Console.WriteLine($"Main menu: objective \"{menu.Menu.mainMenuObjective_Text.text}\", Next button shown: {menu.Menu.objectiveNext_Button.activeSelf}");
menu.Menu.Next_Button_OnClick();
Console.WriteLine($"Next: level selection shown: {menu.Menu.LS_UI.activeSelf}");

Engine.Reset();
var level = new LevelScene(PlayerPrefs.GetInt("unlocklevel"));
Engine.Step();
level.Walk("securitycard");
var code = string.Concat(level.Tps.passCodeBar_Text.Select(t => t.text));
Console.WriteLine($"Level {GameConstants.LevelNo}: security card picked up, passcode shown: {code}");
level.Walk("cardcode");
Console.WriteLine($"At the passcode door: passcode button shown: {level.Tps.passCode_Button.activeSelf}");
level.Tps.PassCodeDoor_Button_OnClick();
Engine.Step();
foreach (var digit in code) level.Tps.passCodeDoor_Script.NumberPressed_Button_OnClick(digit - '0');
Engine.Run(7);
Console.WriteLine($"Code entered: door turned to {level["cardcode.Child1"].transform.eulerAngles.y:F0} degrees, keypad shown: {level.Tps.securityPassCode_UI.activeSelf}");

level.Tps.SwitchToFPS();
Engine.Step();
level.Fps.fpsCamera.transform.LookAt(level.ShootEnemy.bodyCollider.transform);
Engine.Step();
Console.WriteLine($"First-person view, aimed at an enemy: crosshair {level.Fps.crossheir.sprite.name}");
level.Fps.playerWeapon.weaponOrder[GameConstants.weaponIndex + 1].GetComponent<WeaponBehavior>().Fire();
Engine.Run(1);
Console.WriteLine($"Enemy shot: dead {level.ShootEnemy.isDead}, kills {level.Tps.killCount}, final destination shown: {level.Tps.finalDestinations[0].activeSelf}");

level.Fps.SwitchToTPS();
level.Walk("FinalDestination1");
Console.WriteLine($"Final destination reached: player shown {level.Tps.gameObject.activeInHierarchy}, mission complete screen shown: {level.GameOver.missionComplete_UI.activeSelf}, next level unlocked: {PlayerPrefs.GetInt("unlocklevel")}");
