/*
 * Drives the game through whole play paths with the text commands Run passes on: clicks on named
 * handler methods, slider moves, key presses, trigger enters and exits, and waits in game seconds.
 * Each test starts from the booted menu that GameTest's constructor leaves, and reaches gameplay
 * either by menu clicks or by Play, which writes the unlock and selected level and loads scene 2.
 * Asserts then read back object visibility, PlayerPrefs keys, sprite and clip names, the active
 * scene index and the text the game writes to the captured log. Timed steps are checked just
 * before and just after their expected moment, so the waits bracket each delay.
 */
using System.Collections.Generic;
using System.Linq;
using Invector.CharacterController;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

/// <summary>One test for each thing the game is meant to do, in play order.</summary>
public class JobTests : GameTest
{
    /// <summary>
    /// The constructor has already run 0.04 s of boot, so the splash movie has been logged and
    /// scene 1, the menu, is active before the first assert.
    /// </summary>
    [Fact]
    public void SplashPlaysTheFlaggedMovieThenTheMenuAndKeepsOneSoundManagerAndStore()
    {
        Assert.Contains("[movie] PELDERIX.mp4", Log);
        Assert.Equal(1, Scene);
        var sound = SoundManager_Script._instance;
        var store = MyStoreHandler.myStoreInstance;
        // Reloading the splash scene and running 0.06 s must land on the menu again while the
        // first sound manager and store stay the live instances, with exactly one object of each
        // in the scene graph.
        SceneManager.LoadScene(0);
        Host.Run(0.06f);
        Assert.Equal(1, Scene);
        Assert.Same(sound, SoundManager_Script._instance);
        Assert.Same(store, MyStoreHandler.myStoreInstance);
        Assert.Single(Host.Objects(), g => g.GetComponent<SoundManager_Script>() != null);
        Assert.Single(Host.Objects(), g => g.GetComponent<MyStoreHandler>() != null);
    }

    /// <summary>
    /// Channel numbers are child indices under the sound manager: 0 carries music (mmSound on the
    /// menu, gpSound in gameplay), 2 button clicks and 3 level results.
    /// </summary>
    [Fact]
    public void SoundPlaysOnItsChannelsAndSavedVolumesComeBackOnTheSliders()
    {
        Assert.Equal("mmSound", Channel(0).clip.name);
        Assert.True(Channel(0).isPlaying);
        Run("click Menus_Script_Handler aboutUsDialoug true");
        Assert.Equal("buttonClick", Channel(2).clip.name);
        // Each slider only takes effect when its handler is clicked, so the slide and the click
        // come in pairs; 0.25 goes to AudioListener.volume and 0.5 to the music channel, and both
        // are written to PlayerPrefs.
        Run("slide volumeSilder_ref 0.25", "click SoundManager_Script changeVolume", "slide musicSilder_ref 0.5", "click SoundManager_Script changeMusic_Vol");
        Assert.Equal(0.25f, AudioListener.volume);
        Assert.Equal(0.5f, Channel(0).volume);
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("savedVolume"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("savedMusicVolume"));
        Play(1);
        Assert.Equal("gpSound", Channel(0).clip.name);
        // Going home reloads the menu, and the sliders must come back at 0.25 and 0.5, read from
        // the saved PlayerPrefs values.
        Run("click Gameplay_Script_Handler home", "wait 0.04");
        Assert.Equal(0.25f, Get<Slider>("volumeSilder_ref").value);
        Assert.Equal(0.5f, Get<Slider>("musicSilder_ref").value);
    }

    /// <summary>
    /// A fresh menu must show the privacy link and sprite picked for the store in use, the
    /// remove-ads button, a logged banner request, and a loading screen that is gone by 4 seconds.
    /// </summary>
    [Fact]
    public void MenuStartShowsTheStoresPrivacyLinkBannerLoadingScreenAndTheArmedAdOnce()
    {
        Assert.Equal("https://gss.example/privacy", Menus_Script_Handler.msh.currentPrivacyLink);
        Assert.Equal("gssPrivacy", Get<Image>("privacyButton").sprite.name);
        Assert.True(Shown("facebookButton"));
        Assert.True(Shown("Menus_Script_Handler/RemoveAdsButton"));
        Assert.Contains("[ads] showBanner", Log);
        Assert.True(Shown("loadingScreenObject"));
        Run("wait 4");
        Assert.False(Shown("loadingScreenObject"));
        // Count matches the escaped text anywhere in the whole log since the test started, so a
        // logged call counts whatever follows it on its line.
        Assert.Equal(0, Count("showAd(1)"));
        // With ChartBoastPart set, reloading the menu must show the full-screen ad exactly once
        // and clear the flag to 0, while RemoveAds set to 1 hides the remove-ads button.
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        PlayerPrefs.SetInt("RemoveAds", 1);
        SceneManager.LoadScene(1);
        Host.Run(4.1f);
        Assert.False(Shown("Menus_Script_Handler/RemoveAdsButton"));
        Assert.Equal(1, Count("showAd(1)"));
        Assert.Equal(0, PlayerPrefs.GetInt("ChartBoastPart"));
    }

    /// <summary>
    /// Every link handler is clicked first, then each URL is looked for in the log followed by a
    /// newline, so a longer URL that only begins with the expected one does not pass.
    /// </summary>
    [Fact]
    public void EachLinkOpensItsUrl()
    {
        foreach (var button in new[] { "privacyButton_Click", "rateUSButton", "moreAppsButton", "visitFacebook", "visitYoutube", "visitTwitter", "visitGooglePlus" })
            Run("click Menus_Script_Handler " + button);
        foreach (var url in new[] { "https://gss.example/privacy", "https://store.example/family-life/rate", "https://store.example/family-life/more-apps",
            "https://facebook.example/familylife", "https://youtube.example/familylife", "https://twitter.example/familylife", "https://plus.example/familylife" })
            Assert.Contains("[open url] " + url + "\n", Log.Replace("\r", ""));
    }

    /// <summary>
    /// Both dialogs are opened together and closed together, so the asserts also show that opening
    /// one does not close the other.
    /// </summary>
    [Fact]
    public void AboutUsAndSettingsDialogsOpenAndClose()
    {
        Run("click Menus_Script_Handler aboutUsDialoug true", "click Menus_Script_Handler settingsDialoug true");
        Assert.True(Shown("aboutUs_Dialoug") && Shown("settings_Dialoug"));
        Run("click Menus_Script_Handler aboutUsDialoug false", "click Menus_Script_Handler settingsDialoug false");
        Assert.False(Shown("aboutUs_Dialoug") || Shown("settings_Dialoug"));
    }

