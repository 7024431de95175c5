using System.Collections.Generic;
using RenreDor.Map;
using RenreDor.Shared;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "PremadeMapGenerationDefinition", menuName = "Encounters/PremadeMapGeneration", order = 10)]
public class PremadeMapGenerationDefinition : SerializedScriptableObject
{
    /// <summary>
    /// The first node of a map defaults to a combat encounter.
    /// </summary>
    public EncounterType initialEncounter = new EncounterType()
        { type = EncounterType.Type.Combat };

    // Each array index is the same as a row sorta, but there's occasionally more than one segment for a level
    //  for example if it'll be an elites or shops substitution option.
    [System.Serializable]
    public class MapSegmentDefinition
    {
        public bool useLimitedSubstitution;
        /// <summary>
        /// Each path list is one segment; one level may take more than one segment.
        /// </summary>
        public List<MapNode.MapPath>
            segmentPaths = new(); // Represents a row, but not really since if there are multiple segments would not be exactly a "row".
    }

    public List<MapSegmentDefinition> segments = new List<MapSegmentDefinition>();

    /// <summary>
    /// Each pair maps an encounter type to a weighted pick used in its place.
    /// </summary>
    public List<(EncounterType.Type, WeightedRandom<EncounterType.Type>)> encounterSubstitution = new ();
    public Dictionary<PlayerClass.PlayerClassType, WeightedRandom<EncounterType.Type>> classSpecificInfusion = new();
    public List<EncounterType.Type> notAllowedDuringLimitedSubstitution = new();
    /// <summary>
    /// These encounter types are excluded while a player is still in their early runs.
    /// </summary>
    public List<EncounterType.Type> notAllowedDuringFirstFewRuns = new();
}
