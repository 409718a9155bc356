/*
 * Game-over screen handlers that update the saved WatchAdCount and LostCount values before
 * leaving. If WatchAdCount is already at least 1, both buttons reset it to 0 and call playerLose.
 * Otherwise Back sets LostCount, which SpinButtons reads on the next start, and Return sets
 * WatchAdCount and reloads MainGame.
 */
using UnityEngine;

using UserData;
using Utility;

namespace UI
{
    public class GameOverUI : MonoBehaviour
    {
        public GameObject MessageBox;

        void Start()
        {
            Localization.Instance.LoadData();
        }

        void OnApplicationQuit()
        {
            // Saves level data if the app is closed while this screen is open.
            UserDataHelper.Instatce.saveLevel(true);
        }

        public void OnBackClick()
        {
            if (UserDataHelper.Instatce.GetIntUserDataByKey("WatchAdCount") >= 1)
            {
                UserDataHelper.Instatce.SetIntUserDataByKey("WatchAdCount", 0);
                UserDataHelper.Instatce.playerLose();
            }
            else
            {
                UserDataHelper.Instatce.SetIntUserDataByKey("LostCount", 1);
            }
            Application.LoadLevel("Menu");
        }

        public void OnRetunrClick()
        {
            if (UserDataHelper.Instatce.GetIntUserDataByKey("WatchAdCount") >= 1)
            {
                UserDataHelper.Instatce.SetIntUserDataByKey("WatchAdCount", 0);
                UserDataHelper.Instatce.playerLose();
            }
            else
            {
                UserDataHelper.Instatce.SetIntUserDataByKey("WatchAdCount", 1);
            }
            Application.LoadLevel("MainGame");
        }

        public void CallQuestionnaireBox()
        {
            MessageBox.SetActive(true);
            // The box is activated first, then its text is set from entry 430.
            MessageBox.GetComponent<MessageBox>().MyText.text = Localization.Instance.GetLocalizationDataByID(430);
        }
    }
}
