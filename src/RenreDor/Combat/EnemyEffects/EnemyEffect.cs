/*
 * Abstract base for effects attached to an enemy. Each effect must report an intent width for its
 * enemy, may expose combat parameters, and has three processing hooks that do nothing by default.
 * EnemyAllyLogicEffect is a concrete effect with an ally name and two variant flags, and it
 * reports zero width.
 */
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;

namespace RenreDor.Combat.EnemyEffects
{
    [System.Serializable]
    public abstract class EnemyEffect
    {
        [UnityEngine.HideInInspector]
        public Enemy source;

        public bool suppressIntent = false;

        public abstract int IntentWidth(Enemy selfEnemy);

        public virtual List<CombatParameter> GetCombatParameters()
        {
            // Builds a new empty list on every call, so callers can add to the result.
            return new List<CombatParameter>();
        }

        public virtual void OnBeforeAnyEffectProcessing()
        {
        }

        public virtual void OnBeforeProcessing()
        {
        }

        public virtual void OnAfterProcessing()
        {
        }
    }

    public class EnemyAllyLogicEffect: EnemyEffect
    {
        public string allyName="";
        public bool primaryVariantState;
        public bool secondaryVariantState;

        public override int IntentWidth(Enemy selfEnemy)
        {
            return 0;
        }
    }
}
