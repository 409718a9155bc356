/*
 * Spins a wheel of portrait elements laid out on a circle and stops it on a randomly chosen living
 * entry. OnEnable keeps entry 0 plus each entry whose matching AI is alive, spaces them evenly and
 * resets to Idle. OnTouchClick picks the target and starts the spin. Update then drives a state
 * machine that slows down, overshoots the target by OffsetAngle, swings back, creeps forward and
 * snaps onto it, then reports the chosen index to PlayMakerStatusController. That index refers to
 * the filtered list, not to WheelItems.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// OnEnable fills in Angle, Min and Max: the slot's placement angle and a window of plus or
    /// minus AngleRange around it, which SwitchOrder uses.
    /// </summary>
    [System.Serializable]
    public class WheelItem
    {
        public GameObject Element;
        [HideInInspector]
        public float Angle;
        [HideInInspector]
        public float Min;
        [HideInInspector]
        public float Max;

    }

    public class WheelScript : MonoBehaviour
    {
        /// <summary>
        /// Update moves through SlowDown, Stoping, Back and Forward in that order. Idle waits for a
        /// click, and End holds until the next OnEnable.
        /// </summary>
        public enum WheelState
        {
            Idle,
            Run,
            SlowDown,
            Stoping,
            Back,
            Forward,
            End,
        }
        /// <summary>
        /// Degrees the wheel overshoots the target before swinging back. Back returns twice this
        /// amount, and Forward needs 0.9 of it.
        /// </summary>
        public float OffsetAngle = 5.0f;
        public float Radius = 231.0f;
        public WheelItem[] WheelItems;
        public float AngleRange;
        public float MaxSpeed;
        public float MinSpeed;
        /// <summary>
        /// Deceleration in degrees per second per second during SlowDown. The later phases use half
        /// of it.
        /// </summary>
        public float MinuSpeed;
        public Transform ai_1_pos;
        public Transform ai_2_pos;
        public AudioSource EffectSound;

        /// <summary>
        /// Degrees turned since the last tick sound. It resets each time it passes one slot width.
        /// </summary>
        float m_SoundAngle;
        float m_CurrentSpeed;
        /// <summary>
        /// Degrees turned in the current phase. It always grows, even while the wheel rotates
        /// backwards, and each phase change resets it.
        /// </summary>
        float m_CurrentAngle;
        /// <summary>
        /// Index into m_LifeWheelItems, not WheelItems.
        /// </summary>
        int m_CurrentTopIndex;
        float m_DistanceAngle;
        WheelState m_CurrentState;
        private List<WheelItem> m_LifeWheelItems = new List<WheelItem>();

        void Start() 
        {
            if(ai_1_pos != null)
            {
                // Entries 1 and 2 show the first face of the AI found under the anchor's first
                // child. OnEnable ties entry i to AI i - 1.
                WheelItems[1].Element.GetComponent<UnityEngine.UI.Image>().sprite = ai_1_pos.transform.GetChild(0).gameObject.GetComponentInChildren<AIchangeFace>().otherFace[0];
            }
            if (ai_2_pos != null)
            {
                WheelItems[2].Element.GetComponent<UnityEngine.UI.Image>().sprite = ai_2_pos.transform.GetChild(0).gameObject.GetComponentInChildren<AIchangeFace>().otherFace[0];
            }
        }

        void OnEnable() 
        {
            m_LifeWheelItems.Clear();
            for (int i = 0; i < WheelItems.Length; i++)
            {

                if (i == 0 || PlayMakerStatusController.instance.check_AI_alive(i - 1))
                {
                    WheelItems[i].Element.gameObject.SetActive(true);
                    m_LifeWheelItems.Add(WheelItems[i]);
                }
                else
                {  
                    WheelItems[i].Element.gameObject.SetActive(false);
                }  
            }

            for (int i = 0; i < m_LifeWheelItems.Count; i++)
            {

                // This is integer division: 3 living entries give 0, 120 and 240, while 7 give
                // steps of 51, leaving a gap before 360.
                m_LifeWheelItems[i].Angle = (360 / m_LifeWheelItems.Count) * i;
                m_LifeWheelItems[i].Max = m_LifeWheelItems[i].Angle + AngleRange;
                m_LifeWheelItems[i].Min = m_LifeWheelItems[i].Angle - AngleRange;

                // Angle 0 sits at (0, 0, -Radius) and angle 90 at (Radius, 0, 0).
                float x = Mathf.Sin(m_LifeWheelItems[i].Angle * Mathf.PI / 180) * Radius;
                float z = -1 * Radius * Mathf.Cos(m_LifeWheelItems[i].Angle * Mathf.PI / 180);
                m_LifeWheelItems[i].Element.transform.localPosition = new Vector3(x, 0, z);
                m_LifeWheelItems[i].Element.transform.localEulerAngles = new Vector3(0, -1 * m_LifeWheelItems[i].Angle, 0);
            }

            // When entries were dropped the layout changed, so the wheel's rotation is reset to
            // zero to line up with it.
            if (m_LifeWheelItems.Count != WheelItems.Length)
            {
                transform.localEulerAngles = new Vector3(0, 0, 0);
            }

            m_CurrentState = WheelState.Idle;
        }

        void Update() 
        {
            if (m_CurrentState == WheelState.Idle 
                || m_CurrentState == WheelState.End)
            {
                return;
            }

            m_CurrentAngle += m_CurrentSpeed * Time.deltaTime;
            m_SoundAngle += m_CurrentSpeed * Time.deltaTime;
            // Plays one tick per slot width. During SlowDown the sound restarts on every tick;
            // otherwise a tick is skipped while the previous one is still playing.
            if (m_SoundAngle >= (360 / m_LifeWheelItems.Count))
            {
                m_SoundAngle = 0;

                if (m_CurrentState == WheelState.SlowDown)
                {
                    EffectSound.Play();
                }
                else if(!EffectSound.isPlaying)
                {
                    EffectSound.Play();
                }
            }

            // Only Back turns the wheel in reverse, while the phase counter still grows.
            if (m_CurrentState != WheelState.Back)
            {
                transform.Rotate(new Vector3(0, (m_CurrentSpeed * Time.deltaTime), 0));
            }
            else
            {
                transform.Rotate(new Vector3(0, -(m_CurrentSpeed * Time.deltaTime), 0));
            }

            if (m_CurrentState == WheelState.SlowDown)
            {
                m_CurrentSpeed -= (MinuSpeed * Time.deltaTime);

                if (m_CurrentSpeed < MinSpeed)
                {
                    m_CurrentSpeed = MinSpeed;
                }

                // Stopping begins once speed has bottomed out at MinSpeed and the phase has
                // covered five times the target's angle; for target 0 only the speed matters. The
                // remaining distance is wrapped into 0 to 360: target 120 with yaw 300 gives -180
                // + 360 = 180.
                if (m_CurrentAngle >= m_LifeWheelItems[m_CurrentTopIndex].Angle * 5.0f
                    && m_CurrentSpeed == MinSpeed)
                {
                    m_CurrentState = WheelState.Stoping;
                    m_DistanceAngle = m_LifeWheelItems[m_CurrentTopIndex].Angle - (transform.localEulerAngles.y);
                    if (m_DistanceAngle < 0)
                    {
                        m_DistanceAngle = m_DistanceAngle + 360;
                    }
                    m_CurrentAngle = 0;
                }
            }
            else if (m_CurrentState == WheelState.Stoping)
            {
                m_CurrentSpeed -= ((MinuSpeed / 2.0f) * Time.deltaTime);
                if (m_CurrentSpeed < (MinSpeed / 2.0f))
                {
                    m_CurrentSpeed = (MinSpeed / 2.0f);
                }
                // Carries on past the target by OffsetAngle before reversing.
                if (m_CurrentAngle >= (m_DistanceAngle + OffsetAngle))
                {
                    m_CurrentState = WheelState.Back;
                    m_CurrentAngle = 0;
                }
            }
            else if (m_CurrentState == WheelState.Back)
            {
                m_CurrentSpeed -= ((MinuSpeed / 2.0f) * Time.deltaTime);
                if (m_CurrentSpeed < (MinSpeed / 6.0f))
                {
                    m_CurrentSpeed = (MinSpeed / 6.0f);
                }
                // Swings back twice OffsetAngle, ending OffsetAngle short of the target: 5 past,
                // then 10 back, leaves it 5 before.
                if (m_CurrentAngle > (OffsetAngle * 2.0f))
                {
                    m_CurrentState = WheelState.Forward;
                    m_CurrentAngle = 0;
                }
            }
            else if (m_CurrentState == WheelState.Forward)
            {

                m_CurrentSpeed -= ((MinuSpeed / 2.0f) * Time.deltaTime);
                if (m_CurrentSpeed < (MinSpeed / 8.0f))
                {
                    m_CurrentSpeed = (MinSpeed / 8.0f);
                }
                // Snaps exactly to the target once the yaw is past it and at least 0.9 of
                // OffsetAngle has been covered. It then hands the index to the controller, and End
                // stops further updates.
                if (transform.localEulerAngles.y > m_LifeWheelItems[m_CurrentTopIndex].Angle && m_CurrentAngle > OffsetAngle * 0.9)
                {
                    transform.localEulerAngles = new Vector3(0, m_LifeWheelItems[m_CurrentTopIndex].Angle, 0);
                    m_CurrentState = WheelState.End;
                    PlayMakerStatusController.instance.choiceStart(m_CurrentTopIndex);
                    PlayMakerStatusController.instance.isStart = true;
                }
            }
        }

        public void OnTouchClick()
        {
            // A click during or after a spin does nothing until OnEnable resets the state to Idle.
            if (m_CurrentState != WheelState.Idle)
            {
                return;
            }
            m_CurrentTopIndex = Random.Range(0, m_LifeWheelItems.Count);
            Utility.DebugUtils.Log("Select :" + m_CurrentTopIndex);
            m_CurrentState = WheelState.SlowDown;
            m_CurrentAngle = 0;
            m_CurrentSpeed = MaxSpeed;
        }

        /// <summary>
        /// Finds the living entry whose Min to Max window holds the current yaw and sets that
        /// element's sibling index to the living-entry count. A yaw that falls in no window is only
        /// logged.
        /// </summary>
        void SwitchOrder() 
        {
            Transform target = null;
            for (int i = 0; i < m_LifeWheelItems.Count; i++)
            {
                float currentAngle = transform.localEulerAngles.y;

                // Entry 0's window starts below zero, so a yaw near 360 is shifted down to fall
                // into it: with AngleRange 20, yaw 350 becomes -10.
                if (m_LifeWheelItems[i].Min < 0 && currentAngle > m_LifeWheelItems[i].Min + 360.0f ) 
                {
                    currentAngle = currentAngle - 360;
                }              

                if (currentAngle >= m_LifeWheelItems[i].Min && currentAngle < m_LifeWheelItems[i].Max)
                {

                    target = m_LifeWheelItems[i].Element.transform;
                    break;
                }
            }

            if (target != null)
            {
                target.SetSiblingIndex(m_LifeWheelItems.Count);
            }
            else
            {
                Utility.DebugUtils.Log("Someting is happened");
            }
        }
    }

}
