// The engine's part of the three scenes: each builder creates the objects the scripts look up and binds
// their inspector fields as ../shared/SCENES.md lists them. No scene logic lives here.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TextFx;

/// <summary>
/// Engine calls each builder by name when it loads that scene. Every object made here goes through
/// new GameObject, which adds it to Engine.objects, so scripts can find it later with
/// GameObject.Find, but only while it is active in the hierarchy.
/// </summary>
public static class Scenes
{
    public static void RegisterAll()
    {
        // These names are the ones Engine.LoadScene accepts. The host starts on "Splash" unless
        // another name is given on the command line.
        Engine.Register("Splash", Splash);
        Engine.Register("Menu", Menu);
        Engine.Register("Map1", Map1);
    }

    /// <summary>
    /// The parent is set before SetActive so that activeInHierarchy already reflects the parent. A
    /// new object starts with activeSelf true, so SetActive(true) returns early, while
    /// SetActive(false) hides the object.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// On an object active in the hierarchy, AddComponent hands a MonoBehaviour to Engine.Awake at
    /// once, before the builder sets its fields on the lines that follow. On an inactive object,
    /// the component waits until the object is shown.
    /// </summary>
    static T Add<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();

    static Image Img(string name, GameObject parent = null, string sprite = null, bool active = true)
    {
        Image img = Add<Image>(Obj(name, parent, active));
        // A null sprite name leaves the image with no sprite, which is how the hand and sheep
        // child renderers end up blank.
        img.sprite = sprite == null ? null : new Sprite(sprite);
        return img;
    }

    static Text Txt(string name, string text, GameObject parent = null, bool active = true)
    {
        Text t = Add<Text>(Obj(name, parent, active));
        t.text = text;
        return t;
    }

    static SpriteRenderer Spr(GameObject go, string sprite)
    {
        SpriteRenderer r = Add<SpriteRenderer>(go);
        r.sprite = sprite == null ? null : new Sprite(sprite);
        return r;
    }

    /// <summary>
    /// The button's sprite takes the button's own name. The press action is bound now as a
    /// delegate, so the target instance must already exist.
    /// </summary>
    static Button Btn(string name, Action press, GameObject parent = null)
    {
        Button b = Add<Button>(Img(name, parent, name).gameObject);
        b.onClick.AddListener(press);
        return b;
    }

    /// <summary>
    /// Music is built with length 0 and the click sound with 1 second. These lengths decide how
    /// long isPlaying stays true after Play.
    /// </summary>
    static AudioSource Audio(string name, string clip, float length)
    {
        AudioSource audio = Add<AudioSource>(Obj(name));
        audio.clip = new AudioClip(clip) { length = length };
        return audio;
    }

    /// <summary>
    /// Each AudioSource gets its own object, with its change script on the same object pointing
    /// back at it. Menu and Map1 hand the returned pair to UIcontrol and StarManager.
    /// </summary>
    static (MusicChange, SoundChange) MusicAndSound()
    {
        AudioSource music = Audio("Music", "music", 0);
        MusicChange musicChange = Add<MusicChange>(music.gameObject);
        musicChange.audio = music;
        AudioSource sound = Audio("Sound", "click", 1);
        SoundChange soundChange = Add<SoundChange>(sound.gameObject);
        soundChange.audio = sound;
        return (musicChange, soundChange);
    }

    static void Splash()
    {
        Add<Camera>(Obj("Main Camera"));
        SplashScreen splash = Add<SplashScreen>(Obj("splash"));
        splash.imgGo = Img("loadingBar", null, "loadingBar");
        // The bar starts empty here because the stub Image starts with fillAmount 1.
        splash.imgGo.fillAmount = 0;
        splash.img2 = Img("loadingFrame", null, "loadingFrame");
        splash.logo1 = Spr(Obj("logo"), "logo");
        splash.eff1 = Spr(Obj("glow"), "glow");
        // eff2 is bound as a bare GameObject, not a renderer, and carries the EffGameObject
        // script.
        splash.eff2 = Obj("sparkle");
        Add<EffGameObject>(splash.eff2);
    }

