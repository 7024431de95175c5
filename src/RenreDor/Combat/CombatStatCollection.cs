/*
 * Per-turn and per-encounter counters for combat events, each an IncrementValue call that raises
 * both totals at once. Initialize must run first: it fills the list that the reset methods loop
 * over and zeroes every stat.
 */
using System.Collections.Generic;
using RenreDor;
using RenreDor.Sigils;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;

namespace RenreDor.Combat
{
    /// <summary>
    /// Stat broken down by current turn or total encounter
    /// </summary>
    public class CombatStatCollection
    {
        public CombatStat damageDealt = new CombatStat();
        public CombatStat hitsDealt = new CombatStat();
        public CombatStat healthLost = new CombatStat();
        public CombatStat hitsReceived = new CombatStat();
        public CombatStat cardsDrawn = new CombatStat();
        public CombatStat cardsDrawnExtra = new CombatStat();
        public CombatStat sigilsPlayed = new CombatStat();
        public CombatStat cardsTrashed = new CombatStat();
        public CombatStat turnsCompleted = new CombatStat();
        public CombatStat sigilRotations = new CombatStat();
        public CombatStat boardRotations_TotalAmount = new CombatStat();
        public CombatStat cardsCreated = new CombatStat();
        public CombatStat dustGained = new CombatStat();
        public CombatStat boardFills = new CombatStat();
        public CombatStat gravelPlayed = new CombatStat();
        public CombatStat deathTriggered = new CombatStat();

        /// <summary>
        /// Only stats added in Initialize are reset by the two reset methods, so a new stat field
        /// needs an entry there too.
        /// </summary>
        private List<CombatStat> stats = new List<CombatStat>();

        public void Initialize()
        {
            stats.Clear();
            stats.Add(damageDealt);
            stats.Add(hitsDealt);
            stats.Add(healthLost);
            stats.Add(hitsReceived);
            stats.Add(cardsDrawn);
            stats.Add(cardsDrawnExtra);
            stats.Add(sigilsPlayed);
            stats.Add(cardsTrashed);
            stats.Add(turnsCompleted);
            stats.Add(sigilRotations);
            stats.Add(boardRotations_TotalAmount);
            stats.Add(cardsCreated);
            stats.Add(dustGained);
            stats.Add(boardFills);
            stats.Add(gravelPlayed);
            stats.Add(deathTriggered);
            
            ResetEncounterValues();
        }

        public void ResetTurnValues()
        {
            // Clears only the per-turn totals; encounter totals carry on.
            stats.ForEach((stat) => stat.ResetTurnValue());
        }

        public void ResetEncounterValues()
        {
            stats.ForEach((stat) => stat.ResetEncounterValues());
        }

        public class CombatStat
        {
            public int thisTurnValue { get; private set; }
            public int encounterValue { get; private set; }

            public void IncrementValue(int incrementation = 1)
            {
                // Both totals move together; a negative incrementation lowers them.
                thisTurnValue += incrementation;
                encounterValue += incrementation;
            }

            public void ResetTurnValue()
            {
                thisTurnValue = 0;
            }

            public void ResetEncounterValues()
            {
                // Clears the turn total as well as the encounter total.
                thisTurnValue = 0;
                encounterValue = 0;
            }
        }
    }
}
