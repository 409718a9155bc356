/*
 * Holds one participant's hand as a list of card numbers and keeps a fixed pool of card
 * GameObjects in step with it. Each held card gets one active object with sprite allCard[number -
 * 1], placed by the transform set for the current hand size. checkCard removes matching pairs.
 * Update repeats show, refresh and pair check every frame while the last check removed a pair.
 * GetOtherCard and GiveOtherCard change the list and lay it out at once, then start a delayed
 * recheck at 0.6 s and a sprite refresh 0.5 s later. getCardPos turns a slot into a point for the
 * AI hand to reach.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;

public class Card : MonoBehaviour {

    /// <summary>
    /// Starts true, so the first frames drop any pairs dealt in before play.
    /// </summary>
    private bool isGetCard = true;

    public List<GameObject> cardobj;
    public Sprite[] allCard;
    //玩家自己的牌
    [SerializeField]
    List<int> myCard = new List<int>(6);

    //卡牌位置陣列
    public Transform[] C6_transform;
    public Transform[] C5_transform;
    public Transform[] C4_transform;
    public Transform[] C3_transform;
    public Transform[] C2_transform;
    public Transform C1_transform;

    private bool resetShow = false;
    private bool updateCardDelay = false;

    /// <summary>
    /// Delay before the recheck after a card changes hands; restored to 0.6 after each run.
    /// </summary>
    private float timer = 0.6f;
    /// <summary>
    /// Delay between that recheck and the sprite refresh; restored to 0.5 after each run.
    /// </summary>
    private float updateDelay = 0.5f;

	void isStart () {
        //初始化資料
        //洗牌做卡片的隨機
        shuffle();
        //顯示並起始化卡牌背後的順序
        nowCardShow();

        updateCard();

        checkCard();

        reSetPos();
	}

    void Update()
    {
        //等到洗牌之後才可以的區塊
        if (isGetCard)
        {
            nowCardShow();

            updateCard();

            checkCard();
        }

        if (resetShow)
        {
            timer -= Time.deltaTime;

            if (timer < 0)
            {
                checkCard();

                nowCardShow();

                // The sprite refresh runs as a second, later stage through the updateCardDelay
                // block below.
                updateCardDelay = true;
                //initial
                timer = 0.6f;
                
                resetShow = false;

            }
        }

        if (updateCardDelay)
        {
            updateDelay -= Time.deltaTime;

            if (updateDelay < 0)
            {
                updateCard();

                updateDelay = 0.5f;

                updateCardDelay = false;
            }
        }
    }

    public void setCard(int cardNum)
    {
        // Only appends; nothing is shown or laid out until the next show, refresh and reSetPos.
        myCard.Add(cardNum);
    }

    //將現在拿到的牌顯示出來
    void nowCardShow()
    {
        // Objects beyond the hand size are hidden, so the first myCard.Count objects always stand
        // for the held cards.
        for (int i = 0; i < cardobj.Count; i++)
        {
            if (i >= myCard.Count)
            {
                cardobj[i].SetActive(false);
            }
            else
            {
                cardobj[i].SetActive(true);
            }
        }
    }

    //更新卡片卡面
    void updateCard()
    {
        for (int i = 0; i < myCard.Count; i++)
        {
            // Card numbers start at 1, so card 1 uses allCard[0]; setInfo records the slot index
            // and the number on the object.
            cardobj[i].gameObject.GetComponent<SpriteRenderer>().sprite = allCard[myCard[i] - 1];
            cardobj[i].gameObject.GetComponent<CardObj>().setInfo(i,myCard[i]);
        }
    }


    //檢視卡片
    void checkCard()
    {
        // For a match, the first two entries with that value are removed; for example, [3,5,3,2]
        // becomes [5,2]. Once setPos is true, each later inner loop stops after its first
        // comparison.
        bool setPos = false;
        for (int i = 0; i < myCard.Count-1; i++)
        {
            for (int j = i+1; j < myCard.Count; j++)
            {
                if (myCard[j] == myCard[i])
                {
                    int s = myCard[j];
                    myCard.Remove(s);
                    myCard.Remove(s);
                    setPos = true;
                }

                if (setPos)
                {
                    reSetPos();
                    break;
                }
            }
        }

        // isGetCard follows whether this pass removed a pair, so Update keeps checking until a
        // pass finds none.
        if (setPos)
        {
            isGetCard = true;
        }
        else
        {
            isGetCard = false;
        }
    }

    //重設位置
    void reSetPos() {

        // Hand sizes of 0 or above 6 match no case and leave every object where it was.
        switch (myCard.Count)
        { 
            case 1:
                cardobj[0].transform.position = C1_transform.transform.position;
                cardobj[0].transform.rotation = C1_transform.transform.rotation;
                break;
            case 2:
                for (int i = 0; i < myCard.Count; i++) {
                    cardobj[i].transform.position = C2_transform[i].transform.position;
                    cardobj[i].transform.rotation = C2_transform[i].transform.rotation;
                }
                break;
            case 3:
                for (int i = 0; i < myCard.Count; i++) {
                    cardobj[i].transform.position = C3_transform[i].transform.position;
                    cardobj[i].transform.rotation = C3_transform[i].transform.rotation;
                }
                break;
            case 4:
                for (int i = 0; i < myCard.Count; i++)
                {
                    cardobj[i].transform.position = C4_transform[i].transform.position;
                    cardobj[i].transform.rotation = C4_transform[i].transform.rotation;
                }
                break;
            case 5:
                for (int i = 0; i < myCard.Count; i++)
                {
                    cardobj[i].transform.position = C5_transform[i].transform.position;
                    cardobj[i].transform.rotation = C5_transform[i].transform.rotation;
                }
                break;
            case 6:
                for (int i = 0; i < myCard.Count; i++)
                {
                    cardobj[i].transform.position = C6_transform[i].transform.position;
                    cardobj[i].transform.rotation = C6_transform[i].transform.rotation;
                }
                break;
        }
    }

    //回傳牌卡現在的位置
    public Vector3 getCardPos(int choice) {

        // The slot transform for the current hand size gives x, which is scaled by a per-slot
        // factor and shifted by -2; y is fixed at 2. With 2 cards, choice 0 and slot x 1.0: 1.0 *
        // 5.7 - 2 = 3.7, giving (3.7, 2, 0). With 1 or 0 cards the factor stays 0, so x is -2.
        Vector3 _pos = Vector3.zero;

        float _X = 0f;

        //*比例
        switch (myCard.Count)
        {
            case 1:
                _pos = C1_transform.transform.position;
                break;
            case 2:
                _pos = C2_transform[choice].transform.position;
                _X = choice == 0 ? 5.7f : 7.3f;

                break;
            case 3:
                _pos = C3_transform[choice].transform.position;
                _X = choice == 0 ? 5.45f : choice == 1 ? 2.4f : 6.2f;
                break;
            case 4:
                _pos = C4_transform[choice].transform.position;
                _X = choice == 0 ? 4.78f : choice==1 ? 5.0f : choice==2 ? 3.0f : 6.72f;
                break;
            case 5:
                _pos = C5_transform[choice].transform.position;
                _X = choice == 0 ? 4.7f : choice==1 ? 5.0f : choice==2 ? 4.85f : 4.5f;
                break;
            case 6:
                _pos = C6_transform[choice].transform.position;
                _X = choice == 0 ? 4.67f : choice==1 ? 5.1f : choice==2 ? 5.36f : choice==3 ? 2.27f : choice==4 ? 4.48f : 4.7f;
                break;
        }

        return new Vector3(_pos.x * _X-2, 2, 0);
    }

    //拿到別人的牌
    public void GetOtherCard(int content)
    {
        myCard.Add(content);

        // The new last entry's object is activated at once, before the delayed show pass runs.
        cardobj[myCard.Count - 1].SetActive(true);

        updateCard();
        reSetPos();

        resetShow = true;
    }

    //給出去一個牌
    public void GiveOtherCard(int num)
    {

        int content = myCard[num];
        // Removes the first entry equal to that number, read at index num.
        myCard.Remove(content);

        updateCard();

        reSetPos();


        resetShow = true;
    }

    //牌的數量
    public int getCount()
    {
        return myCard.Count;
    }

    //重新拿牌
    public void ReSetCards()
    {
        // Only the list is replaced; the card objects keep their state until the next show and
        // refresh.
        myCard = new List<int>(6);
    }

    //回傳牌的號碼
    public int getCardContent(int no)
    {
        return myCard[no];
    }

    /// <summary>
    /// 卡片隨機種類
    /// </summary>
    public void shuffle()
    {
        // With two cards, a coin-flip swap runs first. The loop below then also runs for any hand
        // of two or more, swapping each position with a random position anywhere in the list.
        if (myCard.Count < 2)
        {
            return;
        }
        else if (myCard.Count == 2)
        {
            bool change = Random.Range(0,2) == 0 ? false: true;

            if(change)
            {
                int tmp = myCard[0];
                myCard[0] = myCard[1];
                myCard[1] = tmp;
            }

        }

        for (int i = 0; i < myCard.Count; i++)
        {
            int r = Random.Range(0, myCard.Count);

            int tmp = myCard[i];
            myCard[i] = myCard[r];
            myCard[r] = tmp;
        }
    }
}
