// Stand-in for the Soomla store (billing, Soomla.Store). There is no market here: it answers
// unpaid. BuyItem takes no payment, gives nothing and raises no purchase event; balances are kept
// in memory for the run, never in PlayerPrefs, and only GiveItem, which is for tests alone, adds
// to them.
using System;
using System.Collections.Generic;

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

    public class VirtualItem
    {
        public string Name;
        public string Description;
        public string ItemId;

        public VirtualItem(string name, string description, string itemId)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
        }
    }

    public class PurchaseType
    {
    }

    public class MarketItem
    {
        public string ProductId;
        public double Price;
        // No market details are fetched.
        public string MarketTitle = "";
        public string MarketDescription = "";
    }

    public class PurchaseWithMarket : PurchaseType
    {
        public MarketItem MarketItem;

        public PurchaseWithMarket(string productId, double price)
        {
            MarketItem = new MarketItem { ProductId = productId, Price = price };
        }
    }

    public class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseType PurchaseType;

        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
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

    public class VirtualItemNotFoundException : Exception
    {
        public VirtualItemNotFoundException(string itemId) : base("Virtual item was not found: " + itemId)
        {
        }
    }

    public static class StoreInfo
    {
        internal static List<VirtualGood> Goods = new List<VirtualGood>();

        public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId)
        {
            // An unknown product id gives null here, from List.Find, where Soomla throws
            // VirtualItemNotFoundException.
            return Goods.Find(g => g.PurchaseType is PurchaseWithMarket && ((PurchaseWithMarket)g.PurchaseType).MarketItem.ProductId == productId);
        }

        internal static VirtualGood GetItem(string itemId)
        {
            VirtualGood good = Goods.Find(g => g.ItemId == itemId);
            if (good == null)
            {
                throw new VirtualItemNotFoundException(itemId);
            }
            return good;
        }
    }

    public static class SoomlaStore
    {
        static bool s_Restored;

        public static void Initialize(IStoreAssets assets)
        {
            // Only the goods are read here; the version, currencies, packs and categories are not,
            // unlike Soomla.
            StoreInfo.Goods = new List<VirtualGood>(assets.GetGoods());
        }

        public static bool TransactionsAlreadyRestored()
        {
            return s_Restored;
        }

        // The market has no purchases to restore.
        public static void RestoreTransactions()
        {
            Console.WriteLine("SoomlaStore: no transactions to restore");
            s_Restored = true;
        }
    }

    public static class StoreInventory
    {
        static Dictionary<string, int> s_Balances = new Dictionary<string, int>();

        public static int GetItemBalance(string itemId)
        {
            // An id with no balance, known or not, gives 0 here, where Soomla throws
            // VirtualItemNotFoundException for an unknown id.
            int balance;
            s_Balances.TryGetValue(itemId, out balance);
            return balance;
        }

        public static void BuyItem(string itemId)
        {
            StoreInfo.GetItem(itemId);
            Console.WriteLine("SoomlaStore: the market did not take payment for " + itemId);
        }

        // For tests alone.
        public static void GiveItem(string itemId, int amount)
        {
            StoreInfo.GetItem(itemId);
            s_Balances[itemId] = GetItemBalance(itemId) + amount;
        }
    }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
    }
}
