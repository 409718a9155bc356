/*
 * Fades a dialogue bubble image in and out, and runs shake or up-down Animator effects on it.
 * FixedUpdate raises alpha while neither fade flag is set, then shows the head at full opacity.
 * FadeOut lowers alpha, hides the head, then disables the object and restores the scale it was
 * given. IsShake and IsUpdown set Animator bools that Update clears together 1.5 seconds later.
 */
using UnityEngine;

public class DialogueAI_UI_effect : MonoBehaviour {

    //Using animator
    private Animator _anime;
    //圖片
    private UnityEngine.UI.Image _image;
    //對話泡泡上面的頭
    public UnityEngine.UI.Image _head;

    //淡入
    private bool isFadeIn = false;
    //淡出
    private bool isFadeOut = false;
    //是否被處理過
    private bool isBeenEffect = false;

    //紀錄縮放大小用的
    private Vector3 resetScale;

    private Color _color = Color.white;

    private float timer = 1.5f;

    void Awake() {
        _anime = gameObject.GetComponent<Animator>();
    }

    // Use this for initialization
    void Start () {
        _image = gameObject.GetComponent<UnityEngine.UI.Image>();

        isFadeIn = false;
        // Alpha starts at 0, so the first FixedUpdate steps begin a fade-in from fully
        // transparent.
        _color.a = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
        //後面特效
        if (isBeenEffect)
        {
            //可重疊計時器 開始
            timer -= Time.deltaTime;

            // A second effect started during the countdown does not restart it; both bools are
            // cleared when the first countdown ends.
            if (timer <= 0)
            {
                _anime.SetBool("shake", false);
                _anime.SetBool("updown", false);

                isBeenEffect = false;

                timer = 1.5f;
            }
        }
    }

    void FixedUpdate()
    {
        //淡入一次
        if (isFadeIn == false && isFadeOut == false)
        {

            // At 1 alpha per second, a full fade-in from 0 takes about one second.
            _color.a += 1 * Time.deltaTime;

            _image.color = _color;

            if (_color.a >= 1)
            {
                _color.a = 1;
                //第一次淡入之後前圖位置會大過底圖
                _head.gameObject.SetActive(true);
                isFadeIn = true;
            }
        }

        //想要再淡出
        if (isFadeOut)
        {
            //底圖一縮小立馬發現身後圖有bug。所以先關閉前面的頭
            _head.gameObject.SetActive(false);

            //先把縮放倍率暫時弄成1倍
            _head.gameObject.transform.localScale = Vector3.one;

            // Fades at the same rate as fade-in; the object is disabled only once alpha reaches 0.
            _color.a -= 1 * Time.deltaTime;

            _image.color = _color;

            if (_color.a <= 0)
            {
                _color.a = 0;
                isFadeOut = false;
                //關閉底圖
                gameObject.SetActive(false);
                //重置縮放倍率
                gameObject.transform.localScale = resetScale;
            }
        }
    }

    //淡入
    public void FadeIn()
    {
        // Clearing both flags lets the fade-in branch run again from the current alpha.
        isFadeIn = false;
        isFadeOut = false;
    }

    //淡出
    public void FadeOut(Vector3 Scale)
    {
        isFadeOut = true;
        resetScale = Scale;
    }

    //負面表情震動
    public void IsShake() {
        _anime.SetBool("shake",true);
        //後面的特效已經啟動
        isBeenEffect = true;
    }

    //開心表情上下動
    public void IsUpdown()
    {
        //後面的特效已經啟動
        isBeenEffect = true;

        _anime.SetBool("updown", true);
    }
}
