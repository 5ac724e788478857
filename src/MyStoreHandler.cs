/*
 * Keeps one store object alive across scenes that tracks coins, checks coin prices and applies the
 * results of rewarded ads and in-app purchases. The coin balance lives in the totalCoins_Earned
 * PlayerPrefs key. Every grant reads it with getTotalCoins, adds an amount and writes it back with
 * setTotalCoins. Purchases go out through buyInApp or handlerIAPItem to PELDERIXInAppPurchases,
 * with this object passed as the IGSSInAppPurchases receiver. PurchaseSuccessful and
 * PurchaseFailed match an incoming ID against SKUS slots 0 to 6 to pick the effect, and ad rewards
 * arrive through a ConsoliAds event while this component is enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class MyStoreHandler : MonoBehaviour, IGSSInAppPurchases
{
    /// <summary>
    /// Only setTotalCoins writes this field, and every read goes to PlayerPrefs instead, so it just
    /// mirrors the last value saved.
    /// </summary>
    int totalCoins;
    //Total Rewards For Each Level
    [Header("######### Rewards per Level #########")]
    public int[] totalRewardsPerLevel;

    //Cost of Products
    [Header("######### Cost of Product #########")]
    public int[] costOfProduct;

    // To Add Coins with Video Ads and In App Purchases
    [Header("######### Video Ads Rewards and Coins Packs #########")]
    [SerializeField] bool inMyStoreRewardedAds;
    /// <summary>
    /// Coins added for each completed rewarded video, and only while inMyStoreRewardedAds is on.
    /// </summary>
    public int videoReward;
    /// <summary>
    /// Coin amounts for the purchases matched at SKUS slots 2, 3 and 4, in that order.
    /// </summary>
    public int firstPack;
    public int secondPack;
    public int thirdPack;

    [Header("######### Store Related Buttons #########")]
    public GameObject RemoveAdsButton;
    public GameObject unlockAllButton;
    public GameObject inAppSheet;

    //In App References
    [Header("######### PELDERIX-INAPPS Script Reference #########")]
    public PELDERIXInAppPurchases pelderixInApp;

    /// <summary>
    /// Set by the first instance to run Awake; the coin grants below call through it rather than
    /// through this.
    /// </summary>
    public static MyStoreHandler myStoreInstance;
    void Awake()
    {

        // A later copy that finds another instance already registered destroys its own GameObject,
        // so the first store remains.
        if (myStoreInstance == null)
        {
            myStoreInstance = this;
        }
        else if (myStoreInstance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    //Event for Video Ad Rewards;
    void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so a disabled store receives no ad callbacks
        // and the handler is not added twice.
        ConsoliAds.onRewardedVideoAdShownEvent += rewardedAdCompleted2;
    }

    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= rewardedAdCompleted2;
    }
    void Start()
    { 
        // A missing RemoveAds key reads as 0, so the button stays visible until that key holds
        // exactly 1.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
            RemoveAdsButton.SetActive(false);
        else
            RemoveAdsButton.SetActive(true);
        

    }


    //Coins Functions Start Here
    public int getTotalCoins()
    {
        // GetInt returns 0 for a key that was never saved, so a new player starts with zero coins.
        int totalCoins_Earned = PlayerPrefs.GetInt("totalCoins_Earned");        
        return totalCoins_Earned;
    }

    public void setTotalCoins(int temp)
    {
        totalCoins = temp;
        PlayerPrefs.SetInt("totalCoins_Earned", totalCoins);
    }

    /// <summary>
    /// levelNumber indexes the array directly, so it must lie between 0 and the array length minus
    /// one.
    /// </summary>
    public int assignCoinsPerLevel(int levelNumber)
    {
        return totalRewardsPerLevel[levelNumber];
    }

    bool returnCheckTotalCoinsForProduct(int productNumber)
    {
        // A balance equal to the cost is enough, so 100 coins against a cost of 100 returns true.
        if (getTotalCoins()>= costOfProduct[productNumber])
        {
            return true;
        }
        else
        {   
            return false;
        }
    }

    /// <summary>
    /// Only reports whether the product is affordable; no coins are deducted here, so the balance
    /// is unchanged after the call.
    /// </summary>
    public bool buyProduct(int productNumber)
    {
        if (returnCheckTotalCoinsForProduct(productNumber))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public int returnCostOfProduct(int productNumber)
    {
        return costOfProduct[productNumber];
    }
    // Coins function Ended Here;

    // Video Ad Function Start Here
    public void showRewardedAd()
    {
        ConsoliPELDERIXUtills.showRewardedVideo();
    }
    private void rewardedAdCompleted2()
    {
       
        // The event is a static one on ConsoliAds, and this flag decides whether this store pays
        // out when it fires.
        if (inMyStoreRewardedAds)
        {
        
            ConsoliPELDERIXUtills.logScreen("Rewarded video ad completed now giving reward of: " + videoReward + " Coins");
            // For example, 250 saved coins plus a videoReward of 50 stores 300.
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + videoReward);
        }

    }
    
    // Video Ad Function Ended Here

    //InApp Purchase Function Start Here
    public void buyInApp(int temp)
    {
        // temp indexes pelderixInApp.SKUS; the ID read from that entry is what gets purchased.
        handlerIAPItem(pelderixInApp.SKUS[temp].ID);
    }

    public void handlerIAPItem(string id)
    {
        // Hands over the ID together with this store, which implements IGSSInAppPurchases.
        PELDERIXInAppPurchases.PurchaseItem(id, this);
    }
    public void PurchaseSuccessful(string Id)
    {
        // Id must not be null, since Equals is called on it. Each slot has its own if rather than
        // else-if, so an ID stored in two slots would apply both effects.
        if (Id.Equals(pelderixInApp.SKUS[0].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully: Remove Ads");
            ConsoliPELDERIXUtills.removeAds();
            RemoveAdsButton.SetActive(false);
        }
        if (Id.Equals(pelderixInApp.SKUS[1].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully: Unlock All Levels");
            // levelCheck runs after the write, so it sees the new unlockLevel value of 10.
            PlayerPrefs.SetInt("unlockLevel", 10);
            Menus_Script_Handler.msh.levelCheck(); 
        }

        if (Id.Equals(pelderixInApp.SKUS[2].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully Pack of " + firstPack + " Coins");
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + firstPack);           
        }
        if (Id.Equals(pelderixInApp.SKUS[3].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully Pack of  " + secondPack + " Coins");
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + secondPack);
        }
        if (Id.Equals(pelderixInApp.SKUS[4].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully Pack of  " + thirdPack + " Coins");
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + thirdPack);
        }
        if (Id.Equals(pelderixInApp.SKUS[5].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully: Unlock All Cars");
            // Sets the keys Car0 through Car4 to 1; the loop bound of 5 fixes how many car keys
            // are unlocked.
            for (int i = 0; i < 5; i++)
            {
                PlayerPrefs.SetInt("Car" + i, 1);
            }
        }  
        if (Id.Equals(pelderixInApp.SKUS[6].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully: Unlock Everything");
            // Slot 6 repeats the level unlock of slot 1 and the ad removal of slot 0, and also
            // hides unlockAllButton.
            PlayerPrefs.SetInt("unlockLevel", 10);
            Menus_Script_Handler.msh.levelCheck(); 
            ConsoliPELDERIXUtills.removeAds();
            RemoveAdsButton.SetActive(false);
            unlockAllButton.SetActive(false);
            
        }
       
      


    }

    public void RestoreButtonClick()
    {
        PELDERIXInAppPurchases.restorePurchases(this);
    }
    public void PurchaseFailed(string Id)
    {
        // Each matching slot only writes a log line; no saved state changes when a purchase fails.
        if (pelderixInApp.SKUS[0].ID.Equals(Id))
        {
            Debug.Log("######################## Remove Ads InApp Canceled ###########################");
        }
        if (pelderixInApp.SKUS[1].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
        if (pelderixInApp.SKUS[2].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
        if (pelderixInApp.SKUS[3].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
        if (pelderixInApp.SKUS[4].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
        if (pelderixInApp.SKUS[5].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
        if (pelderixInApp.SKUS[6].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }




        // Closes the purchase sheet for any ID, including one that matches no slot.
        inAppSheet.SetActive(false);
        

    }
    // Inapp Function are ended here.
}
