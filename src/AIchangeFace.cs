/*
 * Swaps this object's SpriteRenderer sprite for the face at the given index of otherFace.
 */
using UnityEngine;

public class AIchangeFace : MonoBehaviour {

    //AI的表情 0:一般(選先攻時顯示的臉)
    public Sprite[] otherFace;

    //換表情
    public void changeFace(int face)
    {
        // The index is not range-checked, so face must lie within otherFace; the scene gives each
        // character six faces.
        gameObject.GetComponent<SpriteRenderer>().sprite = otherFace[face];
    }
}
