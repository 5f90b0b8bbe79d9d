using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EasyRoads3D;
/// <summary>
/// This is the main menu manager..
/// First of all you should be clear about all panels of Main menu..
/// 
/// This script is about the functionality of the Buttons on Intro Panel..Like Car Selection, Enviorment Selection, In app purchase,
/// Settings, More Games, OnButtonClick sounds, and Quit game functionality.
/// </summary>
[RequireComponent(typeof(Button))]
public class Manager : MonoBehaviour
{
    private static Manager mg;
    public static Manager Instance;
    public int LevelManager;
    public GameObject MainPlay;
    public GameObject Settings;
    public GameObject QuitPanel;
    public GameObject CarSelection;
    public GameObject EnviromentSelection;
    public GameObject LoadingPanel;
    public GameObject LessMoneyPanel;
    public GameObject VaultPanel;
    public GameObject MoreGamesPanel;
    public GameObject ConFailedPanel;
    public GameObject Enviroment1;
    public GameObject Enviroment2;
    public GameObject Enviroment3;
    public GameObject Enviroment4;
    public GameObject Enviroment5;

    public Slider SoundSlider;
    public Slider MusicSlider;
    /// <summary>
    /// 0== Intro Music
    /// 1== Button Fx
    /// </summary>
    public AudioSource[] myMusic;
    public GameObject[] Cars;
    /// <summary>
    /// Array of cars locks,, this locks can create further issues as if the user is requarding some particular car... but not important.
    /// </summary>
    public GameObject[] CarsLock;
    public int[] CarsPriceRate; // Array of cars prices.. overrider price user can check car information be selecting the car.
    public GameObject SelectLock;// It will destroy the lock of the car user select....if user have money
    public Transform[] waypoints;//Following cubes are part of animation of car, car is animating through them when user selects the car
    public float delayForNextScene;//a delay to play the level scene
    public float speed;//Speed of car Animation
    public bool carMoving;//its a check that the car has select once and is animating

    public int PlayerCoin = 50;//the player coins
    public int c;
    /// <summary>
    /// Static, so it survives the scene load and GUIManager.Start reads it in the level scene. It
    /// is also passed to LoadSceneAsync as a build index.
    /// </summary>
    public static int LevelIndex;//the level the player selected, from index 1-50

    /// <summary>
    /// Static, so it keeps its value across scene loads.
    /// </summary>
    public static bool firstone = true;//this boolean is just a check to play the intro music once 

    float delay;
    public carrSelection carrSelectionInstance;//this script has all the functionality of the changes in car. two more scripts depends upon this...
    
    public Text TotalCoinText;//the player coin text
    
    public GameObject[] LevelUnlock;//A pannel which unlocks when the player pass the given level...
    public GameObject[] LevelLock;//Level lock remove.... not very important
    
    public Slider LoadingSlider;//Loading progress bar
    public Text LoadingText;//loading progress bar text percentage
    
    /// <summary>
    /// Static flags that pick which menu panel CurrentStatus opens when scene 0 is loaded again.
    /// </summary>
    public static bool levelBool;//this is to check that user select comes back after selecting specific env traker. means when user select the level in level traker he directles goes to the env in which level is contained........
    //For Environments------
    public static int EnviromentManager;//this is a env manager... it is used to check user is selecting the available env or not
    public GameObject[] EnviromentUnlock;
    public GameObject[] EnviromentLock;
    public static bool EnviromentBool;
    public static bool FirstTimeStartAd;
    public AudioClip ButtonSound;//Button Fx


