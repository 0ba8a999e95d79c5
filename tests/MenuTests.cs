/*
 * Tests the menus and the shared library. These cover the start button's sound and scene change,
 * and the one SoundManager that survives loads. They also cover the one-time start of ads,
 * analytics and AppsFlyer, what the menu buttons write to PlayerPrefs, and how LevelInit and
 * LevelShow read progress. The last test checks FindChildByName and MonoSingleton on objects built
 * by hand. Add<T> comes from Scenes through the static using.
 */
using System;
using System.Linq;
using ColorTrouble;
using Common;
using CommonCode;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using static Scenes;

public class MenuTests : EngineTest
{
    [Fact]
    public void StartScreenPlaysTheClickAndLoadsTheMainMenu()
    {
        Load(Scenes.First);
        Host.Click(ButtonNamed("StartButton"));
        Assert.Equal("MainScene", Host.sceneName);
        // The click sound is the entry named "ui_button" in SoundManager's list.
        Assert.True(SoundManager._soundManager.sounds.Single(sound => sound.name == "ui_button").source.isPlaying);

        // Without a SoundManager the scene still loads.
        Host.Reset();
        // In the bare world only StartMenu exists, and its GotoMainMenu is called directly.
        Add<StartMenu>("StartMenu").GotoMainMenu();
        Assert.Equal("MainScene", Host.sceneName);
    }

    [Fact]
    public void SoundManagerKeepsOneInstanceAndPlaysByName()
    {
        Load(Scenes.First);
        SoundManager first = SoundManager._soundManager;
        Load("MainScene");
        // After MainScene loads there must be exactly one SoundManager, the one from the first
        // scene.
        Assert.Same(first, Assert.Single(Object.FindObjectsOfType<SoundManager>()));

        first.play("Win");
        // The list holds two sounds; "Win" is the second, and only it may be playing.
        Assert.Equal(new[] { false, true }, first.sounds.Select(sound => sound.source.isPlaying));
        // An unknown name is expected to throw NullReferenceException.
        Assert.Throws<NullReferenceException>(() => first.play("missing"));
    }

    [Fact]
    public void MainMenuStartsTheServicesOnceARun()
    {
        // Clears the run-wide flag and swaps in a new AdsManager, so setup done in earlier tests
        // does not count here.
        MainMenu.GameInitialized = false;
        AdsManager.instance = new AdsManager();
        // The analytics counter is never reset, so the test measures from its current value.
        int analytics = GameAnalytics.initializeCount;
        Load("MainScene");
        Load("MainScene");

        Assert.Equal(AdsID.AdmobAppID, AdsManager.instance.appId);
        Assert.Equal(AdsID.AdmobBannerID, AdsManager.instance.bannerId);
        Assert.Equal(new[] { AdsID.AdmobInterstitialID }, AdsManager.instance.interstitialIds);
        Assert.Equal(new[] { AdsID.AdmobRewardVideoID }, AdsManager.instance.rewardedVideoIds);
        // Two loads must add one Initialize call and one id to each list.
        Assert.Equal(analytics + 1, GameAnalytics.initializeCount);
        Assert.Equal("YOUR_APP_ID", AppsFlyer.appID);
    }

    [Fact]
    public void MenuButtonsMarkOrWipeLevelsAndLoadTheirList()
    {
        Load("MainScene");
        // With showNumData 2, levels 1 and 2 are marked complete and level 3 is not, giving {1, 1,
        // 0}.
        Object.FindObjectOfType<MainMenu>().showNumData = 2;
        Host.Click(ButtonNamed("ColorButton"));
        Assert.Equal("SnakeColorMenu", Host.sceneName);
        Assert.Equal(new[] { 1, 1, 0 }, new[] { 1, 2, 3 }.Select(i => PlayerPrefs.GetInt("LevelComplete" + i)));

        Load("MainScene");
        MainMenu menu = Object.FindObjectOfType<MainMenu>();
        menu.showNumData = 2;
        menu.clearData = true;
        Host.Click(ButtonNamed("TroubleButton"));
        Assert.Equal("ColorTroubleMenu", Host.sceneName);
        // Even though the earlier click set LevelComplete1, clearing wipes both games' progress,
        // and it wins over showNumData.
        Assert.Equal(0, PlayerPrefs.GetInt("COLORTROUBLE_COMPLETE1") + PlayerPrefs.GetInt("LevelComplete1"));
    }

    [Fact]
    public void LevelInitOpensCompleteAndNewestLevelsOnly()
    {
        GameObject list = new GameObject("Levels");
        // The list stays inactive until the prefs are written at the end, so LevelInit reads them
        // only when it is switched on.
        list.SetActive(false);
        Button[] buttons = Enumerable.Range(0, 4).Select(i => Add<Button>("Level" + i, list.transform)).ToArray();
        foreach (Button button in buttons)
        {
            // The "Open" child is the first child, the one the last assert checks.
            new GameObject("Open").transform.SetParent(button.transform);
        }
        list.AddComponent<LevelInit>();
        PlayerPrefs.SetInt("LevelComplete1", 1);
        PlayerPrefs.SetInt("NEWESTLEVEL", 3);
        list.SetActive(true);

        // With level 1 complete and newest 3, the first three buttons open and the fourth stays
        // shut.
        Assert.Equal(new[] { true, true, true, false }, buttons.Select(button => button.interactable));
        Assert.Equal(new[] { true, true, true, false }, buttons.Select(button => button.transform.GetChild(0).gameObject.activeSelf));
    }

    [Fact]
    public void LevelShowReadsTheCurrentLevelOnEachEnable()
    {
        Load("SampleScene");
        Text label = Object.FindObjectOfType<Text>();
        // CURRENTLEVEL is unset here, and the label is expected to read "LEVEL 1".
        Assert.Equal("LEVEL 1", label.text);

        PlayerPrefs.SetInt("CURRENTLEVEL", 5);
        label.gameObject.SetActive(false);
        // Toggling the object off and on makes the label read the new value of 5.
        label.gameObject.SetActive(true);
        Assert.Equal("LEVEL 5", label.text);
    }

    /// <summary>
    /// Counts Init calls, so the test can see that a singleton is initialised once.
    /// </summary>
    class Counter : MonoSingleton<Counter>
    {
        public int inits;

        public override void Init()
        {
            inits++;
        }
    }

    [Fact]
    public void LibraryFindsChildrenAndKeepsOneSingleton()
    {
        Transform root = Add<SpriteRenderer>("Root").transform;
        Transform deep = Add<SpriteRenderer>("Target", Add<SpriteRenderer>("Branch", root).transform).transform;
        Assert.Same(deep, root.FindChildByName("Target"));
        Transform near = Add<SpriteRenderer>("Target", root).transform;
        // The direct child wins over the deeper match, even though it comes after Branch in
        // sibling order.
        Assert.Same(near, root.FindChildByName("Target"));
        // A name found nowhere gives null.
        Assert.Null(root.FindChildByName("Missing"));

        Counter counter = Counter.Instance;
        Add<Counter>("Second");
        Assert.Same(counter, Counter.Instance);
        // Adding a second Counter must neither replace the instance nor call Init again.
        Assert.Equal(1, counter.inits);
        // Once it is gone, the one found in the scene takes its place and is initialised.
        Object.Destroy(counter.gameObject);
        // After the destroy, the remaining Counter named "Second" becomes the instance.
        Assert.Equal("Second", Counter.Instance.name);
        Assert.Equal(1, Counter.Instance.inits);
    }
}
