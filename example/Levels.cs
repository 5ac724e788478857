// The ten levels of the gameplay scene, as the engine's scene file would hold them: children 0 and
// 2 are car spots and child 1 the character's spawn, then the level's own triggers, and last the
// trigger that completes it. Triggers are named L<level>_<what> so commands can reach them.
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using static Scenes;

public static class Levels
{
    /// <summary>
    /// Scenes.Gameplay hands these ten lines to objectiveText and the Hints below to smallobjtext.
    /// </summary>
    public static readonly string[] Objectives =
    {
        "Help mom tidy the house, then reach the marked spot.",
        "A fire next door: get dressed and drive the fire truck there.",
        "Your son is sick: drive him to the doctor.",
        "Cook dinner with mom.",
        "Go shopping at the mall.",
        "Put out the fire in the yard.",
        "Water the plants after the piano lesson.",
        "Play the piano, then get changed for the party.",
        "Clear the snow from the drive.",
        "Drive mother-in-law to the wedding.",
    };

    public static readonly string[] Hints =
    {
        "Follow the footprints", "Reach the fire station", "Get in the car", "Go to the kitchen", "Visit every shelf",
        "Spray the fire", "Find the piano", "Change your clothes", "Start the vacuum", "Get in the car",
    };

    /// <summary>
    /// Level 0 stays empty, since Scenes.Gameplay passes every index from 0 to 10. Spots sit at x =
    /// n*100 and z = k*10, so level 3 gets CarSpot at (300,0,0), Spawn at (300,0,10) and CarStart
    /// at (300,0,20), made in that order.
    /// </summary>
    public static void Build(int n, Transform level, Gameplay_Script_Handler gsh)
    {
        if (n == 0) return;
        foreach (var (name, k) in new[] { ("CarSpot", 0), ("Spawn", 1), ("CarStart", 2) })
            Obj(name, level).transform.position = new Vector3(n * 100, 0, k * 10);
        // Any n other than 1 to 9 builds level 10.
        GameObject last = n switch
        {
            1 => Level1(level),
            2 => Level2(level, gsh),
            3 => Level3(level),
            4 => Level4(level),
            5 => Level5(level),
            6 => Level6(level, gsh),
            7 => Level7(level, gsh),
            8 => Level8(level),
            9 => Level9(level, gsh),
            _ => Level10(level),
        };
        // The completing object is parented to level a second time after every other child exists,
        // to keep it last as the layout above describes; Level2 and Level8 make objects after
        // their finish point.
        last.transform.parent = level;
    }

    static GameObject Level1(Transform level)
    {
        // Among the blanks Fill makes for the task's empty fields, only Itemtohide starts active.
        Fill(Trigger<MomTask1>("L1_MomTask1", level), level, "Itemtohide");
        Fill(Trigger<partical>("L1_partical", level), level);
        return FinishPoint(1, level, true);
    }

    static GameObject Level2(Transform level, Gameplay_Script_Handler gsh)
    {
        // The spots form a chain through spawnNextTrigger: spot1 (shown) leads to spot2, then
        // carSpot, then the finish. All but spot1 start hidden.
        var firstSpot = Trigger<LevelTaskHandler>("L2_spot1", level);
        var secondSpot = Trigger<LevelTaskHandler>("L2_spot2", level, false);
        var carSpot = Trigger<LevelTaskHandler>("L2_carSpot", level, false);
        var truckEnter = Trigger<PlayerEntering_Car>("playerTruckEnter", level, false);
        truckEnter.enableThirdPersonControl = true;
        // x 200 matches this level's spots, and z 50 lies past them (0, 10 and 20).
        truckEnter.transform.position = new Vector3(200, 0, 50);
        gsh.playerTruckEnter = truckEnter.gameObject;
        var finish = FinishPoint(2, level, false);
        firstSpot.OnFireObject = Obj("houseFire", level, false);
        firstSpot.spawnNextTrigger = secondSpot.gameObject;
        secondSpot.spawnNextTrigger = carSpot.gameObject;
        carSpot.spawnNextTrigger = finish;
        return finish;
    }

