using UnityEngine;

namespace Utility
{
    /// <summary>
    /// Holds no behaviour, since Start is empty.
    /// </summary>
    public class ImageProxy : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }
    }
}
