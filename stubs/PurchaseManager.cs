// Stand-in for the billing plug-in. The store never finishes starting here, so every buy answers
// unpaid and Restore restores nothing, unless a test's own call sets `pays` or adds to `held`;
// then it reports the purchase to GameManager as the real store would.
using System.Collections.Generic;
using UnityEngine;

public class PurchaseManager
{
    static PurchaseManager instance;
    public bool pays;
    public readonly List<string> held = new List<string>();

    public static PurchaseManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PurchaseManager();
        }
        return instance;
    }

    // No product data ever arrives from the store.
    public string GetPrice(string productId)
    {
        return string.Empty;
    }

    public void Buy(string productId)
    {
        if (!pays)
        {
            MonoBehaviour.print("购买失败：" + productId);
            return;
        }
        held.Add(productId);
        GameManager.GetInstance().onPurchased(productId);
    }

    public void Restore()
    {
        foreach (string productId in held)
        {
            GameManager.GetInstance().onPurchased(productId);
        }
    }
}
