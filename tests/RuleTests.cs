/*
 * Checks gameplay rules by loading a level with Play or by seeding PlayerPrefs, then issuing
 * scripted click, enter and wait commands through Run. The assertions read object visibility
 * through Shown and component state through Get. Some tests also read static instances directly.
 * Several tests call Play twice so that one method can check two levels in turn.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void ReplayingAnOlderLevelUnlocksNothing()
    {
        Play(1);
        // Stored progress is already past level 1, so completing level 1 must leave it at exactly
        // 5.
        PlayerPrefs.SetInt("unlockLevel", 5);
        Run("click Gameplay_Script_Handler level_complete_dailoug 0", "wait 0.1");
        Assert.True(Shown("level_complete"));
        Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void TheStoresRewardedVideoAddsNoCoinsWithItsFlagOff()
    {
        // The flag is a private instance field, so reflection switches it off on the shared store
        // instance before the click.
        typeof(MyStoreHandler).GetField("inMyStoreRewardedAds", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(MyStoreHandler.myStoreInstance, false);
        Run("click MyStoreHandler showRewardedAd");
        Assert.Equal(0, MyStoreHandler.myStoreInstance.getTotalCoins());
    }

    [Fact]
    public void ARewardedAdThatOpensTheLastLevelHidesBothUnlockButtons()
    {
        // With 9 unlocked, one more unlock reaches level 10, so both unlock buttons must disappear
        // along with its lock.
        PlayerPrefs.SetInt("unlockLevel", 9);
        Run("click Menus_Script_Handler showRewardedAd");
        Assert.False(Shown("Menus_Script_Handler/unlockAllButton") || Shown("rewardedAdsButton"));
        Assert.False(Shown("LevelButton10/Lock"));
    }

    [Fact]
    public void TriggersIgnoreWhatIsNotTheirs()
    {
        Play(3);
        // Water0 is not the object either trigger reacts to, so the collider must stay enabled and
        // the fade must stay hidden.
        Run("enter playerCarEnter Water0", "enter L3_traffic Water0", "wait 2.1");
        Assert.True(Get<BoxCollider>("playerCarEnter").enabled && !Shown("fadeToBlack"));
        Assert.False(Get<SWS.splineMove>("L3_traffic").paused);
        Play(1);
        Run("enter L1_finish Water0", "enter L1_MomTask1 Water0", "wait 5");
        Assert.False(Shown("level_complete"));
        Assert.True(Shown("Itemtohide") && Get<BoxCollider>("L1_MomTask1").enabled);
    }

    [Fact]
    public void OnLevel6TheMotherDrivesToTheFinishWithTheVehicleCameraOff()
    {
        Play(6);
        Run("enter L6_enterCar thirdPersonPlayer_Mother", "wait 2.1");
        Assert.True(Get<RCC_CarControllerV3>("playerCar").canControl);
        Assert.True(Shown("carcam") && !Shown("vehicleCam") && Shown("L6_finish") && Shown("vehicleControls"));
        Run("enter L6_finish playerCar", "wait 5.1");
        Assert.True(Shown("level_complete"));
    }

    [Fact]
    public void MomTaskOnLevel8ShowsTheNextFootprintsAndNoCooking()
    {
        Play(8);
        Run("enter L8_MomTask thirdPersonPlayer_Son", "wait 5.3");
        Assert.True(Shown("Footpair1") && Shown("Handover_item"));
        Assert.False(Shown("cookingItem1") || Shown("footPrintCook"));
    }

    [Fact]
    public void DrainsCompleteOnlyTheirOwnLevels()
    {
        Play(2);
        // The first wait is 2.6 s and the next is 2.1 s, so level completion is checked about 4.7
        // s after the vacuum starts.
        Run("click Gameplay_Script_Handler Vaccuum_On", "wait 2.6");
        Assert.False(Shown("fireSlider"));
        Run("wait 2.1");
        Assert.False(Shown("level_complete"));
        Play(9);
        Run("click Gameplay_Script_Handler sprayWater_ON", "wait 1");
        // On level 9 the spray must leave the fire slider at its full value of 1.
        Assert.Equal(1, Gameplay_Script_Handler.gsh.fireSlider.value);
    }
}
