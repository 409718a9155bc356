/*
 * Turns a press and release on a menu item into a tap or a swipe. A release within 20 pixels of
 * the press loads the item's level through SpinButtons. A longer drag rotates the buttons and
 * turns the card: down for a downward drag, and up otherwise, including a purely sideways one.
 */
using UnityEngine;

namespace UI
{
    public class ScrollItem : MonoBehaviour
    {

        Vector3 m_StartMousPos;

        public int Itemndex;
        public SpinButtons ControlBtns;
        public MenuCardMove MoveContent;

        public void OnTouchDown()
        {
            m_StartMousPos = Input.mousePosition;
        }

        public void OnTouchUp()
        {
            float dist = Vector3.Distance(Input.mousePosition, m_StartMousPos);

            if (dist <= 20)
            {
                ControlBtns.LoadLevel(Itemndex);
            }
            else
            {
                Vector3 dir = (Input.mousePosition - m_StartMousPos).normalized;

                Utility.DebugUtils.Log("Dir :" + dir);

                if (dir.y < 0)
                {
                    ControlBtns.DownArrow();
                    MoveContent.clickUpDown(-1);//右滑標螢幕移動實做
                }
                else if (dir.y >= 0)
                {
                    ControlBtns.UpArrow();
                    MoveContent.clickUpDown(1);
                }
            }
        }
    }
}
