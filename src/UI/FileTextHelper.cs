/*
 * Builds a file text from localized entries: five label entries with IDs 1 to 5, each followed by
 * a value entry whose ID is the current head index plus 6, 16, 26, 36 or 46. Back and Next move
 * m_CurrTextIndex through m_HeadIndexes with wraparound. DisplayText rebuilds the whole text from
 * the current index.
 */
using UnityEngine;
using UnityEngine.UI;
using Utility;

namespace UI
{
    public class FileTextHelper : MonoBehaviour
    {
        public int MaxLenght = 10;
        Text m_FileText;

        /// <summary>
        /// Maps page positions to head indexes, skipping 2; HeadImageHelper uses the same table.
        /// </summary>
        int[] m_HeadIndexes = { 0, 1, 3, 4 };
        int m_CurrTextIndex;
        // Use this for initialization
        void Start()
        {
            m_FileText = GetComponent<Text>();

            // Loads the data before the first DisplayText call, which reads it.
            Localization.Instance.LoadData();
            DisplayText();
        }

        public void Back()
        {
            m_CurrTextIndex--;
            if (m_CurrTextIndex < 0)
            {
                m_CurrTextIndex = m_HeadIndexes.Length - 1;
            }
        }

        public void Next()
        {
            m_CurrTextIndex++;
            if (m_CurrTextIndex >= m_HeadIndexes.Length)
            {
                m_CurrTextIndex = 0;
            }
        }

        public void DisplayText()
        {
            m_FileText.text = string.Empty;
            m_FileText.text += Localization.Instance.GetLocalizationDataByID(1);
            // For m_CurrTextIndex 2 the head index is 3, so the value IDs are 9, 19, 29, 39 and
            // 49.
            m_FileText.text += Localization.Instance.GetLocalizationDataByID(m_HeadIndexes[m_CurrTextIndex] + 6).Replace("\\n", System.Environment.NewLine);

            m_FileText.text += Localization.Instance.GetLocalizationDataByID(2);
            m_FileText.text += Localization.Instance.GetLocalizationDataByID(m_HeadIndexes[m_CurrTextIndex] + 16).Replace("\\n", System.Environment.NewLine);

            m_FileText.text += Localization.Instance.GetLocalizationDataByID(3);
            m_FileText.text += Localization.Instance.GetLocalizationDataByID(m_HeadIndexes[m_CurrTextIndex] + 26).Replace("\\n", System.Environment.NewLine);

            m_FileText.text += Localization.Instance.GetLocalizationDataByID(4);
            m_FileText.text += Localization.Instance.GetLocalizationDataByID(m_HeadIndexes[m_CurrTextIndex] + 36).Replace("\\n", System.Environment.NewLine);

            m_FileText.text += Localization.Instance.GetLocalizationDataByID(5);
            m_FileText.text += Localization.Instance.GetLocalizationDataByID(m_HeadIndexes[m_CurrTextIndex] + 46).Replace("\\n", System.Environment.NewLine);
        }
    }
}
