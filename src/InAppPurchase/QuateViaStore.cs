/*
 * Describes the store contents for Soomla: one lifetime good, bought through the platform market
 * for 0.99, and no currencies, currency packs or categories. GetItem reads the market entry for a
 * product id and copies its title, description and price into an ItemData.
 */
using Soomla.Store;

namespace InAppPurchase
{
	public class QuateViaStore : IStoreAssets
	{
		/// <summary>
		/// 移除廣告
		/// </summary>
		public const string LAMIA_ADS_PRODUCT_ID = "lamia_ads";

		/// <summary>
		/// The item id and the market product id share one constant, so a lookup by either finds
		/// this good.
		/// </summary>
		public static VirtualGood Lamia_Ads = new LifetimeVG("Lamia Ads", "Remove Ads",LAMIA_ADS_PRODUCT_ID, 
		                                                    new PurchaseWithMarket(LAMIA_ADS_PRODUCT_ID, 0.99));
		public int GetVersion()
		{
	            return 0;
	        }
	 
	        public VirtualCurrency[] GetCurrencies()
	        {
	            return new VirtualCurrency[]{};
	        }
	 
	        public VirtualGood[] GetGoods()
	        {
	            return new [] {Lamia_Ads};
	        }
	 
	        public VirtualCurrencyPack[] GetCurrencyPacks()
	        {
	            return new VirtualCurrencyPack[] {};
	        }
	 
	        public VirtualCategory[] GetCategories()
	        {
	            return new VirtualCategory[] {};
	        }

		/// <summary>
		/// 取得商品
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="ItemId">Item identifier.</param>
		public static ItemData GetItem(string ItemId)
		{
			 ItemData Data = new ItemData();

			  PurchasableVirtualItem pvi = StoreInfo.GetPurchasableItemWithProductId(ItemId);

			  // An unknown id returns an ItemData with every field left empty, not null.
			  if(pvi != null)
			  {
			   // The cast throws if the item's purchase type is not market-based.
			   MarketItem mMarketItem = ((PurchaseWithMarket)pvi.PurchaseType).MarketItem;

			   Data.Id = ItemId;
			   Data.Title = mMarketItem.MarketTitle;
			   Data.Descriptoin = mMarketItem.MarketDescription;
			   Data.Price = mMarketItem.Price.ToString();
			  }
			  return Data;
		}
	}
}
