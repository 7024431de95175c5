/*
 * Keeps a VisualEffect running between encounter start and end for the listed visual types. On end
 * it clears the effect's enabled flag at once and disables the component ten seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.VFX;

public class EncounterEventListenerContinuousVFX : EncounterEventListenerBase
{
    [SerializeField] private VisualEffect VFX;
    
    private bool active;
    
    [SerializeField] private string EnabledKey = "Enabled";
    
    private void Awake()
    {
        OnEncounterStart.AddListener(OnEncounterStartHandler);
        OnEncounterEnd.AddListener(OnEncounterEndHandler);
    }
    
    private void OnEncounterStartHandler()
    {
        active = true;
        VFX.enabled = true;
        
        VFX.SetBool(EnabledKey, true);
    }
    
    private void OnEncounterEndHandler()
    {
        VFX.SetBool(EnabledKey, false);
        
        StartCoroutine(DisableVFXAfterSeconds(10));
    }
    
    private IEnumerator DisableVFXAfterSeconds(float seconds)
    {
        active = false;
        
        yield return new WaitForSeconds(seconds);
        
        // A start that arrives during the wait sets active back to true, so the component stays
        // enabled.
        if (active == false)
        {
            VFX.enabled = false;
        }
    }

}
