/*
 * Holds a store item's id, title, description and price, each starting as an empty string.
 */
namespace InAppPurchase
{
	public class ItemData
	{
		public ItemData()
		{
			Id = string.Empty;
			Title = string.Empty;
			Descriptoin = string.Empty;
			Price = string.Empty;
		}

		public string Id {get;set;}
		public string Title {get;set;}
		public string Descriptoin {get;set;}
		public string Price {get;set;}        
	}
}
