/*
 * Fades a card's sprite in steps once that_ItAlpha is called, then snaps it back to full opacity.
 * Every 0.1 s alpha drops by 122 out of 255: 255, 133, 11, then -111, which triggers that_ItShow
 * to restore 255.
 */
using UnityEngine;

public class makeCardAlpha : MonoBehaviour {

    private SpriteRenderer render;
    private bool startAlpha = false;

    private float alpha = 255;
    private Color _color = Color.white;
    private float timer = 0.1f;
    private float time = 0.1f;
	void Start () {
        render = gameObject.GetComponent<SpriteRenderer>();
	}

    private void Update()
    {
        if (startAlpha)
        {
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                alpha = alpha - 122f;
                _color.a = alpha / 255f;
                render.material.color = _color;
                timer = time;
            }
        }
        if(alpha < 0)
        {
            startAlpha = false;
            that_ItShow();
        }
    }
    public void that_ItAlpha()
    {
        startAlpha = true;
    }

    public void that_ItShow()
    {
        alpha = 255;
        _color.a = alpha / 255f;
        render.material.color = _color;
    }
    
}
