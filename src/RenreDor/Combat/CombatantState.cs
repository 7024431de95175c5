/*
 * Holds one combatant's health, status effects and death flags, and computes the difference
 * between two such states. The sort helpers return new lists ordered by each effect's priority and
 * leave the stored order alone. CalculateChangeFrom subtracts another state field by field and
 * keeps only statuses that grew or are new, while Copy duplicates the state with its own list.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace RenreDor.Combat
{
    [Serializable]
    public class CombatantState
    {
        public int maxHealth;
        public int curHealth;
        public List<StatusEffect> statusEffects = new List<StatusEffect>();

        public bool processQueueBeforeDeath;
        public bool hasDied;
        public bool hasProcessedDeath;

        public List<StatusEffect> TubePrioritySortedStatusEffects()
        {
            return statusEffects.OrderBy(status => status.GetTubePriority()).ToList();
        }
        
        public List<StatusEffect> TriggerPrioritySortedStatusEffects()
        {
            return statusEffects.OrderBy(status => status.GetTriggerPriority()).ToList();
        }

        /// <summary>
        /// Counts only the first effect whose type and affectAllies both match, returning 0 when
        /// there is none; by default only effects with affectAllies false are counted.
        /// </summary>
        public int CountStacksOf(StatusEffect.Status typeToCount, bool affectAllies = false)
        {
            var index = IndexOfEffectWithProperties(typeToCount, affectAllies);

            if (index == -1) return 0;

            return statusEffects[index].stacks;
        }

        public void CheckHealthSaftey()
        {
            // Raises max health to at least 1; current health is left as it is.
            maxHealth = Unity.Mathematics.math.max(maxHealth, 1);
        }
        
        public CombatantState(int maxHealth, int curHealth)
        {
            this.maxHealth = maxHealth;
            this.curHealth = curHealth;
        }
        
        public CombatantState(int maxHealth, int curHealth, List<StatusEffect> statusEffects)
            : this(maxHealth, curHealth)
        {
            // Stores the given list itself, so later changes made through either reference show up
            // in both.
            this.statusEffects = statusEffects;
        }
        
        public CombatantState(int maxHealth, int curHealth, List<StatusEffect> statusEffects, bool hasProcessedDeath, bool hasDied)
            : this(maxHealth, curHealth)
        {
            this.statusEffects = statusEffects;
            this.hasProcessedDeath = hasProcessedDeath;
            this.hasDied = hasDied;
        }


        public CombatantState CalculateChangeFrom(CombatantState other)
        {
            return CalculateChangeFrom(other, out bool removed);
        }

        /// <param name="parameterRemoved">True if additional power was removed</param>
        public CombatantState CalculateChangeFrom(CombatantState other, out bool parameterRemoved)
        {
            // With nothing to compare against, the whole state counts as the change, and no status
            // is reported as removed.
            if (other == null)
            {
                parameterRemoved = false;
                return this.Copy();
            }

            // Health is a plain difference: max 30 and current 12 against max 30 and current 20
            // gives max 0 and current -8.
            CombatantState toReturn = new CombatantState(maxHealth - other.maxHealth, curHealth - other.curHealth);

            var toReturnStatuses = new List<StatusEffect>(this.statusEffects);
            var otherStatuses = new List<StatusEffect>(other.statusEffects);

            foreach (var status in new List<StatusEffect>(toReturnStatuses))
            {
                // Statuses are paired by type and affectAllies, using the first match in the other
                // state. Each matched entry is struck from otherStatuses so that only unmatched
                // ones remain there afterward.
                var otherStatusIndex = other.IndexOfEffectWithProperties(status.type, status.affectAllies);

                if (otherStatusIndex != -1)
                {
                    var otherStatus = other.statusEffects[otherStatusIndex];
                    otherStatuses.Remove(otherStatus);

                    // A status whose stacks did not increase is dropped: Strength 3 against
                    // Strength 5 leaves nothing, while Strength 5 against 3 is replaced by the
                    // subtraction result. A status absent from the other state is kept as it is.
                    if (status.stacks <= otherStatus.stacks)
                    {
                        toReturnStatuses.Remove(status);
                        continue;
                    }

                    var retindex = toReturnStatuses.IndexOf(status);
                    toReturnStatuses[retindex] = status - otherStatus;
                }
            }

            // True when the other state had any status with no counterpart here, such as Speed
            // present only in the other state.
            parameterRemoved = otherStatuses.Count > 0;
            
            toReturn.statusEffects = toReturnStatuses;
            return toReturn;
        }

        public int IndexOfEffectWithProperties(StatusEffect.Status type, bool affectAllies)
        {
            return statusEffects.FindIndex(effect => effect.type == type && effect.affectAllies == affectAllies);
        }

        public int IndexOfEffectWithProperties(StatusEffect.Status type)
        {
            return statusEffects.FindIndex(effect => effect.type == type);
        }
        
        
        public CombatantState Copy()
        {
            // Copies the status list into a new list, so adding to or removing from the copy's
            // list leaves the original's list unchanged. processQueueBeforeDeath is set here
            // because no constructor takes it.
            return
                    new CombatantState(maxHealth, curHealth, new List<StatusEffect>(this.statusEffects), this.hasProcessedDeath, this.hasDied)
                    {
                        processQueueBeforeDeath = this.processQueueBeforeDeath
                    };
        }
    }
}
