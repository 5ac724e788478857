/*
 * Runs one gameplay scene that holds every level as a child of a parent object. Awake collects
 * those children and reads the selected level from PlayerPrefs. It then activates that level,
 * places a family member and the car at the level's marker children, and starts a timed cutscene;
 * a loading screen and then the objective dialog follow. During play, buttons and other scripts
 * call the public methods here to switch between on-foot and vehicle controls, spray water or run
 * the vacuum, open doors, swap clothes and step a per-level task counter. Failure and completion
 * share one guard flag, so only the first takes effect, and pause, resume, restart, home and next
 * change time scale and reload scenes.
 */
using ConsoliDLL;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Gameplay_Script_Handler : MonoBehaviour {
    [Header("### Objective Screens and Objective Text ###")]
    public GameObject objective_dailoug;
    public GameObject small_dailoug;
    public GameObject secObjective_dailoug;
    public string[] objectiveText;
    public string[] secObjective;
    public string[] smallobjtext;
    [Header("### Assign Gameplay Button ###")]
    public GameObject gp_1;
    public GameObject gp_2;
    public GameObject gp_3;
    [Header("### Loading Screen ###")]
    public GameObject loadingScreenObject;

    [Header("### Level Paused Dialoug ###")]
    public GameObject pause_dailoug;

    [Header("### Level Failed Dialoug ###")]
    public GameObject level_fail;

    [Header("### Level Complete Dialoug ###")]
    public GameObject level_complete;

    [Header("### Total Levels in Scene ###")]
    [Header("-- No need to assign levels here automatically assigned on runtime --")]
    [SerializeField] GameObject[] totalLevels;
    public GameObject totalLevels_Parent;

    public GameObject DoorOpenBtn;
    public GameObject[] Door;

    /// <summary>
    /// The flag below is shared by level_fail_dailoug and CompleteLevel; whichever sets it first
    /// blocks the other for the rest of the scene.
    /// </summary>
    [Header("### Other Gameplay Variables ###")]
    public bool                        level_complete_or_fail_event;

    /// <summary>
    /// Set by showAds so the fail/complete interstitial is requested at most once per scene load.
    /// </summary>
    public bool                        displayAdsOnce;
    /// <summary>
    /// Setting either test flag in the Inspector makes Update raise completion or failure once and
    /// then clear the flag.
    /// </summary>
    public bool                        level_complete_test;
    public bool                        level_fail_test;
    /// <summary>
    /// While true, Update turns the hose holder toward a Water target every frame.
    /// </summary>
    public bool                        sprayingWater;
    public GameObject                  rate_us_dialoug;
    /// <summary>
    /// Read from the "Selected_level" pref in Awake (default 1); used as the index into totalLevels
    /// and, minus one, into the objective text arrays.
    /// </summary>
    public int                         selectedLevel_Prefs;
    public int                         unlockedLevel_Prefs;
    /// <summary>
    /// Step counter for taskHandler, raised by one on each call with task number 2.
    /// </summary>
    public int                         levelTasks;
    public GameObject                  fadeToBlack;

    public GameObject vehicleControls;
    public GameObject thirdPersonControl;

    public GameObject thirdPersonPlayerCam;
    public GameObject vehicleCam;

    public GameObject thirdPersonPlayer_Mother;
    public GameObject thirdPersonPlayer_father;
    public GameObject thirdPersonPlayer_Son;
    public GameObject thirdPersonPlayer_Daughter;

    public GameObject playerCar;
    public GameObject playerFireTruck;

    public GameObject playerCarEnter;
    public GameObject playerTruckEnter;

    public GameObject fireFighterClothes;
    public GameObject civilClothes;

    public GameObject                  timerBg;
    public GameObject                  hoseInHand_Person;
    public GameObject                  sprayWater;
    public GameObject                  vaccumbutton;
    public GameObject                  cameracutscene1;
    public GameObject                  Cutscene2;
    public GameObject                  Cutscene3;
    public GameObject                  cutscene5;
    public GameObject                  cutscene6;
    public GameObject                  Cutscene7;
    public GameObject                  Cutscene8;
    public GameObject                  Cutscene9;
    public GameObject                  neighbour;
    public GameObject                  snowpile;
    public GameObject                  level_complete_trigger;

    public Texture                     civilClothes_tex;
    public Texture                     firefighterClothes_tex;
    public Material                    pantsMaterial;

    public GameObject                  joystick;
    public Image                       imageParent;
    public Image                       imageFiller;
    public GameObject                  ActionButton;
    public GameObject                  carcam;
    public Slider                      fireSlider;
    public GameObject[]                fireInLevels;
    /// <summary>
    /// Points to the instance whose Awake ran last, so other scripts can reach this handler through
    /// the class.
    /// </summary>
    public static Gameplay_Script_Handler gsh;
    public GameObject                  sofa;
    public GameObject                  tablechair;
    public GameObject                  bed;

    public GameObject[]                Water;
    public GameObject                  VaccumMan;

    void Awake() {
        // Set before anything else so calls made through the static reference during start-up
        // reach this instance.
        gsh = this;
        //Assigning Levels
        totalLevels = new GameObject[totalLevels_Parent.transform.childCount];
        // Child order under the parent sets the level numbering, so reordering children in the
        // scene changes which object each level number opens.
        for (int i = 0; i < totalLevels_Parent.transform.childCount; i++) {
            totalLevels[i] = totalLevels_Parent.transform.GetChild(i).gameObject;
        }
        //Playing Gameplay Music
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.gpSound);
            // The listener is switched back on here because the fail and complete paths turn it
            // off before a reload.
            SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = true;
        }
        //Selecting Level Prefs i.e. Current Level Based on Data From Main Menu
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
        //Consoli Log Screen & Hide Banner Event
        Debug.Log("Hide Banner and Log Screen Event Call Sent");
        // The level number is attached to the analytics screen name, e.g. "User started playing :
        // 3".
        ConsoliGSSUtills.logScreen("User started playing : " + selectedLevel_Prefs);
        ConsoliGSSUtills.hideBanner();

        //Checking Unlocked Level
        unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
        //Setting Normal Time Scale
        Time.timeScale = 1;
        // Reset to 1 on each gameplay start; next_button_pressed sets it to 0 before going back to
        // scene 1.
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        // Only a level number within the collected count is loaded; otherwise no level object is
        // activated, but the loading screen still runs.
        if (selectedLevel_Prefs <= totalLevels.Length) {
            loadNextLevel(selectedLevel_Prefs);
        }
        // Runs regardless of the branch above, so the objective dialog always appears about 2
        // seconds after start.
        StartCoroutine(loadScreenDisplay());
    }
    /// <summary>
    /// Turns on the level object and sets up the cast for that level. Each level uses child 1 as
    /// the character spawn marker, and child 2 (levels 1, 3, 10) or child 0 (levels 2, 4, 5, 7, 8,
    /// 9) as the car marker. Positions are read through selectedLevel_Prefs, which equals
    /// levelNumber when called from Awake. Most levels get on-foot controls only at the end of
    /// their cutscene coroutine; levels 4 and 10 get them at once. A number outside 1–10 only
    /// activates the level object.
    /// </summary>
    void loadNextLevel(int levelNumber) {
        totalLevels[levelNumber].SetActive(true);
        // Level 10 starts with the car and its entry point active and no cutscene, so the player
        // can move immediately.
        if (levelNumber == 10) {
            playerCar.SetActive(true);
            thirdPersonPlayer_Mother.SetActive(true);
            playerCarEnter.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);
            thirdPersonPlayer_Mother.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.position;
            thirdPersonPlayer_Mother.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.rotation;
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).transform.position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).transform.rotation;
        }

        else if (levelNumber == 1) {
            // Level 1 moves the car to its marker but leaves its active state as it is in the
            // scene.
            thirdPersonPlayer_Mother.SetActive(true);
            StartCoroutine(delayedCutscene1());
            thirdPersonPlayerCam.SetActive(true);
            thirdPersonPlayer_Mother.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.position;
            thirdPersonPlayer_Mother.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.rotation;
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).transform.position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).transform.rotation;
        }
        else if (levelNumber == 2) {
            // In levels 2, 4, 5, 7, 8 and 9 the car is hidden but still moved to child 0, so it is
            // in place if later shown.
            playerCar.SetActive(false);
            StartCoroutine(delayedCutscene2());
            thirdPersonPlayer_Son.SetActive(true);
            thirdPersonPlayerCam.SetActive(true);
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.rotation;

            thirdPersonPlayer_Son.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.position;
            thirdPersonPlayer_Son.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.rotation;
        }
        else if (levelNumber == 3) {
            // Level 3 is the other level, besides 10, that shows the car and its entry point from
            // the start.
            playerCar.SetActive(true);
            thirdPersonPlayer_father.SetActive(true);
            playerCarEnter.SetActive(true);
            StartCoroutine(delayedCutscene3());
            thirdPersonPlayerCam.SetActive(true);
            thirdPersonPlayer_father.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.position;
            thirdPersonPlayer_father.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.rotation;
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).transform.position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).transform.rotation;
            StopCoroutine(delayedCutscene3());
        }
        //4th level start
        else if (levelNumber == 4) {
            // Level 4 has no cutscene, so on-foot controls are loaded straight away.
            playerCar.SetActive(false);
            thirdPersonPlayer_father.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.rotation;

            thirdPersonPlayer_father.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.position;
            thirdPersonPlayer_father.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.rotation;
        }
        //5th level start
        else if (levelNumber == 5) {
            playerCar.SetActive(false);
            thirdPersonPlayer_father.SetActive(true);
            StartCoroutine(delayedCutscene5());
            thirdPersonPlayerCam.SetActive(true);
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.rotation;

            thirdPersonPlayer_father.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.position;
            thirdPersonPlayer_father.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.rotation;
        }
        //6th level start
        else if (levelNumber == 6) {
            // Level 6 places only the mother; the car keeps its scene position and active state.
            thirdPersonPlayer_Mother.SetActive(true);
            thirdPersonPlayerCam.SetActive(true);
            StartCoroutine(delayedCutscene6());
            thirdPersonPlayer_Mother.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.position;
            thirdPersonPlayer_Mother.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.rotation;
        }
        //7th level start
        else if (levelNumber == 7) {
            playerCar.SetActive(false);
            thirdPersonPlayer_Daughter.SetActive(true);
            StartCoroutine(delayedCutscene7());
            thirdPersonPlayerCam.SetActive(true);
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.rotation;

            thirdPersonPlayer_Daughter.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.position;
            thirdPersonPlayer_Daughter.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.rotation;
        }
        //8th level start
        else if (levelNumber == 8) {
            playerCar.SetActive(false);
            StartCoroutine(delayedCutscene8());
            thirdPersonPlayer_Son.SetActive(true);
            thirdPersonPlayerCam.SetActive(true);
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.rotation;

            thirdPersonPlayer_Son.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.position;
            thirdPersonPlayer_Son.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.rotation;
        }
        //9th level start
        else if (levelNumber == 9) {
            playerCar.SetActive(false);
            StartCoroutine(delayedCutscene9());
            thirdPersonPlayer_father.SetActive(true);
            thirdPersonPlayerCam.SetActive(true);
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).transform.rotation;

            thirdPersonPlayer_father.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.position;
            thirdPersonPlayer_father.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).transform.rotation;
        }
    }

    /// <summary>
    /// Level 1 cutscene: 4 s wait, 3.5 s with the first child shot, 2 s with only the cutscene
    /// root, then controls, so about 9.5 s of scaled time before the player can move.
    /// WaitForSeconds uses scaled time, so pausing stretches all these cutscenes.
    /// </summary>
    IEnumerator delayedCutscene1()
    {
        yield return new WaitForSeconds(4f);
        cameracutscene1.SetActive(true);
        cameracutscene1.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(3.5f);
        cameracutscene1.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        cameracutscene1.SetActive(false);
        loadThirdPersonControls();


    }
    /// <summary>
    /// Level 2 cutscene has no child shots: 3 s delay plus 7 s shown gives 10 s before controls
    /// load.
    /// </summary>
    IEnumerator delayedCutscene2()
    {
        yield return new WaitForSeconds(3f);
        Cutscene2.SetActive(true);
        yield return new WaitForSeconds(7f);
        Cutscene2.SetActive(false);
        loadThirdPersonControls();
    }
    /// <summary>
    /// Two child shots of 2 s each after a 4 s delay, so on-foot controls return after 8 s; levels
    /// 5, 6 and 8 use the same timing.
    /// </summary>
    IEnumerator delayedCutscene7()
    {
        yield return new WaitForSeconds(4f);
        Cutscene7.SetActive(true);
        Cutscene7.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        Cutscene7.transform.GetChild(0).gameObject.SetActive(false);
        Cutscene7.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        Cutscene7.transform.GetChild(1).gameObject.SetActive(false);
        Cutscene7.SetActive(false);
        loadThirdPersonControls();
    }
    IEnumerator delayedCutscene8()
    {
        yield return new WaitForSeconds(4f);
        Cutscene8.SetActive(true);
        Cutscene8.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        Cutscene8.transform.GetChild(0).gameObject.SetActive(false);
        Cutscene8.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        Cutscene8.transform.GetChild(1).gameObject.SetActive(false);
        Cutscene8.SetActive(false);
        loadThirdPersonControls();
    }
    /// <summary>
    /// Same layout as the other two-shot cutscenes but with a 3.5 s first shot (9.5 s total), and
    /// it also reveals the neighbour object before controls return.
    /// </summary>
    IEnumerator delayedCutscene9()
    {
        yield return new WaitForSeconds(4f);
        Cutscene9.SetActive(true);
        Cutscene9.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(3.5f);
        Cutscene9.transform.GetChild(0).gameObject.SetActive(false);
        Cutscene9.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        Cutscene9.transform.GetChild(1).gameObject.SetActive(false);
        neighbour.SetActive(true);
        Cutscene9.SetActive(false);
        loadThirdPersonControls();
    }
    IEnumerator delayedCutscene5()
    {
        yield return new WaitForSeconds(4f);
        cutscene5.SetActive(true);
        cutscene5.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        cutscene5.transform.GetChild(0).gameObject.SetActive(false);
        cutscene5.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        cutscene5.transform.GetChild(1).gameObject.SetActive(false);
        cutscene5.SetActive(false);
        loadThirdPersonControls();
    }
    IEnumerator delayedCutscene6()
    {
        yield return new WaitForSeconds(4f);
        cutscene6.SetActive(true);
        cutscene6.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        cutscene6.transform.GetChild(0).gameObject.SetActive(false);
        cutscene6.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        cutscene6.transform.GetChild(1).gameObject.SetActive(false);
        cutscene6.SetActive(false);
        loadThirdPersonControls();
    }
    /// <summary>
    /// Level 3 holds the first shot for 4 s, so controls load 10 s after the level starts.
    /// </summary>
    IEnumerator delayedCutscene3()
    {
        yield return new WaitForSeconds(4f);
        Cutscene3.SetActive(true);
        Cutscene3.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        Cutscene3.transform.GetChild(0).gameObject.SetActive(false);
        Cutscene3.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        Cutscene3.transform.GetChild(1).gameObject.SetActive(false);
        Cutscene3.SetActive(false);
        loadThirdPersonControls();
    }



    /// <summary>
    /// Only task number 2 is handled; other numbers do nothing and leave levelTasks unchanged.
    /// Trace: the first call starts the fade, the second opens secondary objective 0, the third
    /// puts the father at the truck entry and swaps cameras, and the fourth and later calls only
    /// raise the counter.
    /// </summary>
    public void taskHandler(int taskNum) {
        if (taskNum == 2) {
            if (levelTasks == 0) {
                StartCoroutine(initFadeToBlack(1f));
            }
            else if (levelTasks == 1) {
                openSecondaryObjective(0);
            }
            else if (levelTasks == 2) {
                // The father is placed on the truck entry transform before being activated so he
                // appears where he left the truck, with the vehicle camera replaced by the on-foot
                // camera.
                thirdPersonPlayer_father.transform.position = playerTruckEnter.transform.position;
                thirdPersonPlayer_father.transform.rotation = playerTruckEnter.transform.rotation;
                thirdPersonPlayer_father.SetActive(true);
                loadThirdPersonControls();
                thirdPersonPlayerCam.SetActive(true);
                vehicleCam.SetActive(false);
            }
            else if (levelTasks == 3) {
            }
            // Incremented after the branch, so the branch chosen on a call matches the value
            // before that call.
            levelTasks++;
        }
    }

    public void showDoorOpenBtn() {
        DoorOpenBtn.SetActive(true);
    }

    /// <summary>
    /// Swaps to the hose-holding figure at the father's current pose, starts the spray sound, shows
    /// the slider and freezes joystick movement; Update then aims the hose while sprayingWater
    /// stays true.
    /// </summary>
    public void sprayWater_ON() {
        sprayingWater = true;
        hoseInHand_Person.transform.position = thirdPersonPlayer_father.transform.position;
        hoseInHand_Person.transform.rotation = thirdPersonPlayer_father.transform.rotation;
        sprayWater.GetComponent<AudioSource>().Play();
        hoseInHand_Person.SetActive(true);
        Debug.Log("Agya hai ");
        fireSlider.gameObject.SetActive(true);
        hideAllControls();
    }
    /// <summary>
    /// Same pattern as sprayWater_ON for the vacuum, and it also starts the snow pile animator and
    /// turns on the level-complete trigger; sprayingWater is not set, so Update does not aim
    /// anything here.
    /// </summary>
    public void Vaccuum_On() {
        VaccumMan.transform.position = thirdPersonPlayer_father.transform.position;
        VaccumMan.transform.rotation = thirdPersonPlayer_father.transform.rotation;
        vaccumbutton.GetComponent<AudioSource>().Play();
        snowpile.GetComponent<Animator>().enabled = true;
        VaccumMan.SetActive(true);
        level_complete_trigger.SetActive(true);
        fireSlider.gameObject.SetActive(true);
        hideAllControls();


    }
    /// <summary>
    /// The sound is stopped only if playing, and controls are restored only while the hose figure
    /// is visible, so a call when not spraying changes only the flag.
    /// </summary>
    public void sprayWater_OFF() {
        sprayingWater = false;
        if (sprayWater.GetComponent<AudioSource>().isPlaying) {
            sprayWater.GetComponent<AudioSource>().Stop();
        }
        if (hoseInHand_Person.activeSelf) {
            hoseInHand_Person.SetActive(false);
            loadThirdPersonControls();
            fireSlider.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The snow pile animator is disabled only in the branch where the vacuum sound was still
    /// playing.
    /// </summary>
    public void Vaccum_Off() {
        if (vaccumbutton.GetComponent<AudioSource>().isPlaying) {
            vaccumbutton.GetComponent<AudioSource>().Stop();
            snowpile.GetComponent<Animator>().enabled = false;
        }
        if (VaccumMan.activeSelf) {
            VaccumMan.SetActive(false);
            loadThirdPersonControls();
            fireSlider.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Activates the last child of the current level object, so the trigger must stay the final
    /// child in each level.
    /// </summary>
    public void enableLevelCompleteTrigger() {
        totalLevels[selectedLevel_Prefs].transform.GetChild(totalLevels[selectedLevel_Prefs].transform.childCount - 1).gameObject.SetActive(true);
    }


    /// <summary>
    /// The door is chosen by GameConstants.HouseNo, which must be a valid index into Door.
    /// </summary>
    public void DoorOpenBtnPressed() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        Door[GameConstants.HouseNo].transform.GetComponent<Animator>().enabled = true;
        // Turning the collider into a trigger stops it from blocking movement while the animator
        // plays the opening.
        Door[GameConstants.HouseNo].transform.GetComponent<BoxCollider>().isTrigger = true;
        DoorOpenBtn.SetActive(false);
    }

    /// <summary>
    /// Both clothing handlers also change the shared pants material's texture, so the change shows
    /// on everything that uses that material.
    /// </summary>
    public void civilClothesHandler() {
        civilClothes.SetActive(true);
        fireFighterClothes.SetActive(false);
        pantsMaterial.mainTexture = civilClothes_tex;
    }

    public void fireFighterClothesHandler() {
        civilClothes.SetActive(false);
        fireFighterClothes.SetActive(true);
        pantsMaterial.mainTexture = firefighterClothes_tex;
    }

    /// <summary>
    /// Called with 1, it shows the overlay, waits 2 s and starts a second run with -1, which sets
    /// the animator bool, waits 2 s and hides the overlay, about 4 s in all. Any other value skips
    /// both branches.
    /// </summary>
    public IEnumerator initFadeToBlack(float animSpeed) {
        if (animSpeed == 1) {
            fadeToBlack.SetActive(true);
            yield return new WaitForSeconds(2f);
            StartCoroutine(initFadeToBlack(-1f));
        }
        else if (animSpeed == -1) {
            fadeToBlack.GetComponent<Animator>().SetBool("fadeToBlack", true);
            yield return new WaitForSeconds(2f);
            fadeToBlack.SetActive(false);
        }
        // Runs at the end of both passes; in level 2 the first pass swaps to firefighter clothes
        // at about 2 s, so the check in the second pass finds civil clothes inactive and does
        // nothing.
        if (selectedLevel_Prefs == 2 && civilClothes.activeSelf) {
            fireFighterClothesHandler();
        }
    }

    /// <summary>
    /// Reaches the joystick at child 2 of child 1 of the control root; changing that hierarchy
    /// breaks this and the other methods that use the same path.
    /// </summary>
    public void hideAllControls() {
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = true;
        gp_3.SetActive(false);
    }
    /// <summary>
    /// Unlike the other joystick methods, this one checks that thirdPersonControl is set before
    /// using it.
    /// </summary>
    public void showAllControls() {
        if (thirdPersonControl) {
            thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
        }
        gp_3.SetActive(true);
    }

    /// <summary>
    /// Movement is stopped before the control root is deactivated, and the flag stays true until
    /// loadThirdPersonControls, restart or home clears it.
    /// </summary>
    public void loadCarControls() {
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = true;
        vehicleControls.SetActive(true);
        thirdPersonControl.SetActive(false);
    }
    public void loadThirdPersonControls() {
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
        vehicleControls.SetActive(false);
        thirdPersonControl.SetActive(true);
    }

    /// <summary>
    /// The loading screen stays up for 2 s of scaled time before the objective dialog appears.
    /// </summary>
    IEnumerator loadScreenDisplay() {
        loadingScreenObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        loadingScreenObject.SetActive(false);
        initializeObjective_Text();
    }

    /// <summary>
    /// Both text arrays are read at index level minus one, e.g. level 3 uses element 2, so each
    /// needs at least as many entries as there are levels.
    /// </summary>
    void initializeObjective_Text() {
        //Changing String
        objective_text(objectiveText[selectedLevel_Prefs - 1]);
        objective_dailoug.SetActive(true);

        smallobjective_text(smallobjtext[selectedLevel_Prefs - 1]);
        small_dailoug.SetActive(true);
    }

    /// <summary>
    /// Escape (the Back button on Android) opens the pause dialog.
    /// </summary>
    void Update() {
        //Keyboard Escape Key Call for Game Pause
        if (Input.GetKeyDown(KeyCode.Escape)) {
            pause_game_play();
        }
        //Testing Only
        if (level_complete_test) {
            level_complete_test = false;
            level_complete_dailoug(1f);
        }

        //Testing Only
        if (level_fail_test) {
            level_fail_test = false;
            level_fail_dailoug();
        }
        // The hose first looks at Water[0]; in level 7 a second LookAt in the same frame overrides
        // it to face Water[1].
        if (sprayingWater) {
            hoseInHand_Person.transform.LookAt(Water[0].transform.position);
            if (selectedLevel_Prefs == 7) {
                hoseInHand_Person.transform.LookAt(Water[1].transform.position);
            }
        }
    }

    /*
     * Button Handling Area
     **/
    //Open Rate Us Page
    public void rateUSButton() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        // The rate URL comes from the ConsoliAds instance, not from this scene.
        ConsoliAds.Instance.LogScreen("User Rated from Gameplay");
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }

    /// <summary>
    /// gp_3 is also switched by hideAllControls and showAllControls, so those calls affect this
    /// group as well.
    /// </summary>
    public void hide_all_game_play_buttons() {
        gp_1.SetActive(false);
        gp_2.SetActive(false);
        gp_3.SetActive(false);
    }

    public void show_all_game_play_buttons() {
        gp_1.SetActive(true);
        gp_2.SetActive(true);
        gp_3.SetActive(true);
    }
    //Replacing Text Area
    void objective_text(string temp) {
        // Text is found by position: child 0 of child 1 of the dialog, and the same layout is used
        // for the secondary dialog.
        objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = temp;
    }
    void smallobjective_text(string temp)
    {
        small_dailoug.transform.GetChild(0).GetComponent<Text>().text = temp;
    }
    void objective_textSec(int temp)
    {
        secObjective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = secObjective[temp];
    }
    /// <summary>
    /// The dialog is activated before its text is set; the index picks an entry of secObjective and
    /// must be in range.
    /// </summary>
    public void openSecondaryObjective(int temp) {
        secObjective_dailoug.SetActive(true);
        objective_textSec(temp);
    }

    //When Objective Dailoug Closes
    public void Ok_dailoug_pressed() {
        // Closing the main objective enables the TimeScript on this object and shows the gameplay
        // buttons 2 s later.
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        objective_dailoug.SetActive(false);
        gameObject.GetComponent<TimeScript>().enabled = true;
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        StartCoroutine(disable_game_play_buttons_on_start(2));
    }

    //When Secondary Objective Dailoug Closes
    public void Ok_dailoug_pressedSec()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        secObjective_dailoug.SetActive(false);
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        // In level 2, once the fade has switched to firefighter clothes, closing the secondary
        // objective shows the fire truck and its entry point and starts the timer at 400.
        if (selectedLevel_Prefs == 2 && fireFighterClothes.activeSelf) {
            playerFireTruck.SetActive(true);
            playerTruckEnter.SetActive(true);
            timerBg.GetComponent<TimeScript>().TimerVal = 400;
            timerBg.SetActive(true);
        }
    }


    /// <summary>
    /// The wait uses scaled time, so a pause within those 2 s delays the buttons' return.
    /// </summary>
    IEnumerator disable_game_play_buttons_on_start(float disable_time) {
        yield return new WaitForSeconds(disable_time);
        show_all_game_play_buttons();
    }

    /// <summary>
    /// Buttons and dialog change at once, but time slows only after the 0.5 s coroutine; it is
    /// started by name so resume_game_play can stop it by the same name.
    /// </summary>
    public void pause_game_play() {
        if (SoundManager_Script._instance != null) {
            //Play Button Sound
            SoundManager_Script._instance.buttonClickSound();
            //Stop Gameplay Sound
            SoundManager_Script._instance.gp_Sound_Stop();
        }
        //Hide All Gameplay Buttons.
        hide_all_game_play_buttons();
        //Slow Motion Call
        StartCoroutine("delayedTimeScaler_Pause");

        //Pause Dailoug is Visible
        pause_dailoug.SetActive(true);
    }
    /// <summary>
    /// A tiny positive time scale, not zero, is used; scaled waits started now barely advance until
    /// resume, restart or home sets the scale back to 1.
    /// </summary>
    IEnumerator delayedTimeScaler_Pause()
    {
        yield return new WaitForSeconds(.5f);
        Time.timeScale = .0000001f;
        //Consoli Interstitial Calls
        Debug.Log("Interstitial Call Sent Now Show Ad = Pause Interstitial");
        ConsoliGSSUtills.showAd(3);
    }

    /// <summary>
    /// gp_1 is shown in both cases; the other two groups come back only when the on-foot camera is
    /// not active in the hierarchy.
    /// </summary>
    public void resume_game_play() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }
        if (!thirdPersonPlayerCam.activeInHierarchy)
        {
            show_all_game_play_buttons();
            gp_1.SetActive(true);
        }
        gp_1.SetActive(true);
        //Resume Normal Time Scale Again, first stopping a pause still waiting to slow time
        StopCoroutine("delayedTimeScaler_Pause");
        Time.timeScale = 1;

        //Pause Dailoug is Hidden
        pause_dailoug.SetActive(false);
    }

    /// <summary>
    /// Time scale and the joystick flag are reset first because Time.timeScale carries over to the
    /// reloaded scene.
    /// </summary>
    public void restart_game_play() {
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Build index 1 is loaded as the menu scene, with the same resets as restart.
    /// </summary>
    public void home() {
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }
    /// <summary>
    /// Declining the rating prompt moves on to the level complete dialog that CompleteLevel held
    /// back.
    /// </summary>
    public void not_now_rate() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        rate_us_dialoug.SetActive(false);
        level_complete.SetActive(true);

    }

    //Level Fail Builder Dailoug
    public void level_fail_dailoug() {
        // Only the first fail or complete event in a scene gets past this check; later calls to
        // either path do nothing.
        if (!level_complete_or_fail_event) {
            ConsoliGSSUtills.logScreen("User Failed LevelNo : " + selectedLevel_Prefs);
            level_complete_or_fail_event = true;
            if (SoundManager_Script._instance != null) {
                //Stop Gameplay Background Music
                SoundManager_Script._instance.gp_Sound_Stop();
                //Playing Level Fail Audio
                SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelFail);
            }
            //Vibarting Phone Use Carefully
            Handheld.Vibrate();

            //Level Fail Dailoug is Visible
            level_fail.SetActive(true);

            // Hiding the level object stops its content while the fail dialog is shown.
            totalLevels[selectedLevel_Prefs].SetActive(false);

            if (SoundManager_Script._instance != null) {
                SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
            }
            // After 1 s the time scale is nearly frozen and the interstitial is requested.
            StartCoroutine(delayedTimeScaler_CompleteFail());
        }

    }
    /// <summary>
    /// The delay, e.g. 1 s from the Update test flag, lets a failure that happens during the wait
    /// win over the completion.
    /// </summary>
    public void level_complete_dailoug(float delay) {
        StartCoroutine(CompleteLevel(delay));
    }

    IEnumerator CompleteLevel(float delay) {
        yield return new WaitForSeconds(delay);
        // The guard is checked after the delay, so if failure fired meanwhile this completion is
        // dropped.
        if (!level_complete_or_fail_event) {
            level_complete_or_fail_event = true;
            ConsoliGSSUtills.logScreen("User Completed LevelNo : " + selectedLevel_Prefs);

            //Unlocking Level Logic/Step
            if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1)) {

                // Unlocks the next level only when the just-finished level is the furthest
                // unlocked one: selected 3 with unlock 3 gives unlock 4, while replaying level 2
                // with unlock 4 changes nothing.
                PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
                unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
            }

            //Vibarting Phone Use Carefully
            Handheld.Vibrate();

            if (SoundManager_Script._instance != null) {
                //Stop Gameplay Background Music
                SoundManager_Script._instance.gp_Sound_Stop();
                //Playing Level Complete Audio
                SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelComplete);
            }

            // On level 10 the rate dialog is shown once per install instead of the complete
            // dialog; not_now_rate then opens the complete dialog.
            if (PlayerPrefs.GetInt("Selected_level", 1) == 10 && PlayerPrefs.GetInt("rateDialoug_show") != 1) {
                //Show Rate Us Dialoug once only
                PlayerPrefs.SetInt("rateDialoug_show", 1);
                rate_us_dialoug.SetActive(true);
            }
            else {
                rate_us_dialoug.SetActive(false);
                //Level Complete Dailoug is Visible
                level_complete.SetActive(true);
            }
            if (SoundManager_Script._instance != null) {
                SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
            }
            // Like the fail path, the level object is hidden and time is slowed after 1 s.
            totalLevels[selectedLevel_Prefs].SetActive(false);
            StartCoroutine(delayedTimeScaler_CompleteFail());
        }
        StopCoroutine(CompleteLevel(delay));
    }

    /// <summary>
    /// Shared by fail and complete; the 1 s wait runs at normal time scale unless a pause had
    /// already slowed it.
    /// </summary>
    IEnumerator delayedTimeScaler_CompleteFail() {
        yield return new WaitForSeconds(1f);
        Time.timeScale = .0000001f;
        showAds();
    }

    /// <summary>
    /// The next level loads only if one exists: with 11 children under the parent, level 9 goes on
    /// to 10 by reloading this scene, while level 10 (10 + 1 is not below 11) returns to scene 1.
    /// </summary>
    public void next_button_pressed() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.Stop_levelFail_Or_CompleteSound();
        }

        if ((selectedLevel_Prefs + 1) < totalLevels.Length) {
            //Play Next Level if There is a Next Level in Scene
            PlayerPrefs.SetInt("Selected_level", PlayerPrefs.GetInt("Selected_level", 1) + 1);
            selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else {
            //Level End Scene
            PlayerPrefs.SetString("Coming_From_GP", "Yes");
            //Chart Boast TM Main Screen Purpose
            PlayerPrefs.SetInt("ChartBoastPart", 0);
            // The "Coming_From_GP" pref set just above marks that scene 1 was reached from the end
            // of gameplay.
            SceneManager.LoadScene(1);
        }
    }
    /// <summary>
    /// Sets the same pref that Awake sets to 1 before requesting interstitial type 2, once per
    /// scene load.
    /// </summary>
    void showAds() {
        if (!displayAdsOnce) {
            displayAdsOnce = true;
            //Chart Boast TM Part 1
            PlayerPrefs.SetInt("ChartBoastPart", 1);
            Debug.Log("Interstitial Call Sent Now Show Ad = Gameplay(Fail/Complete) Interstitial");
            ConsoliGSSUtills.showAd(2);
        }
    }
}
