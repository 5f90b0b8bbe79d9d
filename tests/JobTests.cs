/*
 * Drives the host the way a player would, by typed commands, and checks the objects, saved
 * settings and time scale that result. Every test begins with Start, which resets the statics that
 * survive scene loads, writes any seeded PlayerPrefs to one temporary file and restarts the host
 * from that file. Level does the same and then starts a game level through the menu. SceneManager,
 * PlayerPrefs, Time, Input and Console are all static, so parallel runs are switched off below and
 * the tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/jobs.md, then the rules the jobs rest on. Each starts the example's
/// host on empty PlayerPrefs of its own, and drives it by the commands a player types.
/// </summary>
public class JobTests
{
    /// <summary>
    /// One file serves all tests; each Start deletes it and writes it again.
    /// </summary>
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "stunt-racing-tests.prefs");

    /// <summary>Starts the menu afresh; seed writes the PlayerPrefs that the start reads.</summary>
    static void Start(Action seed = null)
    {
        // Deleting the file and then loading empties PlayerPrefs, so nothing carries over from an
        // earlier test.
        File.Delete(prefs);
        // These statics and the time scale outlive scene loads. An earlier test may have left the
        // game paused or in slow motion.
        Manager.LevelIndex = 0;
        Manager.EnviromentBool = false;
        Manager.levelBool = false;
        GUIManager.home = false;
        Time.timeScale = 1;
        PlayerPrefs.Load(prefs);
        if (seed != null)
            seed();
        // The seed goes into the file, and Host.Start reads it back the way a saved game would be
        // read.
        PlayerPrefs.Save();
        Host.Start(prefs);
    }

    static void Level(int level, Action seed = null)
    {
        Start(seed);
        // The click runs one frame and "wait 0.1" six more. A load through LoadSceneAsync raises
        // progress by 0.3 a frame up to 0.9 and replaces the scene on the next frame, which fits
        // within these seven.
        Run("click Manager.LvlFunction " + level, "wait 0.1");
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Host.Command(command);
    }

    static string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // The console is restored even if a command throws, so later tests still print.
        try { Run(commands); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Checks activeSelf only. Unlike Host's screen, a hidden parent panel does not count.
    /// </summary>
    static bool Shown(string name) { return Host.Find(name).activeSelf; }
    static string Text(string name) { return Host.Find(name).GetComponent<Text>().text; }
    static float Slider(string name) { return Host.Find(name).GetComponent<Slider>().value; }

    [Fact]
    public void Job01_MenuStartUpReadsTheSavedGame()
    {
        Start(() =>
        {
            PlayerPrefs.SetInt("Coins", 120);
            PlayerPrefs.SetInt("Car3", 1);
            PlayerPrefs.SetInt("levels", 2);
            PlayerPrefs.SetInt("Enviroments", 1);
            PlayerPrefs.SetFloat("ControlMusic", 0.05f);
            PlayerPrefs.SetFloat("ControlSound", 0.8f);
        });
        Assert.Equal("120", Text("TotalCoinText"));
        // Locks 0 and 3 are expected hidden; car 3 was seeded as owned.
        Assert.Equal(new[] { false, true, true, false, true, true }, Enumerable.Range(0, 6).Select(i => Shown("CarsLock" + i)));
        // With levels at 2, the locks of the first three levels are expected hidden.
        Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(0, 4).Select(i => Shown("LevelLock" + i)));
        Assert.Equal(new[] { false, false, true }, Enumerable.Range(0, 3).Select(i => Shown("EnviromentLock" + i)));
        Assert.Equal(0.5f, Slider("MusicSlider"));
        Assert.Equal(0.8f, Slider("SoundSlider"));
        Assert.True(Shown("MainPlay"));
    }

    [Theory]
    [InlineData("home", "MainPlay")]
    [InlineData("EnviromentBool", "EnviromentSelection")]
    [InlineData("", "MainPlay")]
    public void CurrentStatusOpensThePanelTheLevelAskedFor(string flag, string panel)
    {
        Start();
        // Set after Start and before a direct reload of scene 0, so the menu's scripts see them as
        // they start.
        GUIManager.home = flag == "home";
        Manager.EnviromentBool = flag == "EnviromentBool";
        SceneManager.LoadScene(0);
        SceneManager.Frame();
        Assert.True(Shown(panel));
        // EnviromentSelection must show exactly when MainPlay is not the expected panel.
        Assert.Equal(panel == "MainPlay", !Shown("EnviromentSelection"));
    }

    [Fact]
    public void Job02_MenuPanelsLeadToEachOther()
    {
        Start();
        // One Next moves to car 1 before it is chosen, hence CarIndex 1.
        Run("click Manager.play", "click carrSelection.Next", "click Manager.CarSelect");
        Assert.True(Shown("EnviromentSelection") && !Shown("CarSelection") && !Shown("MainPlay"));
        Assert.Equal(1, PlayerPrefs.GetInt("CarIndex"));
        Run("click Manager.enviroment4");
        Assert.True(Shown("Enviroment4") && !Shown("EnviromentSelection"));
        Run("click Manager.enviroment4Back", "click Manager.EnviromentSelectionBack", "click Manager.CarSelectionBack");
        Assert.True(Shown("MainPlay") && !Shown("Enviroment4") && !Shown("CarSelection"));
        Run("click Manager.settings");
        Assert.True(Shown("Settings") && !Shown("MainPlay"));
        Run("click Manager.settingsBackBtn");
        Assert.True(Shown("MainPlay") && !Shown("Settings"));
    }

    [Fact]
    public void Job03_GarageShowsEachCarWithItsLockAndBars()
    {
        Start(() => PlayerPrefs.SetInt("Car2", 1));
        Run("click carrSelection.Next");
        // Car 1 is not owned, so its lock and SelectLock show. Car 2 was seeded as owned.
        Assert.True(Shown("Car1") && !Shown("Car0") && Shown("CarsLock1") && Shown("SelectLock"));
        Run("click carrSelection.Next");
        Assert.True(Shown("Car2") && !Shown("CarsLock2") && !Shown("SelectLock"));
        Run("click carrSelection.Next", "click carrSelection.Next", "click carrSelection.Next");
        Assert.True(Shown("Handling5"));
        // A sixth Next wraps from Car5 back to Car0.
        Run("click carrSelection.Next");
        Assert.True(Shown("Car0") && !Shown("Car5"));
        Assert.Equal(new[] { true, true, true, true, false, false }, Enumerable.Range(0, 6).Select(i => Shown("Handling" + i)));
    }

    [Fact]
    public void Job04_BuyingACarWithEnoughCoinsAndTooFew()
    {
        Start(() => PlayerPrefs.SetInt("Coins", 600));
        // 600 minus car 1's price of 500 leaves 100, both in the text and in the saved value.
        Run("click carrSelection.Next", "click Manager.BuyFunc");
        Assert.False(Shown("CarsLock1") || Shown("SelectLock"));
        Assert.Equal("100", Text("TotalCoinText"));
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
        // Car 2's price of 1000 is above 100, so the panel opens and nothing is spent.
        Run("click carrSelection.Next", "click Manager.BuyFunc");
        Assert.True(Shown("LessMoneyPanel") && Shown("CarsLock2"));
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Run("click Manager.LessMoneyPanelBack");
        Assert.False(Shown("LessMoneyPanel"));
    }

    [Fact]
    public void Job05_StartingALevelShowsTheProgressAndLoadsIt()
    {
        Start();
        // "wait 0.02" rounds to a single frame, so the load is caught partway, with the text
        // expected at 33 %.
        Run("click Manager.LvlFunction 12", "wait 0.02");
        Assert.True(Shown("LoadingPanel"));
        Assert.Equal("33 %", Text("LoadingText"));
        Run("wait 0.1");
        Assert.Equal(12, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(4, PlayerPrefs.GetInt("Env4"));
    }

    [Fact]
    public void Job06_VolumeIsSavedAtOnceAndReadByTheNextScene()
    {
        Start();
        Run("slide MusicSlider 0.3");
        // Reloading PlayerPrefs from the file shows the value was written to disk, not only held
        // in memory.
        PlayerPrefs.Load(prefs);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("ControlMusic"));
        Run("click Manager.LvlFunction 2", "wait 0.1");
        Assert.Equal(0.3f, Slider("MusicSlider"));
        Assert.Equal(0.3f, Host.Find("myMusic0").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void Job07_QuittingAsksFirst()
    {
        Start();
        Run("key Escape");
        Assert.True(Shown("QuitPanel"));
        Assert.True(Application.quitting);
        // Application.quitting is static, so it is cleared by hand before checking that No leaves
        // it false.
        Application.quitting = false;
        Run("click Manager.QuitNoBtn");
        Assert.False(Shown("QuitPanel") || Application.quitting);
        Run("click Manager.QuitYesBtn");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void Job08_MoreGamesPanelsAndLinks()
    {
        Start();
        Run("click Manager.MoreGamesFunc", "click Store.MoreGamesFunc");
        Assert.True(Shown("MoreGamesPanel") && Shown("MoreGamesPanel0") && Shown("MoreGamesPanel2"));
        Run("click Manager.carMoreGamesBackFunc", "click Store.MoreGamesBackFunc");
        Assert.False(Shown("MoreGamesPanel") || Shown("MoreGamesPanel1"));
        // Opening a link only prints it, so the output is captured and searched.
        Assert.Contains("open https://example.org/game", Output("click Store.GameLinkFunc https://example.org/game"));
    }

    [Fact]
    public void Job09_VaultOpensAndCloses()
    {
        Start();
        Run("click Manager.Vault");
        Assert.True(Shown("VaultPanel"));
        Run("click Manager.VaultBack");
        Assert.False(Shown("VaultPanel"));
    }

    [Fact]
    public void Job10_ErrorPanelAndButtonSounds()
    {
        Start();
        // The panel is switched on directly, because no command opens it.
        Host.Find("ConFailedPanel").SetActive(true);
        Run("click Manager.BackBtbnNetworkErrorPanel");
        Assert.False(Shown("ConFailedPanel"));
        Assert.Contains("sound clickFx", Output("click btnFX.ClickSound"));
        // Each sound is printed with its clip's name.
        Assert.Contains("sound ButtonSound", Output("click Manager.UpGradeFunc"));
    }

    [Fact]
    public void Job11_LevelStartShowsTheChosenCarWithTheSavedCoins()
    {
        Level(35, () =>
        {
            PlayerPrefs.SetInt("CarIndex", 2);
            PlayerPrefs.SetInt("Coins", 7);
        });
        Assert.True(Shown("Car2"));
        Assert.Equal("7", Text("CoinText"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CarGateHidesTheCarWhenTheFlagIsOfAnotherRange()
    {
        Start(() => PlayerPrefs.SetInt("Env4", 4));
        // Env4 is seeded to 4 while the level index is 5; the test expects Car0 to stay hidden.
        Manager.LevelIndex = 5;
        SceneManager.LoadScene(5);
        SceneManager.Frame();
        Assert.False(Shown("Car0"));
    }

    [Fact]
    public void Job12_CoinsAreCounted()
    {
        Level(1);
        Run("touch Coin1", "touch Coin2");
        // A taken coin is switched off, and each coin adds one to the count.
        Assert.False(Shown("Coin1"));
        Assert.Equal("2", Text("CoinText"));
    }

    [Fact]
    public void Job13_PauseFreezesTimeUntilResume()
    {
        Level(1);
        Run("key Escape");
        Assert.True(Shown("PausePanel") && !Shown("Car0"));
        Assert.Equal(0, Time.timeScale);
        Run("click GUIManager.resume");
        Assert.True(!Shown("PausePanel") && Shown("Car0"));
        Assert.Equal(1, Time.timeScale);
        Run("click GUIManager.pause");
        Assert.True(Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        // Settings opened after resuming keeps time stopped until SettingClose.
        Run("click GUIManager.resume", "click GUIManager.Settings");
        Assert.Equal(0, Time.timeScale);
        Run("click GUIManager.SettingClose");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Job14_RestartReloadsTheLevelAndMainMenuGoesHome()
    {
        Level(3);
        Run("touch Coin0", "click GUIManager.restart", "wait 0.05");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        // Restart builds new objects, so the coin taken before is back.
        Assert.True(Shown("Coin0"));
        Run("click GUIManager.mainMenu", "wait 0.05");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shown("MainPlay"));
    }

    [Fact]
    public void Job15_TimerCountsAndAPickupAddsItsSecondsOnce()
    {
        Level(1);
        Run("wait 2", "touch TimeIncrease");
        Assert.Equal("0:12", Text("timer"));
        Assert.False(Shown("TimeIncrease"));
        // The pickup is now inactive, so the touch command refuses it before any frame runs, and
        // the timer cannot change.
        Run("touch TimeIncrease");
        Assert.Equal("0:12", Text("timer"));
        // Called directly, without a frame, to check the rounding to "1:00".
        Host.Find("TimeScript").GetComponent<TimeScript>().UpdateLevelTimer(59.6f);
        Assert.Equal("1:00", Text("timer"));
    }

    [Fact]
    public void Job16_JumpCameraAndBack()
    {
        Level(1);
        Run("touch JumpCube");
        Assert.True(Shown("Cam") && Shown("CamCube") && !Shown("rccCam"));
        Assert.Equal(0.3f, Time.timeScale);
        Run("touch CamOff");
        Assert.True(!Shown("Cam") && !Shown("CamCube") && Shown("rccCam"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Job17_FallingIntoWaterFailsAboutASecondLater()
    {
        Level(1);
        // "wait 0.9" runs 54 frames and "wait 0.2" runs 12 more. The panel must appear between
        // them, while slow motion still holds.
        Run("touch WaterTriggerFailed", "wait 0.9");
        Assert.Equal(0.3f, Time.timeScale);
        Assert.False(Shown("FailPanel"));
        Run("wait 0.2");
        Assert.True(Shown("FailPanel"));
    }

    [Fact]
    public void Job18_HalfWayNoticeShowsForTwoSeconds()
    {
        Level(1);
        Run("touch Cubetrigger2");
        Assert.True(Shown("HalfTxt") && !Shown("Cubetrigger1") && !Shown("Cubetrigger2"));
        // 2.1 seconds is 126 frames.
        Run("wait 2.1");
        Assert.False(Shown("HalfTxt"));
    }

    [Fact]
    public void Job19_MovingGoesToItsTargetAndStops()
    {
        Level(1);
        float z = Host.Find("moving").transform.position.z;
        Run("wait 1");
        // After 60 frames the position is compared to two decimal places.
        Assert.Equal(z + 20.3f, Host.Find("moving").transform.position.z, 2);
        Run("wait 5");
        // This is exact because Vector3.MoveTowards returns the target itself once the target is
        // within one step.
        Assert.Equal(100, Host.Find("moving").transform.position.z);
    }

    [Fact]
    public void Job20_FinishingSavesTheCoinsAndOpensTheNextLevel()
    {
        Level(1, () => PlayerPrefs.SetInt("Coins", 5));
        Run("touch Coin0", "touch Finish");
        Assert.True(Shown("CompletePanel"));
        // Five seeded coins plus the one taken.
        Assert.Equal(6, PlayerPrefs.GetInt("Coins"));
        Run("click GUIManager.mainMenu", "wait 0.05");
        // LevelLock1 belongs to level 2, the one that finishing level 1 opens.
        Assert.False(Shown("LevelLock1"));
        Assert.True(Shown("LevelLock2"));
        Assert.Equal("6", Text("TotalCoinText"));
    }

    [Fact]
    public void ReplayingAnEarlierLevelLowersNothing()
    {
        Level(3, () => PlayerPrefs.SetInt("levels", 8));
        Run("touch Finish");
        // Finishing level 3 with levels at 8 must leave the value at 8.
        Assert.Equal(8, PlayerPrefs.GetInt("levels"));
    }

    [Theory]
    [InlineData(9, 10, 0, 1)]
    [InlineData(10, 11, 0, 0)]
    [InlineData(29, 30, 2, 3)]
    [InlineData(10, 5, 1, 1)]
    public void NextLevelOpensAnEnvironmentOnceOnItsBoundary(int reached, int level, int before, int after)
    {
        // Reaching 9 and finishing level 10 takes environments from 0 to 1. Reaching 10 and
        // finishing 11 leaves 0, and a replay of level 5 leaves 1.
        Level(level, () =>
        {
            PlayerPrefs.SetInt("levels", reached);
            PlayerPrefs.SetInt("Enviroments", before);
        });
        // After the click, "wait 0.05" adds three frames before the menu is checked.
        Run("touch Finish", "click GUIManager.NextLevel", "wait 0.05");
        Assert.Equal(after, PlayerPrefs.GetInt("Enviroments"));
        Assert.True(Shown("EnviromentSelection") && !Shown("MainPlay"));
        // With after at 1, EnviromentLock1 must be hidden and EnviromentLock2 shown.
        Assert.True(!Shown("EnviromentLock" + after) && Shown("EnviromentLock" + (after + 1)));
    }
}
