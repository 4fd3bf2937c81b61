// Stand-in for the Android in-app billing plug-in (IABAndroid, a third-party Unity plug-in, not part
// of this project). It answers as an unpaid store: every purchase fails at once, unless a test's own
// call has set nextAnswer for the next purchase.
using System;

/// <summary>
/// Billing: init with the licence key, purchaseProduct, and the events that carry the result back.
/// </summary>
public static class IABAndroid {

    public enum Answer { Failed, Succeeded, Cancelled }

    /// <summary>
    /// The answer to the next purchase only; it is Failed again after each purchase.
    /// </summary>
    public static Answer nextAnswer = Answer.Failed;

    /// <summary>
    /// The licence key passed to init.
    /// </summary>
    public static string publicKey { get; private set; }

    /// <summary>Carries the product id.</summary>
    public static event Action<string> purchaseSucceededEvent;
    /// <summary>Carries the error.</summary>
    public static event Action<string> purchaseFailedEvent;
    /// <summary>Carries the reason.</summary>
    public static event Action<string> purchaseCancelledEvent;

    public static void init(string key) {
        publicKey = key;
    }

    /// <summary>
    /// Raises the result event at once, before returning.
    /// </summary>
    public static void purchaseProduct(string productId) {
        Answer answer = nextAnswer;
        nextAnswer = Answer.Failed;

        switch (answer) {
            case Answer.Succeeded:
                if (purchaseSucceededEvent != null) purchaseSucceededEvent(productId);
                break;
            case Answer.Cancelled:
                if (purchaseCancelledEvent != null) purchaseCancelledEvent("cancelled by the user");
                break;
            default:
                if (purchaseFailedEvent != null) purchaseFailedEvent("unpaid: no store to buy " + productId + " from");
                break;
        }
    }
}