    /// <summary>
    /// Worked cases: choice 1 gives quality level 1 with no anti-aliasing, choice 2 gives level 3,
    /// choice 3 gives level 5 with anti-aliasing 1; vSync is 0 in every case.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 0, "lowButton")]
    [InlineData(2, 3, 0, "mediumButton")]
    [InlineData(3, 5, 1, "highButton")]
    public void QualitySetsLevelVSyncAntiAliasingAndTheOnSprite(int choice, int level, int antiAliasing, string on)
    {
        Run("click Menus_Script_Handler changeQuality_Settings " + choice);
        Assert.Equal(level, QualitySettings.GetQualityLevel());
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.Equal(antiAliasing, QualitySettings.antiAliasing);
        // Exactly one of the three buttons must carry its _ON sprite and the other two their _OFF
        // sprite, so a stale highlight from an earlier choice would fail here.
        foreach (var button in new[] { "lowButton", "mediumButton", "highButton" })
            Assert.Equal(button + (button == on ? "_ON" : "_OFF"), Get<Image>(button).sprite.name);
    }

    [Fact]
    public void LevelSelectionOpensTheUnlockedLevelsAndEscapeGoesBackThenAsksForTheExitAd()
    {
        // With unlockLevel 3, buttons 1 to 3 must be clickable without a lock and buttons 4 to 10
        // locked and not clickable.
        PlayerPrefs.SetInt("unlockLevel", 3);
        Run("click Menus_Script_Handler playButton");
        Assert.True(Shown("level_selection") && !Shown("main_menu_screen"));
        for (int i = 1; i <= 10; i++)
        {
            Assert.Equal(i > 3, Shown("LevelButton" + i + "/Lock"));
            Assert.Equal(i <= 3, Get<Button>("LevelButton" + i).interactable);
        }
        Assert.True(Shown("Menus_Script_Handler/unlockAllButton") && Shown("rewardedAdsButton"));
        // Escape steps back one screen at a time: from level selection it returns to the main menu
        // without the exit ad, and only a second Escape on the main menu asks for it.
        Run("key Escape");
        Assert.True(Shown("main_menu_screen") && !Shown("level_selection"));
        Assert.Equal(0, Count("showExitAd"));
        Run("key Escape");
        Assert.Contains("[ads] showExitAd", Log);
        // Once all ten levels are unlocked, the unlock-all and rewarded-ad buttons must stay
        // hidden when level selection opens again.
        PlayerPrefs.SetInt("unlockLevel", 10);
        Run("click Menus_Script_Handler playButton");
        Assert.False(Shown("Menus_Script_Handler/unlockAllButton") || Shown("rewardedAdsButton"));
        Run("click Menus_Script_Handler backButton");
        Assert.True(Shown("main_menu_screen"));
    }

    /// <summary>
    /// After the 4-second loading screen has cleared, choosing locked level 3 must leave the menu
    /// up with no loading screen; choosing level 1 shows the loading screen at once, saves
    /// Selected_level and switches to scene 2 within 0.02 s.
    /// </summary>
    [Fact]
    public void AnUnlockedLevelLoadsGameplayAndALockedOneDoesNothing()
    {
        Run("wait 4", "click Menus_Script_Handler playButton", "click Menus_Script_Handler PlayLevel 3", "wait 0.1");
        Assert.Equal(1, Scene);
        Assert.False(Shown("loadingScreenObject"));
        Run("click Menus_Script_Handler PlayLevel 1");
        Assert.True(Shown("loadingScreenObject"));
        Assert.Equal(1, PlayerPrefs.GetInt("Selected_level"));
        Run("wait 0.02");
        Assert.Equal(2, Scene);
    }

    /// <summary>
    /// One rewarded ad moves unlockLevel to 2, so level 2 loses its lock while level 3 keeps it.
    /// </summary>
    [Fact]
    public void TheMenusRewardedAdUnlocksOneMoreLevel()
    {
        Run("click Menus_Script_Handler playButton", "click Menus_Script_Handler showRewardedAd");
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.False(Shown("LevelButton2/Lock"));
        Assert.True(Shown("LevelButton3/Lock"));
    }

    /// <summary>
    /// The purchase calls first return unpaid answers, which must log a cancel for each product and
    /// an empty restore; the sum of RemoveAds and unlockLevel is expected to stay 0.
    /// </summary>
    [Fact]
    public void MenuPurchasesAnswerUnpaidAndAPaidOneGrantsRemoveAdsAndAllLevels()
    {
        Run("click Menus_Script_Handler unlockAllButtonPressed", "click Menus_Script_Handler RemoveAdsButtonPressed", "click Menus_Script_Handler RestoreButtonClick");
        Assert.Contains("Unlock All(Levels) InApp Canceled", Log);
        Assert.Contains("Remove Ads InApp Canceled", Log);
        Assert.Contains("[billing] restore: no purchases to restore", Log);
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds") + PlayerPrefs.GetInt("unlockLevel"));
        // From here purchases answer as paid, so both products are granted: ads removed, the
        // remove-ads button hidden and all ten level locks gone.
        InAppPurchasesStandIn.testAnswersPaid = true;
        Run("click Menus_Script_Handler RemoveAdsButtonPressed", "click Menus_Script_Handler unlockAllButtonPressed");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(Shown("Menus_Script_Handler/RemoveAdsButton"));
        Assert.All(Enumerable.Range(1, 10), i => Assert.False(Shown("LevelButton" + i + "/Lock")));
        Play(1);
        // Pausing gameplay still asks for ad 3 after 0.6 s, but the log must report it as not
        // shown because ads are removed.
        Run("click Gameplay_Script_Handler pause_game_play", "wait 0.6");
        Assert.Contains("[ads] showAd(3): not shown, ads removed", Log);
    }

    /// <summary>
    /// Worked numbers: the balance is set to 400 and written to totalCoins_Earned; level 1 pays
    /// 150, product 1 costs 500, so buying fails at 400, and the store's rewarded video adds 100 to
    /// reach 500, after which the same purchase succeeds.
    /// </summary>
    [Fact]
    public void CoinsBalanceRewardsCostsAndTheStoresRewardedVideo()
    {
        var store = MyStoreHandler.myStoreInstance;
        store.setTotalCoins(400);
        Assert.Equal(400, PlayerPrefs.GetInt("totalCoins_Earned"));
        Assert.Equal(150, store.assignCoinsPerLevel(1));
        Assert.Equal(500, store.returnCostOfProduct(1));
        Assert.False(store.buyProduct(1));
        Run("click MyStoreHandler showRewardedAd");
        Assert.Equal(500, store.getTotalCoins());
        Assert.True(store.buyProduct(1));
    }

