/*
 * Runs the human player's turn in a three-hand draw game. While myTurn is true, Update pushes the
 * hand being drawn from forward, lets the player raise a card with one tap and take it with a
 * second, and moves that card into the player's Card. If five seconds pass, a random card is taken
 * instead. Cards come from Target until it is empty, then from nextOne. Every draw ends the turn
 * through PlayMakerStatusController.changeNextOne, and the targeted AI's face reacts both to the
 * hovered card and to the draw.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Holds one face index per card of the current target. choiceFaceInit builds it lazily and
    /// switchface reads it by card number.
    /// </summary>
    public List<int> choiceFace = new List<int>();
    [SerializeField]
    private GameObject hitGameObj;

    public GameObject Target;
    private AIcontroller _targetAI;
    private Card _player;
    private Card _target;

    public GameObject nextOne;
    private AIcontroller _nextTargetAI;
    private Card _nextTarget;

    private bool myTurn;
    /// <summary>
    /// True while a card is raised.
    /// </summary>
    private bool isHit;
    /// <summary>
    /// Records that the hands were shifted this turn, so the turn-end branch moves them back
    /// exactly once.
    /// </summary>
    private bool isMoveOut;
    /// <summary>
    /// True once Target is empty and cards are being drawn from nextOne.
    /// </summary>
    private bool changeTarget;

    private Vector3 _thisPos;
    private Vector3 _targetLocalPos;
    private Vector3 _nextTargetLocalPos;
    /// <summary>
    /// Seconds allowed per turn. timer counts down from this and is reset to it whenever the turn
    /// ends.
    /// </summary>
    private float HaveTime = 5f;
    private float timer = 5f;

    /// <summary>
    /// Only colliders with this tag can be picked: AI_2 for Target's cards, switched to AI_1 once
    /// drawing from nextOne.
    /// </summary>
    private string targetTag = "AI_2";

    /// <summary>
    /// Makes sure noCards is reported only once per round. reSetSomeThing clears it.
    /// </summary>
    private bool MessageIsSent;
    /// <summary>
    /// False forces choiceFace to be rebuilt on the next hover, for example after the target hand
    /// changes.
    /// </summary>
    private bool ChoiceInit;
    /// <summary>
    /// Limits StartClock to one call per turn.
    /// </summary>
    private bool clock_active = false;

    private void Start()
    {
        _target = Target.GetComponent<Card>();
        _targetAI = _target.GetComponent<AIcontroller>();
        _player = gameObject.GetComponent<Card>();

        _nextTarget = nextOne.GetComponent<Card>();
        _nextTargetAI = nextOne.GetComponent<AIcontroller>();

        // The starting local positions are cached so the hands can be put back after each turn and
        // on reset.
        _targetLocalPos = Target.transform.localPosition;
        _nextTargetLocalPos = nextOne.transform.localPosition;
        _thisPos = transform.localPosition;
        _player.shuffle();//播放時亂排
    }

    private void PlayerTurn()
    {
        myTurn = true;
    }

    /// <summary>
    /// Returns hands and flags to the round start. timer, isHit and clock_active keep whatever
    /// StopClocksAndReset last set.
    /// </summary>
    public void reSetSomeThing()
    {
        isMoveOut = false;
        ChoiceInit = false;
        Target.transform.localPosition = _targetLocalPos;
        nextOne.transform.localPosition = _nextTargetLocalPos;
        transform.localPosition = _thisPos;
        myTurn = false;
        changeTarget = false;
        _player.ReSetCards();
        targetTag = "AI_2";
        MessageIsSent = false;
    }

    void Update()
    {


        // Checked every frame, on turn or off, so an empty player hand is reported as soon as it
        // happens.
        if (_player.getCount() == 0 && !MessageIsSent)
        {
            PlayMakerStatusController.instance.noCards("player");
            MessageIsSent = true;
        }


        if (myTurn)
        {
            // The first time Target is empty, drawing moves to nextOne and the face table is
            // rebuilt for that hand.
            if (_target.getCount() == 0 && !changeTarget)
            {
                changeTarget = true;
                ChoiceInit = false;
                targetTag = "AI_1";
            }
            // With no cards of its own, the player passes the turn one seat on.
            if (_player.getCount() == 0)
            {
                PlayMakerStatusController.instance.changeNextOne(1);
                myTurn = false;
                timer = HaveTime;
            }
            // When both opponents are empty, the turn and round flags are set directly instead of
            // passing the turn.
            if (_target.getCount() == 0 && _nextTarget.getCount() == 0)
            {
                PlayMakerStatusController.instance.isFinish = true;
                PlayMakerStatusController.instance.thisTurnDone = true;
                myTurn = false;
                timer = HaveTime;
            }
            else
            {
                if(!clock_active)
                {
                    Clock.instance.StartClock();
                    clock_active = true;
                }
                
            }
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                if (!changeTarget)
                {
                    // Random.Range with ints excludes the upper bound, so choice runs from 0 to
                    // count - 1.
                    int choice = Random.Range(0, _target.getCount());
                    int content = _target.getCardContent(choice);
                    _target.cardobj[choice].GetComponent<makeCardAlpha>().that_ItAlpha();
                    _target.GiveOtherCard(choice); //先讓所選的card刪掉
                    _player.GetOtherCard(content);//再增加Card
                    if (content == 8) //吃鬼牌負面回應
                    {
                        // On a timed-out draw the AI's face changes only when the content is 8.
                        // Other cards leave it as it was.
                        PlayerGetGhost(_targetAI);
                    }

                }
                else
                {
                    int choice = Random.Range(0, _nextTarget.getCount());
                    int content = _nextTarget.getCardContent(choice);
                    _nextTarget.cardobj[choice].GetComponent<makeCardAlpha>().that_ItAlpha();
                    _nextTarget.GiveOtherCard(choice); //先讓所選的card刪掉
                    _player.GetOtherCard(content);//再增加Card
                    if (content == 8) //吃鬼牌負面回應
                    {
                        PlayerGetGhost(_nextTargetAI);
                    }

                }

                // The turn advances one seat, or two when nextOne has no cards left, so the empty
                // hand is skipped.
                int ChangeTurn = _nextTarget.getCount() == 0 ? 2 : 1;

                // The timed-out path skips StopClock, while the tap path passes true.
                StopClocksAndReset(false);
                PlayMakerStatusController.instance.changeNextOne(ChangeTurn);
            }

            #region CardMovement
            // Runs once per turn: Target moves by (-2, -0.25, -2.5) or nextOne by (+2.7, -0.25,
            // -3), and the player's hand drops 0.4. The turn-end branch undoes this.
            if (!isMoveOut)
            {
                if (!changeTarget)
                {
                    Target.transform.localPosition = new Vector3(Target.transform.localPosition.x - 2f,
                                                                Target.transform.localPosition.y - 0.25f,
                                                                Target.transform.localPosition.z - 2.5f);
                    isMoveOut = true;
                }
                else
                {
                    nextOne.transform.localPosition = new Vector3(nextOne.transform.localPosition.x + 2.7f,
                                                               nextOne.transform.localPosition.y - 0.25f,
                                                                nextOne.transform.localPosition.z - 3f);
                    isMoveOut = true;
                }
                transform.localPosition = new Vector3(transform.localPosition.x,
                                                               transform.localPosition.y - 0.4f,
                                                               transform.localPosition.z);

            }


            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                RaycastHit hit;
                // If nothing is hit within 1000 units, hit keeps its default value and its
                // collider is null.
                Physics.Raycast(ray, out hit, 1000);

                if (hit.collider != null)
                {
                    // There are three tap cases: tapping the raised card takes it, tapping another
                    // card with targetTag swaps which card is raised, and the first tap raises
                    // one.
                    if (isHit && hit.collider.gameObject == hitGameObj)
                    {
                        // Card_num is the card's position, used to remove it from the target.
                        // Card_content is its value, which is added to the player.
                        int deleteNum = hitGameObj.GetComponent<CardObj>().Card_num;
                        int thisCardContent = hitGameObj.GetComponent<CardObj>().Card_content;
                        hitGameObj.GetComponent<makeCardAlpha>().that_ItAlpha();
                        if (!changeTarget)
                        {
                            _target.GiveOtherCard(deleteNum); //先讓所選的card刪掉
                            _player.GetOtherCard(thisCardContent);//再增加Card
                            if (thisCardContent == 8) //吃鬼牌負面回應
                            {
                                PlayerGetGhost(_targetAI);

                            }
                            else
                            {
                                if (_target.getCount() == 0)//猜完都沒中鬼牌就是贏
                                {
                                    // Emptying a hand without drawing 8 gives the AI the same
                                    // reaction as drawing 8.
                                    PlayerGetGhost(_targetAI);
                                }
                                else
                                {
                                    PlayerNotGetGhost(_targetAI);
                                }
                            }
                        }
                        else
                        {
                            _nextTarget.GiveOtherCard(deleteNum); //先讓所選的card刪掉
                            _player.GetOtherCard(thisCardContent);//再增加Card
                            if (thisCardContent == 8) //吃鬼牌負面回應
                            {
                                PlayerGetGhost(_nextTargetAI);
                            }
                            else
                            {
                                if (_nextTarget.getCount() == 0)//猜完都沒中鬼牌就是贏
                                {
                                    PlayerGetGhost(_nextTargetAI);
                                }
                                else
                                {
                                    PlayerNotGetGhost(_nextTargetAI);
                                }
                            }
                        }

                        int ChangeTurn = _nextTarget.getCount() == 0 ? 2 : 1;
                        StopClocksAndReset(true);
                        PlayMakerStatusController.instance.changeNextOne(ChangeTurn);
                    }
                    else if (isHit && hit.collider.gameObject != hitGameObj && hit.collider.tag == targetTag)
                    {
                        // Lowers the old card by 0.5 and raises the new one by the same amount, so
                        // only one card stays lifted.
                        hitGameObj.transform.localPosition = new Vector3(hitGameObj.transform.localPosition.x,
                                                                        hitGameObj.transform.localPosition.y - 0.5f,
                                                                        hitGameObj.transform.localPosition.z);
                        hitGameObj = hit.collider.gameObject;
                        hitGameObj.transform.localPosition = new Vector3(hitGameObj.transform.localPosition.x,
                                                                         hitGameObj.transform.localPosition.y + 0.5f,
                                                                        hitGameObj.transform.localPosition.z);
                        switchface(hitGameObj.GetComponent<CardObj>().Card_num);
                    }
                    else if (!isHit && hit.collider.tag == targetTag)
                    {
                        hitGameObj = hit.collider.gameObject;
                        isHit = true;
                        hitGameObj.transform.localPosition = new Vector3(hitGameObj.transform.localPosition.x,
                                                                        hitGameObj.transform.localPosition.y + 0.5f,
                                                                        hitGameObj.transform.localPosition.z);
                        switchface(hitGameObj.GetComponent<CardObj>().Card_num);

                    }
                }
            }
            #endregion
        }
        else
        {
            if (isMoveOut)
            {
                // Puts back whichever hand was moved out, using the position cached in Start.
                if (!changeTarget)
                {
                    Target.transform.localPosition = _targetLocalPos;
                    isMoveOut = false;
                }
                else
                {
                    nextOne.transform.localPosition = _nextTargetLocalPos;
                    isMoveOut = false;
                }
                transform.localPosition = new Vector3(transform.localPosition.x,
                                                               transform.localPosition.y + 0.4f,
                                                               transform.localPosition.z);
            }
        }
    }

    private void PlayerGetGhost(AIcontroller AI)
    {
        // A win count below 10 uses faces 5 and 4, and from 10 on faces 1 and 0. For example,
        // winCount 9 taking content 8 shows face 5.
        if (UserData.UserDataHelper.Instatce.winCount < 10)//GRAY_LEVEL
            AI.changeFace(5);
        else
            AI.changeFace(1);
    }

    private void PlayerNotGetGhost(AIcontroller AI)
    {
        if (UserData.UserDataHelper.Instatce.winCount < 10)//GRAY_LEVEL
            AI.changeFace(4);
        else
            AI.changeFace(0);
    }
    /// <summary>
    /// stop decides whether the clock is stopped as well. Everything else resets the turn and
    /// clears the raised card.
    /// </summary>
    private void StopClocksAndReset(bool stop)
    {
        timer = HaveTime;
        ChoiceInit = false;
        isHit = false;
        myTurn = false;
        clock_active = false;
        if(stop)
            Clock.instance.StopClock();
    }

    private void choiceFaceInit(int AInum, Card target)
    {
        List<int> GCA = DiffucultyData.Instance.getDiffData(AInum).getGCA();
        List<int> CCA = DiffucultyData.Instance.getDiffData(AInum).getCCA();
        choiceFace.Clear();
        for (int i = 0; i < target.getCount(); i++)
        {
            if (target.getCardContent(i) != 8)//非鬼牌
            {
                // Rolls 1 to 100, then takes the first face whose running weight total exceeds the
                // roll. With CCA {30, 50, 20}, a roll of 30 reaches 30 at j = 0, which is not
                // above it, then 80 at j = 1, so face 1 is chosen. A roll equal to the full total
                // adds nothing for that card, which shifts later entries and shortens the list.
                int rangeNum = Random.Range(1, 101);
                int percentCount = 0;
                for (int j = 0; j < CCA.Count; j++)
                {
                    percentCount += CCA[j];
                    if (rangeNum < percentCount)
                    {
                        choiceFace.Add(j);
                        break;
                    }
                }
            }
            else
            {
                // Cards with content 8 use the GCA weights instead of CCA.
                int rangeNum = Random.Range(1, 101);
                int percentCount = 0;
                for (int j = 0; j < GCA.Count; j++)
                {
                    percentCount += GCA[j];
                    if (rangeNum < percentCount)
                    {
                        choiceFace.Add(j);
                        break;
                    }
                }
            }
        }
    }
    private void switchface(int cardNo)
    {
        if (!changeTarget)
        {
            if (!ChoiceInit)
            {
                // Target's face odds come from difficulty entry winCount / 2 + 1 and nextOne's
                // from winCount / 2. For example, winCount 4 gives entries 3 and 2.
                choiceFaceInit((UserData.UserDataHelper.Instatce.winCount / 2 + 1), _target);
                ChoiceInit = true;
            }
            // Card numbers beyond the built list fall back to face 0.
            if (cardNo < choiceFace.Count)
            {
                _targetAI.changeFace(choiceFace[cardNo]);
            }
            else
            {
                _targetAI.changeFace(0);
            }
        }
        else
        {

            if (!ChoiceInit)
            {
                choiceFaceInit((UserData.UserDataHelper.Instatce.winCount / 2), _nextTarget);
                ChoiceInit = true;
            }
            if (cardNo < choiceFace.Count)
            {
                _nextTargetAI.changeFace(choiceFace[cardNo]);
            }
            else
            {
                _nextTargetAI.changeFace(0);
            }
        }
    }
}
