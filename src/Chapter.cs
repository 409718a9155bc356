/*
 * Shows the next level number when the Chapter scene wakes, worked out from the saved win count as
 * (winCount + 1) / 2, so winCount 3 gives 2. Levels below 10 use the Nums[0] display and s_B. From
 * 10 up, Nums[1] and B show only the last digit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Chapter : MonoBehaviour
{
    public Sprite[] allNum;
    public Image s_B;
    public Image B;
    public GameObject[] Nums = new GameObject[2];//S B
    public GameObject Loding;
    private int nowLevel;
    private void Awake()
    {
        nowLevel = (UserData.UserDataHelper.Instatce.winCount +1) / 2;
        if (nowLevel < 10)
        {
            Nums[0].SetActive(true);
            s_B.sprite = allNum[nowLevel];
        }
        else
        {
            Nums[1].SetActive(true);
            B.sprite = allNum[nowLevel % 10];
        }
    }

    private void loadMainGame()
    {
        StartCoroutine( LoadLevel());
        if (Loding != null)
            Loding.SetActive(true);


    }
    IEnumerator LoadLevel()
    {
        AsyncOperation async = Application.LoadLevelAsync("MainGame");
        yield return async;
    }

}