    static void Menu()
    {
        Add<Camera>(Obj("Main Camera"));
        var (music, sound) = MusicAndSound();
        Add<TextEffect>(Txt("title", "Sheep farm").gameObject);
        GameObject clouds = Obj("clouds");
        // The Renderer and its "clouds" material are attached before ScrollBehaviour, so they
        // already exist when ScrollBehaviour goes through Engine.Awake.
        Add<Renderer>(clouds).materials = new[] { new Material { name = "clouds" } };
        Add<ScrollBehaviour>(clouds);
        ShakeScaleButton logo = Add<ShakeScaleButton>(Obj("logo"));
        logo.audioSound = sound.gameObject;
        Add<Image>(logo.gameObject).sprite = new Sprite("logo");
        // The listener is bound to this ShakeScaleButton's soundGO method; audioSound was set just
        // above it.
        Add<Button>(logo.gameObject).onClick.AddListener(logo.soundGO);

        // UIcontrol lands on an active object, so it reaches Engine.Awake before any of the sprite
        // and script fields below are bound.
        UIcontrol ui = Add<UIcontrol>(Obj("UIcontrol"));
        ui.soundOnSprite = new Sprite("soundOn");
        ui.soundOffSprite = new Sprite("soundOff");
        ui.musicOnSprite = new Sprite("musicOn");
        ui.musicOffSprite = new Sprite("musicOff");
        ui.mScriptChangeMusic = music;
        ui.mScriptChangeSound = sound;
        Btn("btnPlay", ui.showPnChoosePlay);
        Btn("btnSetting", ui.showSetting);
        Btn("btnExit", ui.showExit);
        Btn("btnRate", ui.OnRateButtonClick);

        // The three panels start hidden, so their buttons cannot be found with GameObject.Find
        // until a script activates the panel.
        ui.pn_Loading = Obj("pnPlay", null, false);
        Btn("btnContinue", ui.GoScenePlay, ui.pn_Loading);
        Btn("btnNewGame", ui.NewGame, ui.pn_Loading);
        Btn("btnClosePlay", ui.HidePnPlay, ui.pn_Loading);
        ui.pn_Setting = Obj("pnSetting", null, false);
        ui.soundButton = Btn("btnSound", ui.SoundClick, ui.pn_Setting);
        ui.musicButton = Btn("btnMusic", ui.MusicClick, ui.pn_Setting);
        Btn("btnCloseSetting", ui.closeSetting, ui.pn_Setting);
        ui.pn_Exit = Obj("pnExit", null, false);
        // Lambdas supply the bool argument that a plain method group cannot carry.
        Btn("btnYes", () => ui.YesOrNo(true), ui.pn_Exit);
        Btn("btnNo", () => ui.YesOrNo(false), ui.pn_Exit);

        // The loading object is inactive when Loading is added. Loading therefore wakes only when
        // the object is shown, by which time processBar, timeProcess (4) and percent are already
        // set.
        ui.Loading = Obj("loading", null, false);
        Loading loading = Add<Loading>(ui.Loading);
        loading.processBar = Img("loadingBar", ui.Loading, "loadingBar");
        loading.timeProcess = 4;
        loading.percent = Txt("percent", "0", ui.Loading);
    }

    // The walk waypoints: Map 1 around (0, 0.5), Map 2 around (33.8, -53.4), Map 3 around (-59.4, -53.3).
    static readonly float[,] Waypoints =
    {
        { -2, -1 }, { -2, 1 }, { -6, 1 }, { 0, 1 }, { 2, 2 }, { 2, 0 }, { 4, 0 }, { 6, -2 }, { -4, 3 }, { 28, -56 },
        { 30, -54 }, { 33, -52 }, { 36, -54 }, { 38, -55 }, { 37, -57 }, { 35, -57 }, { 33, -56 }, { -8, -3 }, { -58, -55 },
        { -61, -52 }, { -64, -55 }, { 34, -51 }, { -3, 3 }, { 1, 4 }, { 5, 3 },
    };

