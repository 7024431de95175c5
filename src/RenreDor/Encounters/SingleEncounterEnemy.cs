/*
 * Asset wrapper that lets a single EncounterEnemy be created from the Encounters menu and saved by
 * Odin rather than Unity.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

namespace RenreDor.Encounters
{
    [CreateAssetMenu(fileName = "SingleEnemy", menuName = "Encounters/SingleEnemy", order = 6)]
    public class SingleEncounterEnemy : SerializedScriptableObject
    {
        [System.NonSerialized]
        [OdinSerialize]
        public EncounterEnemy encounterEnemy = new EncounterEnemy();
    }
}
