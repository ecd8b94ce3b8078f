// Stand-in for the billing plugin: a purchase and the event raised when one succeeds. It answers
// unpaid: nothing here raises the event by itself; only a test's own call of PurchaseSucceeded does.
using System;

public class GooglePurchase
{
    public string productId;
}

public static class GoogleBilling
{
    public static event Action<GooglePurchase> purchaseSucceededEvent;

    /// <summary>Tells the listeners that are still alive; those of a closed scene are dropped.</summary>
    public static void PurchaseSucceeded(string productId)
    {
        foreach (Action<GooglePurchase> listener in purchaseSucceededEvent?.GetInvocationList() ?? new Delegate[0])
            if (listener.Target is UnityEngine.Object o && !o) purchaseSucceededEvent -= listener;
            else listener(new GooglePurchase { productId = productId });
    }
}
