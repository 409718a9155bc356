// Stand-in for PlayMaker (a Unity add-on): a state machine component that runs no graph, since
// graphs are scene data. It remembers the last event it was sent; its state stays "Wait".
using System.Collections.Generic;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    public string lastEvent;
    public Fsm Fsm = new Fsm();
    public FsmVariables FsmVariables = new FsmVariables();

    public void SendEvent(string eventName)
    {
        lastEvent = eventName;
    }
}

public class Fsm
{
    public string ActiveStateName = "Wait";
}

public class FsmVariables
{
    Dictionary<string, FsmFloat> m_Floats = new Dictionary<string, FsmFloat>();

    public FsmFloat GetFsmFloat(string name)
    {
        if (!m_Floats.ContainsKey(name))
        {
            m_Floats[name] = new FsmFloat();
        }
        return m_Floats[name];
    }
}

public class FsmFloat
{
    public float Value;
}
