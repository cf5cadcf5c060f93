/*
 * Tests of the main menu scene and of in-app purchases. They cover what a first run stores in
 * PlayerPrefs, and how stored progress picks the objective text. They check the timing of the
 * objective bar's fill and the next button, and the way level selection opens. They also cover the
 * exit dialog with its ad and link buttons, and how the remove-ads and bullets purchases reach the
 * menu, the level and the weapon.
 */
using UnityEngine;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void MenuStartStoresFirstRunAndFillsTheObjectiveBar()
    {
        var menu = new MenuScene().Menu;
        Engine.Step();
        // A first run stores 500 for pricemoney and unlocks level 1. The objective text matches
        // level one, the banner ad is shown and the exit dialog starts closed.
        Assert.Equal(500, PlayerPrefs.GetInt("pricemoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlocklevel"));
        Assert.Equal("Get PassCode and Rescue Hostages", menu.mainMenuObjective_Text.text);
        Assert.True(ConsoliAds.Instance.bannerShown);
        Assert.False(menu.ExitDialogue.activeSelf);
        // The objective bar starts filling between 0.36 and 0.46 s. The next button and the
        // remove-ads button show by 0.76 s.
        Engine.Run(0.36f);
        Assert.Equal(0, menu.objectiveBar.fillAmount);
        Engine.Run(0.1f);
        Assert.InRange(menu.objectiveBar.fillAmount, 0.01f, 0.99f);
        Assert.False(menu.objectiveNext_Button.activeSelf);
        Engine.Run(0.3f);
        Assert.True(menu.mainMenuObjective_Text.gameObject.activeSelf);
        Assert.True(menu.objectiveNext_Button.activeSelf);
        Assert.True(menu.removeads_Button.activeSelf);
    }

    [Fact]
    public void StoredProgressAndRemovedAdsAreKept()
    {
        // Stored values are kept instead of being reset to the first-run ones. Unlocked level 3
        // picks its own objective text, and the remove-ads pref hides the button.
        PlayerPrefs.SetInt("pricemoney", 120);
        PlayerPrefs.SetInt("unlocklevel", 3);
        PlayerPrefs.SetInt(ConsoliAds._RemoveAdPrefs, 1);
        var menu = new MenuScene().Menu;
        Engine.Step();
        Assert.Equal(120, PlayerPrefs.GetInt("pricemoney"));
        Assert.Equal("Clear Meeting Room", menu.mainMenuObjective_Text.text);
        Assert.False(menu.removeads_Button.activeSelf);
    }

    [Fact]
    public void WithoutGoToHomeLevelSelectionOpensAtOnce()
    {
        // With goToHome off, one frame opens level selection straight away. It disables the menu
        // script and its camera and hides objectToDisable.
        GameConstants.goToHome = false;
        var menu = new MenuScene().Menu;
        Engine.Step();
        Assert.True(menu.LS_UI.activeSelf);
        Assert.False(menu.MM_UI.activeSelf);
        Assert.False(menu.enabled);
        Assert.False(menu.mainMenu_Camera.enabled);
        Assert.False(menu.objectToDisable.activeSelf);
    }

    [Fact]
    public void NextShowsLevelSelectionAndHidesTheMenu()
    {
        var menu = new MenuScene().Menu;
        Engine.Run(1);
        // Next does the same switch by hand and also empties the objective bar.
        menu.Next_Button_OnClick();
        Assert.True(menu.LS_UI.activeSelf);
        Assert.False(menu.MM_UI.activeSelf);
        Assert.False(menu.objectToDisable.activeSelf);
        Assert.False(menu.objectiveNext_Button.activeSelf);
        Assert.Equal(0, menu.objectiveBar.fillAmount);
    }

    [Fact]
    public void EscapeAndExitAndLinkButtons()
    {
        var menu = new MenuScene().Menu;
        Engine.Step();
        // Escape opens the exit dialog and shows an interstitial ad. No closes the dialog without
        // quitting, while Yes requests a quit.
        Engine.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.True(menu.ExitDialogue.activeSelf);
        Assert.True(ConsoliAds.Instance.interstitialShown);
        menu.Exit_No_OnClick();
        Assert.False(menu.ExitDialogue.activeSelf);
        Assert.False(Application.quitRequested);
        menu.Exit_Yes_OnClick();
        Assert.True(Application.quitRequested);
        menu.MoreApps_Button_OnClick();
        Assert.StartsWith("https://play.google.com/store/apps/dev", Application.openedURL);
        // GameLin opens whatever address it is given unchanged.
        menu.GameLin("https://example.com/privacy");
        Assert.Equal("https://example.com/privacy", Application.openedURL);
    }

    [Fact]
    public void RemoveAdsPurchaseIsSeenByTheMenu()
    {
        var scene = new MenuScene();
        Engine.Step();
        // The remove-ads purchase hides the button and the banner at once. It also persists, so a
        // fresh menu after a reset keeps the button hidden.
        IAPPlugin.onPurchaseSuccessfullEvent("com.example.police.rescue.removeads");
        Assert.False(scene.Menu.removeads_Button.activeSelf);
        Assert.False(ConsoliAds.Instance.bannerShown);
        Engine.Reset();
        var menu = new MenuScene().Menu;
        Engine.Step();
        Assert.False(menu.removeads_Button.activeSelf);
    }

    [Fact]
    public void BulletsPurchaseGivesUnlimitedBulletsAndOtherSkusChangeNothing()
    {
        var level = Level();
        // An unknown product ID leaves both purchase buttons visible and the unlimitedbullets pref
        // at 0.
        IAPPlugin.onPurchaseSuccessfullEvent("com.example.police.rescue.other");
        Assert.True(level.Purchases.UnlimitedBullets_Button.activeSelf);
        Assert.True(level.Purchases.removeAd_GO_Button.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("unlimitedbullets"));
        IAPPlugin.onPurchaseSuccessfullEvent("com.example.police.rescue.bullets");
        Assert.Equal(1, PlayerPrefs.GetInt("unlimitedbullets"));
        Assert.False(level.Purchases.UnlimitedBullets_Button.activeSelf);
        var weapon = level.Fps.playerWeapon.weaponOrder[1].GetComponent<WeaponBehavior>();
        // With unlimited bullets bought, the weapon still fires and kills with no bullets left.
        weapon.bulletsLeft = 0;
        level.Tps.SwitchToFPS();
        level.Fps.fpsCamera.transform.LookAt(level.ShootEnemy.bodyCollider.transform);
        weapon.Fire();
        Assert.True(level.ShootEnemy.isDead);
        IAPPlugin.onPurchaseSuccessfullEvent("com.example.police.rescue.removeads");
        Assert.False(level.Purchases.removeAd_GO_Button.activeSelf);
    }
}