    static void Map1()
    {
        Camera camera = Add<Camera>(Obj("Main Camera"));
        // The camera sits at z = -10, centred on Map 1 around (0, 0.5).
        camera.transform.position = new Vector3(0, 0.5f, -10);
        Add<ScaleCamera>(camera.gameObject);
        DataManager data = Add<DataManager>(camera.gameObject);
        // This AudioSource gets no clip, so Play on it writes nothing until a script assigns a
        // clip.
        GameObject soundControll = Add<AudioSource>(Obj("SoundControll")).gameObject;
        var (music, sound) = MusicAndSound();
        Text hello = Txt("txtHello", "Good morning");
        Add<HideText>(hello.gameObject).txt = hello;

        // NhanVat carries the sprite, Animator, Rigidbody2D and three scripts. Each script added
        // here goes through Engine.Awake in this order.
        GameObject nhanVat = Obj("NhanVat");
        Spr(nhanVat, "nhanvat");
        Add<Animator>(nhanVat);
        Add<Rigidbody2D>(nhanVat);
        PlayerController player = Add<PlayerController>(nhanVat);
        ControllerMap2 map2 = Add<ControllerMap2>(nhanVat);
        StarManager stars = Add<StarManager>(nhanVat);
        Spr(Obj("hand0", nhanVat), null);
        Spr(Obj("hand1", nhanVat), null);

        // Waypoints has 25 rows, matching Range(0, 25). Index i both names the object and picks
        // the row; for example, pos4 lands at (2, 2, 0).
        player.lstPosMap1 = Enumerable.Range(0, 25).Select(i =>
        {
            Transform pos = Obj("pos" + i).transform;
            pos.position = new Vector3(Waypoints[i, 0], Waypoints[i, 1]);
            return pos;
        }).ToArray();

        // The 15 items in PlayerController.listItems order.
        Sprite tubWithWool = new Sprite("item_23"), washed = new Sprite("thungsach");
        // The positions in this array matter: scripts, and the lines below, reach items by index
        // into listItems.
        string[] itemNames = { "chaunuoc", "binhsuarong", "binhsuaCuu", "chaukeo", "co", "baorong1", "nendatduoi", "giengnuoc2",
            "datphoi2", "datphoi1", "ban", "thungdatphoi1", "thunggoTHDry", "thodet", "thucan" };
        // Only thunggoTHDry (index 12) starts hidden.
        player.listItems = itemNames.Select(n => Obj(n, null, n != "thunggoTHDry")).ToArray();
        // The items that get an Animator are indexes 0, 7, 8 and 13: chaunuoc, giengnuoc2,
        // datphoi2 and thodet.
        foreach (int i in new[] { 0, 7, 8, 13 }) Add<Animator>(player.listItems[i]);
        for (int i = 0; i < 16; i++) Spr(Obj("bag" + i, player.listItems[6], false), "baorong");
        for (int i = 0; i < 3; i++) Spr(Obj("dry" + i, player.listItems[9], false), "longsach");
        for (int i = 0; i < 12; i++) Spr(Obj("milk" + i, player.listItems[10], false), "sua");
        for (int i = 0; i < 3; i++) Spr(Obj("tub" + i, player.listItems[11]), "thungrong");
        GameObject thunggo = Obj("thunggo");
        for (int i = 0; i < 3; i++) Obj("crate" + i, thunggo);
        GameObject dungthung = Obj("dungthung");
        // The crates start visible; the racks under dungthung start hidden.
        for (int i = 0; i < 3; i++) Obj("rack" + i, dungthung, false);
        // cuuso stays 0 for items and crates and is 1 to 6 for the six cuu objects. Each call
        // builds a fresh two-sprite array but shares tubWithWool and washed.
        void Clickable(GameObject go, int cuuso = 0)
        {
            Add<BoxCollider2D>(go);
            ItemManager item = Add<ItemManager>(go);
            item.cuuso = cuuso;
            item.gmTui = player.listItems[6];
            item.gmDungThung = dungthung;
            item.gmThungWool = player.listItems[11];
            item.lstSprwool = new[] { tubWithWool, washed };
            item.mscriptSound = sound;
        }
        // This includes the hidden thunggoTHDry, whose ItemManager waits to wake until the object
        // is shown.
        foreach (GameObject item in player.listItems) Clickable(item);
        Clickable(thunggo);

        // The six sheep, each with its request icon (mission) and sleep text.
        GameObject[] missions = new GameObject[6];
        // Row i becomes the mangcv array of controller i. Rows 1 and 3 to 5 are in plain order.
        int[][] mangcv = { new[] { 0, 5, 3, 2, 1, 4 }, new[] { 0, 1, 2, 3, 4, 5 }, new[] { 0, 5, 1, 4, 3, 2 },
            new[] { 0, 1, 2, 3, 4, 5 }, new[] { 0, 1, 2, 3, 4, 5 }, new[] { 0, 1, 2, 3, 4, 5 } };
        Sprite[] requests = Enumerable.Range(0, 6).Select(i => new Sprite("req" + i)).ToArray();
        player.listCuu = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // The sheep object goes into player.listCuu and the local variable in one step. It
            // starts hidden, so its components wake only when it is shown.
            GameObject cuu = player.listCuu[i] = Obj("cuu" + (i + 1), null, false);
            // Each sheep stands one unit above a waypoint. For example, cuu1 uses pos4 (2, 2),
            // giving (2, 3, 0), and cuu2 uses pos7 (6, -2), giving (6, -1, 0).
            cuu.transform.position = player.lstPosMap1[new[] { 4, 7, 6, 22, 23, 24 }[i]].position + new Vector3(0, 1);
            Spr(cuu, "cuu");
            Add<Animator>(cuu);
            Clickable(cuu, i + 1);
            for (int c = 0; c < 5; c++) Spr(Obj("c" + c, cuu), null);
            missions[i] = Obj("mission" + (i + 1), null, false);
            Add<Image>(missions[i]);
            Add<TimeRotationControl>(missions[i]);
            Img("fill", missions[i], "fill");
            Img("frame", missions[i], "frame");
            Img("icon", missions[i], "icon");
            // The six controller types are bound through dynamic, so their field names are
            // resolved at run time. A field missing on one type throws when this scene is built,
            // not when it is compiled.
            dynamic controller = i switch
            {
                0 => Add<CuuController>(cuu), 1 => Add<Cuu2Controller>(cuu), 2 => Add<Cuu3Controller>(cuu),
                3 => Add<Cuu4Controller>(cuu), 4 => Add<Cuu5Controller>(cuu), _ => Add<Cuu6Controller>(cuu),
            };
            controller.mission = missions[i];
            controller.txtSleep = Txt("sleep" + (i + 1), "Zzz", null, false).gameObject;
            // All six controllers share one requests array.
            controller.lstItemsNeed = requests;
            controller.mangcv = mangcv[i];
        }
        // DataManager holds the same array instance as PlayerController, not a copy.
        data.listCuu = player.listCuu;
        data.txtDay = Txt("txtDay", "");
        data.txt_money = Txt("txtMoney", "");

