/*
 * Defines a single lifetime "Remove Ads" item for the Soomla store and records its purchase. Start
 * builds the item, initialises the store with this object as its asset source and subscribes the
 * event handlers. A completed market purchase of removeAdsId stores "RemoveAds" as "true" in
 * PlayerPrefs, which OnClickAd checks before it shows any ad, and hides the banner at once. The
 * other handlers only log.
 */
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;

public class IAPHandler : MonoBehaviour, IStoreAssets
{
    public string removeAdsId;

    private VirtualGood noAds;

    /// <summary>
    /// Returns noAds, which is null until Start has built it.
    /// </summary>
    public VirtualGood[] GetGoods()
    {
        return new VirtualGood[1] { noAds };
    }

    public int GetVersion()
    {
        return 0;
    }

    public VirtualCurrency[] GetCurrencies()
    {
        return new VirtualCurrency[0];
    }

    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        return new VirtualCurrencyPack[0];
    }

    public VirtualCategory[] GetCategories()
    {
        return new VirtualCategory[0];
    }

    private void Start()
    {
        // The item id and the market product id are both removeAdsId; the price 0.99 is passed as
        // a double.
        noAds = new LifetimeVG("Remove Ads", "Feeling Annoyed! Buy this product to remove ads.", removeAdsId, new PurchaseWithMarket(new MarketItem(removeAdsId, 0.99000000953674316)));
        // Must follow the creation of noAds, since the store reads the goods through GetGoods.
        SoomlaStore.Initialize(this);
        StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase += onMarketPurchase;
        StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
        StoreEvents.OnItemPurchased += onItemPurchased;
        StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
        StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
    }

    public void RemoveAds()
    {
        StoreInventory.BuyItem(removeAdsId, "0.99$");
    }

    public void RestorePurchase()
    {
        SoomlaStore.RestoreTransactions();
    }

    public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("OnMarketPurchaseStarted: " + pvi.ItemId);
    }

    public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        // Purchases of any other item id change nothing here.
        if (pvi.ItemId.Equals(removeAdsId))
        {
            PlayerPrefs.SetString("RemoveAds", "true");
            ConsoliAds.Instance.hideAdmobBanner();
            Debug.Log("Remove Ads purchased");
        }
    }

    public void OnItemPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("OnItemPurchaseStarted: " + pvi.ItemId);
    }

    public void onItemPurchased(PurchasableVirtualItem pvi, string payload)
    {
        Debug.Log("OnItemPurchased: " + pvi.ItemId);
    }

    public void onRestoreTransactionsStarted()
    {
        Debug.Log("Restore Transaction Started");
    }

    public void onRestoreTransactionsFinished(bool success)
    {
        Debug.Log("Restore Transaction Finished With: " + success);
    }
}
