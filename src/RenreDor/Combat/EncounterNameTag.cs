using QFSW.QC;

namespace RenreDor.Combat
{
    /// <summary>
    /// Suggestor tag of the encounter-name console parameter (see CombatManager.EncounterNameAttribute).
    /// </summary>
    public struct EncounterNameTag : IQcSuggestorTag
    {
    }
}
