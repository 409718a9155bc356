/*
 * Runs the choice of who plays first. reChoice shows the Back panel and clears isStart and
 * isCallRand. Update then resets and starts RandomWhoToStart once on every head in allHead, and
 * after a two-second delay a left click stops them all and sets isStart again. choiceWho turns the
 * clicked head's name into a start index for PlayMakerStatusController. now_Start copies each AI's
 * first face sprite into the AI head images.
 */
using UnityEngine;

public class Choice : MonoBehaviour {

    private int nowSwitch = 0;

    public GameObject Back;

    //玩家的頭像
    public UnityEngine.UI.Image _head;
    public UnityEngine.UI.Image[] AI_head;
    public Transform ai_1_pos;
    public Transform ai_2_pos;

    private bool isStart = true;
    private float startDelay = 2;

    private bool isCallRand = false;

    public GameObject[] allHead;

    // AI後面圖片的名稱對應陣列
    private static System.Collections.Generic.Dictionary<string,int> bq;

    //第一次玩家充電的Call
	void now_Start () {

        // Reads the AIchangeFace under the first child of each AI position object.
        AI_head[0].sprite = ai_1_pos.transform.GetChild(0).gameObject.GetComponentInChildren<AIchangeFace>().otherFace[0];
        AI_head[1].sprite = ai_2_pos.transform.GetChild(0).gameObject.GetComponentInChildren<AIchangeFace>().otherFace[0];
	}
	
	// Update is called once per frame
	void Update () {
        
        //如果遊戲開始的時候就會造成所有頭都會動的狀態
        if (isStart == false)
        {
            if (isCallRand == false) {
                foreach(GameObject head in allHead)
                {
                    head.GetComponent<RandomWhoToStart>().resetSetting();
                    head.GetComponent<RandomWhoToStart>().StartRandom();
                    
                }

                // Guards the start so the heads are reset and started only once per reChoice.
                isCallRand = true;
            }
            else {
                startDelay -= Time.deltaTime;

                //繼續為先攻對象操作
                //Input.GetMouseButtonDown(0)當玩家按下左鍵的時候會發生
                //true:按下按鈕
                //false:沒有按下按鈕
                if (Input.GetMouseButtonDown(0) && startDelay < 0)
                {
                    foreach (GameObject head in allHead)
                    {
                        head.GetComponent<RandomWhoToStart>().StopRandom();
                    }
                    //選定好人選
                    isStart = true;
                    startDelay = 2;
                }
            }
        }
	}

    void closeUI() {
        Back.gameObject.SetActive(false);
    }

    void reChoice() {

        isStart = false;
        isCallRand = false;

        Back.gameObject.SetActive(true);
    }
    /// <summary>
    /// 三方人馬開始選擇哪方先攻 0為ai1先行 1為自己先行 2為ai2先行
    /// </summary>
    /// <param name="name">腳色名稱</param>
    public void choiceWho(string name)
    {
        // Head1 gives 1, Head2 gives 0 and Head3 gives 2. An unknown name leaves the previous
        // nowSwitch, which is still passed on and still marks the game started.
        switch (name)
        {

            case "Head1":
                nowSwitch = 1;
                break;
            case "Head2":
                nowSwitch = 0;
                break;
            case "Head3":
                nowSwitch = 2;
                break;
            default:
                break;

        }
        PlayMakerStatusController.instance.choiceStart(nowSwitch);
        PlayMakerStatusController.instance.isStart = true;
    }
}
