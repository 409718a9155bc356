/*
 * Builds and deals the card pack for the player and two AIs. Awake finds the player and the AI
 * objects by tag, builds a pack and saves the level. newCard fills pack according to the mode, and
 * ShareCard deals it. anotherAI_alive records that only one AI remains, and newCard, ShareCard and
 * isAI_alive change their behaviour after that. newRound resets all three players and then builds
 * and deals again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GM : MonoBehaviour {

    private List<int> pack = new List<int>();
    private List<int> allCardNum = new List<int> { 1, 2, 3, 4, 5, 6, 7 };

    //三組卡片索引，隨機分給玩家與兩個AI
    private List<int[]> package = new List<int[]>
    {
        new int[] { 0, 1, 2, 3, 4 },
        new int[] { 3, 4, 5, 6, 7 },
        new int[] { 0, 1, 2, 5, 6 }
    };

    private GameObject player;

    //AI物件
    private GameObject[] AI;
    private Card[] AIs = new Card[2];

    //判斷數值是不是有特意調整過。因為如果AI其中一個死掉，另一個獨挑大樑，人口真的爆炸
    public bool real_RandomMode = true;

    //活著的AI
    private int alive_AI = 0;
    //一個AI是不是死掉了
    private bool one_AI_isDie = false;

	// Use this for initialization
    void Awake () {
        //找到玩家物件
        player = GameObject.FindGameObjectWithTag("Player");
        //找到所有AI
        AI = GameObject.FindGameObjectsWithTag("AIs");
        //把AI資料存到陣列
        for (int i = 0; i < 2; i++) {
            // Needs at least two objects tagged "AIs"; their order is whatever the tag search
            // returns.
            AIs[i] = AI[i].GetComponent<Card>();
        }

        newCard();

        //玩扯紀錄
        UserData.UserDataHelper.Instatce.saveLevel(true);
	}

    //產生新的卡片
    void newCard()
    {
        pack.Clear();

        if (real_RandomMode)
        {
            if (one_AI_isDie == false)
            {
                // Two of each number 1 to 7 plus a single 8 makes 15 cards.
                for (int i = 0; i < 7; i++)
                {
                    pack.Add(allCardNum[i]);
                    pack.Add(allCardNum[i]);
                }

                pack.Add(8);

                shuffle(pack);
            }
            else {
                // With one AI left: two of each number 1 to 5 plus a single 8 makes 11 cards.
                for (int i = 0; i < 5; i++)
                {
                    pack.Add(allCardNum[i]);
                    pack.Add(allCardNum[i]);
                }

                pack.Add(8);

                shuffle(pack);
            }
        }
        else
        {
            // allCardNum itself is shuffled in place, so its order carries over between calls;
            // pack gets seven distinct numbers with 8 at index 7.
            shuffle(allCardNum);

            for (int i = 0; i < 7; i++)
            {
                pack.Add(allCardNum[i]);
            }

            pack.Add(8);
        }
    }

    void OnApplicationQuit()
    {
        UserData.UserDataHelper.Instatce.saveLevel(true);
    }


    //卡片洗牌機
    public void shuffle(List<int> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            int r = Random.Range(0, list.Count);

            int tmp = list[i];
            list[i] = list[r];
            list[r] = tmp;
        }
    }
    //卡牌發牌函數
    public void ShareCard()
    {

        Card _player = player.GetComponent<Card>();

        if (real_RandomMode)
        {
            if (one_AI_isDie == false)
            {
                for (int i = 0; i < pack.Count; i++)
                {
                    // Round-robin: 15 cards gives five each, with the player taking indices 0, 3,
                    // 6 and so on.
                    int r = i % 3;
                    switch (r)
                    {
                        case 0:
                            _player.setCard(pack[i]);
                            break;
                        case 1:
                            AIs[0].setCard(pack[i]);
                            break;
                        case 2:
                            AIs[1].setCard(pack[i]);
                            break;
                        default:
                            break;
                    }
                }
            }
            else {

                // With 11 cards, whoever takes even indices gets 6 and the other gets 5; aiFirst
                // gives the even indices to the surviving AI.
                int pro=Random.Range(0,2);

                bool aiFirst = pro == 0 ? true : false;

                for (int i = 0; i < pack.Count; i++)
                {
                    int r = i % 2;

                    if (aiFirst) {
                        r = r == 0 ? 1 : 0;
                    }

                    switch (r)
                    {
                        case 0:
                            _player.setCard(pack[i]);
                            break;
                        case 1:
                            AIs[alive_AI].setCard(pack[i]);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        else
        {

            //用來決定誰的牌卡位置
            int r2 = Random.Range(0, 3);
            //玩家不一定有一定的順序
            int r1 = r2 + 1 > 2 ? 0 : r2 + 1;
            int r3 = r1 + 1 > 2 ? 0 : r1 + 1;

            for (int a = 0; a < 3; a++)
            {
                for (int b = 0; b < 5; b++)
                {
                    switch (a)
                    {
                        case 0:
                            _player.setCard(pack[package[r2][b]]);
                            break;
                        case 1:
                            AIs[0].setCard(pack[package[r1][b]]);
                            break;
                        case 2:
                            AIs[1].setCard(pack[package[r3][b]]);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    //將哪一個AI存活稟告給GM，
    public void anotherAI_alive(int aliveAI) {

        alive_AI = aliveAI;
        one_AI_isDie = true;
    }

    //敵我陣亡，開始新的一局
    void newRound()
    {
        // Hands are reset before newCard and ShareCard, because setCard only appends.
        player.GetComponent<Player>().reSetSomeThing();
        AI[0].GetComponent<AIcontroller>().reSetSomeThing();
        AI[1].GetComponent<AIcontroller>().reSetSomeThing();

        newCard();

        ShareCard();
    }

    //判斷那個AI在不在活著
    public bool isAI_alive(int index) {

        // Until an AI is reported dead, every index counts as alive.
        if (one_AI_isDie)
        {
            if (index == alive_AI)
            {
                return true;
            }
            else {
                return false;
            }

        }
        else {
            return true;
        }
    }
}