        // The 17 hint texts start hidden and are kept in index order.
        map2.listHD = Enumerable.Range(0, 17).Select(i => Txt("hd" + i, "hint " + i, null, false).gameObject).ToArray();
        map2.timeRotationDry = Obj("timeDry", null, false);
        Add<Image>(map2.timeRotationDry);
        Add<TimeDry>(map2.timeRotationDry).nhanvat = nhanVat;
        for (int i = 0; i < 3; i++) Img("dryBar" + i, map2.timeRotationDry, "dryBar");

        GameObject uiObj = Obj("UIController");
        UIController ui = Add<UIController>(uiObj);
        // UIController is created first so that its instance can be bound into TimetoPlay and into
        // the NextDay and backwhenOver buttons.
        TimetoPlay timePlay = Add<TimetoPlay>(Img("timePlay", null, "timePlay").gameObject);
        Img("timeBar", timePlay.gameObject, "timeBar");
        stars.listStar = Enumerable.Range(0, 3).Select(i => Img("star" + i, null, "star", false).gameObject).ToArray();
        stars.listBao = Enumerable.Range(0, 3).Select(i => Img("bao" + i, null, "bao", false).gameObject).ToArray();
        stars.txt_Full = Txt("txtFull", "Full").gameObject;
        stars.pnOk = Obj("pnOk", null, false);
        stars.listStarinPnOK = Enumerable.Range(0, 3).Select(i => Img("okStar" + i, stars.pnOk, "star", false).gameObject).ToArray();
        Btn("btnNextDay", ui.NextDay, stars.pnOk);
        GameObject pnOver = Obj("pnOver", null, false);
        Btn("btnOver", ui.backwhenOver, pnOver);
        timePlay.pnOver = pnOver;
        timePlay.audioSound = soundControll;
        timePlay.ui = ui;
        timePlay.starManager = stars;

