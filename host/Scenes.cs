// The game's scenes in build order, each built in code as its scene file would be: the objects,
// names, tags, positions and the fields that the scripts read. Art is a blank placeholder.
using System.Linq;
using UI.Pagination;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Loading", () => Add<Loading>("Loading"));
        Engine.AddScene("MainScene", Menu);
        Engine.AddScene("InApp", Store);
        Engine.AddScene("LevelSelect", LevelSelect);
        Engine.AddScene("Scene 2", Gameplay);
    }

    static GameObject Obj(string name, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, bool active = true) where T : Component, new() => Obj(name, active).AddComponent<T>();

    static GameObject[] Objs(string prefix, int count, bool active = false) =>
        Enumerable.Range(1, count).Select(i => Obj(prefix + i, active)).ToArray();

    static void Menu()
    {
        var menu = Add<MainMenu>("MainMenu");
        menu.MainPanel = Obj("MainPanel");
        menu.Settings = Obj("Settings");
        menu.Rate = Obj("Rate");
        menu.Exit = Obj("Exit");
        menu.volumeBtn = Add<Button>("volumeBtn");
        menu.volumeBtn.gameObject.AddComponent<Image>();
        menu.volumeBtn.onClick.AddListener(menu.triggerAudio);
        menu.sp = new[] { new Sprite { name = "SoundOff" }, new Sprite { name = "SoundOn" } };
        menu.Score = Add<Text>("Score");
        Add<SampleAd>("SampleAd");
        var music = Add<AudioSource>("MusicManger").gameObject.AddComponent<MusicManger>();
        music.clips = new[] { new AudioClip { name = "StoreMusic" }, new AudioClip { name = "GameMusic" } };
    }

    static void Store()
    {
        var store = Add<InApp>("InApp");
        store.selectableVehicles = Enumerable.Range(1, 9).Select(i => Obj(i.ToString(), i == 1)).ToArray();
        store.PSText = Add<Text>("PSText");
        store.priceText = Add<Text>("priceText");
        store.Playbtn = Obj("Playbtn");
        store.Buybtn = Obj("Buybtn");
        store.BuyWindow = Obj("BuyWindow", false);
        store.NotEnoughCoins = Obj("NotEnoughCoins", false);
    }

    static void LevelSelect()
    {
        Menu();
        var paged = Add<PagedRect>("PagedRect");
        paged.Pages = Objs("Page", 3, true);
        paged.Viewport = Add<Viewport>("Viewport");
        paged.ScrollBar = Add<PagedRect_Scrollbar>("Scrollbar");
        paged.ScrollBar.pagedRect = paged;
        paged.ScrollWheelInput = Add<ScrollWheelInput>("ScrollWheel");
        paged.Buttons = Enumerable.Range(1, 3).Select(i =>
        {
            var button = Add<PaginationButton>("PageButton" + i);
            button.Text = button.gameObject.AddComponent<Text>();
            button.Button = button.gameObject.AddComponent<Button>();
            return button;
        }).ToArray();
    }

    static void Gameplay()
    {
        var level = Add<LevelManager>("LevelManager");
        level.levels = Objs("Level", 3);
        level.players = Objs("Car", 9);
        foreach (var car in level.players)
        {
            car.tag = "Player";
            car.AddComponent<Rigidbody>();
            car.AddComponent<Collider>();
            car.AddComponent<RCC_CameraConfig>();
        }
        level.map = Add<bl_MiniMap>("MiniMap");
        level.cam = Add<RCC_Camera>("RCC_Camera");

        var windows = Add<Popwindows>("Popwindows");
        windows.success = Obj("Success");
        windows.fail = Obj("Fail");
        windows.pause = Obj("Pause");
        windows.Cash = Add<Text>("Cash");
        windows.timerTxt = Add<Text>("Timer");
        windows.failScore = Add<Text>("FailScore");
        windows.PauseScore = Add<Text>("PauseScore");
        windows.TotalScore = Add<Text>("TotalScore");
        windows.map = Obj("Map");
        windows.pausebtn = Add<Button>("PauseButton");
        windows.pausebtn.onClick.AddListener(windows.Pause);
        windows.RccCanvas = Obj("RccCanvas");
        windows.myTimer = 60;

        var finish = Add<TiggerEvent>("Finish");
        finish.transform.position = new Vector3(0, 0, 100);
        var zone = finish.gameObject.AddComponent<Collider>();
        zone.isTrigger = true;
        zone.radius = 5;
        finish.bar = Add<Image>("FinishBar", false);
        finish.Enter = new UnityEvent();
        finish.Enter.AddListener(windows.LevelUp);

        Add<Civilians>("Civilians").transform.position = new Vector3(10, 0, 0);
        Add<Level>("Level");
        var events = Add<EventManager>("EventManager");
        events.gameObject.AddComponent<Bike>();
        events.gameObject.AddComponent<Pizza>();
        Add<DrawPath>("DrawPath");
        Add<SampleAd>("SampleAd");

        var camera = Add<Camera>("Camera").gameObject;
        var shader = new Shader { name = "Placeholder" };
        var ramp = new Texture { name = "Ramp" };
        var grayscale = camera.AddComponent<GrayscaleEffect>();
        grayscale.shader = shader;
        grayscale.textureRamp = ramp;
        var correction = camera.AddComponent<ColorCorrectionEffect>();
        correction.shader = shader;
        correction.textureRamp = ramp;
        camera.AddComponent<EdgeDetectEffect>().shader = shader;
    }
}
