/*
 * Turns book pages by horizontal swipe. OnTouchDown stores the pointer position, and OnTouchUp
 * compares against it to play the back or next page animation and move the head image and text
 * helpers the same way. Both ignore input until IsCanTouch is set.
 */
using UnityEngine;
using UnityEngine.UI;
using Utility;
namespace UI
{
      public class BookController : MonoBehaviour
      {

          
            private Vector3 m_StartMousPos;
            public BookAniController AniController;
            public HeadImageHelper HeadImageHelper;
            public FileTextHelper FileTextHelper;

            [HideInInspector]
            public bool IsCanTouch;
            #region Event

              public void OnTouchDown()
            {

                  if (!IsCanTouch)
                        return;
                  m_StartMousPos = Input.mousePosition;
            }


            public void OnTouchUp()
            {
                  if (!IsCanTouch)
                        return;
                  // A release while more than one finger is down is ignored.
                  if(Input.touchCount > 1)
                  {
                      return;
                  }


                  // Only the sign of x matters. A tap with no movement normalizes to zero, and x =
                  // 0 counts as a back swipe.
                  Vector3 TempDir = (Input.mousePosition - m_StartMousPos).normalized;

                  DebugUtils.Log("Dir :" + TempDir);


                  if (TempDir.x >= 0)
                  {
                        AniController.SwitchByName("BackPageAnimation");
                        this.HeadImageHelper.Back();
                        this.FileTextHelper.Back();
                  }
                  else if (TempDir.x < 0)
                  {
                        AniController.SwitchByName("NextPageAnimation");
                        this.HeadImageHelper.Next();
                        this.FileTextHelper.Next();

                  }

            }

            #endregion


            public void OnBackClick()
            {
                  Application.LoadLevel("Menu");
            }
      }
}
