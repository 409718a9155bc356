/*
 * Forces the StartLoad singleton's first-access setup when this object wakes.
 */
using UnityEngine;

public class MenuLoadData : MonoBehaviour
{
    void Awake()
    {
        StartLoad.Instance.Init();
    }
}
