/*
 * A lazily loaded singleton that parses a CSV text resource into a grid indexed by language and
 * then by string id. Lookups use the language stored under LanuageSelect, falling back to the
 * system language when none is saved.
 */
using UnityEngine;

namespace Utility
{
    public class Localization
    {
        public const string FilePath = "Localization/Localization.csv";
        private static Localization m_Instance;

        string[,] m_LocalizationData;

        public static Utility.Localization Instance
        {
            get 
            {
                if (m_Instance == null)
                {
                    m_Instance = new Utility.Localization();
                    m_Instance.LoadData();
                }
                return m_Instance;
            }
        }

        public void LoadData() 
        {
            var csv = (Resources.Load(FilePath) as TextAsset);
            m_LocalizationData = CSVReader.SplitCsvGrid(csv.text);
        }


        public string GetLocalizationDataByID(int id) 
        {
            // Reads the grid as [language, id], with the language taken from GetLocaLanguage.
            return m_LocalizationData[GetLocaLanguage(), id];
        }
        /// <summary>
        /// Skips the saved or system language and uses the caller's column directly.
        /// </summary>
        public string GetLocalizationDataByIDAndLanguage(int language, int id)
        {
            return m_LocalizationData[language, id];
        }
        /// <summary>
        /// A saved choice wins. Otherwise English maps to 3, and every other system language,
        /// Chinese included, maps to 1.
        /// </summary>
        private int GetLocaLanguage()
        {
            int code = UserData.UserDataHelper.Instatce.GetIntUserDataByKey(UserData.UserDataHelper.LanuageSelect);
            if (code != Config.Common.InvalidNumber)
            {
                return code;
            }
            DebugUtils.Log("Application.systemLanguage :" + Application.systemLanguage);
            if (Application.systemLanguage.ToString() == "English")
            {
                return 3;
            }
            else if (Application.systemLanguage.ToString() == "Chinese")
            {
                return 1;
            }
            else
            {
                return 1;
            }
        }

    }
}
