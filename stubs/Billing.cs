// Plain stand-in for the two in-app billing plug-ins (GSS and PELDERIX): no store is reached.
// Every purchase answers unpaid, so the listener gets PurchaseFailed, and a restore brings nothing
// back. Only a test's own call (testAnswersPaid, visible to the tests alone) makes a purchase paid.
using StandIn;
using UnityEngine;

public class InAppItem
{
    public string ID;
}

public class InAppPurchasesStandIn : MonoBehaviour
{
    internal static bool testAnswersPaid;
    public InAppItem[] SKUS;

    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        Host.Print("[billing] purchase " + id + ": " + (testAnswersPaid ? "paid" : "unpaid"));
        if (testAnswersPaid) listener.PurchaseSuccessful(id);
        else listener.PurchaseFailed(id);
    }

    public static void restorePurchases(IGSSInAppPurchases listener)
    {
        Host.Print("[billing] restore: no purchases to restore");
    }
}

public class GSSInAppPurchases : InAppPurchasesStandIn { }

public class PELDERIXInAppPurchases : InAppPurchasesStandIn { }