    static GameObject Level3(Transform level)
    {
        var traffic = Trigger<TrafficScript>("L3_traffic", level);
        traffic.gameObject.AddComponent<SWS.splineMove>();
        // All eight parts are shown, and only parts 4 to 7 get AutoMoveAndRotate.
        foreach (var part in Many("TrafficPart", 8, traffic.transform, true).Skip(4)) part.AddComponent<AutoMoveAndRotate>();
        Trigger<stopTrigger>("L3_stop", level).gameObject.AddComponent<SWS.splineMove>();
        Checkpoints<checkPointIActive>(3, level, true);
        return Parking(3, level);
    }

    static GameObject Level4(Transform level)
    {
        Fill(Trigger<MomTask>("L4_MomTask", level), level, "Footpair", "ItemTopick");
        var shutter = Trigger<shutterup>("L4_shutter", level);
        shutter.shutter = Obj("shutter", level);
        shutter.shutter.AddComponent<Animator>().enabled = false;

        var handler = Obj("L4_LevelHandler", level).AddComponent<LevelHandler>();
        handler.personLevel = true;
        handler.hasTransformButton = true;
        var rig = Obj("MomRig", level, false).transform;
        Obj("RigCamera", rig).AddComponent<Invector.CharacterController.v3rdPersonCamera>();
        Many("Effect", 2, Obj("Effects", rig).transform, false);
        Obj("Placeholder", rig, false);
        // SimpleMom is active itself but stays unseen until the hidden MomRig is shown.
        handler.SimpleMom = Obj("SimpleMom", rig);
        handler.MomControls = Obj("MomControls", level, false);
        var pad = Obj("Pad", handler.MomControls.transform).transform;
        // Of the four control buttons, 2 and 3 start hidden.
        foreach (var button in Many("ControlButton", 4, pad, true).Skip(2)) button.SetActive(false);
        handler.policeVehicle = Obj("policeVehicle", level, false);
        Obj("Body", handler.policeVehicle.transform);
        Fill(handler, level, "FighterMom");
        // Player is a Transform that Fill has just created, so this line must follow Fill; x 400
        // is level 4's column.
        handler.Player.position = new Vector3(400, 0, 40);
        return FinishPoint(4, level, true);
    }

    static GameObject Level5(Transform level)
    {
        var scroll = Obj("ShoppingScroll", level, false).AddComponent<Shopping_Mall_Item_Selection>();
        scroll.PurchasingItems = Many("Item", 9, level, true);
        scroll.Bucket = Many("Bucket", 9, level, true);
        var bucketSet = Obj("BucketSet", level, false);
        var momTask = Trigger<MomTask2>("L5_MomTask2", level, false);
        Fill(momTask, level, "Itemtohide", "gift2");
        Component[] shelves =
        {
            Trigger<Shopping3dClothes>("L5_clothes", level),
            Trigger<Shopping3dCosmetics>("L5_cosmetics", level, false),
            Trigger<Shopping3dGrocery>("L5_grocery", level, false),
            Trigger<Shopping3dToys>("L5_toys", level, false),
        };
        for (int i = 0; i < 4; i++)
        {
            // Shelf i takes items 2i+1 and 2i+2: clothes gets 1 and 2, cosmetics 3 and 4, grocery
            // 5 and 6, toys 7 and 8. Item0 belongs to no shelf.
            Set(shelves[i], "item1", scroll.PurchasingItems[2 * i + 1]);
            Set(shelves[i], "item2", scroll.PurchasingItems[2 * i + 2]);
            Set(shelves[i], "ShoppingScroll", scroll.gameObject);
            Set(shelves[i], "BucketSet", bucketSet);
            // Only clothes starts shown. Each shelf's NextTrigger is the next shelf, and toys
            // leads to the hidden mom task.
            Set(shelves[i], "NextTrigger", i < 3 ? shelves[i + 1].gameObject : momTask.gameObject);
            // Fill runs after Set because it fills only null fields, so the values just set are
            // kept.
            Fill(shelves[i], level, "FP");
        }
        return FinishPoint(5, level, true);
    }

    static GameObject Level6(Transform level, Gameplay_Script_Handler gsh)
    {
        // gsh.sprayWater already exists here, because Scenes.Gameplay sets it before it builds the
        // levels.
        Trigger<WaterTrigger>("L6_water", level).SprayWater = gsh.sprayWater;
        Trigger<PlayerEntering_Car>("L6_enterCar", level).enableCarControls = true;
        return FinishPoint(6, level, false);
    }

