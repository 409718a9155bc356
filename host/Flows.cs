// What the scenes' PlayMaker graphs and animation events do, as small components of the host.
using UI;
using UnityEngine;

namespace GameHost
{
    // Chapter: once the chapter card has shown for 2 s, the game loads.
    public class ChapterFlow : MonoBehaviour
    {
        public Chapter chapter;
        float m_Timer = 2;

        void Update()
        {
            if (m_Timer > 0 && (m_Timer -= Time.deltaTime) <= 0)
            {
                chapter.gameObject.SendMessage("loadMainGame");
            }
        }
    }

    // Files: the book opens, then each page flip ends after 0.5 s and shows the page's text.
    public class FilesFlow : MonoBehaviour
    {
        public BookController book;
        float m_OpenTimer = 0.5f;
        float m_FlipTimer = 0.5f;

        void Update()
        {
            if (m_OpenTimer > 0 && (m_OpenTimer -= Time.deltaTime) <= 0)
            {
                book.IsCanTouch = true;
            }
            UnityEngine.UI.Image flip = book.AniController.GetComponent<UnityEngine.UI.Image>();
            if (flip.enabled && (m_FlipTimer -= Time.deltaTime) <= 0)
            {
                flip.enabled = false;
                m_FlipTimer = 0.5f;
                book.FileTextHelper.DisplayText();
            }
        }
    }
}
