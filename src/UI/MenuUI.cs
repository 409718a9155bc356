/*
 * Menu scene handlers for the external links, the options and language panels, scene loads, and
 * purchase and restore. Start disables the ads and restore buttons, starts StoreHelper and passes
 * it the ads button as TriggerBtn. The language choice is saved under LanuageSelect.
 */
using UnityEngine;
using UnityEngine.UI;

using Soomla.Store;

using InAppPurchase;

namespace UI
{
    public class MenuUI : MonoBehaviour
    {
        public GameObject AdsBtn;
        public GameObject CloseBtn;

        public GameObject MessageBox;
        public GameObject OptioneBox;
    
        public GameObject MainPanel;
        public GameObject LanguagePanel;

        public GameObject ReStoreBtn;
        public GameObject IGAversion;
        public GameObject Beta;

        void Awake()
        {
            Beta.SetActive(true);
        }

        void Start()
        {
                // Both buttons start non-interactive; StoreHelper is started and only AdsBtn is
                // handed to it.
                AdsBtn.GetComponent<Button> ().interactable = false;
                ReStoreBtn.GetComponent<Button> ().interactable = false;
                StoreHelper.Instance.Start ();
                StoreHelper.Instance.TriggerBtn = AdsBtn.GetComponent<Button> ();
        }

        #region No IGA
        public void OnFbBtn()
        {
            Application.OpenURL("https://social.example/gamepage/");
        }

        public void OnRatingBtn()
        {
            Application.OpenURL("market://details?id=example.game.app");
        }



        #endregion

        public void OnIAPBtn()
        {
            Utility.DebugUtils.Log("Handle IAP");
            // Subscribes to the purchase event before starting the purchase, so the ads button is
            // hidden when an item purchase is reported.
            StoreEvents.OnItemPurchased += (PurchasableVirtualItem pvi, string payload) => {

                if (AdsBtn != null)
                {
                    AdsBtn.SetActive(false);
                }

                return;
            };
            StoreHelper.Instance.LamiaAds();
        }

        public void OnCloseApp()
        {

            if (MessageBox != null)
            {
                MessageBox.GetComponent<MessageBox>().MyText.text = "Quit Game ?";
                // Activates only mode 0 of the message box, with the quit prompt text; the quit
                // itself happens in MessageBox.QuitGameBtn.
                MessageBox.GetComponent<MessageBox>().SetModeActive(0);
                MessageBox.SetActive(true);
            }
        }

        public void OnOptionBtn()
        {
            if (OptioneBox != null)
            {
                OptioneBox.SetActive(true);
            }

            // When both panels are assigned, opening options always shows the main panel and hides
            // the language panel.
            if (MainPanel != null && LanguagePanel != null)
            {
                MainPanel.SetActive(true);
                LanguagePanel.SetActive(false);
            }
        }

        public void OnCloseOptionBtn()
        {


                if (OptioneBox != null)
                {
                    OptioneBox.SetActive(false);
                }
        
        }

        public void OnIAPReStore()
        {
            Utility.DebugUtils.Log("Handle IAP ReStore");
            StoreHelper.Instance.ReStore();
        }

        public void OnLoadLevelBtn(string name)
        {
            Application.LoadLevel(name);
        }

        public void OnLanuageBtn()
        {
            if (MainPanel != null && LanguagePanel != null)
            {
                MainPanel.SetActive(false);
                LanguagePanel.SetActive(true);

            }
        }

        public void OnLanuageSelectBtn(int lanuage_number)
        {
            // After storing the language number, OnOptionBtn returns to the main options panel.
            UserData.UserDataHelper.Instatce.SetIntUserDataByKey("LanuageSelect", lanuage_number);

            OnOptionBtn();
        }

    }
}
