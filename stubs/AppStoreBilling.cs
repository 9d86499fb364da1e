// The app store's billing: a plain stand-in that reaches no store and charges nothing, so every
// purchase answers unpaid. Only a test may set PayForTests, which makes a purchase pay.
using System;

public static class AppStoreBilling
{
    public static bool PayForTests;

    /// <summary>
    /// Calls onPaid with the product id once the purchase is paid.
    /// </summary>
    public static void Purchase(string productId, Action<string> onPaid)
    {
        if (!PayForTests)
        {
            Console.WriteLine("billing: the purchase of " + productId + " was not paid");
            return;
        }
        onPaid(productId);
    }
}
