using UnityEngine;
using Utility;
using Soomla.Store;

namespace InAppPurchase
{
	public class StoreHelper {

		public UnityEngine.UI.Button TriggerBtn;

		#region How To Use
		//You Can Get StoreHelper By This Call 
		//Example: StrHelper = StoreHelper.Instance;
		#endregion


		#region Singleton

		static StoreHelper m_Instance = null;

		/// <summary>
		/// Created on first access, which also initializes SoomlaStore once with QuateViaStore.
		/// </summary>
		public static StoreHelper Instance
		{
			get
			{
				if(m_Instance == null)
				{
					m_Instance = new StoreHelper();

					m_Instance.Init();

				}
				return m_Instance;
			}
		}


		#endregion

		/// <summary>
		/// 初始化
		/// </summary>
		void Init()
		{
			SoomlaStore.Initialize (new QuateViaStore ());
		}

		/// <summary>
		/// 在Cache初始化後呼叫
		/// </summary>
		public void Start()
		{
			DebugUtils.Log ("Start IAP Setuped");
		}

		/// <summary>
		/// 使用者是否有購買
		/// </summary>
		/// <returns><c>true</c>, if lamia item was hased, <c>false</c> otherwise.</returns>
		public bool HasLamiaItem()
		{
			// A balance of zero means the item was not bought.
			if(StoreInventory.GetItemBalance(QuateViaStore.LAMIA_ADS_PRODUCT_ID) >= 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 取得移除給做內購買
		/// </summary>
		public void LamiaAds()
		{
			// Purchase errors are only logged, and the caller gets no result. Check ownership
			// later with HasLamiaItem.
			try
			{
				DebugUtils.Log("Buy Lamia Ads");


				StoreInventory.BuyItem(QuateViaStore.Lamia_Ads.ItemId);

			     
			}catch(System.Exception ex)
			{
				DebugUtils.Log("SOOMLA/UNITY " + ex.Message);
			}
		}


		/// <summary>
		/// 回復購買資料
		/// </summary>
		public void ReStore()
		{
			// Skips the request once the store reports that transactions were already restored.
			if(SoomlaStore.TransactionsAlreadyRestored())
			{
				return;
			}
			SoomlaStore.RestoreTransactions();
		}

	}
}
