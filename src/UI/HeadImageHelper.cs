/*
 * Shows a portrait chosen through m_HeadIndexes and switches it after a delay. Next and Back move
 * the target index with wraparound and restart the timer, and Update swaps the sprite once
 * SwitchDuration has passed. GetCurrentDevilSprite returns the matching entry from the second
 * array for the index currently shown, not the pending one.
 */
using UnityEngine;
using UnityEngine.UI;
using Utility;

namespace UI
{
    public class HeadImageHelper : MonoBehaviour
    {
        int[] m_HeadIndexes = { 0, 1, 3, 4 };
        /// <summary>
        /// Both arrays are indexed by head index, so each needs at least five entries to cover head
        /// index 4.
        /// </summary>
        public Sprite[] HeadImageDatas;
        public Sprite[] DevilHeadImageDatas;
        public float SwitchDuration = 0.5f;
        float m_SwitchTime;
        int m_CurrHeadImageIndex;
        int m_NextHeadImageIndex;
        Image m_HeadImage;
        // Use this for initialization 
        void Start()
        {
            m_HeadImage = GetComponent<Image>();
        }

        // Update is called once per frame
        void Update()
        {
            if (m_NextHeadImageIndex == m_CurrHeadImageIndex)
            {
                return;
            }

            // With the default 0.5 seconds, every Next or Back press restarts the wait, so after
            // quick repeated presses only the last target appears.
            if (m_SwitchTime >= SwitchDuration)
            {
                m_CurrHeadImageIndex = m_NextHeadImageIndex;
                m_HeadImage.sprite = HeadImageDatas[m_HeadIndexes[m_CurrHeadImageIndex]];
            }
            else
            {
                m_SwitchTime += Time.deltaTime;
            }

        }


        public Sprite GetCurrentDevilSprite()
        {

            return DevilHeadImageDatas[m_HeadIndexes[m_CurrHeadImageIndex]];
        }

        public void Next()
        {
            m_NextHeadImageIndex++;
            if (m_NextHeadImageIndex >= m_HeadIndexes.Length)
            {
                m_NextHeadImageIndex = 0;
            }
            Utility.DebugUtils.Log("[Next]Head Index :" + m_NextHeadImageIndex);
            m_SwitchTime = 0;
        }

        public void Back()
        {
            m_NextHeadImageIndex--;
            if (m_NextHeadImageIndex < 0)
            {
                m_NextHeadImageIndex = m_HeadIndexes.Length - 1;
            }
            Utility.DebugUtils.Log("[Back]Head Index :" + m_NextHeadImageIndex);
             m_SwitchTime = 0;
        }
    }
}
