/*
 * Forwards a sibling-index change to this object's transform.
 */
using UnityEngine;

namespace Utility
{
   
    public class TransformProxy : MonoBehaviour 
    {
        public void SetSiblingIndex(int index) 
        {
            transform.SetSiblingIndex(index);
        }
    }
}
