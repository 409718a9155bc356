/*
 * A lazily created singleton that initializes Unity Ads on first access when the platform supports
 * it, then shows ads on request.
 */
using UnityEngine;
using UnityEngine.Advertisements;
namespace Utility
{
    public class UnityAdsManager 
    {
        private static UnityAdsManager m_Instance;
        public string UnityAdsID = "UNITY_ADS_GAME_ID";

        public static UnityAdsManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new UnityAdsManager();
                    m_Instance.Init();
                }
                return m_Instance;
            }
        }

        private void Init()
        {
            if (Advertisement.isSupported)
            {
                Advertisement.allowPrecache = true;
                // The second argument, false, turns off test mode.
                Advertisement.Initialize(UnityAdsID, false);
            }
            else
            {
                DebugUtils.Log("Platform not supported");
            }
        }

        /// <summary>
        /// Returns false without showing anything when the zone is not ready. True only means Show
        /// was called, not that the ad finished.
        /// </summary>
        public bool ShowUnityAdsUI(string ZoneID = null, ShowOptions Option = null)
        {   
            if (Advertisement.isReady(ZoneID))
            {
                Advertisement.Show(ZoneID, Option);

            }
            else
            {
                DebugUtils.Log("Advertisement is not ready");
                return false;
            }
            return true;   
         
        }

    }
}
