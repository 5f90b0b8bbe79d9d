// The host's part of the scenes: Unity would load them from scene files, here each is built in code
// with just the objects and wired fields that the scripts use. Scene 0 is the main menu, scenes 1 to
// 50 are the levels. Objects are named after the field that they fill.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code. For each load it records which panel each object lies on
/// and which objects draw nothing; Host reads both maps to decide what the screen shows.
/// </summary>
public static class Scenes
{
    /// <summary>Which panel each object lies on; the screen shows it only while the panel is shown.</summary>
    public static readonly Dictionary<GameObject, GameObject> parents = new Dictionary<GameObject, GameObject>();
    /// <summary>Objects that only carry scripts or sound and draw nothing.</summary>
    public static readonly HashSet<GameObject> offScreen = new HashSet<GameObject>();

    /// <summary>
    /// Registered as SceneManager's builder and called inside a frame after the old objects are
    /// cleared, so the maps must be cleared too. Index 0 builds the menu; every other index builds
    /// the same level layout.
    /// </summary>
    public static void Build(int index)
    {
        parents.Clear();
        offScreen.Clear();
        if (index == 0)
            Menu();
        else
            Level();
    }

    /// <summary>
    /// The GameObject constructor adds the object to the current scene, so creating it is enough to
    /// place it.
    /// </summary>
    static GameObject New(string name, bool active = true, string tag = "Untagged")
    {
        GameObject o = new GameObject(name);
        o.SetActive(active);
        o.tag = tag;
        return o;
    }

    /// <summary>
    /// Objects made here are marked off-screen, so Host never lists them.
    /// </summary>
    static T Script<T>(string name) where T : Component, new()
    {
        GameObject o = New(name);
        offScreen.Add(o);
        return o.AddComponent<T>();
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        T component = New(name).AddComponent<T>();
        Under(parent, component.gameObject);
        return component;
    }

    /// <summary>Array entries are named with their index: Car0, Car1...</summary>
    static GameObject[] Row(string name, int count, bool active, GameObject parent = null, string tag = "Untagged")
    {
        // Each name gets its index appended. Row("Car", 6, ...) makes Car0 to Car5, all with the
        // same active flag, tag and panel.
        GameObject[] row = Enumerable.Range(0, count).Select(i => New(name + i, active, tag)).ToArray();
        Under(parent, row);
        return row;
    }

    /// <summary>Fills each named GameObject field of the script with a new object of that name.</summary>
    static void Wire(object script, bool active, params string[] fields)
    {
        // Each object takes its field's name, so a command can find it by that name.
        foreach (string field in fields)
            script.GetType().GetField(field).SetValue(script, New(field, active));
    }

    static void Under(GameObject parent, params GameObject[] children)
    {
        // Without a parent nothing is recorded, and the object is shown on its own flag alone.
        if (parent != null)
            foreach (GameObject child in children)
                parents[child] = parent;
    }

    static AudioSource[] Music()
    {
        return new[] { Script<AudioSource>("myMusic0"), Script<AudioSource>("myMusic1") };
    }

    static void Menu()
    {
        Manager m = Script<Manager>("Manager");
        m.gameObject.AddComponent<Button>();
        // MainPlay starts active, while the panels wired below start inactive.
        m.MainPlay = New("MainPlay");
        Wire(m, false, "Settings", "QuitPanel", "CarSelection", "EnviromentSelection", "LoadingPanel", "LessMoneyPanel",
            "VaultPanel", "MoreGamesPanel", "ConFailedPanel", "Enviroment1", "Enviroment2", "Enviroment3", "Enviroment4", "Enviroment5");
        m.SelectLock = New("SelectLock", false);
        Under(m.CarSelection, m.SelectLock);
        // Sliders on Settings appear on the screen only while Settings is shown.
        m.SoundSlider = Add<Slider>("SoundSlider", m.Settings);
        m.MusicSlider = Add<Slider>("MusicSlider", m.Settings);
        m.LoadingSlider = Add<Slider>("LoadingSlider", m.LoadingPanel);
        m.LoadingText = Add<Text>("LoadingText", m.LoadingPanel);
        m.TotalCoinText = Add<Text>("TotalCoinText");
        m.myMusic = Music();
        m.ButtonSound = new AudioClip { name = "ButtonSound" };
        m.Cars = Row("Car", 6, false, m.CarSelection);
        // Only Car0 starts shown, and all six locks below start shown.
        m.Cars[0].SetActive(true);
        m.CarsLock = Row("CarsLock", 6, true, m.CarSelection);
        // Price per car, in car order. With 600 coins, buying car 1 leaves 100, and car 2 at 1000
        // is then too dear.
        m.CarsPriceRate = new[] { 0, 500, 1000, 2000, 3500, 5000 };
        // LevelLock0 is level 1; ten levels an environment, and level 50's lock lies on the fifth.
        m.LevelLock = Row("LevelLock", 51, true);
        GameObject[] enviroments = { m.Enviroment1, m.Enviroment2, m.Enviroment3, m.Enviroment4, m.Enviroment5 };
        // For example, LevelLock12 gives 12 / 10 = 1 and so lies on Enviroment2.
        for (int i = 0; i <= 50; i++)
            Under(enviroments[System.Math.Min(i / 10, 4)], m.LevelLock[i]);
        m.EnviromentLock = Row("EnviromentLock", 5, true, m.EnviromentSelection);

        // The garage shares the Manager's Cars array, and the two refer to each other.
        carrSelection garage = Script<carrSelection>("carrSelection");
        garage.Cars = m.Cars;
        garage.ManagerInstance = m;
        m.carrSelectionInstance = garage;
        // One vector per car, in car order.
        garage.CarsInfo = new[] { new Vector3(2, 1, 3), new Vector3(3, 2, 2), new Vector3(4, 3, 1),
            new Vector3(4, 4, 3), new Vector3(5, 4, 4), new Vector3(5, 5, 5) };
        garage.Topspeed = Row("Topspeed", 6, false, m.CarSelection);
        garage.Acceleration = Row("Acceleration", 6, false, m.CarSelection);
        garage.Handling = Row("Handling", 6, false, m.CarSelection);

        // A row named MoreGamesPanel0 to MoreGamesPanel2, separate from the Manager's single
        // MoreGamesPanel.
        Script<Store>("Store").MoreGamesPanel = Row("MoreGamesPanel", 3, false);
        btnFX fx = Script<btnFX>("btnFX");
        fx.myFx = Script<AudioSource>("myFx");
        fx.clickFx = new AudioClip { name = "clickFx" };
        Script<StartAppBackPlugin>("StartAppBackPlugin");
    }