        Constains container = Add<Constains>(uiObj);
        ui.cam = camera.gameObject;
        ui.thePlayer = nhanVat;
        ui.cuu1 = player.listCuu[0];
        ui.cuu2 = player.listCuu[1];
        ui.cuu3 = player.listCuu[2];
        ui.btnMap1 = Btn("btnMap1", ui.GoMap1);
        ui.btnMap2 = Btn("btnMap2", ui.GoMap2);
        ui.btnMap3 = Btn("btnMap3", ui.Gomap3);
        Btn("btnPause", ui.PauseGame);
        Btn("btnShop", ui.ShowShop);
        // The sprites are in a fixed order: 0 buyOff, 1 buyOn, 2 sellOff, 3 sellOn.
        ui.lstSpriteButton = new[] { "buyOff", "buyOn", "sellOff", "sellOn" }.Select(n => new Sprite(n)).ToArray();
        ui.data = data;
        ui.pnPause = Obj("pnPause", null, false);
        Btn("btnResume", ui.ResumeGame, ui.pnPause);
        Btn("btnMenu", ui.BackMenu, ui.pnPause);
        Btn("btnNew", ui.NewGame, ui.pnPause);
        Btn("btnReset", ui.ResetGame, ui.pnPause);

        ui.pnShop = Obj("pnShop", null, false);
        ShopController shop = Add<ShopController>(ui.pnShop);
        // The seven texts go into ui.lstText in this order, all children of the shop panel.
        ui.lstText = new[] { "txtSoCuu", "txtSoSua", "txtSoLen", "txtSoBao", "txt4", "txt5", "txtNew" }.Select(n => Txt(n, "0", ui.pnShop)).ToArray();
        shop.txtNotAction = Txt("txtNotAction", "Not now", ui.pnShop, false).gameObject;
        shop.txt2 = Add<TextFxUGUI>(Obj("txtNotAllowed", ui.pnShop));
        shop.txt2.text = "Every sheep must have a request to sell one";
        shop.txtFull = Add<TextFxUGUI>(Obj("txtBagsFull", ui.pnShop));
        shop.txtFull.text = "Bags are full";
        ui.btnBuy = Btn("btnBuy", ui.OpenBuy, ui.pnShop);
        ui.btnSell = Btn("btnSell", ui.OpenSell, ui.pnShop);
        Btn("btnClose", ui.btnClose, ui.pnShop);
        // The buy panel starts visible inside the shop while the sell panel starts hidden.
        ui.pn_Buy = Obj("pnBuy", ui.pnShop);
        // The buy buttons call OnMouseSell with 1 (sheep), 3 (bag) and 2 (milk). The sell buttons
        // call OnMouseDown with 1 to 4.
        Btn("buySheep", () => shop.OnMouseSell(1), ui.pn_Buy);
        Btn("buyBag", () => shop.OnMouseSell(3), ui.pn_Buy);
        // StartCoroutine(string) finds the method by reflection when the button is pressed. The
        // names "showComming" and "close" must therefore match UIController methods exactly.
        Btn("buyMilk", () => { shop.OnMouseSell(2); ui.StartCoroutine("showComming"); ui.StartCoroutine("close"); }, ui.pn_Buy);
        ui.pn_Sell = Obj("pnSell", ui.pnShop, false);
        Btn("sellSheep", () => shop.OnMouseDown(1), ui.pn_Sell);
        Btn("sellMilk", () => shop.OnMouseDown(2), ui.pn_Sell);
        Btn("sellBag", () => shop.OnMouseDown(3), ui.pn_Sell);
        Btn("sellWool", () => shop.OnMouseDown(4), ui.pn_Sell);
        ui.pnShopComing = Txt("pnShopComing", "Coming soon", null, false).gameObject;
        ui.container = container;
        ui.audioSound = soundControll;
        ui.lstMission = missions;

        string[] carried = { "nuoc", "binhrong", "binhsua", "co", "keo", "thucan", "tayrong", "tuilong", "longtho", "longsach", "chaulong", "baorong", "sua" };
        player.lstItem = carried.Select(n => new Sprite(n)).ToArray();
        player.listChangeLongCuu = Enumerable.Range(0, 5).Select(i => new Sprite("long" + i)).ToArray();
        player.audioSound = soundControll;
        player.KEY_ITEM_FOLLOW_CHARACTER = "";
        player.KEY_WOOL = "";

        map2.lstSprAfter = new[] { player.lstItem[7], washed };
        map2.UIObj = uiObj;
        map2.data = data;
        map2.lsThungcanhbe = Enumerable.Range(0, 3).Select(i => player.listItems[11].transform.GetChild(i).gameObject).ToArray();
        map2.sprThung = tubWithWool;
        map2.container = container;

        stars.mScriptChangeMusic = music;
        stars.mScriptChangeSound = sound;
        stars.listMilk = Enumerable.Range(0, 12).Select(i => player.listItems[10].transform.GetChild(i).gameObject).ToArray();
    }
}
