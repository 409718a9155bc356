/*
 * Keeps the shared turn and round state of a three-seat card game (player, AI_1 and AI_2) as
 * public flags that other scripts read and set through the static instance. Each seat starts with
 * three lives and hides one life-point object per loss, and isFinal is set once the player or both
 * AIs reach zero. haveCardList tracks who still holds cards. When a turn closes with no loss
 * already recorded, the first name left loses a life. The class also spawns two AI prefabs chosen
 * by the saved win count, runs the skill buttons and loads scenes by name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayMakerStatusController : MonoBehaviour {

    /// <summary>
    /// Set by the first Awake. A later copy destroys its own GameObject, so this keeps pointing at
    /// the first one.
    /// </summary>
    public static PlayMakerStatusController instance;

    private GM _gm;

    #region booleans
    [Header("GameStatus")]
    public bool isPlayer;
    public bool isAI_1;
    public bool isFinish;//一回合完成
    public bool thisTurnDone;//這一人完成
    public bool isFinal;
    public bool isStart;
    public bool usedskill;
    public bool toPlayer;
    public bool conversationDone;
    public bool WinTheGame;
    public bool roundWin;
    public bool gameComplete;
    public GameObject nextUI;
    #endregion

    /// <summary>
    /// Seat index: 0 is the player, 1 is AI_1 and 2 is AI_2, matching switchTurn.
    /// </summary>
    private int now_main_player;

    #region WinPoint

    /// <summary>
    /// After each loss the new life count indexes the life-point arrays. For example, 3 dropping to
    /// 2 hides entry 2, so each array needs three entries.
    /// </summary>
    private int playerLifes = 3;
    private int AI_1_Lifes = 3;
    private int AI_2_Lifes = 3;
    [Header("-----------------------")]
    [Header("WinPoint")]
    public GameObject[] playerLifePoint;
    public GameObject[] AI_1_LifePoint;
    public GameObject[] AI_2_LifePoint;

    #endregion

    [Header("-----------------------")]
    #region CreateAI

    [Header("All_AI_And_CreatePos")]
    public GameObject[] allAI;
    public Transform AI_1_Pos;
    public Transform AI_2_Pos;

    #endregion

    #region Skills

    [Header("Skills")]
    [Header("-----------------------")]
    public Sprite[] _skillEffect;
    public Image _skillShow;
    public GameObject[] _skillBtns;
    public GameObject _skillTable;
    public int skill_used_count;//此回合已使用技能數
    public Material[] AIs_Mask;
    public Text[] skill_name;

    /// <summary>
    /// reset_SkillBtns restores button colours from this array by position, so it covers at most
    /// three buttons.
    /// </summary>
    private Color[] skillColors = new Color[] { Color.red, Color.green, Color.blue };
    #endregion

    private List<string> haveCardList = new List<string>();
    /// <summary>
    /// True once AI_Lose or Player_Lose has already taken a life this turn, which makes
    /// thisTurnIsDone skip its own deduction. choiceStart clears it.
    /// </summary>
    private bool Track;

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
    }

    private void setAI_style()
    {
        // Each pair of wins selects the next pair of prefabs: winCount 4 or 5 gives aiPair 2, so
        // prefabs 4 and 5. Integer division truncates toward zero, so aiPair is -1 only for
        // winCount -2 or -3, which falls back to prefabs 0 and 2.
        int aiPair = UserData.UserDataHelper.Instatce.winCount / 2;
        // _gm is assigned only here, and both LoseAndSubLife and check_AI_alive use it.
        _gm = GameObject.FindGameObjectWithTag("GM").GetComponent<GM>();
        int ind_1 = aiPair * 2;
        int ind_2 = ind_1 + 1;
        if (aiPair == -1)
        {
            ind_1 = 0;
            ind_2 = 2;
        }

        AIs_Mask[1].color = AIs_Mask[0].color =  Color.white;

        GameObject ai_1 = Instantiate(allAI[ind_1], AI_1_Pos.position, Quaternion.identity) as GameObject;
        ai_1.transform.SetParent(AI_1_Pos);
        ai_1.GetComponent<SpriteRenderer>().material = AIs_Mask[0];
        if (ai_1.transform.childCount != 0)
        {
            // Only the first child gets the parent's material, so parent and child share one tint.
            ai_1.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().material = ai_1.GetComponent<SpriteRenderer>().material;
        }

        GameObject ai_2 = Instantiate(allAI[ind_2], AI_2_Pos.position, Quaternion.identity) as GameObject;
        ai_2.transform.SetParent(AI_2_Pos);
        ai_2.GetComponent<SpriteRenderer>().material = AIs_Mask[1];
        if (ai_2.transform.childCount != 0)
        {
            ai_2.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().material = ai_2.GetComponent<SpriteRenderer>().material;
        }
        // Negating x mirrors the second AI. Its y and z scale are forced to 1.5 whatever the
        // prefab had.
        ai_2.transform.localScale = new Vector3(-ai_2.transform.localScale.x, 1.5f, 1.5f);


        for (int i = 0; i < 4; i++)
        {
            // Labels come from localization ids 375 to 378, with literal backslash-n sequences
            // turned into real newlines. skill_name needs four entries.
            skill_name[i].text = Utility.Localization.Instance.GetLocalizationDataByID(375 + i).Replace("\\n", System.Environment.NewLine);
        }

    }

    private void resetList()
    {
        haveCardList.Clear();//變回完整名單
        haveCardList.Add("player");
        // The player is always listed first and an AI only while it has lives, so index 0 is the
        // player until noCards removes it.
        if (AI_1_Lifes != 0)
            haveCardList.Add("AI_1");
        if (AI_2_Lifes != 0)
            haveCardList.Add("AI_2");
    }
    public void changeNextOne(int Interval)
    {
        if (Interval > 3 || Interval < 0)
            return;

        // The seat wraps once: seat 2 plus 2 gives 4, which becomes 1.
        now_main_player += Interval;
        if (now_main_player >= 3)
            now_main_player -= 3;

        switchTurn(now_main_player);
        isFinish = true;
    }
    public void noCards(string name)
    {
        haveCardList.Remove(name);//沒牌的人從名單裡拿掉
    }
    private void thisTurnIsDone()
    {
        if (Track == false)
        {
            // The first name still listed takes the loss, so the list must not be empty here.
            LoseAndSubLife(haveCardList[0]);
        }
        CheckFinish();
    }


    private void LoseAndSubLife(string name)
    {
        switch (name)
        {
            case "player":
                playerLifes--;
                playerLifePoint[playerLifes].SetActive(false);
                break;
            case "AI_1":
                // The count is clamped at zero, so a further loss hides entry 0 again and repeats
                // the GM call.
                AI_1_Lifes = AI_1_Lifes - 1 < 0 ? 0 : AI_1_Lifes - 1;
                AI_1_LifePoint[AI_1_Lifes].SetActive(false);
                if (AI_1_Lifes == 0)//觸發在場景上的物件
                {
                    _gm.anotherAI_alive(1);
                }
                break;
            case "AI_2":
                AI_2_Lifes = AI_2_Lifes - 1 < 0 ? 0 : AI_2_Lifes - 1;
                AI_2_LifePoint[AI_2_Lifes].SetActive(false);
                if (AI_2_Lifes == 0)//觸發在場景上的物件
                {
                    _gm.anotherAI_alive(0);
                }
                break;
            default:
                Debug.Log("InputError");
                break;
        }
    }

    private void roundWinLose()
    {
        if (haveCardList[0] == "player")//這回合輸了
            roundWin = false;
        else//贏了
            roundWin = true;
    }
    
    private void CheckFinish()
    {
        // For example, the player at 1 life with both AIs at 0 ends the game, and the player at 0
        // ends it whatever the AIs hold.
        if (playerLifes == 0 || (AI_1_Lifes == 0 && AI_2_Lifes == 0))
            isFinal = true;
    }
    private void WinOrLose()
    {
        if (AI_1_Lifes <= 0 && AI_2_Lifes <= 0)
        {
            WinTheGame = true;
            UserData.UserDataHelper.Instatce.playerWin(1);
        }
    }

    private void all_Level_Finish()
    {
        // A win count above 4 counts as clearing every level and stores 1 under BeatTheGame.
        if (UserData.UserDataHelper.Instatce.winCount > 4)
        {
            gameComplete = true;
            UserData.UserDataHelper.Instatce.SetIntUserDataByKey(UserData.UserDataHelper.BeatTheGame, 1);
        }
        else
        {
            gameComplete = false;
        }
    }
    private void notFinish()
    {
        isFinish = false;
    }

    /// <summary>
    /// Starts a new turn from the chosen seat, rebuilding the card-holder list from current lives
    /// and re-enabling every skill button.
    /// </summary>
    public void choiceStart(int choice)
    {
        switchTurn(choice);
        isFinish = false;
        thisTurnDone = false;
        resetList();
        reset_SkillBtns();
        Track = false;

    }

    public void switchTurn(int value)
    {
        // Seat 0 leaves isAI_1 as it was, so isPlayer alone marks the player's turn. Any other
        // value changes no flag but is still stored.
        switch (value)
        {
            case 0:
                isPlayer = true;
                break;
            case 1:
                isPlayer = false;
                isAI_1 = true;
                break;
            case 2:
                isPlayer = false;
                isAI_1 = false;
                break;
            default:
                break;
        }
        now_main_player = value;
    }

    public void Skill_Btns(int num)
    {
        // num indexes both the effect sprites and the buttons. The used button stays grey and
        // disabled until reset_SkillBtns runs.
        _skillShow.sprite = _skillEffect[num];
        _skillShow.gameObject.SetActive(true);
        _skillBtns[num].GetComponent<Button>().enabled = false;
        _skillBtns[num].GetComponent<Image>().color = Color.gray;
        _skillTable.SetActive(false);
        AI_Hand_toPlayer.instance.resetTimer();
        
        AI_Hand_toPlayer.instance.skillBtnAffect(num);
        skill_used_count++;

        EffectAudio.instance.play_effect_OneShot(1);
    }

    public void cancelBtn()
    {

        _skillTable.SetActive(false);
        AI_Hand_toPlayer.instance.resetTimer();

        // Closing the table without picking a skill still sets the AI hand's skillUsed flag and
        // stops the clock.
        AI_Hand_toPlayer.instance.skillUsed = true;
        Clock.instance.StopClock();
    }

    private void close_skill_Effect()
    {
        _skillShow.gameObject.SetActive(false);
    }

    private void reset_SkillBtns()
    {
        for (int i = 0; i < _skillBtns.Length; i++)
        {
            _skillBtns[i].GetComponent<Image>().color = skillColors[i];
            _skillBtns[i].GetComponent<Button>().enabled = true;
        }
        skill_used_count = 0;
    }

    public void AI_Lose(int no)
    {
        isFinish = true;
        // no must be 1 or 2 to match a case. Any other number only logs InputError.
        LoseAndSubLife("AI_" + no);
        thisTurnDone = true;
        Track = true;
    }

    public void Player_Lose()
    {
        isFinish = true;
        LoseAndSubLife("player");
        thisTurnDone = true;
        Track = true;
    }

    private void GameOver()
    {
        Application.LoadLevel("GameOver");
    }
    private void Ending()
    {
        Application.LoadLevel("Win");
    }

    public void NextLevel()
    {
        // Even win counts go straight to the next game. Odd ones show the Chapter screen first,
        // which displays (winCount + 1) / 2.
        if ((UserData.UserDataHelper.Instatce.winCount % 2) == 0)
            Application.LoadLevel("MainGame");
        else
            Application.LoadLevel("Chapter");
    }

    public void ToMenu()
    {
        UserData.UserDataHelper.Instatce.saveLevel(false);
        Application.LoadLevel("Menu");
    }

    public bool check_AI_alive(int index)
    {
        return _gm.isAI_alive(index);
    }

    public void ThanksBtn()
    {
        // Sets the saved level to 0, opens the feedback form in a browser, then returns to the
        // menu.
        UserData.UserDataHelper.Instatce.setLevel(0);
        Application.OpenURL("https://survey.example/forms/feedback/viewform");
        Application.LoadLevel("Menu");
    }

}
