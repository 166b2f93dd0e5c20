using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsAndLevelTests : Scene
{
    /// <summary>
    /// Adds an AudioSource before GameManager and runs one frame, so the manager's start-up
    /// requests have been made before any assert reads them.
    /// </summary>
    static GameManager Manager()
    {
        GameObject made = Make("GameManager");
        made.AddComponent<AudioSource>();
        GameManager manager = made.AddComponent<GameManager>();
        Host.Frame();
        return manager;
    }

    /// <summary>
    /// Status 1 shows the banner, 0 hides it and 2 leaves it as it was, as the next test checks
    /// case by case.
    /// </summary>
    static void Banner(int status)
    {
        Make("Banner").AddComponent<ManagerBanner>().status = status;
        Host.Frame();
    }

    [Fact]
    public void FirstGameManagerAsksForAdsOnceHidesTheBannerAndIsKept()
    {
        GameManager first = Manager();
        // Counted after the first manager, so the later check proves the second manager requests
        // no new interstitial.
        int interstitials = InterstitialAd.created.Count;
        BannerView banner = Assert.Single(BannerView.created);
        Assert.Equal(1, banner.loadRequests);
        Assert.False(banner.isShowing);
        // After one more frame the first interstitial reports loaded.
        Host.Frame();
        Assert.True(InterstitialAd.created[0].IsLoaded());

        Banner(1);
        Assert.True(banner.isShowing);
        // A second GameManager hides the banner and reuses it rather than making another, and the
        // first manager survives the level change below.
        Manager();
        Assert.False(banner.isShowing);
        Assert.Single(BannerView.created);
        Assert.Equal(interstitials, InterstitialAd.created.Count);

        Application.LoadLevel("Level1");
        Host.Frame();
        Assert.True(first != null);
    }

    [Fact]
    public void ManagerBannerShowsHidesOrLeavesTheBannerAndLoadingKeepsItHidden()
    {
        Manager();
        BannerView banner = BannerView.created[0];
        Banner(1);
        Assert.True(banner.isShowing);
        Banner(2);
        Assert.True(banner.isShowing);
        Banner(0);
        Assert.False(banner.isShowing);
        Banner(2);
        Assert.False(banner.isShowing);

        // Once the "Loading" level is loaded, status 1 no longer shows the banner.
        Application.LoadLevel("Loading");
        Host.Frame();
        Banner(1);
        Assert.False(banner.isShowing);
    }

    [Fact]
    public void InterstitialShowsOnlyWhenLoadedThenAsksForANewOne()
    {
        Manager();
        InterstitialAd loaded = InterstitialAd.created.Last();
        int shown = loaded.timesShown;
        GameManager.ShowInterStitial();
        Assert.Equal(shown + 1, loaded.timesShown);
        InterstitialAd next = InterstitialAd.created.Last();
        Assert.NotSame(loaded, next);

        // Called again with no frame in between, the replacement ad is not shown and no further ad
        // is requested.
        GameManager.ShowInterStitial();
        Assert.Equal(0, next.timesShown);
        Assert.Same(next, InterstitialAd.created.Last());
    }

    [Fact]
    public void LoadingBarFillsThenLoadsTheLevelOnceWithAnInterstitial()
    {
        Manager();
        Host.Frame();
        InterstitialAd ad = InterstitialAd.created.Last();
        // Loadding.index is static and shared between tests, so the test compares against its
        // value at the start.
        int index = Loadding.index, shown = ad.timesShown;
        Loadding loading = Make("Loading").AddComponent<Loadding>();
        loading.loaddingTime = 2;
        loading.NameLoadLevel = "Home";
        loading.loaddingBar = Make("Bar").AddComponent<Image>();

        Host.Frame();
        // With loaddingTime 2, one frame fills the bar by about 0.01.
        Assert.InRange(loading.loaddingBar.fillAmount, 0.005f, 0.015f);
        // At 1.9 seconds nothing has loaded. By 2.1 Home has loaded once, index has risen by one
        // and the interstitial has been shown once, and a further second adds no second load.
        Host.Run(1.9f);
        Assert.Equal("", Application.loadedLevelName);
        Assert.Equal(index, Loadding.index);
        Host.Run(0.2f);
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.Equal(index + 1, Loadding.index);
        Assert.Equal(shown + 1, ad.timesShown);
        Host.Run(1);
        Assert.Equal(index + 1, Loadding.index);
    }

    static GameObject[] LevelButtons()
    {
        GameObject[] buttons = Enumerable.Range(1, 10).Select(level => Make("Level" + level)).ToArray();
        foreach (GameObject button in buttons)
        {
            button.AddComponent<Button>().interactable = false;
            GameObject inner = Make("button", 0, 0, button);
            inner.AddComponent<Button>().interactable = false;
            inner.AddComponent<Animator>().enabled = false;
            Make("lock", 0, 0, button);
        }
        Make("Choose").AddComponent<ManagerChooseLevel>().btnChooseLevel = buttons;
        Host.Frame();
        return buttons;
    }

    /// <summary>
    /// A level counts as open only when both the outer button and its first child button are
    /// interactable.
    /// </summary>
    static bool Open(GameObject button) =>
        button.GetComponent<Button>().interactable && button.transform.GetChild(0).GetComponent<Button>().interactable;

    static bool Locked(GameObject button) => button.transform.GetChild(1).gameObject.activeSelf;

    static bool Highlighted(GameObject button) => button.transform.GetChild(0).GetComponent<Animator>().enabled;

    [Fact]
    public void SavedLevelsUnlockUpToTheFirstGapAndTheLastOpenOneIsHighlighted()
    {
        // Saves levels 2, 3, 4 and 6 under their own number, and saves Level7 as 1.
        foreach (int level in new[] { 2, 3, 4, 6 })
        {
            PlayerPrefs.SetInt("Level" + level, level);
        }
        PlayerPrefs.SetInt("Level7", 1);
        GameObject[] buttons = LevelButtons();
        // Buttons for levels 2 to 4 open. Level 1 stays closed, and the gap at level 5 keeps 6 and
        // 7 closed even though they are saved.
        Assert.Equal(new[] { false, true, true, true, false, false, false }, buttons.Take(7).Select(Open));
        // Only the last open button, index 3 for level 4, has its animator enabled.
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 10).Where(i => Highlighted(buttons[i])));
        Assert.Equal(new[] { true, false, false, true, true }, buttons.Take(5).Select(Locked));

        // With nothing saved, no level opens and the first button is highlighted.
        Host.Reset();
        buttons = LevelButtons();
        Assert.DoesNotContain(true, buttons.Select(Open));
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 10).Where(i => Highlighted(buttons[i])));
    }

    [Fact]
    public void ScreenSetupFixesTheAspectAndKeepsTheFirstManagers()
    {
        Camera.main.gameObject.AddComponent<FullScreen>();
        GameManager1 manager = Make("GM1").AddComponent<GameManager1>();
        GameObject keeper = Make("MainStatic");
        keeper.AddComponent<MainStatic>();
        Host.Frame();
        // 1920/1152 is about 1.667, the aspect FullScreen sets on the main camera.
        Assert.Equal(1920f / 1152, Camera.main.aspect);

        GameObject next = Make("Next", active: false);
        manager.ActionNext(next);
        Assert.True(next.activeSelf);

        GameObject second = Make("MainStatic2");
        second.AddComponent<MainStatic>();
        // The second MainStatic is destroyed. After the level load, the first MainStatic and
        // GameManager1 stay alive and remain the static instances.
        Make("GM1 again").AddComponent<GameManager1>();
        Host.Frame();
        Assert.True(second == null);
        Application.LoadLevel("Home");
        Host.Frame();
        Assert.True(keeper != null && manager != null && GameManager1.GM1 == manager && MainStatic.mainStatic == keeper.GetComponent<MainStatic>());
    }
}
