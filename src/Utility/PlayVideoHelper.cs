/*
 * Plays a full-screen movie after a delay, then marks it as seen and loads the Menu scene. Start
 * lets input cancel the movie only once SkipOpeningMovie is 1. Update counts DelayTime down and
 * starts playback exactly once, and OnEnd jumps straight to Menu.
 */
using System.Collections;
using UnityEngine;

namespace Utility
{
  
    public class PlayVideoHelper : MonoBehaviour
    {
        public string VideoName;
        public float DelayTime;

        /// <summary>
        /// Stays 0 until playback starts, then becomes 1, so Update plays the movie only once.
        /// </summary>
        int m_VideoState;

        FullScreenMovieControlMode m_ControlMode = FullScreenMovieControlMode.Hidden;

        void Start() 
        {
            if (UserData.UserDataHelper.Instatce.GetIntUserDataByKey(UserData.UserDataHelper.SkipOpeningMovie) == 1)
            {
                m_ControlMode = FullScreenMovieControlMode.CancelOnInput;
            }
            else
            {
                m_ControlMode = FullScreenMovieControlMode.Hidden;
            }
        }

        void Update() 
        {
            if (m_VideoState == 0)
            {
                if (DelayTime <= 0)
                {
                    PlayVideo(VideoName);
                    m_VideoState++;
                }
                else
                {
                    DelayTime -= Time.deltaTime;
                }

            }
        }

        void PlayVideo(string videoPath)
        {
            StartCoroutine(PlayStreamingVideo(videoPath));
        }

        IEnumerator PlayStreamingVideo(string url)
        {
            Handheld.PlayFullScreenMovie(url, Color.black, m_ControlMode, FullScreenMovieScalingMode.AspectFill);
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            DebugUtils.Log("Video playback completed.");
            // Records the movie as seen, so later runs allow input to cancel it.
            UserData.UserDataHelper.Instatce.SetIntUserDataByKey(UserData.UserDataHelper.SkipOpeningMovie, 1);
            Application.LoadLevel("Menu");
        }

        public void OnEnd()
        {
            Application.LoadLevel("Menu");
        }
    }
}