    /// <summary>
    /// An unpaid in-app answer must close the sheet and grant no coins.
    /// </summary>
    [Fact]
    public void StorePurchasesCloseTheSheetUnpaidAndGrantEachSkuPaid()
    {
        var store = MyStoreHandler.myStoreInstance;
        Find("MyStoreHandler/inAppSheet").SetActive(true);
        Run("click MyStoreHandler buyInApp 2");
        Assert.False(Shown("MyStoreHandler/inAppSheet"));
        Assert.Equal(0, store.getTotalCoins());
        InAppPurchasesStandIn.testAnswersPaid = true;
        // With paid answers, the seven SKUs 0 to 6 together must give 3500 coins, remove ads,
        // unlock level 10, unlock Car0 to Car4, hide both store buttons and raise no logged error.
        for (int i = 0; i < 7; i++) Run("click MyStoreHandler buyInApp " + i);
        Assert.Equal(3500, store.getTotalCoins());
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(10, PlayerPrefs.GetInt("unlockLevel"));
        Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(1, PlayerPrefs.GetInt("Car" + i)));
        Assert.False(Shown("MyStoreHandler/RemoveAdsButton") || Shown("MyStoreHandler/unlockAllButton"));
        Assert.False(Shown("LevelButton10/Lock"));
        Assert.Equal(0, Host.Errors);
    }

    /// <summary>
    /// Level 6 must use the city scenery and skybox and level 5 the mountains; either way car 0
    /// starts selected with no left button and no lock.
    /// </summary>
    [Theory]
    [InlineData(6, true)]
    [InlineData(5, false)]
    public void VehicleSceneryFollowsTheLevelAndVehicle0IsSelectable(int level, bool city)
    {
        PlayerPrefs.SetInt("Selected_level", level);
        Run("click VehicleSelection_Handler initializeData");
        Assert.Equal(city, Shown("City"));
        Assert.Equal(!city, Shown("mountains"));
        Assert.Equal(city ? "citySkybox" : "MountainSkybox", RenderSettings.skybox.name);
        Assert.True(Shown("selectButton") && !Shown("leftButton") && !Shown("carLocked"));
    }

    [Fact]
    public void BrowsingShowsTheCarsStatsLockAndCostAndMovesTheCamera()
    {
        // One step right shows car 1: both arrows, its own stats panel, a lock with cost 500, and
        // only that car's rev sound enabled.
        Run("click VehicleSelection_Handler initializeData", "click VehicleSelection_Handler SelectionButtonEvent Right");
        Assert.True(Shown("leftButton") && Shown("rightButton") && Shown("vehicleStats1") && !Shown("vehicleStats0"));
        Assert.True(Shown("carLocked") && Shown("unlockButton") && !Shown("selectButton"));
        Assert.Equal("500", Get<Text>("carLocked/cost").text);
        Assert.False(Get<AudioSource>("vehicleRev0").enabled);
        Assert.True(Get<AudioSource>("vehicleRev1").enabled);
        Run("wait 2.1");
        // After 2.1 s the selection camera must have reached z = 10, checked to three decimal
        // places.
        Assert.Equal(10, Find("vehicleSelection_Cam").transform.position.z, 3);
        // Three more steps right reach car 4, the last one, where the right arrow hides; one step
        // left to car 3 brings the arrow back and moves the enabled rev sound to that car.
        Run("click VehicleSelection_Handler SelectionButtonEvent Right", "click VehicleSelection_Handler SelectionButtonEvent Right", "click VehicleSelection_Handler SelectionButtonEvent Right");
        Assert.False(Shown("rightButton"));
        Run("click VehicleSelection_Handler SelectionButtonEvent Left");
        Assert.True(Shown("rightButton") && Get<AudioSource>("vehicleRev3").enabled);
    }

    /// <summary>
    /// Worked numbers: car 1 costs 500, so with 400 coins unlocking shows the insufficient-coins
    /// dialog and leaves coins and Car1 unchanged; with exactly 500 the unlock goes through and
    /// leaves 0 coins.
    /// </summary>
    [Fact]
    public void UnlockingACarNeedsEnoughCoins()
    {
        var store = MyStoreHandler.myStoreInstance;
        store.setTotalCoins(400);
        Run("click VehicleSelection_Handler SelectionButtonEvent Right", "click VehicleSelection_Handler unlockCar");
        Assert.True(Shown("insufficientCoins"));
        Assert.Equal(400, store.getTotalCoins());
        Assert.Equal(0, PlayerPrefs.GetInt("Car1"));
        Run("click VehicleSelection_Handler notOpenStore");
        Assert.False(Shown("insufficientCoins"));
        // Both answers to the insufficient-coins dialog, declining and opening the store, must
        // close it.
        Run("click VehicleSelection_Handler unlockCar", "click VehicleSelection_Handler openStore");
        Assert.False(Shown("insufficientCoins"));
        store.setTotalCoins(500);
        Run("click VehicleSelection_Handler unlockCar");
        Assert.Equal(0, store.getTotalCoins());
        Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
        Assert.True(!Shown("carLocked") && Shown("selectButton"));
        Run("click VehicleSelection_Handler backVehicleSelection");
        Assert.False(Shown("vehicleSelectionObject"));
    }

    /// <summary>
    /// The first select press on an owned car opens its colour picker, hides the browsing arrows
    /// and coin bar and saves the colour; the second press saves selectedCar and loads gameplay
    /// between 1.9 and 2.1 seconds later.
    /// </summary>
    [Fact]
    public void SelectingACarOpensTheColourPickerThenSavesItAndLoadsGameplay()
    {
        PlayerPrefs.SetInt("Car1", 1);
        Run("click VehicleSelection_Handler SelectionButtonEvent Right", "click VehicleSelection_Handler selectCurrentCar");
        Assert.True(Shown("colorPicker1") && !Shown("rightButton") && !Shown("coinBar"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car1 Color"));
        Run("click VehicleSelection_Handler selectCurrentCar");
        Assert.Equal(1, PlayerPrefs.GetInt("selectedCar"));
        Run("wait 1.9");
        Assert.Equal(1, Scene);
        Run("wait 0.2");
        Assert.Equal(2, Scene);
        Assert.Equal(0, Host.Errors);
    }

    /// <summary>
    /// Columns: level, the character that must be shown and placed at that level's Spawn, the child
    /// the car must stand on (null skips that check), the cutscene object (null means none) and the
    /// seconds until on-foot controls appear.
    /// </summary>
    [Theory]
    [InlineData(1, "thirdPersonPlayer_Mother", "CarStart", "cameracutscene1", 9.5)]
    [InlineData(2, "thirdPersonPlayer_Son", "CarSpot", "Cutscene2", 10)]
    [InlineData(3, "thirdPersonPlayer_father", "CarStart", "Cutscene3", 10)]
    [InlineData(4, "thirdPersonPlayer_father", "CarSpot", null, 0)]
    [InlineData(5, "thirdPersonPlayer_father", "CarSpot", "cutscene5", 8)]
    [InlineData(6, "thirdPersonPlayer_Mother", null, "cutscene6", 8)]
    [InlineData(7, "thirdPersonPlayer_Daughter", "CarSpot", "Cutscene7", 8)]
    [InlineData(8, "thirdPersonPlayer_Son", "CarSpot", "Cutscene8", 8)]
    [InlineData(9, "thirdPersonPlayer_father", "CarSpot", "Cutscene9", 9.5)]
    [InlineData(10, "thirdPersonPlayer_Mother", "CarStart", null, 0)]
    public void EachLevelStartsItsCharacterAtItsSpotsPlaysItsCutsceneThenShowsItsObjective(int level, string character, string carSpot, string cutscene, double controls)
    {
        Play(level);
        Assert.Contains("User started playing : " + level, Log);
        Assert.True(Shown("Level" + level) && Shown(character) && Shown("loadingScreenObject"));
        Assert.Equal(Find("Level" + level + "/Spawn").transform.position, Find(character).transform.position);
        if (carSpot != null) Assert.Equal(Find("Level" + level + "/" + carSpot).transform.position, Find("playerCar").transform.position);
        // The watched list is the cutscene root followed by its direct children in hierarchy
        // order.
        var watched = cutscene == null ? new GameObject[0] : new[] { Find(cutscene) }.Concat(Enumerable.Range(0, Find(cutscene).transform.childCount).Select(i => Find(cutscene).transform.GetChild(i).gameObject)).ToArray();
        var order = new List<string>();
        double seconds = 0;
        // Frames are stepped one at a time until thirdPersonControl shows or 15 game seconds pass,
        // recording each watched object the first frame it is active, so the recorded order is the
        // order of first appearance.
        for (; !Shown("thirdPersonControl") && seconds < 15; seconds += Host.FrameSeconds)
        {
            Host.Frame();
            order.AddRange(watched.Where(g => g.activeInHierarchy && !order.Contains(g.name)).Select(g => g.name));
        }
        // The precision argument rounds both values to one decimal place, so level 1 passes if
        // controls appear at about 9.5 s; a level with no cutscene must show controls before the
        // loop runs at all.
        Assert.Equal(controls, seconds, 1);
        // Every cutscene object must have appeared, in hierarchy order, and all of them must be
        // inactive again once controls show.
        Assert.Equal(watched.Select(g => g.name), order);
        Assert.True(watched.All(g => !g.activeInHierarchy));
        Run("wait 2");
        Assert.False(Shown("loadingScreenObject"));
        // Objectives and Hints are zero-based, so level n reads entry n - 1.
        Assert.Equal(Levels.Objectives[level - 1], Get<Text>("objective_dailoug/Panel/Text").text);
        Assert.Equal(Levels.Hints[level - 1], Get<Text>("small_dailoug/Text").text);
        Assert.True(Shown("objective_dailoug") && Shown("small_dailoug"));
    }

    /// <summary>
    /// Pressing OK on the objective enables the level timer at once, but the gameplay buttons gp_1
    /// to gp_3 only appear about 2 seconds later.
    /// </summary>
    [Fact]
    public void ObjectiveOkStartsTheTimerAndButtonsAndTheSecondaryOkOnLevel2BringsTheTruck()
    {
        Play(2);
        Run("wait 2.1", "click Gameplay_Script_Handler Ok_dailoug_pressed");
        Assert.False(Shown("objective_dailoug"));
        Assert.True(Get<TimeScript>("Gameplay_Script_Handler").enabled);
        Assert.False(Shown("gp_1"));
        Run("wait 2");
        Assert.True(Shown("gp_1") && Shown("gp_2") && Shown("gp_3"));
        // The secondary OK without firefighter clothes closes the dialog and brings no truck;
        // after the clothes are put on, the same OK shows the truck, its enter trigger and a timer
        // set to 400.
        Run("click Gameplay_Script_Handler openSecondaryObjective 0", "click Gameplay_Script_Handler Ok_dailoug_pressedSec");
        Assert.False(Shown("secObjective_dailoug") || Shown("playerFireTruck"));
        Run("click Gameplay_Script_Handler fireFighterClothesHandler", "click Gameplay_Script_Handler Ok_dailoug_pressedSec");
        Assert.True(Shown("playerFireTruck") && Shown("playerTruckEnter") && Shown("timerBg"));
        Assert.Equal(400, Get<TimeScript>("timerBg").TimerVal);
    }

    /// <summary>
    /// Worked timeline from 32 seconds: counting starts at OK, so 1.01 s later the text reads 00:31
    /// in its normal colour, 3.01 s reads 00:29 in red, 31.51 s has not failed yet and 32.51 s
    /// shows the fail dialog.
    /// </summary>
    [Fact]
    public void TheTimerCountsDownTurnsRedBelow30AndFailsTheLevelAt0()
    {
        Play(1);
        Get<TimeScript>("Gameplay_Script_Handler").TimerVal = 32;
        Run("wait 2.1", "click Gameplay_Script_Handler Ok_dailoug_pressed", "wait 1.01");
        var text = Get<Text>("Gameplay_Script_Handler/TimerText");
        Assert.Equal("00:31", text.text);
        Assert.NotEqual(Color.red, text.color);
        Run("wait 2");
        Assert.Equal("00:29", text.text);
        Assert.Equal(Color.red, text.color);
        Run("wait 28.5");
        Assert.False(Shown("level_fail"));
        Run("wait 1");
        Assert.True(Shown("level_fail"));
    }

    [Fact]
    public void PauseStopsTimeAndShowsTheAdThenResumeRestartAndHome()
    {
        Play(1);
        // Pausing shows the pause dialog, hides the buttons and stops the music at once, while
        // time slows only after a delay: timeScale is still 1 at first and below 0.001 by 0.5 s.
        Run("wait 2.1", "click Gameplay_Script_Handler Ok_dailoug_pressed", "wait 2.1", "key Escape");
        Assert.True(Shown("pause_dailoug") && !Shown("gp_1") && !Channel(0).isPlaying);
        Assert.Equal(1, Time.timeScale);
        Run("wait 0.5");
        Assert.True(Time.timeScale < 0.001f);
        Assert.Contains("[ads] showAd(3)", Log);
        Run("click Gameplay_Script_Handler resume_game_play");
        Assert.Equal(1, Time.timeScale);
        Assert.True(!Shown("pause_dailoug") && Shown("gp_1") && Channel(0).isPlaying);
        // Resuming 0.2 s into a pause, before the delayed slowdown, must leave timeScale at 1 even
        // 0.5 s later.
        Run("key Escape", "wait 0.2", "click Gameplay_Script_Handler resume_game_play", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        var handler = Gameplay_Script_Handler.gsh;
        // Restart reloads scene 2, and the static gsh must then point at a new handler rather than
        // the one captured before.
        Run("click Gameplay_Script_Handler restart_game_play", "wait 0.02");
        Assert.Equal(2, Scene);
        Assert.NotSame(handler, Gameplay_Script_Handler.gsh);
        Run("click Gameplay_Script_Handler home", "wait 0.02");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void CompletingUnlocksTheNextLevelAndNextGoesOnThenAfterLevel10ToLevelSelection()
    {
        Play(1);
        // Completing level 1 must unlock level 2, replace the level with the complete dialog,
        // vibrate, play levelComplete on channel 3 and ask for ad 2 exactly once.
        Run("click Gameplay_Script_Handler level_complete_dailoug 0", "wait 1.1");
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(Shown("level_complete") && !Shown("Level1") && !Shown("rate_us_dialoug"));
        Assert.Contains("[vibrate]", Log);
        Assert.Equal("levelComplete", Channel(3).clip.name);
        Assert.True(Channel(3).isPlaying);
        Assert.Equal(1, Count("[ads] showAd(2)"));
        Run("click Gameplay_Script_Handler next_button_pressed", "wait 0.02");
        Assert.Equal(2, PlayerPrefs.GetInt("Selected_level"));
        Assert.True(Shown("Level2"));
        // Completing level 10 shows the rate-us dialog before the complete dialog; after it, Next
        // returns to the menu on level selection with level 10 unlocked and the menu ad shown
        // once.
        Play(10);
        Run("click Gameplay_Script_Handler level_complete_dailoug 0", "wait 1.1");
        Assert.True(Shown("rate_us_dialoug") && !Shown("level_complete"));
        Run("click Gameplay_Script_Handler not_now_rate");
        Assert.True(Shown("level_complete"));
        Run("click Gameplay_Script_Handler next_button_pressed", "wait 4.1");
        Assert.Equal(1, Scene);
        Assert.True(Shown("level_selection") && !Shown("main_menu_screen"));
        Assert.False(Shown("LevelButton10/Lock"));
        Assert.Equal(1, Count("showAd(1)"));
        // A second completion of level 10 goes straight to the complete dialog, so the rate-us
        // prompt is not shown again.
        Run("click Menus_Script_Handler PlayLevel 10", "wait 0.02", "click Gameplay_Script_Handler level_complete_dailoug 0", "wait 0.1");
        Assert.True(Shown("level_complete") && !Shown("rate_us_dialoug"));
        Assert.Equal(0, Host.Errors);
    }

    /// <summary>
    /// After a fail, a later completion call must show nothing and leave unlockLevel at the 1 that
    /// Play set, so only the first result of a run counts.
    /// </summary>
    [Fact]
    public void FailingShowsTheFailDialogAndOnlyTheFirstResultCounts()
    {
        Play(1);
        Run("click Gameplay_Script_Handler level_fail_dailoug", "wait 1.1");
        Assert.True(Shown("level_fail") && !Shown("Level1"));
        Assert.Contains("[vibrate]", Log);
        Assert.Equal("levelFail", Channel(3).clip.name);
        Assert.Equal(1, Count("[ads] showAd(2)"));
        Run("click Gameplay_Script_Handler level_complete_dailoug 0", "wait 0.1");
        Assert.False(Shown("level_complete"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel"));
    }

    /// <summary>
    /// The same taskHandler 2 call does three things in turn: a fade with the clothes swap, then
    /// the secondary objective, then placing the father at the truck's enter point with on-foot
    /// controls and camera.
    /// </summary>
    [Fact]
    public void Level2TaskChainFadesDressesOpensTheSecondaryObjectiveAndPutsTheFatherAtTheTruck()
    {
        Play(2);
        Run("click Gameplay_Script_Handler taskHandler 2");
        Assert.True(Shown("fadeToBlack") && Shown("civilClothes"));
        // The clothes change at about 2 s into the fade with the fadeToBlack animator flag set,
        // and the fade object is hidden about 2 s after that.
        Run("wait 2.1");
        Assert.True(Get<Animator>("fadeToBlack").GetBool("fadeToBlack"));
        Assert.True(Shown("fireFighterClothes") && !Shown("civilClothes"));
        Run("wait 2");
        Assert.False(Shown("fadeToBlack"));
        Run("click Gameplay_Script_Handler taskHandler 2");
        Assert.True(Shown("secObjective_dailoug"));
        Run("click Gameplay_Script_Handler taskHandler 2");
        Assert.True(Shown("thirdPersonPlayer_father") && Shown("thirdPersonControl") && Shown("thirdPersonPlayerCam") && !Shown("vehicleCam"));
        Assert.Equal(Find("playerTruckEnter").transform.position, Find("thirdPersonPlayer_father").transform.position);
    }

    [Fact]
    public void TheDoorButtonOpensTheHousesDoor()
    {
        Play(9);
        Run("click Gameplay_Script_Handler showDoorOpenBtn");
        Assert.True(Shown("DoorOpenBtn"));
        Run("click Gameplay_Script_Handler DoorOpenBtnPressed");
        Assert.True(Get<Animator>("L9_door").enabled && Get<BoxCollider>("L9_door").isTrigger);
        Assert.False(Shown("DoorOpenBtn"));
    }

    /// <summary>
    /// The pants material is captured once, so both texture checks read the same shared material
    /// after each outfit swap.
    /// </summary>
    [Fact]
    public void ClothesHandlersSwapOutfitsAndPantsTexture()
    {
        Play(2);
        var pants = Gameplay_Script_Handler.gsh.pantsMaterial;
        Run("click Gameplay_Script_Handler fireFighterClothesHandler");
        Assert.True(Shown("fireFighterClothes") && !Shown("civilClothes"));
        Assert.Equal("firefighterClothes_tex", pants.mainTexture.name);
        Run("click Gameplay_Script_Handler civilClothesHandler");
        Assert.True(Shown("civilClothes") && !Shown("fireFighterClothes"));
        Assert.Equal("civilClothes_tex", pants.mainTexture.name);
    }

    [Fact]
    public void SprayAndVacuumTakeTheFathersPlaceAndOffRestoresControlsOnce()
    {
        Play(9);
        // Waiting 9.6 s lets level 9's 9.5-second cutscene finish, so the father stands in play
        // before his position is read.
        Run("wait 9.6");
        var father = Find("thirdPersonPlayer_father").transform.position;
        var joystick = Get<InvectorJoystick>("Joystick");
        // Spraying hides the father behind the hose holder placed where he stood, shows the fire
        // slider, stops joystick movement and plays the spray sound; switching off reverses each
        // of these.
        Run("click Gameplay_Script_Handler sprayWater_ON");
        Assert.True(Shown("hoseInHand_Person") && Shown("fireSlider") && joystick.stopMovement);
        Assert.Equal(father, Find("hoseInHand_Person").transform.position);
        Assert.True(Get<AudioSource>("sprayWater").isPlaying);
        Run("click Gameplay_Script_Handler sprayWater_OFF");
        Assert.True(!Shown("hoseInHand_Person") && !Shown("fireSlider") && !joystick.stopMovement);
        Assert.False(Get<AudioSource>("sprayWater").isPlaying);
        // With controls hidden by hand, a second switch-off must leave them hidden, so controls
        // are restored only by the first switch-off after switching on.
        Find("thirdPersonControl").SetActive(false);
        Run("click Gameplay_Script_Handler sprayWater_OFF");
        Assert.False(Shown("thirdPersonControl"));
        // The vacuum mirrors the hose: its man takes the father's place, the finish trigger shows,
        // the snow pile animator runs and the vacuum sound plays until it is switched off.
        Run("click Gameplay_Script_Handler Vaccuum_On");
        Assert.True(Shown("VaccumMan") && Shown("L9_finish") && Get<Animator>("snowpile").enabled && Get<AudioSource>("vaccumbutton").isPlaying);
        Assert.Equal(father, Find("VaccumMan").transform.position);
        Run("click Gameplay_Script_Handler Vaccum_Off");
        Assert.True(!Shown("VaccumMan") && !Get<Animator>("snowpile").enabled && Shown("thirdPersonControl"));
    }

    [Fact]
    public void RateUsInGameplayOpensTheRateUrl()
    {
        Play(1);
        Run("click Gameplay_Script_Handler rateUSButton");
        Assert.Contains("[ads] logScreen: User Rated from Gameplay", Log);
        Assert.Contains("[open url] https://store.example/family-life/rate", Log);
    }

    /// <summary>
    /// Worked numbers: after 1 s inside the parking spot the bar is between 0.2 and 0.3 full;
    /// leaving resets it to 0 and hides it, and staying 4.1 s fills it, after which the level is
    /// complete within another 3.1 s.
    /// </summary>
    [Fact]
    public void TheBarFillsWhileTheCarStaysAndTheFinalSpotCompletesTheLevel()
    {
        Play(3);
        Run("wait 2.1", "enter playerCarEnter thirdPersonPlayer_father", "wait 2.1", "enter L3_parking playerCar", "wait 1");
        var filler = Gameplay_Script_Handler.gsh.imageFiller;
        Assert.InRange(filler.fillAmount, 0.2f, 0.3f);
        Assert.True(Shown("imageFiller") && Shown("imageParent"));
        Run("exit L3_parking playerCar");
        Assert.Equal(0, filler.fillAmount);
        Assert.False(Shown("imageFiller"));
        Run("enter L3_parking playerCar", "wait 4.1");
        Assert.False(Shown("imageFiller") || Shown("gp_1"));
        Run("wait 3.1");
        Assert.True(Shown("level_complete"));
    }

    /// <summary>
    /// Reaching the car spot on level 2 only advances levelTasks to 3 and swaps the car spot for
    /// the finish trigger; it must not complete the level.
    /// </summary>
    [Fact]
    public void ACarSpotOnTheWayRunsTheTaskStepAndShowsTheNextTrigger()
    {
        Play(2);
        Run("enter L2_spot1 thirdPersonPlayer_Son", "wait 2.1", "enter L2_spot2 thirdPersonPlayer_Son", "click Gameplay_Script_Handler Ok_dailoug_pressedSec", "enter L2_carSpot playerFireTruck", "wait 4.1");
        Assert.Equal(3, Gameplay_Script_Handler.gsh.levelTasks);
        Assert.True(Shown("L2_finish") && !Shown("L2_carSpot") && !Shown("imageFiller"));
        Assert.False(Shown("level_complete"));
    }

    /// <summary>
    /// The first on-foot spot advances levelTasks to 1, shows the next spot and the house fire, and
    /// disables its own collider so it cannot fire twice.
    /// </summary>
    [Fact]
    public void AnOnFootSpotRunsTheTaskStepShowsTheNextTriggerAndTheFire()
    {
        Play(2);
        Run("enter L2_spot1 thirdPersonPlayer_Son");
        Assert.Equal(1, Gameplay_Script_Handler.gsh.levelTasks);
        Assert.True(!Shown("L2_spot1") && Shown("L2_spot2") && Shown("houseFire"));
        Assert.False(Get<BoxCollider>("L2_spot1").enabled);
    }

    /// <summary>
    /// Entering the car starts a fade and disables the enter collider at once; about 2 s later car
    /// control, cameras, vehicle controls and the parking spot are on and every on-foot object is
    /// off.
    /// </summary>
    [Fact]
    public void EnteringTheCarFadesThenHandsOverCarControlOrWalking()
    {
        Play(3);
        Run("wait 2.1", "enter playerCarEnter thirdPersonPlayer_father");
        Assert.True(Shown("fadeToBlack"));
        Assert.False(Get<BoxCollider>("playerCarEnter").enabled);
        Run("wait 2.1");
        Assert.True(Get<RCC_CarControllerV3>("playerCar").canControl);
        Assert.True(Shown("vehicleCam") && Shown("carcam") && Shown("vehicleControls") && Shown("L3_parking"));
        Assert.False(Shown("thirdPersonPlayerCam") || Shown("thirdPersonPlayer_father") || Shown("thirdPersonControl") || Shown("playerCarEnter"));
        // On level 2 the truck's enter point hides on-foot controls during the fade and shows them
        // again afterwards without vehicle controls.
        Play(2);
        Run("wait 2.1", "click Gameplay_Script_Handler fireFighterClothesHandler", "click Gameplay_Script_Handler Ok_dailoug_pressedSec", "enter playerTruckEnter thirdPersonPlayer_Son");
        Assert.False(Shown("thirdPersonControl"));
        Run("wait 2.1");
        Assert.True(Shown("thirdPersonControl") && !Shown("vehicleControls"));
    }

    /// <summary>
    /// The finish trigger is shown by hand here; the Arrow must stay visible only on level 4.
    /// </summary>
    [Theory]
    [InlineData(1, "thirdPersonPlayer_Mother", false)]
    [InlineData(2, "thirdPersonPlayer_Son", false)]
    [InlineData(4, "thirdPersonPlayer_father", true)]
    public void TheFinishPointFreezesThePlayerCelebratesThenCompletes(int level, string player, bool arrowStays)
    {
        Play(level);
        Find("L" + level + "_finish").SetActive(true);
        Run("wait 2.1", "enter L" + level + "_finish " + player);
        Assert.True(Get<Rigidbody>(player).isKinematic);
        Assert.False(Get<MeshRenderer>("L" + level + "_finish").enabled);
        Assert.Equal(arrowStays, Shown("Arrow"));
        // The celebration must appear between 2.45 and 2.55 s after reaching the finish, be gone
        // by 4.05 s, and the complete dialog must show by 5.15 s.
        Run("wait 2.45");
        Assert.False(Shown("L" + level + "_finish/Celebration"));
        Run("wait 0.1");
        Assert.True(Shown("L" + level + "_finish/Celebration"));
        Run("wait 1.5");
        Assert.False(Shown("L" + level + "_finish/Celebration"));
        Run("wait 1.1");
        Assert.True(Shown("level_complete"));
    }

    /// <summary>
    /// Level 4's hand-over runs on a timeline: dialogue at once, a fade by 2.3 s, the handed item
    /// and second dialogue by 3.3 s, then the cooking footprints and item by 5.3 s.
    /// </summary>
    [Fact]
    public void HandOverTasksShowDialoguesAndSwapItems()
    {
        Play(4);
        Run("enter L4_MomTask thirdPersonPlayer_father");
        Assert.True(Shown("Dialoguebox") && !Shown("Footpair"));
        Run("wait 2.3");
        Assert.True(Shown("fadein") && !Shown("ItemTopick"));
        Assert.False(Get<BoxCollider>("L4_MomTask").enabled);
        Run("wait 1");
        Assert.True(Shown("Handover_item") && Shown("Dialoguebox1") && !Shown("fadein") && !Shown("Dialoguebox"));
        Run("wait 2");
        Assert.True(Shown("footPrintCook") && Shown("cookingItem1") && !Shown("Dialoguebox1") && !Shown("Footpair1"));

        // Levels 1 and 5 use shorter hand-overs that swap their items and show the next footprints
        // within 1.9 s.
        Play(1);
        Run("enter L1_MomTask1 thirdPersonPlayer_Mother", "wait 1.9");
        Assert.True(!Shown("Itemtohide") && Shown("Footpair") && Shown("Itemtoshow"));

        Play(5);
        Find("L5_MomTask2").SetActive(true);
        Run("enter L5_MomTask2 thirdPersonPlayer_father");
        Assert.True(Shown("pickup_btn") && Shown("gift2"));
        Run("wait 1.9");
        Assert.True(!Shown("gift2") && !Shown("Itemtohide") && Shown("Itemtoshow") && Shown("Footpair"));
    }

    /// <summary>
    /// Each shelf holds two items: the clothes shelf closes after items 1 and 2 and shows the
    /// cosmetics shelf, and the shopping list stays open after item 7 and closes only after the
    /// eighth pick.
    /// </summary>
    [Fact]
    public void EachShelfOpensOnEntryClosesWhenBothItemsAreTakenAndTheListClosesAfter8Picks()
    {
        Play(5);
        Run("enter L5_clothes thirdPersonPlayer_father");
        Assert.True(Shown("Clothes2D") && Shown("ShoppingScroll") && Shown("BucketSet"));
        Run("click Shopping_Mall_Item_Selection OnClickItem1", "wait 0.1");
        Assert.True(Shown("Clothes2D") && !Shown("Item1") && !Shown("Bucket1"));
        Run("click Shopping_Mall_Item_Selection OnClickItem2", "wait 0.1");
        Assert.False(Shown("Clothes2D") || Shown("ShoppingScroll") || Get<MeshRenderer>("L5_clothes").enabled);
        Assert.True(Shown("L5_cosmetics"));
        Run("enter L5_cosmetics thirdPersonPlayer_father");
        for (int i = 3; i <= 7; i++) Run("click Shopping_Mall_Item_Selection OnClickItem" + i);
        Assert.True(Shown("ShoppingScroll"));
        Run("click Shopping_Mall_Item_Selection OnClickItem8");
        Assert.False(Shown("ShoppingScroll"));
    }

    /// <summary>
    /// Changing clothes hides the shirt behind a fade; about 2 s later the fade and the changing
    /// screen close, the finish shows and the boy's material carries the DadDress texture.
    /// </summary>
    [Fact]
    public void ChangingClothesHidesTheShirtFadesThenShowsTheFinishAndTheNewTexture()
    {
        Play(8);
        var clothes = Get<changeclothes>("L8_clothes");
        Run("enter L8_clothes thirdPersonPlayer_Son");
        Assert.True(Shown("ClothChanging2d"));
        Assert.False(Get<BoxCollider>("L8_clothes").enabled);
        Run("click changeclothes ClothChangePressed");
        Assert.True(!Shown("shirt") && Shown("FadeToBlack") && !Shown("L8_finish"));
        Run("wait 2.05");
        Assert.True(!Shown("FadeToBlack") && Shown("L8_finish") && !Shown("ClothChanging2d") && !Shown("L8_clothes"));
        Assert.Equal("DadDress", clothes.boy_mat.mainTexture.name);
    }

    [Fact]
    public void PianoKeysPlayBrieflyAndPianoplayLeadsOn()
    {
        // A piano key's sound is playing right after the press and stopped 0.04 s later.
        Play(8);
        Run("click piano blackkeyspressed BlackKey0");
        Assert.True(Get<AudioSource>("BlackKey0").isPlaying);
        Run("wait 0.04");
        Assert.False(Get<AudioSource>("BlackKey0").isPlaying);

        Play(7);
        Run("wait 0.02");
        Assert.True(Shown("Footprints") && Shown("Plants"));
        // The piano trigger sets autoAction and hides the yellow trigger and the plants; by 0.5 s
        // autoAction is cleared, the footprints are hidden and the water trigger is shown.
        Run("enter L7_piano thirdPersonPlayer_Daughter");
        Assert.True(Get<vTriggerAction>("L7_piano").autoAction);
        Assert.False(Shown("triggeryellow") || Shown("Plants"));
        Run("wait 0.5");
        Assert.False(Get<vTriggerAction>("L7_piano").autoAction);
        Assert.True(!Shown("Footprints") && Shown("L7_water"));
    }

    /// <summary>
    /// Worked numbers: on level 6 the slider is near 0.8 one second into draining and empty by 5.1
    /// s, about 0.2 per second; on level 7 it is near 0.75 and empty by 4.1 s, about 0.25 per
    /// second.
    /// </summary>
    [Theory]
    [InlineData(6, "thirdPersonPlayer_Mother", 0.8f, 5.1)]
    [InlineData(7, "thirdPersonPlayer_Daughter", 0.75f, 4.1)]
    public void TheHoseAimedAtWaterDrainsTheSliderAndEmptyCompletesTheLevel(int level, string player, float afterOneSecond, float toEmpty)
    {
        Play(level);
        if (level == 7) Run("enter L7_piano " + player, "wait 0.6");
        Run("enter L" + level + "_water " + player);
        Assert.False(Get<MeshRenderer>("L" + level + "_water").enabled || Shown("thirdPersonControl"));
        Assert.True(Shown("sprayWater"));
        var hose = Find("hoseInHand_Person");
        // Both ray components on the hose share one distance; at 5 the slider stays at 1 over 0.2
        // s, and draining starts only once it is raised to 20.
        hose.GetComponent<ValueOfSlider>().rayDistance = hose.GetComponent<PlantingScenario>().rayDistance = 5;
        Run("click Gameplay_Script_Handler sprayWater_ON", "wait 0.2");
        Assert.Equal(1, Gameplay_Script_Handler.gsh.fireSlider.value);
        hose.GetComponent<ValueOfSlider>().rayDistance = hose.GetComponent<PlantingScenario>().rayDistance = 20;
        Run("wait 1");
        Assert.Equal(afterOneSecond, Gameplay_Script_Handler.gsh.fireSlider.value, 2);
        Run("wait " + (toEmpty - 1));
        Assert.False(Shown("fireSlider"));
        // When the slider hides, exactly one coroutine must still be running on the hose holder,
        // and the level must complete 2.1 s later.
        Assert.Equal(1, Running("hoseInHand_Person"));
        Run("wait 2.1");
        Assert.True(Shown("level_complete"));
    }

    [Fact]
    public void TheVacuumDrainsTheSliderAndEmptyCompletesLevel9()
    {
        // Worked numbers: the vacuum leaves the slider near 0.6 after 1 s, about 0.4 per second,
        // so it is empty and hidden by 2.6 s, with one coroutine still running on the vacuum man.
        Play(9);
        Run("enter L9_vacuum thirdPersonPlayer_father");
        Assert.True(Shown("vaccumbutton"));
        Run("click Gameplay_Script_Handler Vaccuum_On", "wait 1");
        Assert.Equal(0.6f, Gameplay_Script_Handler.gsh.fireSlider.value, 2);
        Run("wait 1.6");
        Assert.False(Shown("fireSlider"));
        Assert.Equal(1, Running("VaccumMan"));
        Run("wait 2.1");
        Assert.True(Shown("level_complete"));
    }

    [Fact]
    public void CheckpointsAdvanceTheManagerOnceAndHide()
    {
        // After checkpoint 1 and then checkpoint 2 are entered, the manager must stand at 1 with
        // checkpoint 1 hidden and checkpoint 2 still shown.
        Play(3);
        var manager = Get<checkPointManger>("L3_checkpoints");
        Run("enter L3_checkpoint1 thirdPersonPlayer_father", "enter L3_checkpoint2 Water0");
        Assert.Equal(1, manager.currentCheckpoint);
        Assert.True(!Shown("L3_checkpoint1") && Shown("L3_checkpoint2"));
        // Level 10's checkpoints start hidden and are shown by their own trigger before the first
        // one is entered.
        Play(10);
        Assert.False(Shown("L10_checkpoints"));
        Run("enter L10_showCheckpoints Water0", "enter L10_checkpoint1 Water0");
        Assert.Equal(1, Get<checkPointManger>("L10_checkpoints").currentCheckpoint);
        Assert.True(!Shown("L10_checkpoint1") && Shown("L10_checkpoint2"));
    }

    /// <summary>
    /// While the player is inside, both spline movers are paused and traffic parts 4 to 7 are
    /// disabled; exiting both triggers resumes the movers and re-enables every part.
    /// </summary>
    [Fact]
    public void TrafficPausesWhileThePlayerIsInsideAndResumesOnExit()
    {
        Play(3);
        var parts = Enumerable.Range(4, 4).Select(i => Get<AutoMoveAndRotate>("TrafficPart" + i)).ToArray();
        Run("enter L3_traffic thirdPersonPlayer_father", "enter L3_stop thirdPersonPlayer_father");
        Assert.True(Get<SWS.splineMove>("L3_traffic").paused && Get<SWS.splineMove>("L3_stop").paused);
        Assert.All(parts, p => Assert.False(p.enabled));
        Run("exit L3_traffic thirdPersonPlayer_father", "exit L3_stop thirdPersonPlayer_father");
        Assert.False(Get<SWS.splineMove>("L3_traffic").paused || Get<SWS.splineMove>("L3_stop").paused);
        Assert.All(parts, p => Assert.True(p.enabled));
    }

    [Fact]
    public void LevelHandlerSetsUpPersonModeTransformsTheMotherAndSwitchesModes()
    {
        // In person mode the level handler shows the mother's rig, her controls and the transform
        // button as soon as the level starts.
        Play(4);
        var handler = Get<LevelHandler>("L4_LevelHandler");
        Assert.True(Shown("MomRig") && Shown("MomControls") && Shown("TransformationButton"));
        // Transforming drops SimpleMom, shows a placeholder and hides the buttons; effects appear
        // by 2.05 s, and by 3.9 s a FighterMom clone sits under the rig, becomes the camera target
        // and the buttons return.
        Run("click LevelHandler StartTransform");
        Assert.True(handler.SimpleMom == null && Shown("Placeholder") && !Shown("gp_1"));
        Run("wait 2.05");
        Assert.True(Shown("Effect0") && Shown("Effect1"));
        Run("wait 1.85");
        Assert.True(Shown("MomRig/FighterMom(Clone)") && Shown("ControlButton2") && Shown("ControlButton3") && Shown("gp_1"));
        Assert.Same(Find("MomRig/FighterMom(Clone)").transform, Get<v3rdPersonCamera>("RigCamera").target);
        var rig = Find("MomRig").transform;
        Assert.Equal(new[] { "RigCamera", "Placeholder", "FighterMom(Clone)" }, Enumerable.Range(0, rig.childCount).Select(i => rig.GetChild(i).name));
        // One EnemyKilled call on this handler leaves RemainingTargets at -1.
        handler.EnemyKilled();
        Assert.Equal(-1, handler.RemainingTargets);
        // With the level switched to vehicle mode, SwitchEngine must show the police vehicle and
        // its controls and put the vehicle body at the Player transform's position.
        handler.personLevel = false;
        handler.vehicleLevel = true;
        Run("click LevelHandler SwitchEngine");
        Assert.True(Shown("policeVehicle") && Shown("Level4/vehicleControls"));
        Assert.Equal(handler.Player.position, Find("policeVehicle/Body").transform.position);
        handler.shootingLevel = true;
        // Deactivating and reactivating Level4 runs Unity's disable and enable callbacks again,
        // which must show the first-person player once shootingLevel is set.
        Find("Level4").SetActive(false);
        Find("Level4").SetActive(true);
        Assert.True(Shown("FPSPlayer"));
    }

    [Fact]
    public void SmallTriggersShowParticlesRunTheShutterAndPlantsShowAtStart()
    {
        Play(1);
        Run("enter L1_partical thirdPersonPlayer_Mother");
        Assert.True(Shown("particals"));
        Play(4);
        Run("enter L4_shutter thirdPersonPlayer_father");
        Assert.True(Get<Animator>("shutter").enabled);
        // On level 7 the plants are hidden right after loading and shown one 0.02-second wait
        // later.
        Play(7);
        Assert.False(Shown("Plants"));
        Run("wait 0.02");
        Assert.True(Shown("Plants"));
    }
}
