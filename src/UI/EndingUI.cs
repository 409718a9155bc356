/*
 * Chooses what the ending scene shows: in Awake, the video object if HasLamiaItem reports the item
 * as owned, otherwise the message box. PlayVideo hides the background and shows the video;
 * MessageBox.BuyIAPBtn calls it after a purchase.
 */
using UnityEngine;

using InAppPurchase;

namespace UI
{
    public class EndingUI : MonoBehaviour
    {

        public GameObject Vedio;
        public GameObject MessageBox;
        public GameObject Background;

        void Awake()
        {
            if (StoreHelper.Instance.HasLamiaItem())
            {
                if (Vedio != null)
                {
                    Vedio.SetActive(true);
                }
            }
            else
            {
                if (MessageBox != null)
                {
                    MessageBox.SetActive(true);
                }
            }
        }

        public void PlayVideo() {
            if (Background != null) { 
                Background.SetActive(false);
            }

            if (Vedio != null) {
                Vedio.SetActive(true);
            }
        }
    }
}
