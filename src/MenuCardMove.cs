/*
 * Spins a menu card slowly about its Y axis at moveSpeed, and after a swipe turns it fast until
 * its degree counter passes 720, then swaps in a different random sprite and material.
 * moveRotation counts the degrees turned so Update knows when the fast turn is done. clickUpDown
 * is called from swipes; it keeps a position counter inside 0 to 3 and starts the fast turn unless
 * one is already running.
 */
using UnityEngine;

public class MenuCardMove : MonoBehaviour
{
    float moveRotation = 0;

    public float moveSpeed = 50;
    private float turnSpeed = 1000;

    //右滑標螢幕移動實做
    private int nowUpDownPosiotn = 1;

    private bool turnRoundAndChangeCard = false;

    public Sprite[] cardSprites;

    public Material[] cardMaterials;

    SpriteRenderer childSprite;

    private int nowCard;

    public GameObject CardParticle;
    // Use this for initialization
    void Start()
    {
        childSprite = gameObject.GetComponentInChildren<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!turnRoundAndChangeCard)
        {
            if (moveRotation > 360)
            {
                moveRotation -= 360;
            }
            moveRotation += (moveSpeed * Time.deltaTime);
            transform.Rotate(0, (moveSpeed * Time.deltaTime), 0, Space.Self);
        }
        else
        {
            // The counter carries over from the slow spin, so the fast turn covers 720 minus
            // whatever was already counted, and any surplus past 720 is kept for the next cycle.
            if (moveRotation > 720)
            {
                changeCard();
                moveRotation -= 720;
                turnRoundAndChangeCard = false;
            }
            moveRotation += (turnSpeed * Time.deltaTime);
            transform.Rotate(0, (turnSpeed * Time.deltaTime), 0, Space.Self);
        }
    }

    void changeCard()
    {
        int totalCard = cardSprites.Length;
        int nextCard = UnityEngine.Random.Range(0, totalCard);

        // Draws again until the new card differs from the one shown; cardMaterials is read with
        // the same index, so it must be at least as long as cardSprites.
        if (nextCard == nowCard)
        {
            changeCard();
            return;
        }

        childSprite.sprite = cardSprites[nextCard];

        childSprite.material = cardMaterials[nextCard];

        nowCard = nextCard;

        if(CardParticle != null){
            // The particle object stays active only while card index 2 is shown.
            if(nowCard==2){
                CardParticle.SetActive(true);
            }else{
                CardParticle.SetActive(false);
            }
        }
    }

    //右滑標螢幕移動實做
    public void clickUpDown(int UpDown)
    {
		// A swipe that would move the counter above 3 or below 0 is clamped and returns without
		// starting a turn.
		nowUpDownPosiotn += UpDown;

        if (nowUpDownPosiotn > 3)
        {
            nowUpDownPosiotn = 3;
            return;
        }
        else if (nowUpDownPosiotn < 0)
        {
            nowUpDownPosiotn = 0;
            return;
        }

        if (turnRoundAndChangeCard)
        {
            return;
        }

        turnRoundAndChangeCard = true;

    }
}