    /// <summary>
    /// Saved volumes below 0.1, including a key that was never written and so reads 0, are raised
    /// to 0.5.
    /// </summary>
    void Awake()
    {
        Invoke("ShowBannerAd", 0);
        
        //in case the user haven't select the sound and music volume... automatically player get 50%
        if (PlayerPrefs.GetFloat("ControlMusic") < 0.1f)
        {
            PlayerPrefs.SetFloat("ControlMusic", 0.5f);
        }
        if (PlayerPrefs.GetFloat("ControlSound") < 0.1f)
        {
            PlayerPrefs.SetFloat("ControlSound", 0.5f);
        }
        //this is a music/sound on off logic
        myMusic[0].volume = MusicSlider.value;
        // GetFloat with a default only reads, so these two lines store nothing. The saved values
        // are applied later in CurrentStatus.
        PlayerPrefs.GetFloat("ControlMusic", MusicSlider.value);
        myMusic[1].volume = SoundSlider.value;
        PlayerPrefs.GetFloat("ControlSound", SoundSlider.value);

       
    }
    void StartAppAd()
    {
    }
    void StartAppAdstart()
    {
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
    void ShowInterstitialAd()
    {
        if (PlayerPrefs.GetInt("AdsRemove") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
    }
    void ShowUnityAd()
    {
        if (PlayerPrefs.GetInt("AdsRemove") == 0)
        {
            AdsManager.Instance.ShowUnityAdd();
        }
    }
    void Start()
    {
        CurrentStatus();
    }
    /// <summary>
    /// in update function i have taken care of applieng sound and music at run time.
    /// </summary>
    void Update()
    {
        // Writes and saves both volumes on every frame.
        myMusic[0].volume = MusicSlider.value;
        PlayerPrefs.SetFloat("ControlMusic", MusicSlider.value);
        PlayerPrefs.Save();
        myMusic[1].volume = SoundSlider.value;
        PlayerPrefs.SetFloat("ControlSound", SoundSlider.value);
        PlayerPrefs.Save();
        // This counter only goes down; nothing in this class reads it.
        delay -= Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            myMusic[1].PlayOneShot(ButtonSound);
            QuitPanel.SetActive(true);
        }
    }
    /// <summary>
    /// this is the logic of Play button to directly go the Car Selection panel....
    /// </summary>
    public void play()
    {
        Invoke("ShowBannerAd",0);
        Invoke("ShowInterstitialAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        MainPlay.SetActive(false);
        CarSelection.SetActive(true);
    }
    /// <summary>
    /// Button Function for from Car Selection to Main Play..
    /// </summary>
    public void CarSelectionBack()
    {
        Invoke("ShowBannerAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        CarSelection.SetActive(false);
        MainPlay.SetActive(true);
        if (PlayerPrefs.GetInt("AdsRemove") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
    }
    /// <summary>
    /// Button Function for from Car Selection to Environment selection..
    /// </summary>
    public void CarSelect()
    {
        Invoke("ShowBannerAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        CarSelection.SetActive(false);
        EnviromentSelection.SetActive(true);
        PlayerPrefs.SetInt("CarIndex",carrSelectionInstance.CarIndex);
    }
    /// <summary>
    /// Button Function for from Environment selection to Car Selection..
    /// </summary>
    public void EnviromentSelectionBack()
    {
        Invoke("ShowBannerAd", 0);
        Invoke("ShowInterstitialAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        EnviromentSelection.SetActive(false);
        CarSelection.SetActive(true);
    }
    /// <summary>
    /// Opens the settings panel with music and sound.
    /// </summary>
    public void settings()
    {
        Invoke("ShowBannerAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        MainPlay.SetActive(false);
        Settings.SetActive(true);
    }
    public void settingsBackBtn()
    {
        Invoke("ShowBannerAd", 0);
        Invoke("ShowInterstitialAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        Settings.SetActive(false);
        MainPlay.SetActive(true);
    }
    /// <summary>
    /// Detail of enviroment with level selector....
    /// </summary>
    public void enviroment1()
    {
        myMusic[1].PlayOneShot(ButtonSound);
        EnviromentSelection.SetActive(false);
        Enviroment1.SetActive(true);
    }
    public void enviroment1Back()
    {
        Invoke("ShowInterstitialAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        EnviromentSelection.SetActive(true);
        Enviroment1.SetActive(false);
    }
    public void enviroment2()
    {
        myMusic[1].PlayOneShot(ButtonSound);
        EnviromentSelection.SetActive(false);
        Enviroment2.SetActive(true);
    }
    public void enviroment2Back()
    {
        Invoke("ShowInterstitialAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        EnviromentSelection.SetActive(true);
        Enviroment2.SetActive(false);
    }

    public void enviroment3()
    {
        myMusic[1].PlayOneShot(ButtonSound);
        EnviromentSelection.SetActive(false);
        Enviroment3.SetActive(true);
    }
    public void enviroment3Back()
    {
        Invoke("ShowInterstitialAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        EnviromentSelection.SetActive(true);
        Enviroment3.SetActive(false);
    }
    public void enviroment4()
    {
        myMusic[1].PlayOneShot(ButtonSound);
        EnviromentSelection.SetActive(false);
        Enviroment4.SetActive(true);
    }
    public void enviroment4Back()
    {
        Invoke("ShowInterstitialAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        EnviromentSelection.SetActive(true);
        Enviroment4.SetActive(false);
    }
    public void enviroment5()
    {
        myMusic[1].PlayOneShot(ButtonSound);
        EnviromentSelection.SetActive(false);
        Enviroment5.SetActive(true);
    }
    public void enviroment5Back()
    {
        Invoke("ShowInterstitialAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        EnviromentSelection.SetActive(true);
        Enviroment5.SetActive(false);
    }

    /// <summary>
    /// This function is the load the particular scene i.e. the level will load............
    /// </summary>
    /// <param name="Lvl">The level.</param>
    public void LvlFunction(int Lvl)
    {
        Invoke("HideBannerAd", 0);
        Invoke("ShowInterstitialAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        LevelIndex = Lvl;
        LoadingPanel.SetActive(true);
        StartCoroutine(AsynchronousLoad(LevelIndex));
        // The flag lets GUIManager.Start show the chosen car in that level.
        if ((Lvl >= 1) && (Lvl <= 10))
        {
            PlayerPrefs.SetInt("Env2", 2);
        }
        if ((Lvl >= 11) && (Lvl <= 20))
        {
            PlayerPrefs.SetInt("Env4", 4);
        }
        if ((Lvl >= 21) && (Lvl <= 40))
        {
            PlayerPrefs.SetInt("Env3", 3);
        }
        if ((Lvl >= 41) && (Lvl <= 50))
        {
            PlayerPrefs.SetInt("Env5", 5);
        }
    }
    public void QuitYesBtn()
    {
        myMusic[1].PlayOneShot(ButtonSound);
        Application.Quit();
      }
    public void QuitNoBtn()
    {
        Invoke("ShowBannerAd", 0);
        Invoke("ShowUnityAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        QuitPanel.SetActive(false);
    }

    /// <summary>
    /// current status of user... performes many theing at every level load of the game.... car selection... playing time scale.
    /// </summary>
    public void CurrentStatus()
    {
        // Car 0 is always free and is marked as owned here. Ownership is stored under the car
        // GameObject's name with a value of 1.
        CarsLock[0].SetActive(false);
        PlayerPrefs.SetInt(Cars[0].name, 1);
        if (PlayerPrefs.GetInt(Cars[1].name) == 1)
        {
            CarsLock[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt(Cars[2].name) == 1)
        {
            CarsLock[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt(Cars[3].name) == 1)
        {
            CarsLock[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt(Cars[4].name) == 1)
        {
            CarsLock[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt(Cars[5].name) == 1)
        {
            CarsLock[5].SetActive(false);
        }
        PlayerCoin = PlayerPrefs.GetInt("Coins");
        TotalCoinText.text = PlayerCoin + "";

        if (levelBool)
        {
            EnviromentSelection.SetActive(true);
            MainPlay.SetActive(false);
        }
        else if (EnviromentBool)
        {
            EnviromentSelection.SetActive(true);
            MainPlay.SetActive(false);
        }
        else if (GUIManager.home)
        {
            MainPlay.SetActive(true);
            CarSelection.SetActive(false);
            EnviromentSelection.SetActive(false);
        }
        
        Time.timeScale = 1;
        
        // The loop runs up to and including "levels", so LevelLock needs at least levels + 1
        // entries. With levels = 0, only index 0 is unlocked.
        for (int i = 0; i <= PlayerPrefs.GetInt("levels"); i++)
        {
            LevelLock[i].SetActive(false);
            PlayerPrefs.Save();
        }
        // Same rule as the level loop: EnviromentLock needs at least Enviroments + 1 entries.
        for (int i = 0; i <= PlayerPrefs.GetInt("Enviroments"); i++)
        {
            EnviromentLock[i].SetActive(false);
            PlayerPrefs.Save();
        }
        // Getting People CUSTOMISED Sound and Music Settings...
        myMusic[0].volume = PlayerPrefs.GetFloat("ControlMusic");
        MusicSlider.value = myMusic[0].volume;
        print(PlayerPrefs.GetFloat("ControlMusic"));
        myMusic[1].volume = PlayerPrefs.GetFloat("ControlSound");
        SoundSlider.value = myMusic[1].volume;
        // This repeats the home check after the other branches, so home wins even when levelBool
        // or EnviromentBool is set.
        if (GUIManager.home)
        {
            MainPlay.SetActive(true);
            CarSelection.SetActive(false);
            EnviromentSelection.SetActive(false);
        }
    }
    /// <summary>
    /// Buys the selected car with coins... 
    /// </summary>
    public void BuyFunc()
    {
        Invoke("ShowBannerAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        if (CarsPriceRate[carrSelectionInstance.CarIndex] <= PlayerCoin)
        {
            CarsLock[carrSelectionInstance.CarIndex].SetActive(false);
            PlayerCoin -= CarsPriceRate[carrSelectionInstance.CarIndex];
            TotalCoinText.text = PlayerCoin + "";
            PlayerPrefs.SetInt("Coins", PlayerCoin);
            PlayerPrefs.SetInt(Cars[carrSelectionInstance.CarIndex].name, 1);


            SelectLock.SetActive(false);
        }
        else
        {
            LessMoneyPanel.SetActive(true);
        }
    }
    public void LessMoneyPanelBack()
    {
        Invoke("ShowBannerAd", 0);
        Invoke("ShowUnityAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        LessMoneyPanel.SetActive(false);
    }
    public void Vault()
    {
        Invoke("ShowBannerAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        VaultPanel.SetActive(true);
    }
    public void VaultBack()
    {
        Invoke("ShowBannerAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        VaultPanel.SetActive(false);
    }
    public void InAppFunc(string Index)
    {
    }
    /// <summary>
    /// The yield lets the loading panel draw one frame before the load begins.
    /// </summary>
    IEnumerator AsynchronousLoad(int scene)
    {
        yield return null;
        //Begin to load the Scene you specify
        AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
        while (!ao.isDone)
        {
            // [0, 0.9] > [0, 1]
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            LoadingText.text = Mathf.RoundToInt(progress * 100f) + " %";
            LoadingSlider.value = progress;
            yield return null;
        }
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
    public void UpGradeFunc()
    {
        myMusic[1].PlayOneShot(ButtonSound);
    }
    public void MoreGamesFunc()
    {
        myMusic[1].PlayOneShot(ButtonSound);
        MoreGamesPanel.SetActive(true);
    }
    public void carMoreGamesBackFunc()
    {
        Invoke("ShowInterstitialAd", 0);
        myMusic[1].PlayOneShot(ButtonSound);
        MoreGamesPanel.SetActive(false);
    }
    public void GameLinkFunc(string link)
    {
        myMusic[1].PlayOneShot(ButtonSound);
        Application.OpenURL(link);
    }
    public void GiveRewardCoinsOnVideo()
    {
    }

    public void BackBtbnNetworkErrorPanel()
    {
        myMusic[1].PlayOneShot(ButtonSound);
        ConFailedPanel.SetActive(false);
    }
}
