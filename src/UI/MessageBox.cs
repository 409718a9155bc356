/*
 * Shared dialog that shows one of several button groups and handles their actions: quit, hide,
 * buy, scene loads, rewarded ads and the questionnaire link. SetModeActive activates only the
 * group at the given index, so a negative or out-of-range index hides them all. A finished
 * rewarded ad sets WatchAdCount to 1, clears LostCount and reloads MainGame, the same values
 * SpinButtons sets for a start after a loss.
 */
using UnityEngine;
using UnityEngine.UI;

using UserData;
using Utility;

namespace UI
{
    public class MessageBox : MonoBehaviour
    {

        public EndingUI EndingUIApi;

        public GameObject[] Modes;
        public Text MyText;

        public void SetModeActive(int index)
        {
            for (int i = 0; i < Modes.Length; i++)
            {
                if (i == index)
                {
                    Modes[i].SetActive(true);
                }
                else
                {
                    Modes[i].SetActive(false);
                }
            }
        }


        #region MoveActiveBtn

        public void QuitGameBtn()
        {
            Application.Quit();
        }

        public void DisappearMessageBox()
        {
            gameObject.SetActive(false);
        }

        public void BuyIAPBtn()
        {
            Utility.DebugUtils.Log("Handle IAP");
            // After a reported purchase the handler hides the dialog and, where EndingUIApi is
            // set, plays the ending video.
            Soomla.Store.StoreEvents.OnItemPurchased += (item, payload) =>
            {

                DisappearMessageBox();
                if (EndingUIApi != null)
                {
                    EndingUIApi.PlayVideo();
                }
            };
            InAppPurchase.StoreHelper.Instance.LamiaAds();
        }

        public void Enter2MainGame()
        {
            Application.LoadLevel("MainGame");
        }

        public void Back2Menu()
        {
            Application.LoadLevel("Menu");
        }

        public void PlayUnityAd()
        {
            // The result goes to UnityAdsCallBack, where only a Finished result grants anything.
            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions
            {
                resultCallback = this.UnityAdsCallBack
            };
            Utility.UnityAdsManager.Instance.ShowUnityAdsUI("rewardedVideoZone", options);
        }

        public void QuestionnaireUrl()
        {
            // Hides the dialog before opening the external form.
            gameObject.SetActive(false);
            Application.OpenURL("https://forms.example/questionnaire");
        }

        private void UnityAdsCallBack(UnityEngine.Advertisements.ShowResult result)
        {
            switch (result)
            {
                // Failed and Skipped results only log, leaving the dialog and the saved values
                // unchanged.
                case UnityEngine.Advertisements.ShowResult.Failed:

                    DebugUtils.Log("Ad Failed");

                    break;
                case UnityEngine.Advertisements.ShowResult.Skipped:
                    DebugUtils.Log("Ad Skip");
                    break;
                case UnityEngine.Advertisements.ShowResult.Finished:
                    // 獎勵發給玩家
                    UserDataHelper.Instatce.SetIntUserDataByKey("WatchAdCount", 1);
                    UserDataHelper.Instatce.SetIntUserDataByKey("LostCount", 0);
                    Application.LoadLevel("MainGame");
                    DebugUtils.Log("Ad Finish");
                    break;
            }



        }

        #endregion


    }
}
