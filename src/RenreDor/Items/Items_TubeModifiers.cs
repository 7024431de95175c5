/*
 * Item effects that adjust combat parameters as they pass through the tube. Each override checks
 * the parameter's concrete type (status application, damage, draw or shield) and changes its
 * amount in place. The status-multiplier and damage effects leave anything aimed at the player
 * unchanged, while the draw, shield and status-increase effects do not check the target. The
 * big-hit bonus runs in the after-enemy pass and reports a priority of 100.
 */
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using static RenreDor.Combat.StatusEffect;
using RenreDor.GameState;
using RenreDor.Interface;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RenreDor.Items
{
    public class ItemEffect_InTube_MultiplyStatus : ItemEffect
    {
        public float multiplyFactor;

        public List<Status> affectedStatuses;

        public override void TubeProcessing(CombatParameter combatParameter)
        {
            if (combatParameter is ApplyEffectInstance effectInstance)
            {
                if (effectInstance.target == PlayerRepresentation.Instance)
                    return;
                
                if (!affectedStatuses.Contains(effectInstance.effect.type))
                    return;
                
                // Stacks are rounded up after multiplying, so 3 stacks at 1.5 become 5. A factor
                // below 1 still leaves at least 1 stack: 1 at 0.5 stays 1.
                effectInstance.effect.stacks = Mathf.CeilToInt(effectInstance.effect.stacks * multiplyFactor);
            }
        }

        public override IEnumerable<DefinedTerm> GetDefinedTerms()
        {
            foreach (var status in affectedStatuses)
            {
                yield return new StatusEffect() { type = status }.GetDefinedTerm();
            }
        }
    }
    public class ItemEffect_InTube_MultiplyDamage_HealthThreshold : ItemEffect
    {
        public float multiplier;

        public float healthThreshold;
        
        public override void TubeProcessing(CombatParameter combatParameter)
        {
            // A threshold of 0.99 or more skips the health check, so the bonus applies at any
            // health. Otherwise it applies only below that health fraction; the float cast avoids
            // integer division. Example: 30/100 = 0.3 against 0.5 applies; 50/100 = 0.5 does not.
            if (healthThreshold < 0.99f)
            {
                if ((float)PlayerRepresentation.Instance.state.curHealth / PlayerRepresentation.Instance.state.maxHealth >= healthThreshold)
                    return;
            }
            if (combatParameter is DamageInstance damageInstance)
            {
                if (damageInstance.target == PlayerRepresentation.Instance)
                    return;
                
                // Damage is rounded up after multiplying; for example, 7 at 1.5 becomes 11.
                damageInstance.damageAmount = Mathf.CeilToInt(damageInstance.damageAmount * multiplier);
            }
        }
    }

    public class ItemEffect_InTube_IncreasedDamage : ItemEffect
    {
        public int increaseAmount;

        public int minimumEnemies;
        public override void TubeProcessing(CombatParameter combatParameter)
        {
            // Enemies are counted on every call, so the bonus only holds while at least
            // minimumEnemies remain.
            if (Enemy.GetEnemies().Count() < minimumEnemies)
                return;
            
            if (combatParameter is DamageInstance damageInstance)
            {
                if (damageInstance.target == PlayerRepresentation.Instance)
                    return;
                
                damageInstance.damageAmount += increaseAmount;
            }
        }
    }

    public class ItemEffect_InTube_BigHitPercentDamageIncrease : ItemEffect
    {
        public int increasePercentage;

        public int minimumDamage;
        
        public override void TubeProcessing_AfterEnemy(CombatParameter combatParameter)
        {
            if (combatParameter is DamageInstance damageInstance)
            {
                if (damageInstance.target == PlayerRepresentation.Instance)
                    return;

                if (damageInstance.damageAmount < minimumDamage)
                    return;
                
                // Hits below minimumDamage are left alone. Larger hits grow by the percentage and
                // round up; for example, 13 damage at 20% gives 1.2 × 13 = 15.6, which becomes 16.
                damageInstance.damageAmount = Mathf.CeilToInt(((increasePercentage + 100f) / 100f) * damageInstance.damageAmount);
            }
        }

        public override int GetPriority()
        {
            return 100;
        }
    }
    
    public class ItemEffect_InTube_IncreasedDraw : ItemEffect
    {
        public int increaseAmount;

        public override void TubeProcessing(CombatParameter combatParameter)
        {
            if (combatParameter is DrawInstance drawInstance)
            {
                drawInstance.cardAmount += increaseAmount;
            }
        }
    }
    
    public class ItemEffect_InTube_IncreasedShield : ItemEffect
    {
        public int increaseAmount;

        public override void TubeProcessing(CombatParameter combatParameter)
        {
            if (combatParameter is ShieldInstance shieldInstance)
            {
                shieldInstance.shieldAmount += increaseAmount;
            }
        }
    }

    public class ItemEffect_InTube_IncreasedStatuses : ItemEffect
    {
        public int increaseAmount;

        public override void TubeProcessing(CombatParameter combatParameter)
        {
            if (combatParameter is ApplyEffectInstance effectInstance)
            {
                // Only statuses that both show their stacks and show as a status get the extra
                // stacks.
                if (!effectInstance.effect.ShowStacks() || !effectInstance.effect.ShowStatus())
                    return;
                
                effectInstance.effect.stacks += increaseAmount;
            }
        }
    }
}
