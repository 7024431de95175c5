/*
 * Wraps one authored CombatEncounterData in a scriptable asset. GetData and GetWeight both read
 * this same instance, so callers get the shared data, not a copy.
 */
using RenreDor.Combat.EnemyEffects;
using RenreDor.Combat.Enemies;
using UnityEngine;

namespace RenreDor.Encounters
{
    [CreateAssetMenu(fileName = "CE_Encounter", menuName = "Encounters/Combat", order = 4)]
    public class CombatEncounterContainer : EncounterContainer
    {
        public CombatEncounterData encounterData = new CombatEncounterData();

        public override EncounterData GetData()
        {
            return encounterData;
        }

        public override float GetWeight()
        {
            return encounterData.weight;
        }
    }
}
