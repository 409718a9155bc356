/*
 * A lazily created singleton over PlayerPrefs that holds integer settings by key, a win count
 * stored under "nowLevel", and card-game collect flags stored as JSON under "GameData". Every
 * winCount assignment writes through saveLevel, so level changes are saved at once. loadLevel must
 * run first to restore the count, which StartLoad's first access does.
 */
using JsonFx.Json;
using Utility;
using UnityEngine;

namespace UserData
{
    public class UserDataHelper
    {

        public const string SkipOpeningMovie = "SkipOpeningMovie";
        public const string BeatTheGame = "BeatTheGame";
        public const string EndingVideoAndAd = "EndingVideoAndAd";
        public const string WatchAdCount = "WatchAdCount";
        public const string LanuageSelect = "LanuageSelect";
        public const string LostCount = "LostCount";

        public const int MaxWatchAdCount = 1;

        private static UserDataHelper m_Instance;
        private int m_WinCount;
        //Saved Card game Data
        //When you add new boolean value to CardGameData ,please clear your save data and reset data 
        public CardGameData cardGameData = new CardGameData();

        public static UserDataHelper Instatce
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new UserDataHelper();

                }
                return m_Instance;
            }
        }

        /// <summary>
        /// A missing key returns Config.Common.InvalidNumber instead of PlayerPrefs' default of 0,
        /// so callers can tell an unset key from zero.
        /// </summary>
        public int GetIntUserDataByKey(string key)
        {
            if (PlayerPrefs.HasKey(key))
            {
                return PlayerPrefs.GetInt(key);
            }
            else
            {
                DebugUtils.LogWarning("Should be found key:" + key);
                return Config.Common.InvalidNumber;
            }
        }

        public void SetIntUserDataByKey(string key, int number)
        {
            DebugUtils.Log("Set UserData[" + key + "] Value :" + number);
            PlayerPrefs.SetInt(key, number);
        }

        /// <summary>
        /// On quitting, progress above 11 is saved as 11 and anything lower as 0; otherwise the
        /// exact count is saved.
        /// </summary>
        public void saveLevel(bool QuiteApp)
        {
            if (QuiteApp){
                int code = (winCount > 11) ? 11 : 0;
                PlayerPrefs.SetInt("nowLevel", code);
            }
            else
                PlayerPrefs.SetInt("nowLevel", winCount);
        }

        public void loadLevel()
        {
            m_WinCount = PlayerPrefs.GetInt("nowLevel");
        }

        public int winCount
        {
            get { return m_WinCount; }
            set { m_WinCount = value; saveLevel(false); }
        }

        public void setLevel(int level)
        {
                winCount = level;
        }

        /// <summary>
        /// Only win == 1 adds a win. Any other value leaves the count unchanged but still saves it.
        /// </summary>
        public void playerWin(int win)
        {
            winCount = ((win > 0) && (win < 2)) ? winCount + 1 : winCount;
        }
        /// <summary>
        /// A loss caps a count above 11 at 11 (for example, 14 becomes 11) and resets anything else
        /// to 0.
        /// </summary>
        public void playerLose()
        {
            winCount = (winCount > 11) ? 11 : 0;
        }

        /// <summary>
        /// Pads the list with false until key is a valid index, so key 3 on an empty list adds four
        /// entries. A negative key skips the padding, and the indexer then throws.
        /// </summary>
        public void UnlockCollect(int key,bool value)
        {
            while (key >= 0 && cardGameData.collects.Count <= key)
            {
                cardGameData.collects.Add(false);
            }
            cardGameData.collects[key] = value;
        }

        public void SaveData()
        {
            DataSerializeAndSave();
        }

        /// <summary>
        /// Only a non-empty serialization is written, so an empty result never overwrites the
        /// stored record.
        /// </summary>
        void DataSerializeAndSave()
        {
            string s=JsonWriter.Serialize(cardGameData);
            if (s != null && s !=string.Empty)
            {
                PlayerPrefs.SetString("GameData", s);
            }
        }

        /// <summary>
        /// Replaces cardGameData with whatever the JSON stored under "GameData" deserializes to.
        /// </summary>
        void DataLoadAndDeserialize()
        {
            string jsonContext = PlayerPrefs.GetString("GameData");
            cardGameData = JsonReader.Deserialize<CardGameData>(jsonContext);
        }
    }

}