    static void Level()
    {
        GUIManager gui = Script<GUIManager>("GUIManager");
        // Panel is active and has no parent, so the coin text and timer placed on it show whenever
        // they are active themselves.
        gui.Panel = New("Panel");
        Wire(gui, false, "CompletePanel", "FailPanel", "PausePanel", "LoadingPanel");
        gui.SoundSlider = Add<Slider>("SoundSlider", gui.PausePanel);
        gui.MusicSlider = Add<Slider>("MusicSlider", gui.PausePanel);
        gui.myMusic = Music();
        gui.ButtonSound = new AudioClip { name = "ButtonSound" };
        // Six inactive cars tagged Player, with no panel. The touch command takes the first of
        // them that is active.
        gui.Cars = Row("Car", 6, false, null, "Player");
        // No field holds this object; only its tag or name reaches it.
        Add<Text>("CoinText", gui.Panel).gameObject.tag = "CoinText";

        TimeScript time = Script<TimeScript>("TimeScript");
        time.timer = Add<Text>("timer", gui.Panel);
        time.FailPanel = gui.FailPanel;
        // The Collider lets a touch pass this object as the other party. goTime points at the
        // TimeScript's object.
        TimeIncrease pickup = Add<TimeIncrease>("TimeIncrease");
        pickup.gameObject.AddComponent<Collider>();
        pickup.goTime = time.gameObject;
        pickup.timeExtend = 10;

        foreach (string tag in new[] { "JumpCube", "CamOff", "CloseCollider", "WaterTriggerFailed", "Finish" })
            New(tag, true, tag).AddComponent<Collider>();
        GameObject[] cubes = { New("Cubetrigger1", true, "Trigers"), New("Cubetrigger2", true, "Trigers") };
        // Coin0 to Coin2 are tagged Coin, and they and both cube triggers get colliders.
        foreach (GameObject trigger in Row("Coin", 3, true, null, "Coin").Concat(cubes))
            trigger.AddComponent<Collider>();
        // Cam, CamCube and HalfTxt start hidden, and rccCam starts shown.
        GameObject cam = New("Cam", false), camCube = New("CamCube", false), rccCam = New("rccCam"), halfTxt = New("HalfTxt", false);
        // Every car gets the same camera, cube and notice objects, so whichever car is active
        // drives the same ones.
        foreach (GameObject car in gui.Cars)
        {
            car.AddComponent<Collider>();
            TriggerCameraChange view = car.AddComponent<TriggerCameraChange>();
            view.Cam = cam;
            view.CamCube = camCube;
            view.rccCam = rccCam;
            view.GUIManagerInstance = gui;
            view.FailPanel = gui.FailPanel;
            TriggerCounter half = car.AddComponent<TriggerCounter>();
            half.Cubetrigger1 = cubes[0];
            half.Cubetrigger2 = cubes[1];
            half.HalfTxt = halfTxt;
        }

        moving mover = Add<moving>("moving");
        mover.Move = true;
        // The target lies 100 along z from the origin, where moving starts. Its position prints as
        // "Target at (0.00, 0.00, 100.00)".
        mover.Target = New("Target");
        mover.Target.transform.position = new Vector3(0, 0, 100);
    }
}
