// Stand-in for the store's billing: nothing is sold here, so every purchase answers unpaid.
// Only a test's own call may set Paid to make it answer paid.
using System;

public class InAppPurchases
{
    static InAppPurchases _instance = new InAppPurchases();
    public bool Paid;

    public static InAppPurchases Instance
    {
        get { return _instance; }
    }

    public void Buy(int index, Action<int, bool, string> onResult)
    {
        Console.WriteLine("purchase " + index + (Paid ? ": paid" : ": unpaid"));
        onResult(index, Paid, Paid ? Guid.NewGuid().ToString() : null);
    }
}
