/// <summary>
/// Declares no members of its own; everything it does comes from EncounterEventListenerBase.
/// </summary>
public class EncounterEventListenerOneShotVFX : EncounterEventListenerBase
{
}
