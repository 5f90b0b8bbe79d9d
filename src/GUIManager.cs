using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// This is In Game Scene Manager.
/// </summary>
public class GUIManager : MonoBehaviour
{
    /// <summary>
    /// This is the gui panel of Mission Complete... it contains logic just to load main menu/Next level...
    /// At this stage user has reached the finish point and he has won the level.
    /// </summary>
    public GameObject CompletePanel;
    /// <summary>
    /// This is the gui panel of Mission Failed.. it contains logic just to Restart level... 
    /// At this stage user failed to reach his destination,He will have to restart the mission...
    /// </summary>
    public GameObject FailPanel;
    /// <summary>
    /// Shown from Update on Escape and from pause(); hidden again by resume() or by leaving the
    /// scene.
    /// </summary>
    public GameObject PausePanel;
    /// <summary>
    /// This is the important panel of level.. Contains some buttons to control the level
    /// </summary>
    public GameObject Panel;
    public GameObject LoadingPanel;
    /// <summary>
    /// Sound and Music Volume sliders
    /// </summary>
    public Slider SoundSlider;
    public Slider MusicSlider;
    /// <summary>
    /// 0== Music Play at start of the level
    /// 1== Button fx
    /// </summary>
    public AudioSource[] myMusic;
    /// <summary>
    /// Environments.. just a bunch of game objects which are instantiated in each level.. 
    /// </summary>
    public GameObject[] Ins_Enviroment;
    /// <summary>
    /// coins count... showed above the panel 
    /// </summary>
    public int Coin;
    /// <summary>
    /// A Collection of playable cars
    /// </summary>
    public GameObject[] Cars;
    /// <summary>
    /// Opponents cars
    /// </summary>
    public GameObject[] OppCarsTrack1;
    public GameObject[] OppCarsTrack2;
    public GameObject[] OppCarsTrack3;
    public GameObject[] OppCarsTrack4;
    public GameObject[] OppCarsTrack5;
    /// <summary>
    /// Skybox is a bubble around your scene which displays all the objects that are really further away than your current environment, 
    /// but have to exist in 3D space. Default material of skybox
    /// </summary>
    public Material[] mySkybox;
    /// <summary>
    /// Static, so it is shared by every GUIManager and survives scene loads.
    /// </summary>
    public static int i;
    int s;
    public GameObject goTime;//if you want to display time on ui then use it...
    public int CarIndex;
    public static bool home;//This boolean check for player ... when player press back button .. then player goes back to main menu with all saved modifications
    public AudioClip ButtonSound;//button Fx
    public static GUIManager instance = null;

