/*
 * Runs the main menu scene. Awake registers this menu as msh, picks the privacy link and image by
 * store flag, shows or hides the social and remove-ads buttons, and collects the level buttons.
 * Start plays music, shows the loading screen, jumps to level selection when returning from
 * gameplay, and binds the saved volumes to the sound manager. Unlock progress lives in the
 * "unlockLevel" PlayerPrefs key: rewarded ads and the unlock-all purchase raise it, and levelCheck
 * applies it. PlayLevel stores the chosen level and loads scene 2, and purchase results arrive
 * through PurchaseSuccessful and PurchaseFailed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class Menus_Script_Handler : MonoBehaviour , IGSSInAppPurchases
{
    [Header("######### Main Menu Screen Stuff #########")]
    public GameObject PlayButton;
    public GameObject loadingScreenObject;
    public GameObject main_menu_screen; // for the main menu display
    public GameObject level_selection; // for the level selection display
    public GameObject unlockAllButton;
    public GameObject RemoveAdsButton;
    public GameObject restore;
    public GameObject rewardedAdsButton;
    public GameObject privacyButton;
    public GameObject inAppSheet;

    [Header("######### About Us Screen Stuff #########")]
    public GameObject aboutUs_Dialoug;
    public GameObject aboutUsButton;
    public string aboutUs_text;
    public Text aboutUs_Text_UI;
    public GameObject[] aboutUsDialoug_InteractiveButtons;

    [Header("######### Settings Screen Stuff #########")]
    public GameObject settings_Dialoug;
    public Image lowButton;
    public Image mediumButton;
    public Image highButton;
    public Sprite lowButton_ON;
    public Sprite mediumButton_ON;
    public Sprite highButton_ON;
    public Sprite lowButton_OFF;
    public Sprite mediumButton_OFF;
    public Sprite highButton_OFF;

    public string fb_Link;
    public string youTube_Link;
    public string gPlus_Link;
    public string twitterLink;

    [Header("######### Level Selection Screen Stuff #########")]
    [Header("-- No need to assign automatically assigned from Levels Parent --")]
    [SerializeField]
    private GameObject[] level;
    public GameObject levelParent;
    /// <summary>
    /// Holds the last value read from "unlockLevel". It defaults to 1, so the first level opens on
    /// a fresh install.
    /// </summary>
    public int playerPrefUnlockValue;

    [Header("######### Other Important Variables Stuff #########")]

    public bool inLevelSelection;

    /// <summary>
    /// Awake checks these flags in this order, and the first one set picks index 0–4 of
    /// privacyLinks and privacyImages. With none set, the privacy link and showSocialMediaButtons
    /// keep their inspector values.
    /// </summary>
    public bool vitalStore;
    public bool gssStore;
    public bool titanStore;
    public bool whiplashStore;
    public bool tgfStore;

    public GSSInAppPurchases gssInApp;

    /// <summary>
    /// The menu in the loaded scene, set in Awake; the store and vehicle selection reach it here.
    /// </summary>
    public static Menus_Script_Handler msh;

    /// <summary>
    /// Start hands these sliders to the sound manager.
    /// </summary>
    public Slider volumeSilder_ref;
    public Slider musicSilder_ref;

    public bool showSocialMediaButtons;
    public string currentPrivacyLink;

    /// <summary>
    /// privacyLinks and privacyImages are parallel arrays and need an entry at the index the chosen
    /// store flag selects.
    /// </summary>
    public string[] privacyLinks;
    public Sprite[] privacyImages;

    [Header("######### CLEAR ALL DATA (EDITOR ONLY) #########")]
    public bool clearData;

    public GameObject ConsoliAdsobject;

    // Use this for initialization
    void Awake()
    {
        msh = this;
        ConsoliAdsobject.SetActive(true);
        // Time.timeScale persists across scene loads, so it is restored to 1 here in case an
        // earlier scene left it at another value.
        Time.timeScale = 1;
        aboutUs_Text_UI.text = aboutUs_text;

        if (vitalStore)
        {
            currentPrivacyLink = privacyLinks[0];
            privacyButton.GetComponent<Image>().sprite = privacyImages[0];
            showSocialMediaButtons = false;

        }
        else if (gssStore)
        {
            currentPrivacyLink = privacyLinks[1];
            privacyButton.GetComponent<Image>().sprite = privacyImages[1];
            showSocialMediaButtons = true;

        }
        else if (titanStore)
        {
            currentPrivacyLink = privacyLinks[2];
            privacyButton.GetComponent<Image>().sprite = privacyImages[2];
            showSocialMediaButtons = true;

        }
        else if (whiplashStore)
        {
            currentPrivacyLink = privacyLinks[3];
            privacyButton.GetComponent<Image>().sprite = privacyImages[3];
            showSocialMediaButtons = true;

        }
        else if (tgfStore)
        {
            currentPrivacyLink = privacyLinks[4];
            privacyButton.GetComponent<Image>().sprite = privacyImages[4];
            showSocialMediaButtons = true;
        }

        // Resizes the privacy button to the pixel size of its newly assigned sprite.
        if(privacyButton.GetComponent<Image>()!=null)
        {
            privacyButton.GetComponent<Image>().SetNativeSize();
        }

        // With vitalStore set, or with no store flag set and the inspector value false, the About
        // Us social buttons are hidden.
        if (!showSocialMediaButtons)
        {
            for (int i = 0; i < aboutUsDialoug_InteractiveButtons.Length; i++)
            {
                aboutUsDialoug_InteractiveButtons[i].SetActive(false);
            }
        }

        if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
        {
            RemoveAdsButton.SetActive(false);
        }else
        {
            RemoveAdsButton.SetActive(true);
        }

        level = new GameObject[levelParent.transform.childCount];
        for (int i = 0; i < levelParent.transform.childCount; i++)
        {
            level[i] = levelParent.transform.GetChild(i).gameObject;
        }

    }
    private void OnEnable()
    {
        // The menu subscribes in OnEnable and unsubscribes in OnDisable, so the static ConsoliAds
        // event cannot call this menu after it is disabled or its scene unloads.
        ConsoliAds.onRewardedVideoAdShownEvent += rewardedAdCompleted;
    }

    private void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= rewardedAdCompleted;
    }

    public void privacyButton_Click()
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        Application.OpenURL(currentPrivacyLink);
    }

    void Start()
    {
        SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.mmSound);
        StartCoroutine(loadScreenDisplay());
        // A flag left by gameplay opens level selection directly on return and arms the next
        // main-menu interstitial; it is read before showMainMenuAds, which clears it.
        if (PlayerPrefs.GetString("Coming_From_GP").Equals("Yes"))
        {
            playButton();
            PlayerPrefs.DeleteKey("Coming_From_GP");
            PlayerPrefs.SetInt("ChartBoastPart", 1);
        }
        showMainMenuAds();
        SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.mmSound);
        SoundManager_Script._instance.volumeSilder = volumeSilder_ref;
        SoundManager_Script._instance.musicSilder = musicSilder_ref;

        // A volume that was never saved defaults to 1.0.
        SoundManager_Script._instance.set_AudioListinerVolume(PlayerPrefs.GetFloat("savedVolume", 1.0f));
        SoundManager_Script._instance.set_AudioListinerMusic(PlayerPrefs.GetFloat("savedMusicVolume", 1.0f));
    }
    public void showRewardedAd()
    {
        ConsoliGSSUtills.showRewardedVideo();
    }

    void rewardedAdCompleted(){
        // Each finished rewarded video raises the unlock count by one; for example, from 3 it
        // becomes 4, and levelCheck then opens the fourth button.
        PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
        ConsoliGSSUtills.logScreen("User Unlocked Level No: " + PlayerPrefs.GetInt("unlockLevel", 1) + " from Rewarded Ad");
        // Once the count reaches the number of level buttons, both unlock offers are hidden.
        if (PlayerPrefs.GetInt("unlockLevel") >= level.Length)
        {
            unlockAllButton.SetActive(false);
            rewardedAdsButton.SetActive(false);
        }
        levelCheck();
    }

    void showMainMenuAds()
    {
        // ChartBoastPart works as a one-shot flag: when it is 1, ad 1 is shown and the flag goes
        // back to 0, so each arming shows the ad once.
        if (PlayerPrefs.GetInt("ChartBoastPart") == 1)
        {
            ConsoliGSSUtills.showAd(1);
            PlayerPrefs.SetInt("ChartBoastPart", 0);
        }

        // If Coming_From_GP is still set, it is consumed here and the flag is re-armed, so the ad
        // waits for a later call such as backButton or the end of loadScreenDisplay.
        if (PlayerPrefs.GetString("Coming_From_GP").Equals("Yes"))
        {
            PlayerPrefs.DeleteKey("Coming_From_GP");
            PlayerPrefs.SetInt("ChartBoastPart", 1);
        }
    }

    IEnumerator loadScreenDisplay()
    {
        Debug.Log("Banner Call Sent Now Show Ad = Banner");
        ConsoliGSSUtills.showBanner();
        loadingScreenObject.SetActive(true);
        // The loading screen stays up for 4 s, then showMainMenuAds runs again and shows ad 1 if
        // the flag is still armed.
        yield return new WaitForSeconds(4.0f);
        loadingScreenObject.SetActive(false);
        showMainMenuAds();
    }

    void Update()
    {
        // In level selection Escape goes back to the main screen; on the main screen it requests
        // the exit ad instead.
        if (!inLevelSelection)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.Log("Interstitial Call Sent Now Show Ad = AppExit Interstitial");
                ConsoliGSSUtills.showExitAd();
            }
        }else{
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                backButton();
            }
        }
    }

    public void aboutUsDialoug(bool temp)
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        if (temp)
        {
            aboutUs_Dialoug.SetActive(true);
        }
        else if (!temp)
        {
            aboutUs_Dialoug.SetActive(false);
        }
    }

    public void settingsDialoug(bool temp)
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        if (temp)
        {
            settings_Dialoug.SetActive(true);
        }
        else if (!temp)
        {
            settings_Dialoug.SetActive(false);
        }
    }
    public void rateUSButton()
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        ConsoliAds.Instance.LogScreen("User Rated from Main Menu Button");
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }
    public void moreAppsButton()
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        ConsoliAds.Instance.LogScreen("User Rated from Main Menu Button");
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }

    public void visitFacebook()
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        Application.OpenURL(fb_Link);
    }
    public void visitYoutube()
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        Application.OpenURL(youTube_Link);
    }
    public void visitTwitter()
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        Application.OpenURL(twitterLink);
    }
    public void visitGooglePlus()
    {
        Application.OpenURL(gPlus_Link);
    }

    public void playButton()
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        main_menu_screen.SetActive(false);
        level_selection.SetActive(true);
        inLevelSelection = true;
        level_selection_initaliztion();
    }

    public void changeQuality_Settings(int temp)
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();

        // Buttons 1, 2 and 3 map to quality levels 1, 3 and 5, and passing false to
        // SetQualityLevel skips the expensive changes. Any other value changes nothing but still
        // plays the click sound.
        switch (temp)
        {
            case 1:

                QualitySettings.SetQualityLevel(1, false);
                QualitySettings.vSyncCount = 0;
                QualitySettings.antiAliasing = 0;
                lowButton.sprite = lowButton_ON;
                mediumButton.sprite = mediumButton_OFF;
                highButton.sprite = highButton_OFF;
                break;

            case 2:
                QualitySettings.SetQualityLevel(3, false);
                QualitySettings.vSyncCount = 0;
                QualitySettings.antiAliasing = 0;
                lowButton.sprite = lowButton_OFF;
                mediumButton.sprite = mediumButton_ON;
                highButton.sprite = highButton_OFF;
                break;
            case 3:
                QualitySettings.SetQualityLevel(5, false);
                QualitySettings.vSyncCount = 0;
                QualitySettings.antiAliasing = 1;
                lowButton.sprite = lowButton_OFF;
                mediumButton.sprite = mediumButton_OFF;
                highButton.sprite = highButton_ON;
                break;
        }
    }

    public void RestoreButtonClick()
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        GSSInAppPurchases.restorePurchases(this);
    }


    public void level_selection_initaliztion()
    {
        Time.timeScale = 1;
        // GetInt with no default returns 0 for a missing key, so on a fresh install both unlock
        // offers stay visible here.
        if (PlayerPrefs.GetInt("unlockLevel") >= level.Length)
        {
            unlockAllButton.SetActive(false);
            rewardedAdsButton.SetActive(false);
        }
        ConsoliAds.Instance.LogScreen("Showing Level Selection Screen");
        levelCheck();
    }
    public void levelCheck()
    {
        playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);

        // A saved value above level.Length (finishing the last level) unlocks no more than the
        // level buttons there are.
        for (int i = 0; i < playerPrefUnlockValue && i < level.Length; i++)
        {
            level[i].transform.GetChild(0).gameObject.SetActive(false);
            level[i].transform.GetComponent<Button>().interactable = true;
        }
    }

    public void PlayLevel(int levelNumber)
    {
        // Only a button whose first child is inactive, meaning an unlocked level, starts loading.
        // levelNumber is 1-based, so level 1 reads level[0].
        if (!level[levelNumber - 1].transform.GetChild(0).gameObject.activeSelf)
        {
            if (SoundManager_Script._instance != null)
                SoundManager_Script._instance.buttonClickSound();
            loadingScreenObject.SetActive(true);
            // "Selected_level" carries the choice into scene 2.
            PlayerPrefs.SetInt("Selected_level", levelNumber);
            SceneManager.LoadScene(2);
        }
    }

    public void backButton()
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        main_menu_screen.SetActive(true);
        level_selection.SetActive(false);
        inLevelSelection = false;
        // Going back to the main screen also gives an armed ad its chance to show.
        showMainMenuAds();
    }

    public void unlockAllButtonPressed()
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        // SKUS[1] is treated as the unlock-all item and SKUS[0] as the remove-ads item, matching
        // the checks in PurchaseSuccessful and PurchaseFailed.
        handlerIAPItem(gssInApp.SKUS[1].ID);
    }

    public void RemoveAdsButtonPressed()
    {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();
        handlerIAPItem(gssInApp.SKUS[0].ID);
    }

    public void handlerIAPItem(string id)
    {
        // The menu passes itself as the IGSSInAppPurchases listener, so results come back to
        // PurchaseSuccessful or PurchaseFailed.
        GSSInAppPurchases.PurchaseItem(id, this);
    }

    public void PurchaseFailed(string Id)
    {
        if (gssInApp.SKUS[0].ID.Equals(Id))
        {
            Debug.Log("######################## Remove Ads InApp Canceled ###########################");
        }
        if (gssInApp.SKUS[1].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
    }

    public void PurchaseSuccessful(string Id)
    {
        if (Id.Equals(gssInApp.SKUS[0].ID))
        {
            ConsoliGSSUtills.logScreen("Remove Ads In Apps Purchased Successfully");
            // On later launches, Awake reads PlayerPrefs "RemoveAds" to decide whether this button
            // shows.
            ConsoliGSSUtills.removeAds();
            RemoveAdsButton.SetActive(false);
        }

        if (Id.Equals(gssInApp.SKUS[1].ID))
        {
            ConsoliGSSUtills.logScreen("Unlock All(Levels) In Apps Purchased Successfully");
            // Setting the count to level.Length unlocks every button. level_selection_initaliztion
            // then hides both unlock offers, because the count now equals the array length.
            PlayerPrefs.SetInt("unlockLevel", level.Length);
            level_selection_initaliztion();
        }
    }
}
