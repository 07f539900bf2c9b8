using System;
using System.IO;
using System.Linq;
using UI.Pagination;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads its scene through the host's registration and drives it with frames and the
// scripts' own public methods, as the host's typed commands do.
public class GameTests
{
    static GameTests() => Scenes.Register();

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Engine.HasQuit = false;
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    static T Find<T>() where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectOfType(typeof(T));

    static string Scene => SceneManager.GetActiveScene().name;

    static string Printed(Action action)
    {
        var screen = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(screen); }
        return printed.ToString();
    }

    [Fact]
    public void Loading_ShowsSplashThenOpensMainSceneAfterOneSecond()
    {
        var printed = Printed(() => { Load("Loading"); Engine.Run(0.9f); });
        Assert.Contains("splash ad is up", printed);
        Assert.Equal("Loading", Scene);
        Engine.Run(0.2f);
        Assert.Equal("MainScene", Scene);
    }

    [Fact]
    public void MainMenu_PopupsLeadFromRateToExit()
    {
        Load("MainScene");
        var menu = Find<MainMenu>();
        Engine.Release(KeyCode.Escape);
        Engine.Step();
        Assert.True(menu.Rate.activeSelf);
        menu.Ratelater();
        Assert.False(menu.Rate.activeSelf);
        Assert.True(menu.Exit.activeSelf);
        menu.ExitNo();
        Assert.False(menu.Exit.activeSelf);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details", Printed(menu.RateNow));
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev", Printed(menu.moregames));
        menu.settings();
        Assert.True(menu.Settings.activeSelf);
        menu.SettingsWindExit();
        Assert.False(menu.Settings.activeSelf);
        menu.Exityes();
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void MainMenu_SettingsSaveSteeringAndSoundButtonToggles()
    {
        Load("MainScene");
        var menu = Find<MainMenu>();
        menu.settings();
        menu.optTilt();
        Assert.Equal("Tilt", PlayerPrefs.GetString("optSteering"));
        Assert.False(menu.Settings.activeSelf);
        menu.optTouch();
        Assert.Equal("Touch", PlayerPrefs.GetString("optSteering"));
        menu.optSteer();
        Assert.Equal("Steer", PlayerPrefs.GetString("optSteering"));

        var image = menu.volumeBtn.GetComponent<Image>();
        menu.volumeBtn.onClick.Invoke();
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(menu.sp[0], image.sprite);
        menu.volumeBtn.onClick.Invoke();
        Assert.Equal(1, AudioListener.volume);
        Assert.Same(menu.sp[1], image.sprite);
    }

    [Fact]
    public void MainMenu_ShowsCoinsAndFreeCoinsVideoAdds500ThenOpensStore()
    {
        PlayerPrefs.SetInt("PlayerScore", 1200);
        Load("MainScene");
        Assert.Equal("1200", Find<MainMenu>().Score.text);
        Find<MainMenu>().FreeCoins();
        Engine.Step();
        Assert.Equal(1700, PlayerPrefs.GetInt("PlayerScore"));
        Assert.Equal("InApp", Scene);
    }

    [Fact]
    public void MainMenu_PlayShowsInterstitialThenOpensScene()
    {
        Load("MainScene");
        Assert.Contains("interstitial", Printed(() => Find<MainMenu>().play("InApp")));
        Engine.Step();
        Assert.Equal("InApp", Scene);
    }

    static void AssertShown(InApp store, string vehicle, string price, bool play)
    {
        Engine.Step();
        Assert.Equal(new[] { vehicle }, store.selectableVehicles.Where(v => v.activeSelf).Select(v => v.name));
        Assert.Equal(price, store.priceText.text);
        Assert.Equal(play, store.Playbtn.activeSelf);
        Assert.Equal(!play, store.Buybtn.activeSelf);
    }

    [Fact]
    public void InApp_NextShowsOneVehicleWithPriceAndButtonAndCoinsFollow()
    {
        PlayerPrefs.SetInt("PlayerScore", 300);
        Load("InApp");
        var store = Find<InApp>();
        AssertShown(store, "2", "0", play: true);
        store.Spawn(true);
        AssertShown(store, "3", "4500", play: false);
        Assert.Equal("300", store.PSText.text);
        PlayerPrefs.SetInt("PlayerScore", 900);
        Engine.Step();
        Assert.Equal("900", store.PSText.text);
    }

    [Fact]
    public void InApp_WrapsAtBothEnds()
    {
        Load("InApp");
        var store = Find<InApp>();
        store.Spawn(false);
        store.Spawn(false);
        AssertShown(store, "9", "38000", play: false);
        store.Spawn(true);
        AssertShown(store, "1", "11000", play: false);
    }

    [Fact]
    public void InApp_BuyingSpendsCoinsOrSaysNotEnough()
    {
        PlayerPrefs.SetInt("PlayerScore", 5000);
        Load("InApp");
        var store = Find<InApp>();
        store.Spawn(true);
        Engine.Step();
        store.BuyItem();
        Assert.True(store.BuyWindow.activeSelf);
        store.BuyNow();
        Assert.Equal(500, PlayerPrefs.GetInt("PlayerScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("3"));
        Assert.False(store.BuyWindow.activeSelf);
        AssertShown(store, "3", "4500", play: true);

        store.Spawn(true);
        Engine.Step();
        store.BuyItem();
        Assert.True(store.NotEnoughCoins.activeSelf);
        store.BuyLater();
        Assert.False(store.NotEnoughCoins.activeSelf || store.BuyWindow.activeSelf);
    }

    [Fact]
    public void InApp_BoughtVehicleShowsPlayWhenShownAgain()
    {
        PlayerPrefs.SetInt("3", 1);
        Load("InApp");
        var store = Find<InApp>();
        store.Spawn(true);
        AssertShown(store, "3", "4500", play: true);
    }

    [Fact]
    public void InApp_CoinsVideoAdds500()
    {
        Load("InApp");
        Find<InApp>().ShowAdvideo();
        Engine.Step();
        Assert.Equal(500, PlayerPrefs.GetInt("PlayerScore"));
        Assert.Equal("500", Find<InApp>().PSText.text);
    }

    [Fact]
    public void InApp_PlaySavesSelectedCarAndRestartAndQuitWork()
    {
        Load("InApp");
        var store = Find<InApp>();
        store.Quit();
        Assert.True(Engine.HasQuit);
        store.RestartScene();
        Engine.Step();
        Assert.True(store != Find<InApp>());
        Assert.Equal("InApp", Scene);

        store = Find<InApp>();
        Engine.Step();
        store.Spawn(true);
        store.Play();
        Engine.Step();
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
        Assert.Equal("LevelSelect", Scene);
    }

    [Fact]
    public void LevelManager_StartsSavedLevelWithSelectedCarAndMusic()
    {
        PlayerPrefs.SetInt("SelectedCar", 4);
        PlayerPrefs.SetInt("CurrentLevel", 2);
        Load("MainScene");
        Load("Scene 2");
        var level = LevelManager.ins;
        Assert.Equal(new[] { false, true, false }, level.levels.Select(l => l.activeSelf));
        var car = level.players[4];
        Assert.Equal(new[] { car }, level.players.Where(p => p.activeSelf));
        Assert.Same(car, level.map.m_Target);
        Assert.Same(car, level.cam.playerCar);
        Assert.Same(car.GetComponent<Rigidbody>(), Popwindows.instance.rb);

        var music = MusicManger.ins.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Same(MusicManger.ins.clips[1], music.clip);

        level.config("Orbit");
        Assert.Equal("Orbit", car.GetComponent<RCC_CameraConfig>().cameraMode);
    }

    [Fact]
    public void Popwindows_TimerShowsMinutesAndSecondsThenFails()
    {
        Load("Scene 2");
        var windows = Popwindows.instance;
        windows.myTimer = 125.7f;
        Engine.Step();
        Assert.Equal("02:05", windows.timerTxt.text);
        windows.myTimer = 0.5f;
        Engine.Run(0.6f);
        Assert.Equal("00:00", windows.timerTxt.text);
        Assert.False(windows.fail.activeSelf);
        Engine.Run(2);
        Assert.True(windows.fail.activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, windows.rb.constraints);
    }

    [Fact]
    public void Popwindows_FailsOnceAndAFailedLevelIsNotWon()
    {
        Load("Scene 2");
        var windows = Popwindows.instance;
        windows.myTimer = 0;
        Engine.Run(2.1f);
        Assert.True(windows.fail.activeSelf);
        windows.fail.SetActive(false);
        windows.LevelFail();
        windows.LevelUp();
        Engine.Run(2.1f);
        Assert.False(windows.fail.activeSelf || windows.success.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerScore"));
    }

    [Fact]
    public void TiggerEvent_FinishZoneFillsThenWinsOnce()
    {
        PlayerPrefs.SetInt("PlayerScore", 100);
        Load("Scene 2");
        var zone = Find<TiggerEvent>();
        var windows = Popwindows.instance;
        var entered = 0;
        zone.Enter.AddListener(() => entered++);
        LevelManager.ins.currentPlayer.transform.position = new Vector3(0, 0, 98);
        Engine.Run(1);
        Assert.True(zone.bar.gameObject.activeSelf);
        Assert.InRange(zone.bar.fillAmount, 0.45f, 0.55f);
        Engine.Run(1.2f);
        Assert.False(zone.enabled);
        Assert.False(zone.bar.gameObject.activeSelf);
        Assert.Equal(600, PlayerPrefs.GetInt("PlayerScore"));
        windows.LevelUp();
        Assert.False(windows.success.activeSelf);
        Engine.Run(2.1f);
        Assert.True(windows.success.activeSelf);
        Assert.Equal(600, PlayerPrefs.GetInt("PlayerScore"));
        Assert.Equal(1, entered);
    }

    [Fact]
    public void TiggerEvent_IgnoresObjectsNotTaggedPlayer()
    {
        Load("Scene 2");
        new GameObject("Crate").AddComponent<Collider>().transform.position = new Vector3(0, 0, 100);
        Engine.Run(3);
        Assert.Equal(0, Find<TiggerEvent>().bar.fillAmount);
        Assert.True(Find<TiggerEvent>().enabled);
    }

    [Fact]
    public void Popwindows_PauseResumeRestartBackMenuAndRate()
    {
        Load("Scene 2");
        var windows = Popwindows.instance;
        Assert.Contains("Banner ad hidden", Printed(windows.pausebtn.onClick.Invoke));
        Engine.Run(2.1f);
        var shown = windows.timerTxt.text;
        Assert.True(windows.pause.activeSelf);
        Assert.False(windows.map.activeSelf || windows.pausebtn.interactable);
        Assert.Equal(RigidbodyConstraints.FreezeAll, windows.rb.constraints);
        Engine.Run(1);
        Assert.Equal(shown, windows.timerTxt.text);

        Assert.Contains("Banner ad shown", Printed(windows.resume));
        Assert.False(windows.pause.activeSelf);
        Assert.True(windows.map.activeSelf && windows.pausebtn.interactable);
        Assert.Equal(RigidbodyConstraints.None, windows.rb.constraints);
        Engine.Run(1);
        Assert.NotEqual(shown, windows.timerTxt.text);
        Assert.Contains("OpenURL", Printed(windows.Rate));

        windows.restart();
        Engine.Step();
        Assert.True(windows != Popwindows.instance);
        Assert.Equal("Scene 2", Scene);
        Popwindows.instance.back();
        Engine.Step();
        Assert.Equal("MainScene", Scene);
        Load("Scene 2");
        Popwindows.instance.menu();
        Engine.Step();
        Assert.Equal("MainScene", Scene);
    }

    [Fact]
    public void Popwindows_NextShowsInterstitialAndOpensNextLevel()
    {
        Load("Scene 2");
        Popwindows.instance.LevelUp();
        Engine.Run(2.1f);
        Assert.Contains("Interstitial", Printed(Popwindows.instance.next));
        Engine.Step();
        Engine.Step();
        Assert.Equal("LevelSelect", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Find<MainMenu>().play("Scene 2");
        Engine.Step();
        Engine.Step();
        Assert.True(LevelManager.ins.levels[1].activeSelf);
    }

    [Fact]
    public void Popwindows_NextAfterTheLastLevelStaysOnIt()
    {
        PlayerPrefs.SetInt("CurrentLevel", 3);
        Load("Scene 2");
        Popwindows.instance.next();
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
    }

    [Fact]
    public void Civilians_TurnToFaceThePlayersCar()
    {
        Load("Scene 2");
        var civilian = Find<Civilians>().transform;
        Assert.Equal(-1, civilian.forward.x, 3);
        LevelManager.ins.currentPlayer.transform.position = new Vector3(10, 0, 10);
        Engine.Step();
        Assert.Equal(1, civilian.forward.z, 3);
    }

    [Fact]
    public void EventManager_ClickReachesBikeAndPizza()
    {
        var started = Printed(() => Load("Scene 2"));
        Assert.Contains("Bike15", started);
        Assert.Contains("Pizza", started);
        Load("Scene 2");
        var clicked = Printed(Find<EventManager>().Click);
        Assert.Single(clicked.Split('\n'), line => line.Trim() == "TakeBike");
        Assert.Contains("TakePizza", clicked);
    }

    [Fact]
    public void MusicManger_OnePlayerLivesAcrossScenes()
    {
        Load("MainScene");
        var music = MusicManger.ins;
        Load("LevelSelect");
        Assert.Same(music, MusicManger.ins);
        Assert.Single(Engine.Objects, g => g.GetComponent<MusicManger>());
    }

    [Fact]
    public void ImageEffects_PassSettingsAndRebuildMaterialAfterDisable()
    {
        Load("Scene 2");
        var grayscale = Find<GrayscaleEffect>();
        var correction = Find<ColorCorrectionEffect>();
        var edges = Find<EdgeDetectEffect>();
        grayscale.rampOffset = 0.3f;
        edges.threshold = 0.5f;
        correction.enabled = edges.enabled = false;
        Engine.Step();
        var material = Graphics.lastMaterial;
        Assert.Same(grayscale.textureRamp, material.GetTexture("_RampTex"));
        Assert.Equal(0.3f, material.GetFloat("_RampOffset"));

        grayscale.enabled = false;
        correction.enabled = true;
        Engine.Step();
        Assert.Same(correction.textureRamp, Graphics.lastMaterial.GetTexture("_RampTex"));
        Assert.True(material == null);

        correction.enabled = false;
        edges.enabled = true;
        Engine.Step();
        Assert.Equal(0.25f, Graphics.lastMaterial.GetFloat("_Treshold"));

        edges.enabled = false;
        grayscale.enabled = true;
        Engine.Step();
        Assert.True(Graphics.lastMaterial && Graphics.lastMaterial != material);
    }

    [Fact]
    public void ImageEffects_SwitchOffWhereUnsupported()
    {
        SystemInfo.supportsImageEffects = false;
        Load("Scene 2");
        SystemInfo.supportsImageEffects = true;
        Assert.False(Find<GrayscaleEffect>().enabled);

        SceneManager.LoadScene("Scene 2");
        Engine.Step();
        Find<EdgeDetectEffect>().shader = null;
        Find<ColorCorrectionEffect>().shader = new Shader { isSupported = false };
        Engine.Step();
        Assert.False(Find<EdgeDetectEffect>().enabled || Find<ColorCorrectionEffect>().enabled);
        Assert.True(Find<GrayscaleEffect>().enabled);
    }

    static void Scroll(float wheel)
    {
        Engine.Run(0.2f);
        Engine.Scroll(wheel);
        Engine.Step();
    }

    static void AssertPage(PagedRect paged, int page)
    {
        Assert.Equal(page, paged.CurrentPage);
        Assert.Equal(new[] { 1, 2, 3 }.Select(i => i == page), paged.Pages.Select(p => p.activeSelf));
        Assert.Equal((page - 1) / 2f, paged.ScrollBar.value);
    }

    [Fact]
    public void PagedRect_PagesChangeByWheelScrollbarButtonsAndResize()
    {
        Load("LevelSelect");
        var paged = Find<PagedRect>();
        Assert.Equal(new[] { "1", "2", "3" }, paged.Buttons.Select(b => b.Text.text));
        AssertPage(paged, 1);
        Scroll(1);
        Engine.Scroll(1);
        Engine.Step();
        AssertPage(paged, 2);
        Scroll(1);
        Scroll(1);
        AssertPage(paged, 3);
        Scroll(-1);
        Scroll(-1);
        Scroll(-1);
        AssertPage(paged, 1);

        paged.ScrollBar.value = 0.6f;
        paged.ScrollBar.OnDrag(new PointerEventData());
        AssertPage(paged, 2);
        paged.Buttons[2].Button.onClick.Invoke();
        AssertPage(paged, 3);
        paged.Pages[0].SetActive(true);
        Engine.Resize(paged.Viewport.gameObject);
        AssertPage(paged, 3);
    }

    [Fact]
    public void PagedRectTimer_DelayedCallRunsOnceAndNotForAnInactiveTarget()
    {
        Load("LevelSelect");
        var target = Find<PagedRect>();
        var calls = 0;
        PagedRectTimer.DelayedCall(1, () => calls++, target);
        Engine.Run(0.9f);
        Assert.Equal(0, calls);
        Engine.Run(1);
        Assert.Equal(1, calls);

        target.gameObject.SetActive(false);
        PagedRectTimer.DelayedCall(0.1f, () => calls++, target);
        target.gameObject.SetActive(true);
        Engine.Run(1);
        Assert.Equal(1, calls);
    }
}
