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
        UnityEngine.UI.Image m_Flip;

        void Start()
        {
            m_Flip = book.AniController.GetComponent<UnityEngine.UI.Image>();
        }

        void Update()
        {
            if (m_OpenTimer > 0 && (m_OpenTimer -= Time.deltaTime) <= 0)
            {
                book.IsCanTouch = true;
            }
            if (m_Flip.enabled && (m_FlipTimer -= Time.deltaTime) <= 0)
            {
                m_Flip.enabled = false;
                m_FlipTimer = 0.5f;
                book.FileTextHelper.DisplayText();
            }
        }
    }

    // MainGame: the deal, who starts, the turns (player, AI_1, AI_2), the AI's hand and the
    // skill window, the end of a round and of the level, and the curtain.
    public class MainGameFlow : MonoBehaviour
    {
        public GM gm;
        public PlayMakerStatusController status;
        public Choice choice;
        public GameObject[] hands;
        public AI_Hand_toPlayer hand;
        public MainGameUI ui;
        public GameObject wheel;
        public GameObject thanks;

        bool m_Playing;
        float m_NextTurn;
        float m_HandTimer;

        void Start()
        {
            status.gameObject.SendMessage("setAI_style");
            choice.gameObject.SendMessage("now_Start");
            gm.ShareCard();
            Deal();
            choice.gameObject.SendMessage("reChoice");
        }

        void Deal()
        {
            foreach (GameObject h in hands)
            {
                h.SendMessage("isStart");
            }
        }

        void Update()
        {
            if (!status.isStart)
            {
                return;
            }
            if (!m_Playing)
            {
                m_Playing = true;
                choice.gameObject.SendMessage("closeUI");
                ui.MoveUP();
                if (wheel.activeSelf)
                {
                    // The wheel has picked who starts: the next round is dealt, and its first
                    // turn comes once the pairs have dropped.
                    wheel.SetActive(false);
                    gm.gameObject.SendMessage("newRound");
                    Deal();
                    m_NextTurn = 1;
                    return;
                }
                NextTurn();
            }
            else if (hand.startToMove)
            {
                HandMove();
            }
            else if (m_NextTurn > 0)
            {
                if ((m_NextTurn -= Time.deltaTime) <= 0)
                {
                    NextTurn();
                }
            }
            else if (status.isFinish && !status.thisTurnDone)
            {
                status.gameObject.SendMessage("notFinish");
                m_NextTurn = 1;
            }
            else if (status.isFinish)
            {
                RoundOver();
            }
        }

        void NextTurn()
        {
            GameObject next = status.isPlayer ? hands[0] : status.isAI_1 ? hands[1] : hands[2];
            System.Console.WriteLine("turn " + next.name);
            next.SendMessage(status.isPlayer ? "PlayerTurn" : "AITurn");
        }

        // The hand reaches the card in 1 s; the skill window stays until a skill is used; the
        // hand takes the card 1 s later.
        void HandMove()
        {
            if (m_HandTimer < 1)
            {
                hand.transform.position = Vector3.MoveTowards(hand.transform.position, hand.TargetPos, 0.5f);
                if ((m_HandTimer += Time.deltaTime) >= 1)
                {
                    hand.gameObject.SendMessage("startSkill");
                    if (hand.skillTable.activeSelf)
                    {
                        System.Console.WriteLine("skills: Doubt, Nervous, Smirk or Cancel within 6 s");
                    }
                }
            }
            else if (hand.skillUsed && (m_HandTimer += Time.deltaTime) >= 2)
            {
                hand.gameObject.SendMessage("realPickCard");
                hand.gameObject.SendMessage("hand_move_done");
                status.gameObject.SendMessage("close_skill_Effect");
                m_HandTimer = 0;
            }
        }

        void RoundOver()
        {
            status.gameObject.SendMessage("thisTurnIsDone");
            status.gameObject.SendMessage("roundWinLose");
            ui.MoveDown();
            m_Playing = false;
            status.isStart = false;
            System.Console.WriteLine("round over, lives: Player " + Alive(status.playerLifePoint) + ", AI_1 " + Alive(status.AI_1_LifePoint) + ", AI_2 " + Alive(status.AI_2_LifePoint));
            if (!status.isFinal)
            {
                wheel.SetActive(true);
                return;
            }
            status.gameObject.SendMessage("WinOrLose");
            if (!status.WinTheGame)
            {
                status.gameObject.SendMessage("GameOver");
                return;
            }
            status.gameObject.SendMessage("all_Level_Finish");
            (status.gameComplete ? thanks : status.nextUI).SetActive(true);
        }

        static int Alive(GameObject[] lives)
        {
            return System.Array.FindAll(lives, life => life.activeSelf).Length;
        }
    }
}
