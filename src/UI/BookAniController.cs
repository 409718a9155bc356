/*
 * Plays page-turn animations on a book UI. SwitchByName starts an Animator state, plays a sound
 * pitched by the speed, and tells a set of PlayMaker FSMs to stop or fade out. It then enables
 * this object's Image and sets PlayAni. Update waits while PlayAni is set until the Image is
 * disabled again, then sends Begin to the FSMs once and clears the flag. The Image's enabled state
 * is the signal that the page animation has ended.
 */
using UnityEngine;
using UnityEngine.UI;
namespace UI
{
      public class BookAniController : MonoBehaviour
      {
            public Animator ani;
            public AudioSource AudioPlay;
            public HeadImageHelper HeadImagePool;

            /// <summary>
            /// Taken from this GameObject. SwitchByName turns it on, and Update treats it being
            /// turned off as the end of the page animation.
            /// </summary>
            private Image m_AniImage;

            public PlayMakerFSM PenFsm;
            public PlayMakerFSM FontFsm;
            public PlayMakerFSM HeadFsm;
            public PlayMakerFSM DevilHeadFsm;
            public PlayMakerFSM TextFsm;
            public PlayMakerFSM WaxFsm;
            public PlayMakerFSM BookFsm;


            public bool PlayAni = false;
            void Awake()
            {
                  m_AniImage = GetComponent<Image>();

            }
            // Use this for initialization
            void Start()
            {


            }

            // Update is called once per frame
            void Update()
            {
                  if (PlayAni == false)
                        return;

                  if (m_AniImage.enabled == false)
                  {
                        // Each listed FSM gets Begin once per page turn, after which the flag is
                        // cleared.
                        PenFsm.SendEvent("Begin");
                        FontFsm.SendEvent("Begin");
                        HeadFsm.SendEvent("Begin");
                        TextFsm.SendEvent("Begin");
                        WaxFsm.SendEvent("Begin");
                        BookFsm.SendEvent("Begin");

                        PlayAni = false;
                  }

            }

            public void OnTouchWaxDown(Image UIImage)
            {

            }

            public void OnTouchWaxUp(Image UIImage)
            {

            }


            /// <summary>
            /// 切換動畫
            /// </summary>
            public void SwitchByName(string name, int speed = 1, bool runOtherAni = true)
            {
                  ani.Play(name);
                  // Float division keeps the half: speed 1 gives pitch 1.0 and speed 2 gives 1.5,
                  // whereas integer division would make speed 1 give 0.5.
                  AudioPlay.pitch = 0.5f + ((float)speed / 2);
                  AudioPlay.Play();


                  ani.speed = speed;

                  // Returning here skips both the FSM handling and enabling the Image, so Update
                  // sends no Begin for this turn.
                  if (runOtherAni == false)
                        return;
                  #region 特別動畫處理

                  // If any of pen, font, head or book is not in Wait, fades are cut to 0.1 s and
                  // the FSMs are stopped. Text and wax are handled too, even though they are not
                  // part of the test.
                  if (PenFsm.Fsm.ActiveStateName != "Wait" ||
                      FontFsm.Fsm.ActiveStateName != "Wait" ||
                      HeadFsm.Fsm.ActiveStateName != "Wait" ||
                      BookFsm.Fsm.ActiveStateName != "Wait")
                  {
                        FontFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0.1f;
                        HeadFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0.1f;
                        TextFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0.1f;
                        WaxFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0.1f;

                        BookFsm.SendEvent("Stop");
                        PenFsm.SendEvent("Stop");
                        FontFsm.SendEvent("Stop");
                        TextFsm.SendEvent("Stop");
                        // Head, text and wax are stopped if they are running, and otherwise sent
                        // AlphaToZero.
                        if (HeadFsm.Fsm.ActiveStateName != "Wait")
                              HeadFsm.SendEvent("Stop");
                        else
                              HeadFsm.SendEvent("AlphaToZero");

                        if (TextFsm.Fsm.ActiveStateName != "Wait")
                              TextFsm.SendEvent("Stop");
                        else
                              TextFsm.SendEvent("AlphaToZero");

                        if (WaxFsm.Fsm.ActiveStateName != "Wait")
                              WaxFsm.SendEvent("Stop");
                        else
                              WaxFsm.SendEvent("AlphaToZero");

                  }
                  else
                  {
                        // When all are idle, a back turn fades font and head over 0.5 s and a
                        // forward turn over 0.2 s. Text and wax fade at once in both cases.
                        if (name == "BackPageAnimation")
                        {
                              FontFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0.5f;
                              HeadFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0.5f;
                              TextFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0f;
                              WaxFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0f;
                        }
                        else
                        {
                              FontFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0.2f;
                              HeadFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0.2f;
                              TextFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0f;
                              WaxFsm.FsmVariables.GetFsmFloat("FadeOutDuration").Value = 0f;

                        }
                        FontFsm.SendEvent("AlphaToZero");
                        HeadFsm.SendEvent("AlphaToZero");
                        TextFsm.SendEvent("AlphaToZero");
                        WaxFsm.SendEvent("AlphaToZero");


                  }
                  #endregion
                  // Arms Update: once the Image is disabled again, Begin goes out to the FSMs.
                  m_AniImage.enabled = true;
                  PlayAni = true;


            }

      }


}
