/*
 * Authored data for a combat encounter: its enemies, moves before the opening, boss and elite
 * flags, and a list of other encounter assets it can be swapped for.
 */
using System.Collections.Generic;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Combat.Enemies;
using UnityEngine;

namespace RenreDor.Encounters
{
    public class CombatEncounterData : EncounterData
    {
        public bool isBoss = false;
        public bool isElite = false;

        public List<EncounterEnemy> encounterEnemies = new List<EncounterEnemy>();
        public List<CombatEncounterContainer> alternateEncounters = new List<CombatEncounterContainer>();
        [SerializeReference]
        public List<RenreDor.Combat.EnemyEffects.EnemyEffect> PreOpeningMoves = new();

        /// <summary>
        /// Int Random.Range(-1, Count) returns -1..Count-1, and -1 keeps this encounter. With two
        /// alternates, this, [0] and [1] are equally likely, and an empty list always gives -1. The
        /// same seed always gives the same pick. InitState reseeds Unity's global generator, which
        /// shifts every later Random call. An alternate's data is returned as is and is not
        /// reseeded any further.
        /// </summary>
        public CombatEncounterData GetSeededEncounter(int seed)
        {
            if (alternateEncounters == null)
            {
                return this;
            }

            Random.InitState(seed);
            int randomIndex = Random.Range(-1, alternateEncounters.Count);
            if (randomIndex == -1)
            {
                return this;
            }

            return alternateEncounters[randomIndex].encounterData;
        }

        public List<EncounterEnemy> GetSmartEncounterEnemies()
        {
            return encounterEnemies;
        }
    }
}
