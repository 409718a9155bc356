/*
 * Drives an AI's hand reaching for the player's cards, and the player's short chance to trick that
 * AI with a skill. setHandSprite picks start, end and middle points from the player's current card
 * count and raises startToMove. setTarget stores the AI, the chosen slot and the card holder, then
 * works out a point at that card and one unit below it. When startSkill opens the skill table,
 * Update counts down and, on expiry, closes it as an unused skill; skillBtnAffect instead rolls
 * against difficulty data. hand_move_done clears the shared public flags for the next move.
 */
using UnityEngine;
using Config;

public class AI_Hand_toPlayer : MonoBehaviour {

    public static AI_Hand_toPlayer instance;

    public GameObject Player;

    private Card _player;

    public Transform StartPos;
    public Transform EndPos;
    public Transform MidPos;

    public Vector3 TargetPos;
    public Vector3 TargetPosDown;

    public bool startToMove=false;
    public bool skillUsed=false;
    public bool skillSuccess = false;

    public bool isPick = false;

    public GameObject skillTable;
    /// <summary>
    /// Length of the player's skill window in seconds; resetTimer copies it into timer.
    /// </summary>
    private float HaveTime = 6;
    private float timer = 6;
    private bool player_Use_skill;

    private AIcontroller nowUseAI;

    private int _choice=0;
    private Card _choiceToPick;

    /// <summary>
    /// Points are stored in pairs: for each hand size, cardPos holds a start point and an end
    /// point, and _midPos holds one middle point.
    /// </summary>
    public Transform[] cardPos = new Transform[12];
    public Transform[] _midPos = new Transform[6];

    private SpriteRenderer _AI_Hand;

	// Use this for initialization

    void Awake() {

        // Only the first instance survives; any later copy destroys its own GameObject and returns
        // before overwriting instance.
        if (instance != null && instance != this)
        {
            // 如果不是唯一一個Instance就刪掉
            Destroy(this.gameObject);
            return;
        }
        instance = this;

        // 载入难度系数
        DiffucultyData.Instance.load();

    }

	void Update ()
    {

        // 當是玩家選時
        if (player_Use_skill)
        {
            // 計時器開始
            timer -= Time.deltaTime;

            // On expiry, skillUsed is set without touching skillSuccess, so the move goes on as if
            // no skill took effect.
            if (timer < 0)
            {
                //關閉技能表
                skillTable.SetActive(false);

                //技能不使用
                skillUsed = true;

                player_Use_skill = false;

                Clock.instance.StopClock();
            }
        }
	}

    private void getPlayerNowCards() {
        _player = Player.GetComponent<Card>();

        // Fewer cards map to higher indices; for example, 3 cards gives cardPos[6], cardPos[7] and
        // _midPos[3]. Counts outside 1 to 6 (such as 0) leave the previous points in place.
        switch (_player.getCount())
        { 
            case 1:
                //最右邊
                StartPos = cardPos[10];
                EndPos = cardPos[11];
                MidPos = _midPos[5];
                break;
            case 2:
                StartPos = cardPos[8];
                EndPos = cardPos[9];
                MidPos = _midPos[4];
                break;
            case 3:
                StartPos = cardPos[6];
                EndPos = cardPos[7];
                MidPos = _midPos[3];
                break;
            case 4:
                StartPos = cardPos[4];
                EndPos = cardPos[5];
                MidPos = _midPos[2];
                break;
            case 5:
                StartPos = cardPos[2];
                EndPos = cardPos[3];
                MidPos = _midPos[1];
                break;
            case 6:
                StartPos = cardPos[0];
                EndPos = cardPos[1];
                MidPos = _midPos[0];
                //最左邊
                break;
            default:
                break;
        }
    }

    //設定手的圖片給予
    public void setHandSprite(Sprite _hand,int orderLayer)
    {
        // The renderer is looked up on every call, so this works even if it runs before any other
        // setup.
        _AI_Hand = gameObject.GetComponent<SpriteRenderer>();

        _AI_Hand.sprite = _hand;
        _AI_Hand.sortingOrder = orderLayer;
        //設定手位子是要動的
        getPlayerNowCards();

        startToMove = true;
    }

    //現在要選的目標
    public void setTarget(AIcontroller AI,int choice, Card _pickTarget)
    {
        nowUseAI = AI;
        _choice = choice;
        _choiceToPick = _pickTarget;

        // The point comes from the card holder's getCardPos, so it reflects that holder's current
        // hand size.
        TargetPos = _pickTarget.getCardPos(choice);

        // One unit lower in y with z forced to 0, e.g. (3.7, 2, 5) gives (3.7, 1, 0).
        TargetPosDown = new Vector3(TargetPos.x, TargetPos.y - 1, 0);
    }

    //重新選擇卡片
    public void reChoice()
    {
        nowUseAI.PickCard(_choiceToPick, true);
        //是否嚇到
        nowUseAI.skill_success_Speak(0);
        nowUseAI.getGhostCardChangeFace();
    }

    //技能判斷
    public void skillBtnAffect(int skill_no)
    {

        int value = 0;
        //判定是不是second AI
        int Success_Pro = nowUseAI.gameObject.name == "AI_1" ? UserData.UserDataHelper.Instatce.winCount - 1 : UserData.UserDataHelper.Instatce.winCount;

        // Skill 0, 1 and 2 read Doubt, Nervous and Snirk. Any other number leaves value at 0, and
        // since the roll is at least 1, that skill always fails.
        switch (skill_no)
        {
            case 0:
                value = DiffucultyData.Instance.getDiffData(Success_Pro).Doubt;
                break;
            case 1:
                value = DiffucultyData.Instance.getDiffData(Success_Pro).Nervous;
                break;
            case 2:
                value = DiffucultyData.Instance.getDiffData(Success_Pro).Snirk;
                break;
            default:
                break;
        }
        // The integer Range excludes its upper bound, so the roll is 1 to 100; with value 30,
        // rolls 1 to 30 succeed, a 30 percent chance.
        int playerNum = Random.Range(1, 101);

        bool isSuccess = playerNum <= value ? true : false;

        if (isSuccess)
        {
            reChoice();
        }
        else
        {
            nowUseAI.skill_success_Speak(1);
            nowUseAI.notBeingTrick();
        }

        skillSuccess = isSuccess;
        skillUsed = true;

        Clock.instance.StopClock();
    }

    //重新計時
    public void resetTimer()
    {
        timer = HaveTime;
    }

    //真正抽牌的時候
    private void realPickCard()
    {
        //抽牌
        nowUseAI.RealPickCard(_choiceToPick, _choice);
    }

    //是否判定玩家是不是可以使用技能
    private void startSkill()
    {
        // _player is assigned in getPlayerNowCards, so setHandSprite must have run before this.
        // Without the table, skillUsed is set at once so the move is not held waiting for the
        // player.
        if (PlayMakerStatusController.instance.skill_used_count < 3 && _player.getCount() >= 2)
        {
            //時間開始
            Clock.instance.StartClock();

            //出現技能圖示
            skillTable.SetActive(true);
            //初始化時間
            resetTimer();

            player_Use_skill = true;
        }
        else
        {
            skillUsed = true;
        }
    }

    private void hand_move_done()
    {
        //使用一次技能
        PlayMakerStatusController.instance.usedskill = true;

        // All four flags are cleared so the next hand move starts from the idle state.
        player_Use_skill = false;
        skillUsed = false;
        startToMove = false;
        skillSuccess = false;
    }
}