    /// <summary>
    /// Reads the saved coins, car and volumes, then shows the chosen car only when the saved
    /// environment flag matches the range that Manager.LevelIndex falls in.
    /// </summary>
    void Start()
    {
        // Resets timeScale, because pause, settings and slow-motion triggers can leave it at 0 or
        // 0.3 when the scene is reloaded.
        Time.timeScale = 1;
        Coin = PlayerPrefs.GetInt("Coins");
        CarIndex = PlayerPrefs.GetInt("CarIndex");
        myMusic[0].volume = PlayerPrefs.GetFloat("ControlMusic");
        MusicSlider.value = myMusic[0].volume;
        myMusic[1].volume = PlayerPrefs.GetFloat("ControlSound");
        SoundSlider.value = myMusic[1].volume;
        // The flags are written by Manager.LvlFunction as Env2 = 2, Env3 = 3, Env4 = 4 and Env5 = 5;
        // with Env2 set, level 7 passes the second test, so the car is shown.
        if ((PlayerPrefs.GetInt("Env1") == 1) && Manager.LevelIndex > 0 && Manager.LevelIndex <= 10)
        {
            // Cars is indexed by the saved CarIndex, so it must hold at least as many entries as
            // the car selection screen offers.
            Cars[CarIndex].SetActive(true);
        }
        if ((PlayerPrefs.GetInt("Env2") == 2) && Manager.LevelIndex >= 1 && Manager.LevelIndex <= 10)
        {
            Cars[CarIndex].SetActive(true);
        }
        if ((PlayerPrefs.GetInt("Env3") == 3) && Manager.LevelIndex >= 21 && Manager.LevelIndex <= 40)
        {
            Cars[CarIndex].SetActive(true);
        }
        if ((PlayerPrefs.GetInt("Env4") == 4) && Manager.LevelIndex >= 11 && Manager.LevelIndex <= 20)
        {
            Cars[CarIndex].SetActive(true);
        }
        if ((PlayerPrefs.GetInt("Env5") == 5) && Manager.LevelIndex >= 41 && Manager.LevelIndex <= 50)
        {
            Cars[CarIndex].SetActive(true);
        }
    }
    void ShowInterstitialAd()
    {
        if (PlayerPrefs.GetInt("AdsRemove") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
    }
    void HideBannerAd()
    {
        AdsManager.Instance.HideBanner();
    }
    void ShowBannerAd()
    {
        if (PlayerPrefs.GetInt("AdsRemove") == 0)
        {
            AdsManager.Instance.ShowBannerAtTop();
        }
    }
    /// <summary>
    /// Runs every frame: it redraws the coin text and saves both slider values on each frame, so
    /// the sliders are the single source for volume while this scene is open.
    /// </summary>
    void Update()
    {
        // Looks up the tagged text by search every frame; exactly one object in the scene must
        // carry the CoinText tag, or this throws.
        GameObject.FindGameObjectWithTag("CoinText").GetComponent<Text>().text = Coin + "";
        myMusic[0].volume = MusicSlider.value;
        PlayerPrefs.SetFloat("ControlMusic", MusicSlider.value);
        PlayerPrefs.Save();
        myMusic[1].volume = SoundSlider.value;
        PlayerPrefs.SetFloat("ControlSound", SoundSlider.value);
        PlayerPrefs.Save();
        // Escape works as pause: the car is hidden and time is frozen until resume() turns both
        // back on.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PausePanel.SetActive(true);
            Cars[CarIndex].SetActive(false);
            myMusic[1].PlayOneShot(ButtonSound);
            Time.timeScale = 0;
        }
    }
    public void MoreGamesFunc()
    {
        myMusic[1].PlayOneShot(ButtonSound);
    }
    public void TiltFunc()
    {
        myMusic[1].PlayOneShot(ButtonSound);
    }
    public void SteeringFunc()
    {
        myMusic[1].PlayOneShot(ButtonSound);
    }
    public void ArrowFunc()
    {
        myMusic[1].PlayOneShot(ButtonSound);
    }
    /// <summary>
    /// Reloads the active scene by build index, so the level the player is on restarts with its
    /// start-up state.
    /// </summary>
    public void restart()
    {
        Invoke("HideBannerAd", 0f);
        myMusic[1].PlayOneShot(ButtonSound);
        // The time scale is restored before loading; otherwise the reloaded scene would start
        // frozen until Start runs.
        Time.timeScale = 1;
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        PausePanel.SetActive(false);
        // Unlike the other ad calls, this one does not check AdsRemove.
        AdsManager.Instance.ShowInterstitial();
    }
    /// <summary>
    /// Goes back to scene 0, the main menu. Setting home makes Manager.CurrentStatus open the main
    /// play panel there.
    /// </summary>
    public void mainMenu()
    {
        // Cleared so the menu does not treat this as the first launch.
        Manager.firstone = false;
        Invoke("ShowBannerAd", 0f);
        myMusic[1].PlayOneShot(ButtonSound);
        home = true;
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(0);
        // Unlike the other ad calls, this one does not check AdsRemove.
        AdsManager.Instance.ShowInterstitial();
    }
    /// <summary>
    /// in game ingame pause functionalities
    /// </summary>
    public void pause()
    {
        Invoke("ShowBannerAd", 0f);
        myMusic[1].PlayOneShot(ButtonSound);
        if (PlayerPrefs.GetInt("AdsRemove") == 0)
        {
            AdsManager.Instance.ShowUnityAdd();
        }
        Time.timeScale = 0;
        PausePanel.SetActive(true);
    }
    /// <summary>
    /// Reverses pause(): restores time and shows the car again.
    /// </summary>
    public void resume()
    {
        Invoke("HideBannerAd", 0f);
        myMusic[1].PlayOneShot(ButtonSound);
        Time.timeScale = 1;
        Cars[CarIndex].SetActive(true);
        PausePanel.SetActive(false);
    }
    public void Settings()
    {
        Invoke("ShowBannerAd", 0f);
        myMusic[1].PlayOneShot(ButtonSound);
        Time.timeScale = 0;
    }
    public void SettingClose()
    {
        Invoke("HideBannerAd", 0f);
        Time.timeScale = 1;
        myMusic[1].PlayOneShot(ButtonSound);
        AdsManager.Instance.ShowInterstitial();
    }
    void SkyboxDelay()
    {
    }
    /// <summary>
    /// The car has reached the finish point: shows the Mission Complete panel, saves the coins picked
    /// up and opens the next level, unless an earlier level is replayed.
    /// </summary>
    public void MissionComplete()
    {
        CompletePanel.SetActive(true);
        PlayerPrefs.SetInt("Coins", Coin);
        if (Manager.LevelIndex > PlayerPrefs.GetInt("levels"))
        {
            PlayerPrefs.SetInt("levels", Manager.LevelIndex);
        }
    }
    /// <summary>
    /// This function is used to go the Next level in your runner.
    /// </summary>
    public void NextLevel()
    {
        Manager.firstone = false;
        Invoke("ShowInterstitialAd", 0f);
        myMusic[1].PlayOneShot(ButtonSound);
        // "levels" is the highest unlocked level index. On the exact boundary value, 10, 20, 30 or
        // 40, the environment count is set to the environments that boundary opens, so pressing
        // Next Level there again opens no more.
        if ((PlayerPrefs.GetInt("levels") >= 10) && (PlayerPrefs.GetInt("levels") <= 20))
        {
            if (PlayerPrefs.GetInt("levels") == 10)
            {
                PlayerPrefs.SetInt("Enviroments", 1);
            }
            Manager.EnviromentBool = true;
        }
        // Each range overlaps the one before at its boundary, but only its own boundary adds to the
        // count here.
        if ((PlayerPrefs.GetInt("levels") >= 20) && (PlayerPrefs.GetInt("levels") <= 30))
        {
            if (PlayerPrefs.GetInt("levels") == 20)
            {
                PlayerPrefs.SetInt("Enviroments", 2);
            }
            Manager.EnviromentBool = true;
        }
        if ((PlayerPrefs.GetInt("levels") >= 30) && (PlayerPrefs.GetInt("levels") <= 40))
        {
            if (PlayerPrefs.GetInt("levels") == 30)
            {
                PlayerPrefs.SetInt("Enviroments", 3);
            }
            Manager.EnviromentBool = true;
        }
        if ((PlayerPrefs.GetInt("levels") >= 40) && (PlayerPrefs.GetInt("levels") <= 50))
        {
            if (PlayerPrefs.GetInt("levels") == 40)
            {
                PlayerPrefs.SetInt("Enviroments", 4);
            }
            Manager.EnviromentBool = true;
        }
        // The scene load is started before the loading panel is turned on.
        SceneManager.LoadScene(0);
        LoadingPanel.SetActive(true);
    }
}