    static GameObject Level7(Transform level, Gameplay_Script_Handler gsh)
    {
        var plants = Obj("Plants", level, false);
        // The PlantsinHand script and the piano trigger share one hidden Plants object.
        Obj("L7_plantsInHand", level).AddComponent<PlantsinHand>().Plants = plants;
        var water = Trigger<WaterTrigger>("L7_water", level, false);
        water.SprayWater = gsh.sprayWater;
        var piano = Trigger<pianoplay>("L7_piano", level);
        piano.gameObject.AddComponent<vTriggerAction>();
        piano.Plantsinhand = plants;
        // The piano leads to the hidden water trigger.
        piano.Nexttrigger = water.gameObject;
        Fill(piano, level, "triggeryellow");
        return FinishPoint(7, level, true);
    }

    static GameObject Level8(Transform level)
    {
        var keys = Obj("L8_piano", level).AddComponent<piano>();
        keys.Blackkeys = Many("BlackKey", 2, keys.transform, true);
        keys.Whitekeys = Many("WhiteKey", 2, keys.transform, true);
        foreach (var key in keys.Blackkeys.Concat(keys.Whitekeys)) key.AddComponent<AudioSource>();
        Fill(Trigger<MomTask>("L8_MomTask", level), level, "Footpair", "ItemTopick");
        var finish = FinishPoint(8, level, false);
        var clothes = Trigger<changeclothes>("L8_clothes", level);
        // The trigger points at its own object, and its level-complete field points at the hidden
        // finish.
        clothes.ClothChangingtrigger = clothes.gameObject;
        clothes.levelcompletetrigger = finish;
        Fill(clothes, level, "shirt", "Dad");
        return finish;
    }

    static GameObject Level9(Transform level, Gameplay_Script_Handler gsh)
    {
        Trigger<VaccumOnOff>("L9_vacuum", level).VacuumButton = gsh.vaccumbutton;
        var door = Obj("L9_door", level);
        door.AddComponent<Animator>().enabled = false;
        door.AddComponent<BoxCollider>();
        // The one-door array matches GameConstants.HouseNo, which stays 0 and so picks index 0.
        gsh.Door = new[] { door };
        gsh.level_complete_trigger = FinishPoint(9, level, false);
        return gsh.level_complete_trigger;
    }

    static GameObject Level10(Transform level)
    {
        // Level 10's checkpoint group starts hidden and is held by OnCheckPoints; level 3's group
        // starts shown.
        Trigger<OnCheckPoints>("L10_showCheckpoints", level).checkPonts = Checkpoints<CheckPointIsActive>(10, level, false);
        return Parking(10, level);
    }

    /// <summary>A finish point (LevelCompletehandler) with its celebration at child 0.</summary>
    static GameObject FinishPoint(int n, Transform level, bool active)
    {
        // Celebration is made before Fill, so it comes ahead of Arrow and the other blanks. Of
        // those blanks, only Arrow starts shown.
        var finish = Trigger<LevelCompletehandler>("L" + n + "_finish", level, active);
        Obj("Celebration", finish.transform, false);
        Fill(finish, level, "Arrow");
        return finish.gameObject;
    }

    /// <summary>The final car parking spot, shown when the player gets in the car.</summary>
    static GameObject Parking(int n, Transform level)
    {
        // The parking spot starts hidden with finalSpot set. Unlike level 2's spots, it gets no
        // spawnNextTrigger here.
        var parking = Trigger<LevelTaskHandler>("L" + n + "_parking", level, false);
        parking.finalSpot = true;
        return parking.gameObject;
    }

    static GameObject Checkpoints<T>(int n, Transform level, bool active) where T : Component
    {
        var manager = Obj("L" + n + "_checkpoints", level, active).AddComponent<checkPointManger>();
        // The two checkpoints, L<n>_checkpoint1 and L<n>_checkpoint2, are active children of the
        // group, so they appear only when the group does.
        manager.checkpoints = new[] { 1, 2 }.Select(i => Trigger<T>("L" + n + "_checkpoint" + i, manager.transform).gameObject).ToArray();
        return manager.gameObject;
    }
}
