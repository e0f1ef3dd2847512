/*
 * xUnit tests drive the example's scenes through Game.Do, typing the lines a player would. They
 * check the results through object visibility, PlayerPrefs keys, engine statics and the console
 * text that Debug.Log writes. The constructor's order matters: PlayerPrefs and the network are
 * set, and Console is captured, before Game.Start, whose frames already read keys, log the ads and
 * write first-run keys. Tests that need a fresh scene call Game.Start again or load the level
 * themselves, while keys written earlier in the test remain.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

// Each test starts the example's main menu afresh, with empty PlayerPrefs and a network, and
// clicks through Game.Do as a player types.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // GetTempFileName makes a new empty file, and setting file drops any cached keys, so an
        // earlier test's values are gone.
        PlayerPrefs.file = Path.GetTempFileName();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Console.SetOut(output);
        Game.Start();
    }

    /// <summary>
    /// Single throws when the name is missing or repeated; only the current scene's objects are
    /// listed, since a load clears the rest.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.Single(g => g.name == name);
    static bool Shown(string name) => Find(name).activeInHierarchy;
    static string SoundSprite => Find("SoundButton").GetComponent<Image>().sprite.name;
    static TCS_MenuHandlerMainMenu Menu => Find("Menu").GetComponent<TCS_MenuHandlerMainMenu>();

    static void Play(params string[] lines)
    {
        foreach (var line in lines) Game.Do(line);
    }

    [Fact]
    public void MenuStartStoresFirstRunKeysShowsCoinsAndBanner()
    {
        Assert.Equal(50, Application.targetFrameRate);
        Assert.False(Shown("ShowroomCamera"));
        Assert.True(PlayerPrefs.HasKey("PlayerCoins"));
        Assert.Equal("0", PlayerPrefs.GetString("PlayerVolume"));
        // Start-up alone is expected to log the banner as shown, although AdsManager hides it as
        // soon as it loads.
        Assert.Contains("Banner banner-unit shown at Bottom", output.ToString());

        PlayerPrefs.SetInt("PlayerCoins", 200);
        // One frame is enough, so the coins text is expected to follow PlayerPrefs on each Update
        // rather than only at start.
        Engine.Frame();
        Assert.Equal("200", Find("Coins").GetComponent<Text>().text);
    }

    [Fact]
    public void MenuStartAppliesSavedVolume()
    {
        PlayerPrefs.SetInt("PlayerVolume", 1);
        // A restart makes the menu read the saved key again: 1 is expected to mean muted with the
        // SoundOff sprite, and 0 full volume with SoundOn.
        Game.Start();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("SoundOff", SoundSprite);

        PlayerPrefs.SetInt("PlayerVolume", 0);
        Game.Start();
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("SoundOn", SoundSprite);
    }

    [Fact]
    public void SoundToggleFlipsVolumeAndSprite()
    {
        // Start-up wrote PlayerVolume 0, so the first toggle is expected to store 1 and mute, and
        // the second to undo it.
        Game.Do("Menu EnableSound");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerVolume"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("SoundOff", SoundSprite);

        Game.Do("Menu EnableSound");
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerVolume"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("SoundOn", SoundSprite);
    }

    [Fact]
    public void MenusShowAndHide()
    {
        Game.Do("Menu EnableMenu GameTypeMenu");
        Assert.True(Shown("GameTypeMenu"));
        Assert.False(Shown("EntranceMenu"));
        Game.Do("Menu DisableMenu GameTypeMenu");
        Assert.False(Shown("GameTypeMenu"));
        Game.Do("Menu EnableMenuTwo SelectVehicleMenu");
        Assert.True(Shown("SelectVehicleMenu"));
        Game.Do("Menu DisableBackground");
        Assert.False(Shown("Background"));
        Game.Do("Menu EnableBackground");
        Assert.True(Shown("Background"));
    }

    [Fact]
    public void ShowroomOpensBrowsesSelectsAndCloses()
    {
        Game.Do("Menu ShowroomMenu");
        Assert.True(Shown("ShowroomCamera") && Shown("Bike1") && Shown("BikeSel1") && Shown("SelectButton"));
        Game.Do("Menu positiveCarIndex");
        Assert.True(Shown("Bike2") && Shown("BikeSel2"));
        Assert.False(Shown("Bike1") || Shown("BikeSel1"));
        Game.Do("Menu SelectCar");
        // One step forward from the first vehicle saves index 1, the place of Bike2 in the lists.
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedVehicleIndex"));
        Game.Do("Menu ShowroomMenu");
        Assert.False(Shown("ShowroomCamera") || Shown("Bike2"));
    }

    [Fact]
    public void ShowroomWrapsAround()
    {
        // Going back from the first of the three vehicles is expected to land on Bike3, and going
        // forward from Bike3 on Bike1.
        Play("Menu ShowroomMenu", "Menu negativeCarIndex");
        Assert.True(Shown("Bike3"));
        Game.Do("Menu positiveCarIndex");
        Assert.True(Shown("Bike1"));
        Assert.False(Shown("Bike3"));
    }

    [Fact]
    public void ChoicesAreSavedForTheNextScene()
    {
        Play("Menu SelectMode 4", "Menu SelectScene Level", "Menu SelectLevel 5", "Menu SelectRace 3");
        Assert.Equal(4, PlayerPrefs.GetInt("ModeIndex"));
        Assert.Equal("Level", PlayerPrefs.GetString("SceneIndex"));
        Assert.Equal(5, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Equal(3, PlayerPrefs.GetInt("RacingNumber"));
    }

    [Fact]
    public void StartShowsInterstitialThenLoadsSavedScene()
    {
        Game.Do("Menu SelectScene Level");
        output.GetStringBuilder().Clear();
        // The method is called directly with a null menu, since a typed line can't pass null. Two
        // seconds of frames cover the ads while the scene is still the menu, so the load is
        // expected within the next ten frames.
        Menu.StartSceneTwo(null);
        Engine.Run(2);
        Assert.Contains("Banner banner-unit hidden", output.ToString());
        Assert.Contains("Interstitial interstitial-unit shown", output.ToString());
        Assert.Equal(Game.MainMenu, Engine.scene);
        Engine.Run(0.2f);
        Assert.Equal(Game.Level, Engine.scene);
    }

    [Fact]
    public void UnknownSceneNameKeepsTheMenu()
    {
        // LoadLevel logs the unknown name and sets no pending scene, so the menu stays.
        Play("Menu SelectScene Nowhere", "Menu StartSceneTwo LoadingMenu");
        Assert.Contains("Scene 'Nowhere' couldn't be loaded", output.ToString());
        Assert.Equal(Game.MainMenu, Engine.scene);
    }

    [Fact]
    public void GraphicsSetQualityLevels()
    {
        Game.Do("Menu HighGraphics");
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Game.Do("Menu MedGraphics");
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Game.Do("Menu LowGraphics");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void RewardAddsCoinsOnlyWhenEarned()
    {
        Game.Do("Menu EarnVirtualItem true");
        Assert.Equal("1500", Find("Coins").GetComponent<Text>().text);
        Game.Do("Menu EarnVirtualItem false");
        Assert.Equal(1500, PlayerPrefs.GetInt("PlayerCoins"));
    }

    [Fact]
    public void EscapeOpensQuitDialogFromEntranceMenuOnly()
    {
        Game.Do("key Escape");
        Assert.True(Shown("QuitDialog"));
        Assert.False(Shown("EntranceMenu"));
        Game.Do("Menu DismissQuit");
        Assert.True(Shown("EntranceMenu"));
        Assert.False(Shown("QuitDialog"));

        Play("Menu EnableMenu GameTypeMenu", "key Escape");
        Assert.False(Shown("QuitDialog"));
        Game.Do("Menu Exit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void PagesOpenTheirAddressWhenOnline()
    {
        Game.Do("Menu Rate");
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.bikegame", Application.openedURL);
        Game.Do("Menu privacy");
        Assert.Equal("https://studio.example/privacy-policy/", Application.openedURL);
        Game.Do("Menu MoreGames");
        Assert.Equal("https://play.google.com/store/apps/dev?id=DEVELOPER_ID", Application.openedURL);
        Assert.False(Shown("NoInternetDialog"));
    }

    [Fact]
    public void OfflineShowsNoAdsAndTheNoInternetDialog()
    {
        // Offline is set before the restart so that the menu's start-up sees it. openedURL is a
        // static that an earlier test may have set, and the output is cleared so that only the
        // offline run is searched.
        Application.internetReachability = NetworkReachability.NotReachable;
        Application.openedURL = null;
        output.GetStringBuilder().Clear();
        Game.Start();
        Play("Menu MoreGames");
        Assert.True(Shown("NoInternetDialog"));
        Assert.Null(Application.openedURL);
        Game.Do("Menu CloseNoInternetDg");
        Assert.False(Shown("NoInternetDialog"));

        Play("Menu SelectScene Level", "Menu StartSceneTwo LoadingMenu");
        Assert.Equal(Game.Level, Engine.scene);
        // The leading space matches both ad log lines, the banner's shown at and the
        // interstitial's shown, so no ad is expected offline.
        Assert.DoesNotContain(" shown", output.ToString());
    }

    [Fact]
    public void VehicleStartsAtTheChosenRaceOrLevel()
    {
        // Index 1 selects Bike2 in the level; the place and heading asserted below are the values
        // the test expects for mode 4 with race 3.
        PlayerPrefs.SetInt("SelectedVehicleIndex", 1);
        Play("Menu SelectMode 4", "Menu SelectRace 3", "Menu SelectScene Level", "Menu StartSceneTwo LoadingMenu");
        Assert.True(Shown("Bike2") && Shown("Env2") && Shown("Race3"));
        Assert.False(Shown("Bike1") || Shown("Race1"));
        Assert.Equal(new Vector3(-25f, -8f, -120f), Find("Bike2").transform.position);
        Assert.Equal(Quaternion.Euler(0f, 107f, 0f), Find("Bike2").transform.rotation);

        // Restarting keeps PlayerPrefs, so the vehicle index and race 3 still stand while mode 2
        // and level 5 are chosen.
        Game.Start();
        Play("Menu SelectMode 2", "Menu SelectLevel 5", "Menu StartSceneTwo LoadingMenu");
        Assert.False(Shown("Env2"));
        Assert.Equal(new Vector3(610f, 25f, 305f), Find("Bike2").transform.position);
        Assert.Equal(Quaternion.Euler(0f, 210f, 0f), Find("Bike2").transform.rotation);

        Game.Start();
        Play("Menu SelectMode 1", "Menu StartSceneTwo LoadingMenu");
        Assert.True(Shown("Bike2"));
        Assert.Equal(new Vector3(0f, 0f, 0f), Find("Bike2").transform.position);
    }

    [Fact]
    public void SpeedShowsTheSelectedVehicle()
    {
        // The level loads without the menu; the one frame builds it and runs the scripts' Awake
        // and Start.
        Application.LoadLevel(Game.Level);
        Engine.Frame();
        Game.Do("Bike1 velocity 10 0 0");
        // A velocity of 10 m/s along x is 36 km/h (10 × 3.6); the slider is compared with 66,
        // rounded to three decimals.
        Assert.Equal("36 km/h", Find("Speed").GetComponent<Text>().text);
        Assert.Equal(66f, Find("Speed").GetComponent<Slider>().value, 3);
    }

    [Fact]
    public void VideoPlaysLoopingWithAudioAndStops()
    {
        Game.Do("Video Play Trailer");
        var video = Find("Video");
        var player = video.GetComponent<VideoPlayer>();
        Assert.Equal("Trailer", video.GetComponent<RawImage>().texture.name);
        Assert.True(player.isPlaying && player.isLooping);
        Assert.True(video.GetComponent<AudioSource>().isPlaying);
        // A second Play is expected to reuse the AudioSource rather than add another.
        Game.Do("Video Play Trailer");
        Assert.Single(video.GetComponents<AudioSource>());
        Game.Do("Video StopVideo");
        // Assert.Single also checks that only one VideoPlayer was ever added.
        Assert.False(Assert.Single(video.GetComponents<VideoPlayer>()).isPlaying);
    }

    [Fact]
    public void AdsLoadThenShowAndHideTheBanner()
    {
        Assert.True(AdsManager.Instance.isBannerLoaded_2);
        Assert.True(AdsManager.Instance.isInterstitailLoaded());
        output.GetStringBuilder().Clear();
        AdsManager.Instance.HideBanner_2();
        AdsManager.Instance.ShowBanner_2();
        // The hide line comes before the show line, one per call, with nothing else logged between
        // them.
        Assert.Equal("Banner banner-unit hidden\nBanner banner-unit shown at Bottom\n", output.ToString());
    }
}
