/*
 * Subscribes to the shared EncounterEventRouter and turns its messages into three UnityEvents
 * assigned in the inspector. End events reach every listener, while start and one-shot events pass
 * only when their visual type is in this component's list. Subclasses can attach handlers to these
 * events directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class EncounterEventListenerBase : MonoBehaviour
{
    [SerializeField] private List<EncounterEventRouter.EncounterVisualType> VisualTypesToListenTo = new List<EncounterEventRouter.EncounterVisualType>();
    
    [SerializeField] internal UnityEvent OnEncounterStart = new  UnityEvent();
    [SerializeField] internal UnityEvent OnEncounterEnd = new  UnityEvent();
    [SerializeField] internal UnityEvent OneShotEvents = new  UnityEvent();
    
    private void Start()
    {
        // Start repeats the OnEnable subscription because OnEnable can run before the router's
        // Awake has set Instance. Removing the handler before adding it keeps it from being
        // registered twice.
        if (EncounterEventRouter.Instance != null)
        {
            EncounterEventRouter.Instance.EncounterEvent.RemoveListener(EncounterEventHandler);
            EncounterEventRouter.Instance.EncounterEvent.AddListener(EncounterEventHandler);
        }
    }
    
    private void OnEnable()
    {
        if (EncounterEventRouter.Instance != null)
        {
            EncounterEventRouter.Instance.EncounterEvent.RemoveListener(EncounterEventHandler);
            EncounterEventRouter.Instance.EncounterEvent.AddListener(EncounterEventHandler);
        }
    }
    
    private void OnDisable()
    {
        if (EncounterEventRouter.Instance != null)
        {
            EncounterEventRouter.Instance.EncounterEvent.RemoveListener(EncounterEventHandler);
        }
    }

    private void EncounterEventHandler(EncounterEventRouter.EncounterEventMessage message)
    {
        // This check comes before the visual-type filter, so end events reach every listener
        // whatever its list holds, even an empty one.
        if (message.trigger == EncounterEventRouter.EncounterTriggerType.EncounterEnd) 
        {
            OnEncounterEnd.Invoke();
            return;
        }
        
        // Start and OneShot messages stop here unless message.visualType is in the list, and a
        // message with any other trigger value invokes nothing.
        if (VisualTypesToListenTo.Contains(message.visualType) == false)
        {
            return;
        }
        
        if(message.trigger == EncounterEventRouter.EncounterTriggerType.EncounterStart) 
        {
            OnEncounterStart.Invoke();
            return;
        }
        
        if(message.trigger == EncounterEventRouter.EncounterTriggerType.OneShot) 
        {
            OneShotEvents.Invoke();            
            return;
        }
    }
    
    
    private void Update()
    {
        
    }
    
    
}
