/*
 * Drives a PlayMaker clock animation by sending it events and derives a Z rotation from its arrow;
 * other code reaches the clock through the static instance that Start sets.
 */
using UnityEngine;

public class Clock : MonoBehaviour
{

    // Use this for initialization

    void Start()
    {
        instance = this;

    }

    public PlayMakerFSM AniFsm;
    public GameObject Arrow;
    public static Clock instance;

    public void StartClock()
    {
        AniFsm.SendEvent("Begin");
    }

    public void StopClock()
    {
        AniFsm.SendEvent("Stop");
    }

    public Vector3 GetAngleForBackAni()
    {
        Vector3 angle = new Vector3(0, 0, 180);
        // With the arrow at 90 degrees this gives 90; at 270 it gives -90, which the check below
        // wraps to 270.
        angle.z -= Arrow.transform.localRotation.eulerAngles.z;

        if (angle.z < 0)
        {
            angle.z = 360 + angle.z;
        }
        return angle;
    }

}
