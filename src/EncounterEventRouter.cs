/*
 * Acts as a central hub: any code can build an EncounterEventMessage and pass it to
 * SendEncounterEvent on the static Instance, which forwards it to every listener registered on
 * EncounterEvent.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;

public class EncounterEventRouter : MonoBehaviour
{
    public static EncounterEventRouter Instance;
    
    private void Awake()
    {
        Instance = this;
    }
    
    public struct EncounterEventMessage
    {
        public EncounterTriggerType trigger;
        public EncounterVisualType visualType;
    }

    /// <summary>
    /// The explicit, spaced values keep already-serialized selections stable if new members are
    /// inserted between the existing ones.
    /// </summary>
    public enum EncounterVisualType
    {
        None = 0, 
        Aurora = 100,
        Meteors = 200,
        Rift = 300,
        StarStorm = 400,
        EliteFight = 500,
        MoonGlow = 600,
        StarNetwork = 700,
        StarStreaks = 1000,
        PreAstralWorld = 1100,
        
    }
    
    
    public enum EncounterTriggerType
    {
        EncounterStart = 1,
        EncounterEnd = 2,
        OneShot = 3,
    }
    
    public void SendEncounterEvent(EncounterEventMessage message)
    {
        EncounterEvent.Invoke(message);
    }
    
    public UnityEvent<EncounterEventMessage> EncounterEvent = new UnityEvent<EncounterEventMessage>();
}
