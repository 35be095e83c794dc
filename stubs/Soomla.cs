// Stand-in for the Soomla store, the billing service (not rebuilt). It answers unpaid: a purchase
// starts and never completes, and a restore finishes with nothing restored. Only a test's own call of
// StoreEvents.OnMarketPurchase stands for a paid purchase.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();

		VirtualCurrency[] GetCurrencies();

		VirtualGood[] GetGoods();

		VirtualCurrencyPack[] GetCurrencyPacks();

		VirtualCategory[] GetCategories();
	}

	public class PurchasableVirtualItem
	{
		public string ItemId;
	}

	public class VirtualGood : PurchasableVirtualItem
	{
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			ItemId = itemId;
		}
	}

	public class VirtualCurrency
	{
	}

	public class VirtualCurrencyPack
	{
	}

	public class VirtualCategory
	{
	}

	public class MarketItem
	{
		public MarketItem(string productId, double price)
		{
		}
	}

	public class PurchaseWithMarket
	{
		public PurchaseWithMarket(MarketItem marketItem)
		{
		}
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted, OnItemPurchaseStarted;

		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;

		public static Action<PurchasableVirtualItem, string> OnItemPurchased;

		public static Action OnRestoreTransactionsStarted;

		public static Action<bool> OnRestoreTransactionsFinished;
	}

	public static class SoomlaStore
	{
		internal static IStoreAssets assets;

		public static void Initialize(IStoreAssets storeAssets) => assets = storeAssets;

		public static void RestoreTransactions()
		{
			StoreEvents.OnRestoreTransactionsStarted?.Invoke();
			StoreEvents.OnRestoreTransactionsFinished?.Invoke(true);
		}
	}

	public static class StoreInventory
	{
		/// <summary>
		/// Starts the purchase of a catalogue item; the market never answers.
		/// </summary>
		public static void BuyItem(string itemId, string payload)
		{
			PurchasableVirtualItem item = SoomlaStore.assets.GetGoods().First(g => g.ItemId == itemId);
			StoreEvents.OnItemPurchaseStarted?.Invoke(item);
			StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
		}
	}
}
