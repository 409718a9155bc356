/*
 * Plays one AI seat in the card game. MainGameFlow sends "AITurn" to the seat. The AI then takes a
 * card from Target's hand, or from nextOne's hand when Target's is empty. A draw from the player
 * goes through PickCard to AI_Hand_toPlayer, which moves the hand and opens the skill window;
 * RealPickCard runs later and moves the card. A draw from the other AI calls RealPickCard at once.
 * Turn changes, the end of a round and empty hands are reported through the shared
 * PlayMakerStatusController.instance. Start must run before AITurn, and Target and nextOne must
 * each carry a Card.
 */
using UnityEngine;

public class AIcontroller : MonoBehaviour
{
    //抽牌的對象 AI_1:玩家 AI_2:AI_1
    public GameObject Target;
    /// <summary>
    /// Card components cached in Start: the seat drawn from, the seat after this one, and this
    /// seat's own hand.
    /// </summary>
    private Card _target;

    //下一個輪到的人 AI_1:AI_2 AI_2:玩家
    public GameObject nextOne;
    private Card _nextTarget;

    private Card _AI;

    //角色生成的位置，setAI_style會把角色放在底下
    public Transform AI_Pos;

    //抽玩家的牌時，手的圖片與圖層
    public Sprite handSprite;
    public int handOrderLayer;

    //對話泡泡
    public DialogueAI_UI_effect dialogue;

    /// <summary>
    /// Index of the last card this AI chose from the player's hand, kept so a reChoice can move
    /// away from it.
    /// </summary>
    private int _choice;
    /// <summary>
    /// Makes noCards go out once per round. reSetSomeThing clears it.
    /// </summary>
    private bool MessageIsSent;
    /// <summary>
    /// Set when the speech bubble is shown, so that the next real draw fades the bubble out once.
    /// </summary>
    private bool isSpeaking;

    private void Start()
    {
        _AI = gameObject.GetComponent<Card>();
        _target = Target.GetComponent<Card>();
        _nextTarget = nextOne.GetComponent<Card>();
    }

    void Update()
    {
        // Polled every frame. The report goes out on the first frame that this hand is empty.
        if (_AI.getCount() == 0 && !MessageIsSent)
        {
            PlayMakerStatusController.instance.noCards(gameObject.name);
            MessageIsSent = true;
        }
    }

    //輪到AI
    private void AITurn()
    {
        // An AI with no cards only passes the turn on by one.
        if (_AI.getCount() == 0)
        {
            PlayMakerStatusController.instance.changeNextOne(1);
            return;
        }
        if (_target.getCount() == 0 && _nextTarget.getCount() == 0)
        {
            //鬼牌留在自己手上，這回合結束
            PlayMakerStatusController.instance.isFinish = true;
            // With isFinish and thisTurnDone both true, MainGameFlow moves straight to RoundOver
            // instead of first sending "notFinish".
            PlayMakerStatusController.instance.thisTurnDone = true;
            return;
        }

        // Target is preferred. nextOne is drawn from only when Target's hand is empty.
        Card pickTarget = _target.getCount() != 0 ? _target : _nextTarget;

        if (pickTarget.GetComponent<Player>() != null)
        {
            //抽玩家的牌要用手，玩家可以用技能
            PickCard(pickTarget, false);
            AI_Hand_toPlayer.instance.setHandSprite(handSprite, handOrderLayer);
        }
        else
        {
            // The integer Random.Range excludes its upper bound, so the index lies in 0..count-1.
            RealPickCard(pickTarget, Random.Range(0, pickTarget.getCount()));
        }
    }

    //選要抽的牌，reChoice:被玩家的技能騙到，有鬼牌就改抽鬼牌，不然換一張
    public void PickCard(Card target, bool reChoice)
    {
        int count = target.getCount();

        if (!reChoice)
        {
            _choice = Random.Range(0, count);
        }
        else
        {
            // The loop does not break, so if several cards hold content 8, the last one is chosen.
            int ghost = -1;
            for (int i = 0; i < count; i++)
            {
                if (target.getCardContent(i) == 8)
                {
                    ghost = i;
                }
            }

            if (ghost != -1)
            {
                _choice = ghost;
            }
            else if (count > 1)
            {
                // Adding 1..count-1 and wrapping always gives a different card. For example, with
                // count 4 and _choice 1, the results are 2, 3 or 0. With a single card, _choice
                // stays as it is.
                _choice = (_choice + Random.Range(1, count)) % count;
            }
        }

        AI_Hand_toPlayer.instance.setTarget(this, _choice, target);
    }

    //真的抽牌
    public void RealPickCard(Card target, int choice)
    {
        // The content is read before GiveOtherCard removes the card at that index, because the
        // index may no longer point to it afterwards.
        int content = target.getCardContent(choice);
        target.cardobj[choice].GetComponent<makeCardAlpha>().that_ItAlpha();
        target.GiveOtherCard(choice); //先讓所選的card刪掉
        _AI.GetOtherCard(content);//再增加Card

        if (content == 8) //抽到鬼牌
        {
            getGhostCardChangeFace();
        }

        if (isSpeaking)
        {
            dialogue.FadeOut(dialogue.transform.localScale);
            isSpeaking = false;
        }

        // Passes 2 when the next seat holds no cards, and 1 otherwise.
        int ChangeTurn = _nextTarget.getCount() == 0 ? 2 : 1;
        PlayMakerStatusController.instance.changeNextOne(ChangeTurn);
    }

    public void changeFace(int face)
    {
        // Expects the character placed as the first child of AI_Pos, with an AIchangeFace on it or
        // below it.
        AI_Pos.GetChild(0).gameObject.GetComponentInChildren<AIchangeFace>().changeFace(face);
    }

    //鬼牌在自己這邊的表情
    public void getGhostCardChangeFace()
    {
        // Below the winCount threshold, face 4 is used; at or above it, face 0. notBeingTrick does
        // the same with faces 5 and 1.
        if (UserData.UserDataHelper.Instatce.winCount < 10)//GRAY_LEVEL
            changeFace(4);
        else
            changeFace(0);
    }

    //沒被騙到，鬼牌給了玩家的表情
    public void notBeingTrick()
    {
        if (UserData.UserDataHelper.Instatce.winCount < 10)//GRAY_LEVEL
            changeFace(5);
        else
            changeFace(1);
    }

    //對話泡泡 0:被騙到(震動) 1:沒被騙到(上下動)
    public void skill_success_Speak(int result)
    {
        // The bubble object starts inactive in the scene, so it is switched on before FadeIn.
        dialogue.gameObject.SetActive(true);
        dialogue.FadeIn();

        if (result == 0)
        {
            dialogue.IsShake();
        }
        else
        {
            dialogue.IsUpdown();
        }
        isSpeaking = true;
    }

    /// <summary>
    /// Called between rounds. Afterwards the hand can report noCards again, and the face returns to
    /// 0.
    /// </summary>
    public void reSetSomeThing()
    {
        _AI.ReSetCards();
        MessageIsSent = false;
        changeFace(0);
    }
}
