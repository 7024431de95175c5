// Stand-in for Wwise (AkSoundEngine, global namespace): the sound engine calls the project makes.
// Written from the project's callers. No audio device; the last posted event and the last value of
// each state group, switch group and RTPC are kept to be read back.
using System.Collections.Generic;
using UnityEngine;

public static class AkSoundEngine
{
    public static string LastPostedEvent { get; private set; }
    public static GameObject LastPostedEventObject { get; private set; }
    public static readonly Dictionary<string, string> States = new Dictionary<string, string>();
    public static readonly Dictionary<string, string> Switches = new Dictionary<string, string>();
    public static readonly Dictionary<string, float> RTPCValues = new Dictionary<string, float>();
    public static bool IsTerminated { get; private set; }

    public static void PostEvent(string eventName, GameObject gameObject)
    {
        LastPostedEvent = eventName;
        LastPostedEventObject = gameObject;
    }

    public static void SetState(string stateGroup, string state) => States[stateGroup] = state;

    public static void SetSwitch(string switchGroup, string switchState, GameObject gameObject) => Switches[switchGroup] = switchState;

    public static void SetRTPCValue(string name, float value) => RTPCValues[name] = value;

    public static void Term() => IsTerminated = true;
}
