/*
 * Handles a back button by loading the Menu scene.
 */
using UnityEngine;

namespace UI
{
    public class CreditsUI : MonoBehaviour
    {
        public void OnBackClick()
        {
            Application.LoadLevel("Menu");
        }
    }
}
