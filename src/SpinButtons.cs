/*
 * Rotates a ring of menu buttons in 39-degree steps and tracks which button index is in front,
 * loading that button's scene when it is tapped. UpArrow and DownArrow choose the next index and
 * start a rotation that Update plays at rotateSpeed. When the step ends, Update sets the angle to
 * the stored start angle plus or minus 39. SwitchOrder restacks sibling order around the target
 * button. Index 0 is reachable only when saved data shows the game was beaten.
 */
using UnityEngine;

using UserData;
using Utility;

public class SpinButtons : MonoBehaviour
{
    // Degrees per sec
    public float rotateSpeed = 30.0f;

    int nowSwitch = 2;
    int nextSwitch;

    float totalRotate = 0.0f;
    bool isMove;
    bool moveUp;

    public GameObject[] BtnObjs;
    public Transform RotateObj;
    /// <summary>
    /// Lowest reachable index, 1 by default and 0 once the game is beaten; m_MaxOrder + 1 is the
    /// number of buttons SwitchOrder restacks.
    /// </summary>
    int m_MinSwitch = 1;
    int m_MaxOrder = 4;

    float m_OriginRotation;

    bool m_IsBeatTheGame;
    public GameObject MessageBox;

    void Awake()
    {
        // Read in Awake so m_MinSwitch is set before any arrow input; if the game is not beaten,
        // the EndingBtn object is hidden instead.
        if (UserDataHelper.Instatce.GetIntUserDataByKey("BeatTheGame") >= 1)
        {
            m_IsBeatTheGame = true;
        }


        if (m_IsBeatTheGame)
        {
            m_MinSwitch = 0;
        }
        else
        {
            GameObject.Find("EndingBtn").SetActive(false);
        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isMove)
        {
            totalRotate += rotateSpeed * Time.deltaTime;

            // At 30 degrees per second a step takes about 1.3 seconds; the final angle is then set
            // exactly rather than relying on the summed frame rotations.
            if (totalRotate > 39)
            {
                isMove = false;
                nowSwitch = nextSwitch;


                if (moveUp)
                {
                    m_OriginRotation -= 39;

                }
                else
                {
                    m_OriginRotation += 39;
                }

                totalRotate = 0;

                Vector3 cardAngle = new Vector3(0, m_OriginRotation, 0);

                RotateObj.transform.localEulerAngles = cardAngle;
            }
            else
            {
                if (moveUp)
                {
                    RotateObj.transform.Rotate(0, -rotateSpeed * Time.deltaTime, 0, Space.Self);
                }
                else
                {
                    RotateObj.transform.Rotate(0, rotateSpeed * Time.deltaTime, 0, Space.Self);
                }
            }
        }

    }

    public void UpArrow()
    {
        if (isMove)
        {
            return;
        }
        nextSwitch = nowSwitch + 1;
        // At the top index 4 the value is clamped and no rotation starts, but SwitchOrder still
        // runs with the clamped index.
        if (nextSwitch > 4)
        {
            nextSwitch = 4;
        }
        else {
            isMove = true;
            moveUp = true;
            m_OriginRotation = RotateObj.transform.localEulerAngles.y;
        }

        SwitchOrder();
    }

    public void DownArrow()
    {
        if (isMove)
        {
            return;
        }
        nextSwitch = nowSwitch - 1;
        if (nextSwitch < m_MinSwitch)
        {
            nextSwitch = m_MinSwitch;
        }
        else
        {
            isMove = true;
            moveUp = false;
            m_OriginRotation = RotateObj.transform.localEulerAngles.y;
        }

        SwitchOrder();
    }

    #region SwitchOrder

    /// <summary>
    /// Walks five buttons starting from the target, giving the target sibling index 4 and each
    /// following button one less. It steps backward when moving up and forward when moving down,
    /// wrapping between m_MinSwitch and the last array element.
    /// </summary>
    void SwitchOrder()
    {
        int startIndex = nextSwitch;

        for (int order = 0; order <= m_MaxOrder; order++)
        {
            BtnObjs[startIndex].transform.SetSiblingIndex(m_MaxOrder - order);
            if (moveUp)
            {
                startIndex--;
            }
            else
            {
                startIndex++;
            }


            if (startIndex >= BtnObjs.Length)
            {
                startIndex = m_MinSwitch;
            }
            else if (startIndex < m_MinSwitch)
            {
                startIndex = BtnObjs.Length - 1;
            }
        }
    }


    #endregion


    public void LoadLevel(int num)
    {
        // Taps on any button other than the one in front are ignored, so only the front item opens
        // a scene.
        if (nowSwitch != num)
        {
            return;
        }

        switch (num)
        {
            case 0://結局
                Application.LoadLevel("Win");
                break;
            case 1://工作人員
                Application.LoadLevel("Credits");
                break;
            case 2://開始
                // Start loads MainGame directly when LostCount is positive, WatchAdCount is 0 and
                // winCount is above 1. It first sets WatchAdCount to 1 and LostCount to 0, so the
                // next start goes to Chapter unless those values change again.
                if (UserDataHelper.Instatce.GetIntUserDataByKey("LostCount") > 0 &&
                    UserDataHelper.Instatce.GetIntUserDataByKey("WatchAdCount") == 0 &&
                    UserDataHelper.Instatce.winCount > 1)
                {
                     UserDataHelper.Instatce.SetIntUserDataByKey("WatchAdCount", 1);
                    UserDataHelper.Instatce.SetIntUserDataByKey("LostCount", 0);
                    Application.LoadLevel("MainGame");
                }
                else
                {
                    Application.LoadLevel("Chapter");
                }
                break;
            case 3://教學
                Application.LoadLevel("Opening");
                break;
            case 4://資料
                Application.LoadLevel("Files");
                break;
            case 5:
                Application.LoadLevel("GameOver");
                break;

            case 6:
                Application.LoadLevel("Win");
                break;
            default:
                break;
        }
		
    }
}
