/*
 * Records a card object's hand slot and card number.
 */
using UnityEngine;

public class CardObj : MonoBehaviour {

    public int Card_num;
    public int Card_content;

    public void setInfo(int _num, int _content) {
        Card_num = _num;
        Card_content = _content;
    }
}
