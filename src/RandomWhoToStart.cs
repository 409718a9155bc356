/*
 * Slides an item leftward along a loop to pick who starts. After StartRandom, FixedUpdate
 * accelerates it up to 800; once StopRandom is called, Update slows it down and then snaps it to
 * one of three slots. An item that passes x=-450 jumps forward by 900, so the loop spans -450 to
 * 450. The item that lands in the centre slot reports its object name to Choice. resetSetting
 * restores the speed and flags for another round.
 */
using UnityEngine;

public class RandomWhoToStart : MonoBehaviour
{

    bool startRandom = false;
    bool isStop = false;
    bool realStop = false;
    bool beingChoice = false;

    bool makeSure = false;

    public float moveSpeed = 200;
    public float addStep = 20;

    public GameObject choice;
    private Choice _choice;

    float endPos_x = -450;

    Vector3 targetPos = Vector3.zero;

    void Start()
    {
        _choice = choice.GetComponent<Choice>();
    }

    // Update is called once per frame
    void Update()
    {
        if (startRandom && isStop)
        {

            if (!makeSure)
            {
                // The snap target is chosen once, from the position at the moment of stopping:
                // within ±150 it is the centre, and between 150 and 450 on either side it is the
                // slot at ±300.
                if (transform.localPosition.x >= -150 && transform.localPosition.x <= 150)
                {
                    targetPos = new Vector3(0, 0, 0);
                    beingChoice = true;
                }else if(transform.localPosition.x > -450 && transform.localPosition.x < -150 )
                {
                    targetPos = new Vector3(-300, 0, 0);
                }else if(transform.localPosition.x > 150 && transform.localPosition.x < 450){
                    targetPos = new Vector3(300, 0, 0);
                }
                makeSure = true;
            }

            if (!realStop)
            {
                transform.Translate(-moveSpeed * Time.deltaTime, 0, 0);

                if (transform.localPosition.x < endPos_x)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x + 900, 0, 0);
                }

                // Speed falls by 150 per second, so starting from the 800 cap it reaches 100 after
                // about 4.7 seconds.
                moveSpeed -= 150 * Time.deltaTime;

                if (moveSpeed <= 100)
                {
                    realStop = true;
                }
            }
            else
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition,targetPos,10 * Time.deltaTime);
                transform.localPosition = targetPos;

                if(beingChoice){
                    _choice.choiceWho(gameObject.name);
                }

                // Clearing startRandom halts both loops; another spin needs resetSetting and
                // StartRandom.
                startRandom = false;
            }
        }


    }

    void FixedUpdate()
    {
        if (startRandom && !isStop)
        {
            transform.Translate(-moveSpeed * Time.deltaTime, 0, 0);
            if (transform.localPosition.x < endPos_x)
            {
                transform.localPosition = new Vector3(transform.localPosition.x + 900, 0, 0);
            }

            if (moveSpeed < 800)
            {
                moveSpeed += addStep*Time.deltaTime;
            }
        }
    }

    public void resetSetting()
    {
        moveSpeed = 200;
        isStop = false;
        realStop = false;
        makeSure = false;
        beingChoice = false;
    }

    public void StopRandom()
    {
        isStop = true;
    }

    public void StartRandom()
    {
        startRandom = true;
    }
}
