// The host's part: builds the scenes the engine would load from its scene files (0 splash, 1 menu,
// 2 gameplay), the shortest way. Every root is built inactive and activated once its fields are
// set, so each script's Awake sees them; an unset object field gets a blank object named after it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Invector.CharacterController;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Holds the roots made by the scene being built, each with whether Finish should activate it.
    /// All three builders share it, and Finish empties it.
    /// </summary>
    static readonly List<(GameObject root, bool active)> pending = new List<(GameObject, bool)>();

    /// <summary>Registers the three scenes and loads scene 0, as the engine does at start.</summary>
    public static void Boot()
    {
        // Each build index maps to its builder. LoadScene takes effect only at the end of a frame,
        // so scene 0 is in place only after the Host.Frame call.
        Host.RegisterScene(0, Splash);
        Host.RegisterScene(1, Menu);
        Host.RegisterScene(2, Gameplay);
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Host.Frame();
    }

    static void Splash()
    {
        var sound = Obj("SoundManager_Script");
        sound.AddComponent<AudioListener>();
        // The four sources, children 0 to 3 in this order, are made before Fill, so Fill adds
        // blanks only for fields that are still empty.
        foreach (var child in new[] { "Music", "Unused", "Click", "Result" }) Obj(child, sound.transform).AddComponent<AudioSource>();
        Fill(sound.AddComponent<SoundManager_Script>(), sound.transform);
        Obj("SplashVideo").AddComponent<SplashVideo>().pelderixSplash = true;
        Finish();
    }

    static void Menu()
    {
        // This root is marked inactive, so Finish never activates it; Menus_Script_Handler
        // receives it below.
        var ads = Obj("ConsoliAds", null, false).AddComponent<ConsoliAds>();
        ads.rateUsURL = "https://store.example/family-life/rate";
        ads.moreFunURL = "https://store.example/family-life/more-apps";
        var gss = Obj("GSSInAppPurchases").AddComponent<GSSInAppPurchases>();
        gss.SKUS = Skus("remove_ads", "unlock_all_levels");

        var store = Obj("MyStoreHandler").AddComponent<MyStoreHandler>();
        // The billing component is set before Fill, which would otherwise give the field a blank
        // of its own.
        store.pelderixInApp = store.gameObject.AddComponent<PELDERIXInAppPurchases>();
        store.pelderixInApp.SKUS = Skus("store_remove_ads", "store_all_levels", "coins_500", "coins_1000", "coins_2000", "all_cars", "everything");
        store.totalRewardsPerLevel = new[] { 100, 150, 200, 250, 300, 350, 400, 450, 500, 600 };
        store.costOfProduct = new[] { 0, 500, 1000, 1500, 2000 };
        store.videoReward = 100;
        store.firstPack = 500;
        store.secondPack = 1000;
        store.thirdPack = 2000;
        // The field is non-public, so it goes through Set's reflection.
        Set(store, "inMyStoreRewardedAds", true);
        Fill(store, store.transform, "RemoveAdsButton", "unlockAllButton");

        var menu = Obj("Menus_Script_Handler").AddComponent<Menus_Script_Handler>();
        var at = menu.transform;
        menu.gssStore = true;
        menu.gssInApp = gss;
        menu.ConsoliAdsobject = ads.gameObject;
        // Links and images are built from the same five names, so entry i of each array belongs
        // together.
        menu.privacyLinks = new[] { "vital", "gss", "titan", "whiplash", "tgf" }.Select(s => "https://" + s + ".example/privacy").ToArray();
        menu.privacyImages = new[] { "vital", "gss", "titan", "whiplash", "tgf" }.Select(s => new Sprite { name = s + "Privacy" }).ToArray();
        menu.fb_Link = "https://facebook.example/familylife";
        menu.youTube_Link = "https://youtube.example/familylife";
        menu.twitterLink = "https://twitter.example/familylife";
        menu.gPlus_Link = "https://plus.example/familylife";
        menu.aboutUs_text = "A day in the life of a family, in ten levels.";
        menu.privacyButton = Obj("privacyButton", at);
        menu.privacyButton.AddComponent<Image>();
        menu.levelParent = Obj("levelParent", at);
        // Ten level buttons, LevelButton1 to LevelButton10 under levelParent, each start locked
        // (not interactable) with a Lock child.
        for (int i = 1; i <= 10; i++)
        {
            var button = Obj("LevelButton" + i, menu.levelParent.transform);
            button.AddComponent<Button>().interactable = false;
            Obj("Lock", button.transform);
        }
        menu.aboutUsDialoug_InteractiveButtons = new[] { "facebookButton", "youTubeButton", "twitterButton", "gPlusButton" }.Select(n => Obj(n, at)).ToArray();
        Fill(menu, at, "PlayButton", "main_menu_screen", "unlockAllButton", "rewardedAdsButton", "restore", "aboutUsButton");

        var cars = Obj("VehicleSelection_Handler").AddComponent<VehicleSelection_Handler>();
        cars.cameraLookAt_ZAxis = new[] { 0f, 10f, 20f, 30f, 40f };
        cars.showStats = true;
        cars.vehicleStats = Many("vehicleStats", 5, cars.transform, false);
        cars.colorPicker = Many("colorPicker", 5, cars.transform, false);
        cars.vehicleRev = Many("vehicleRev", 5, cars.transform, true);
        // Only the first vehicle's sound is enabled.
        foreach (var rev in cars.vehicleRev) rev.AddComponent<AudioSource>().enabled = rev == cars.vehicleRev[0];
        cars.carLocked = Obj("carLocked", cars.transform, false);
        Obj("cost", cars.carLocked.transform).AddComponent<Text>();
        Fill(cars, cars.transform, "vehicleSelectionObject", "vehicleSelection_Cam", "selectButton", "rightButton", "videoCoins", "unlockCarsOnly", "coinBar");
        Finish();
    }

    static void Gameplay()
    {
        // The root is marked inactive so that Finish skips it. It is activated by hand at the end,
        // after Finish has shown every other root.
        var gameplay = Obj("Gameplay_Script_Handler", null, false);
        var gsh = gameplay.AddComponent<Gameplay_Script_Handler>();
        var at = gameplay.transform;
        var timer = gameplay.AddComponent<TimeScript>();
        timer.enabled = false;
        timer.TimerVal = 300;
        timer.mm_ss = true;
        Fill(timer, at, "TimerText");

        // All characters start hidden, and of the two cars only playerCar is shown. Each body is
        // tagged Player.
        gsh.thirdPersonPlayer_Mother = Body<vThirdPersonController>("thirdPersonPlayer_Mother");
        gsh.thirdPersonPlayer_father = Body<vThirdPersonController>("thirdPersonPlayer_father");
        gsh.thirdPersonPlayer_Son = Body<vThirdPersonController>("thirdPersonPlayer_Son");
        gsh.thirdPersonPlayer_Daughter = Body<vThirdPersonController>("thirdPersonPlayer_Daughter");
        gsh.playerCar = Body<RCC_CarControllerV3>("playerCar", true);
        gsh.playerFireTruck = Body<RCC_CarControllerV3>("playerFireTruck");
        gsh.hoseInHand_Person = Obj("hoseInHand_Person", null, false);
        gsh.hoseInHand_Person.AddComponent<ValueOfSlider>().rayDistance = 20;
        gsh.hoseInHand_Person.AddComponent<PlantingScenario>().rayDistance = 20;
        gsh.VaccumMan = Obj("VaccumMan", null, false);
        gsh.VaccumMan.AddComponent<ValueOfVaccumSlider>();
        // Two water roots are made: Water0 at (0,0,10) and Water1 at (10,0,0), each with a 2 by 2
        // by 2 box collider. A ray from the origin along +z meets Water0 at distance 9 and misses
        // Water1.
        gsh.Water = new[] { new Vector3(0, 0, 10), new Vector3(10, 0, 0) }.Select((p, i) =>
        {
            var water = Obj("Water" + i);
            water.tag = "water";
            water.transform.position = p;
            water.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
            return water;
        }).ToArray();
        gsh.thirdPersonControl = Obj("thirdPersonControl", null, false);
        Obj("Move", gsh.thirdPersonControl.transform);
        var pad = Obj("Pad", gsh.thirdPersonControl.transform).transform;
        Obj("Look", pad);
        Obj("Jump", pad);
        Obj("Joystick", pad).AddComponent<InvectorJoystick>();
        var carEnter = Trigger<PlayerEntering_Car>("playerCarEnter", null, false);
        carEnter.enableCarControls = true;
        gsh.playerCarEnter = carEnter.gameObject;

        // The two objective dialogs are nested, with their text at Panel's child 0; the small
        // dialog is not nested.
        gsh.objective_dailoug = Dialog("objective_dailoug", at, true);
        gsh.secObjective_dailoug = Dialog("secObjective_dailoug", at, true);
        gsh.small_dailoug = Dialog("small_dailoug", at, false);
        gsh.objectiveText = Levels.Objectives;
        gsh.smallobjtext = Levels.Hints;
        gsh.secObjective = new[] { "Put out the fire: take the fire truck to the burning house." };
        gsh.fadeToBlack = Obj("fadeToBlack", at, false);
        gsh.fadeToBlack.AddComponent<Animator>();
        gsh.snowpile = Obj("snowpile", at);
        gsh.snowpile.AddComponent<Animator>().enabled = false;
        gsh.sprayWater = Obj("sprayWater", at, false);
        gsh.sprayWater.AddComponent<AudioSource>();
        gsh.vaccumbutton = Obj("vaccumbutton", at, false);
        gsh.vaccumbutton.AddComponent<AudioSource>();
        gsh.timerBg = Obj("timerBg", at, false);
        Fill(gsh.timerBg.AddComponent<TimeScript>(), gsh.timerBg.transform, "TimerText");
        // The fire slider starts full and the filler empty; both setters clamp to the range 0 to
        // 1.
        gsh.fireSlider = Obj("fireSlider", at, false).AddComponent<Slider>();
        gsh.fireSlider.value = 1;
        gsh.imageFiller = Obj("imageFiller", at, false).AddComponent<Image>();
        gsh.imageFiller.fillAmount = 0;
        // Shot counts differ: cameracutscene1 has one shot, Cutscene2 has none and the rest have
        // two.
        gsh.cameracutscene1 = Cutscene("cameracutscene1", at, 1);
        gsh.Cutscene2 = Cutscene("Cutscene2", at, 0);
        gsh.Cutscene3 = Cutscene("Cutscene3", at, 2);
        gsh.cutscene5 = Cutscene("cutscene5", at, 2);
        gsh.cutscene6 = Cutscene("cutscene6", at, 2);
        gsh.Cutscene7 = Cutscene("Cutscene7", at, 2);
        gsh.Cutscene8 = Cutscene("Cutscene8", at, 2);
        gsh.Cutscene9 = Cutscene("Cutscene9", at, 2);

        gsh.totalLevels_Parent = Obj("totalLevels_Parent");
        // Eleven hidden children, Level0 to Level10, are made; Level0 stays empty because Build
        // returns at once for 0.
        for (int n = 0; n <= 10; n++) Levels.Build(n, Obj("Level" + n, gsh.totalLevels_Parent.transform, false).transform, gsh);
        // Fill comes last, so only fields left unset get blanks; of those, the four named ones
        // start shown.
        Fill(gsh, at, "civilClothes", "sofa", "tablechair", "bed");
        Finish();
        gameplay.SetActive(true);
    }

    /// <summary>A new object; a root stays inactive until Finish activates it (when active).</summary>
    internal static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        // A root always starts inactive and waits in pending. A child takes its active flag
        // directly, but under an inactive root it is not active in hierarchy until that root is
        // shown.
        var g = new GameObject(name);
        if (parent == null)
        {
            g.SetActive(false);
            pending.Add((g, active));
            return g;
        }
        g.transform.parent = parent;
        g.SetActive(active);
        return g;
    }

    static void Finish()
    {
        // Roots are shown in the order they were made. Clearing the list lets the next scene start
        // empty.
        foreach (var (root, active) in pending) if (active) root.SetActive(true);
        pending.Clear();
    }

    /// <summary>Gives each unset object field of the script a blank object, component or asset
    /// named after the field, under parent; the blanks start inactive unless named in active.</summary>
    internal static void Fill(Component script, Transform parent, params string[] active)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            var type = f.FieldType;
            // Only public or [SerializeField] fields of engine object types that are still null
            // qualify. Arrays are not engine objects, so they stay null. GetFields with these
            // flags skips private fields declared on base classes, so those are never filled.
            if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !typeof(UnityEngine.Object).IsAssignableFrom(type) || f.GetValue(script) != null) continue;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var blank = Obj(f.Name, parent, active.Contains(f.Name));
                // A GameObject field gets the blank itself, a Transform field gets its transform,
                // and any other component type gets a new component of that type on the blank.
                f.SetValue(script, type == typeof(GameObject) ? blank : type == typeof(Transform) ? blank.transform : blank.AddComponent(type));
            }
            else
            {
                // Other engine types, such as a Sprite or a Material, are made with their
                // parameterless constructor and named after the field; a type without one throws
                // here.
                var asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = f.Name;
                f.SetValue(script, asset);
            }
        }
    }

    internal static void Set(object target, string field, object value)
    {
        // A misspelled name makes GetField return null, and the call then throws
        // NullReferenceException. Private fields of base classes are not found either.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    internal static GameObject[] Many(string name, int count, Transform parent, bool active)
    {
        // Names run from name0 to name(count-1); for example, Many("Item", 9, ...) gives Item0 to
        // Item8.
        return Enumerable.Range(0, count).Select(i => Obj(name + i, parent, active)).ToArray();
    }

    internal static T Trigger<T>(string name, Transform parent, bool active = true) where T : Component
    {
        var g = Obj(name, parent, active);
        // Every trigger is a trigger box with a renderer, with the requested script added last.
        g.AddComponent<BoxCollider>().isTrigger = true;
        g.AddComponent<MeshRenderer>();
        return g.AddComponent<T>();
    }

    static InAppItem[] Skus(params string[] ids) { return ids.Select(id => new InAppItem { ID = id }).ToArray(); }

    /// <summary>A character or car: tagged Player, with a collider and a rigidbody. Characters
    /// stay hidden until their level shows them; the scene shows the car.</summary>
    static GameObject Body<T>(string name, bool active = false) where T : Component
    {
        var g = Obj(name, null, active);
        g.tag = "Player";
        g.AddComponent<T>();
        g.AddComponent<BoxCollider>();
        g.AddComponent<Rigidbody>();
        return g;
    }

    /// <summary>A dialog whose text sits at child 0, or at child 1's child 0 when nested.</summary>
    static GameObject Dialog(string name, Transform parent, bool nested)
    {
        var dialog = Obj(name, parent, false);
        var at = dialog.transform;
        if (nested)
        {
            Obj("Title", at);
            at = Obj("Panel", at).transform;
        }
        Obj("Text", at).AddComponent<Text>();
        return dialog;
    }

    static GameObject Cutscene(string name, Transform parent, int shots)
    {
        var cutscene = Obj(name, parent, false);
        // A count of zero shots gives an empty cutscene.
        Many("Shot", shots, cutscene.transform, false);
        return cutscene;
    }
}
