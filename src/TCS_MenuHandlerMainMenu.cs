/*
 * Runs the main menu scene, saving the player's choices (vehicle index, scene name, level, race,
 * mode and sound setting) in PlayerPrefs for later scenes to read, switching menu panels on and
 * off, and cycling through showroom vehicles. Start restores the saved sound state and, after a
 * short delay, shows a banner through AdsManager if a network is reachable. Update refreshes the
 * coin text every frame and opens the quit dialog on Escape. StartSceneTwo hides the banner, tries
 * an interstitial at 0.25 s and loads the scene name stored by SelectScene at 2.15 s, so
 * SelectScene must be called first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class TCS_MenuHandlerMainMenu : MonoBehaviour
{
    //INSTANCE
    private static TCS_MenuHandlerMainMenu _Instance;
    //VARIABLES
    private GameType _gameType;
    //ACCESSORS
    public static TCS_MenuHandlerMainMenu Instance
    {
        get
        {
            // Looks the instance up in the scene on first access and caches it; the getter returns
            // null if no such object exists.
            if (_Instance == null)
            {
                _Instance = FindObjectOfType<TCS_MenuHandlerMainMenu>();
            }

            return _Instance;
        }
    }

    public int playerCoins
    {
        // Read from PlayerPrefs on each access; GetInt returns 0 while the key is absent.
        get { return PlayerPrefs.GetInt("PlayerCoins"); }
    }
    //UI VARIABLES
    [Header("UI Texts")]
    public Text coinsText;
    public Text priceText;
    [Header("UI Menus")]
    public GameObject backgroundMenu;
    public GameObject entranceMenu;
    public GameObject QuitDDialog;
    public GameObject gameTypeMenu;
    public GameObject selectVehicleMenu; 
    public GameObject showroom;
    public GameObject loadingMenu;    
    [Header("UI Buttons")]
    public GameObject selectButton;
    public GameObject cantSelectThisVehicle;
    public GameObject buyThisVehicle;
    [Header("UI Bools")]
    public bool showroomMenuOn;
    public bool soundsOn;
    [Header("UI Sprites")]
    public Image soundSprite;
    public Sprite soundsONSprite;
    public Sprite soundsOFFSprite;
    //SHOWROOM VARIABLES
    public GameObject showroomCamera;
    public Transform spawnTransform;
    /// <summary>
    /// Indexes both spawnedPlayerVehicles and BikeSel, so it must stay in range for both lists.
    /// </summary>
    internal int vehicleIndex;
    public List<GameObject> spawnedPlayerVehicles = new List<GameObject>();
    //GAME THEME
  
    public enum GameType
    {
        freeRoamMode,
        highwayMode,
        arenaMode
    }

    void Awake()
    {
        // Time.timeScale persists across scene loads, so a scene left slowed or paused would
        // otherwise carry that speed into the menu.
        Time.timeScale = 1;
    }

    // Use this for initialization
    void Start()
    {

        Application.targetFrameRate = 50;

        showroomCamera.SetActive(false);

        // Falls back to 0, the first vehicle, when no selection was saved.
        vehicleIndex = PlayerPrefs.GetInt("SelectedVehicleIndex");

        if (!PlayerPrefs.HasKey("PlayerCoins"))
        {
            PlayerPrefs.SetInt("PlayerCoins", 0);
        }

        // PlayerVolume 0 means sound on and 1 means off; on first run the key is created as 0 and
        // the listener volume and sprite keep their scene values.
        if (!PlayerPrefs.HasKey("PlayerVolume"))
        {
            PlayerPrefs.SetInt("PlayerVolume", 0);
            soundsOn = true;
        }
        else if (PlayerPrefs.GetInt("PlayerVolume") == 0)
        {
            AudioListener.volume = 1;
            soundSprite.sprite = soundsONSprite;
            soundsOn = true;
        }
        else
        {
            // Any nonzero value shows the off sprite, but only 1 also mutes the listener.
            if (PlayerPrefs.GetInt("PlayerVolume") == 1)
            {
                AudioListener.volume = 0;

            }

            soundSprite.sprite = soundsOFFSprite;
            soundsOn = false;
        }

        // Called by name after a quarter second, so renaming bnrad breaks this call without a
        // compile error.
        Invoke("bnrad", 0.25f);
    }

    void bnrad()
    {


        if (CheckInternet() == true)
        {
            // The banner is shown only if it is already loaded at this moment; nothing retries
            // later.
            if (AdsManager.Instance.isBannerLoaded_2 == true)
            {
                AdsManager.Instance.ShowBanner_2();
            }
        }



    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame so coin changes made elsewhere, such as by EarnVirtualItem, appear
        // without an explicit refresh.
        DisplayingUI();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape opens the quit dialog only from the entrance menu; other menus ignore it.
            if (entranceMenu.activeInHierarchy == true)
            {
                entranceMenu.SetActive(false);
                QuitDDialog.SetActive(true);
            }
        }
    }
    //ACTIVATE MENU
    public void EnableMenu(GameObject activeMenu)
    {
        // Hides the four main panels before showing the requested one; background, showroom and
        // quit dialog are left as they are.
        entranceMenu.SetActive(false);
        gameTypeMenu.SetActive(false);
        selectVehicleMenu.SetActive(false);
        loadingMenu.SetActive(false);

        activeMenu.SetActive(true);
    }
    //DISABLE MENU
    public void DisableMenu(GameObject activeMenu)
    {
        activeMenu.SetActive(false);
    }
    //ENABLE MENU
    public void EnableMenuTwo(GameObject activeMenu)
    {
        activeMenu.SetActive(true);
    }
    //TURN SOUND ON/OFF
    public void EnableSound()
    {
        // Flips PlayerVolume between 0 and 1; any other stored value counts as off and is switched
        // to on.
        if (PlayerPrefs.GetInt("PlayerVolume") == 0)
        {
            PlayerPrefs.SetInt("PlayerVolume", 1);
            AudioListener.volume = 0;
            soundSprite.sprite = soundsOFFSprite;
            soundsOn = false;
        }
        else
        {
            PlayerPrefs.SetInt("PlayerVolume", 0);
            AudioListener.volume = 1;
            soundSprite.sprite = soundsONSprite;
            soundsOn = true;
        }
    }
    //ENABLE BACKGROUND
    public void EnableBackground()
    {
        backgroundMenu.SetActive(true);
    }
    //DISABLE BACKGROUND
    public void DisableBackground()
    {
        backgroundMenu.SetActive(false);
    }
    //ACTIVATE SHOWROOM
    public void ShowroomMenu()
    {
        // Opens or closes the showroom panel and its camera together; opening respawns the vehicle
        // so the display matches vehicleIndex.
        if (showroomMenuOn == false)
        {
            showroom.SetActive(true);
            showroomMenuOn = true;
            showroomCamera.SetActive(true);
            SpawnCar();
        }
        else
        {
            showroom.SetActive(false);
            showroomMenuOn = false;
            showroomCamera.SetActive(false);
        }
    }
    //SELECT VEHICLE
    public void SelectCar()
    {
        PlayerPrefs.SetInt("SelectedVehicleIndex", vehicleIndex);
    }
    //SELECT SCENE
    public void SelectScene(string selectedLevelIndex)
    {
        PlayerPrefs.SetString("SceneIndex", selectedLevelIndex);
    }
    //SELECT LEVEL
    public void SelectLevel(int selectedLevelNumber)
    {
        PlayerPrefs.SetInt("LevelNumber", selectedLevelNumber);
    }
    //SELECT RACE
    public void SelectRace(int selectedRaceNumber)
    {
        PlayerPrefs.SetInt("RacingNumber", selectedRaceNumber);
    }
    //SELECT MODE
    public void SelectMode(int selectedModeIndex)
    {
        PlayerPrefs.SetInt("ModeIndex", selectedModeIndex);

        // An index outside 0 to 2 leaves _gameType unchanged, although ModeIndex is still saved.
        switch (selectedModeIndex)
        {
            case 0:
                _gameType = GameType.freeRoamMode;
                print("here");
                break;
            case 1:
                _gameType = GameType.highwayMode;
                break;
            case 2:
                _gameType = GameType.arenaMode;
                break;
            default:
                break;
        }
    }
    public void StartScene()
    {

        string startScene = PlayerPrefs.GetString("SceneIndex");
    }
    public void HideText()
    {
       
    }
    //STARTS GAME
    public void StartSceneTwo(GameObject LoadingPanel)
    {
        // The two delays order the steps: interstitial attempt at 0.25 s, then scene load at 2.15
        // s.
        AdsManager.Instance.HideBanner_2();
        Invoke("loadingad", 0.25f);

        Invoke("lodlvl", 2.15f);
    }
    public void loadingad()
    {
        if (CheckInternet() == true)
        {

            if (AdsManager.Instance.isInterstitailLoaded() == true)
            {
                AdsManager.Instance.showAdmobInterstitial();
            }
        }
    }
    void stptm()
    {
        if (OwnAd.activeInHierarchy == true)
        {
            Time.timeScale = 0.001f;
        }
    }
    void lodlvl()
    {
        // GetString returns an empty string if SelectScene was never called.
        string startScene = PlayerPrefs.GetString("SceneIndex");
        Application.LoadLevel(startScene);
    }
    //DISPLAYING UI
    public void DisplayingUI()
    {
        // Comparing first avoids reassigning the text every frame when the count has not changed.
        if (coinsText.text != playerCoins.ToString())
        {
            coinsText.text = playerCoins.ToString();
        }
    }
    //LOW GRAPHICS
    public void LowGraphics()
    {
        // WaterQuality values 0, 1 and 2 are used as indices into the project's quality levels.
        QualitySettings.SetQualityLevel((int)UnityStandardAssets.Water.WaterQuality.Low);
    }
    //MED GRAPHICS
    public void MedGraphics()
    {
        QualitySettings.SetQualityLevel((int)UnityStandardAssets.Water.WaterQuality.Medium);
    }
    //HIGH GRAPHICS
    public void HighGraphics()
    {
        QualitySettings.SetQualityLevel((int)UnityStandardAssets.Water.WaterQuality.High);
    }
    //EARN VIRTUAL ITEM
    public void EarnVirtualItem(bool successful)
    {
        if (successful == true)
        {
            // Each successful call adds 1500 to the stored total, e.g. 200 coins become 1700.
            PlayerPrefs.SetInt("PlayerCoins", playerCoins + 1500);
        }
        else
        {

        }
    }

   
    public void SpawnCar()
    {
        // Hides every vehicle and its matching BikeSel entry, so BikeSel needs at least as many
        // entries as spawnedPlayerVehicles.
        for (int x = 0; x < spawnedPlayerVehicles.Count; x++)
        {
            spawnedPlayerVehicles[x].SetActive(false);
            BikeSel[x].SetActive(false);
        }

        // The select button is always shown and the buy and cannot-select controls always hidden,
        // whichever vehicle is displayed.
        spawnedPlayerVehicles[vehicleIndex].SetActive(true);
        BikeSel[vehicleIndex].SetActive(true);
        buyThisVehicle.SetActive(false);
        selectButton.SetActive(true);
        cantSelectThisVehicle.SetActive(false);

    }
    //POSITIVE CAR INDEX
    public void positiveCarIndex()
    {
        // Wraps forward; with three vehicles, index 2 goes back to 0.
        if (vehicleIndex < spawnedPlayerVehicles.Count - 1)
        {
            vehicleIndex = vehicleIndex + 1;
        }
        else
        {
            vehicleIndex = 0;
        }
        SpawnCar();
    }
    //NEGATIVE CAR INDEX
    public void negativeCarIndex()
    {
        // Wraps backward; with three vehicles, index 0 goes to 2.
        if (vehicleIndex > 0)
        {
            vehicleIndex = vehicleIndex - 1;
        }
        else
        {
            vehicleIndex = spawnedPlayerVehicles.Count - 1;
        }
        SpawnCar();
    }
    public void BuyVehicle()
    {
       
    }
    //EXIT GAME
    public void Exit()
    {

        Application.Quit();
    }
    public void DismissQuit()
    {
        // Undoes what the Escape handling in Update did.
        entranceMenu.SetActive(true);
        QuitDDialog.SetActive(false);
    }

    public void Rate()
    {
        // Rate, privacy and MoreGames open their page only when a network is reachable, otherwise
        // they show noInternetdlg.
        if (CheckInternet() == true)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bikegame");
        }
        else
        {
            noInternetdlg.SetActive(true);
        }
    }

    public void CloseNoInternetDg()
    {
        noInternetdlg.SetActive(false);
    }
    public void privacy()
    {
        if (CheckInternet() == true)
        {
            Application.OpenURL("https://studio.example/privacy-policy/");
            
        }
        else
        {
            noInternetdlg.SetActive(true);
        }
    }
    public void MoreGames()
    {
        if (CheckInternet() == true)
        {
            Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
        }
        else
        {
            noInternetdlg.SetActive(true);
        }
    }
    public GameObject[] BikeSel;


    public GameObject OwnAd;
    public GameObject noInternetdlg;
    public bool CheckInternet()
    {
        // Reachability only reports whether a network route exists, so true does not guarantee
        // that a page will load.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

}
