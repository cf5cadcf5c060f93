using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh world, a first run of the game and its static flags as at launch.
public abstract class World
{
    protected World()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        foreach (var flag in typeof(GameConstants).GetFields().Where(f => f.FieldType == typeof(bool))) flag.SetValue(null, false);
        GameConstants.goToHome = true;
        GameConstants.weaponName = "M1911";
        GameConstants.weaponIndex = 0;
        IAPPlugin.onPurchaseSuccessfullEvent = null;
        ConsoliAds.Instance.bannerShown = ConsoliAds.Instance.interstitialShown = false;
        Random.InitState(7);
    }

    protected static LevelScene Level(int levelNo = 1)
    {
        var level = new LevelScene(levelNo);
        Engine.Step();
        return level;
    }

    protected static void Near(float expected, float actual, float tolerance = 0.05f) =>
        Assert.InRange(actual, expected - tolerance, expected + tolerance);
}
