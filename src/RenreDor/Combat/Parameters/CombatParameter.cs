/*
 * Data carriers for combat values: status effects to apply, damage, card draw, persistence, shapes
 * and shields. Each is tied to a source sigil and a target combatant. Every subclass implements
 * Copy, which builds a new instance with target set to null, and ApplyCap, which clamps chosen
 * counts to be non-negative. ES3 saving skips source and target, and serialization skips
 * allowProcessing.
 */
using System;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using Sirenix.Serialization;
using UnityEngine;

namespace RenreDor.Combat.Parameters
{
    public abstract class CombatParameter
    {
        [ES3NonSerializable] public SigilDefinition source;
        [ES3NonSerializable] public Combatant target;
        /// <summary>
        /// Defaults to true, and every Copy carries it over.
        /// </summary>
        [NonSerialized] public bool allowProcessing = true;
        /// <summary>
        /// Copies keep source but leave target null, so the caller must assign a target again.
        /// </summary>
        public abstract CombatParameter Copy();
        public abstract void ApplyCap();
    }

    [System.Serializable]
    public class ApplyEffectInstance : CombatParameter
    {
        /// <summary>
        /// Copy assigns this same field to the new instance.
        /// </summary>
        public StatusEffect effect;
        /// <summary>
        /// Has no numeric values to clamp.
        /// </summary>
        public override void ApplyCap() { }

        public override CombatParameter Copy()
        {
            return new ApplyEffectInstance
            {
                effect = effect,
                source = source,
                allowProcessing = allowProcessing,
                target = null
            };
        }
    }

    [System.Serializable]
    public class DamageInstance : CombatParameter
    {
        [ES3Serializable] public int damageAmount;
        [ES3Serializable] public int damageCount;
        
        [NonSerialized]
        [ES3NonSerializable]
        [HideInInspector] public int imperviousHits;

        [NonSerialized] [ES3NonSerializable] [HideInInspector]
        public bool showInvincibleWarning;

        [NonSerialized] [ES3NonSerializable] [HideInInspector]
        public bool damageIncreasedByShield;

        [NonSerialized] [ES3NonSerializable] [HideInInspector]
        public bool allow_minMaxDamage;
        [NonSerialized] [ES3NonSerializable] [HideInInspector]
        public bool use_minMaxDamage;

        [NonSerialized] [ES3NonSerializable] [HideInInspector]
        public bool fromRune;

        //minDamage and maxDamage (display only)
        [NonSerialized]
        [ES3NonSerializable]
        [HideInInspector] public int minDamage_DisplayOnly;

        [NonSerialized]
        [ES3NonSerializable]
        [HideInInspector] public int maxDamage_DisplayOnly;
        
        
        [NonSerialized]
        [ES3NonSerializable]
        [HideInInspector] 
        public int damageCount_DisplayOnly;

        public bool dealMaxHealthDamage;

        /// <summary>
        /// Hits blocked as impervious still appear in the shown count; e.g. damageCount 3 and
        /// imperviousHits 2 show 5.
        /// </summary>
        public int GetVisualOnlyDamageCount()
        {
            return damageCount + imperviousHits;
        }
        
        /// <summary>
        /// Clamps negative values to 0, e.g. a damageAmount of -4 becomes 0;
        /// damageCount_DisplayOnly is left as it is.
        /// </summary>
        public override void ApplyCap()
        {
            damageCount = Mathf.Max(damageCount, 0);
            damageAmount = Mathf.Max(damageAmount, 0);
            minDamage_DisplayOnly = Mathf.Max(minDamage_DisplayOnly, 0);
            maxDamage_DisplayOnly = Mathf.Max(maxDamage_DisplayOnly, 0);
        }

        /// <summary>
        /// Fields not listed here, such as dealMaxHealthDamage and damageCount_DisplayOnly, take
        /// their default values in the copy.
        /// </summary>
        public override CombatParameter Copy()
        {
            return new DamageInstance
            {
                damageAmount = damageAmount,
                damageCount = damageCount,
                use_minMaxDamage = use_minMaxDamage,
                allow_minMaxDamage = allow_minMaxDamage,
                minDamage_DisplayOnly = minDamage_DisplayOnly,
                maxDamage_DisplayOnly = maxDamage_DisplayOnly,
                source = source,
                allowProcessing = allowProcessing,
                target = null,
                damageIncreasedByShield = damageIncreasedByShield,
                imperviousHits = imperviousHits,
                showInvincibleWarning = showInvincibleWarning,
                fromRune = fromRune
            };
        }

        /// <summary>
        /// Negates the amount and the display range on a copy and leaves damageCount unchanged;
        /// e.g. 7 damage with a range of 5 to 9 becomes -7 with -5 to -9. Calling ApplyCap on the
        /// result would clamp these values to 0.
        /// </summary>
        public DamageInstance Inverted()
        {
            var inverted = (DamageInstance)Copy();
            inverted.damageAmount = inverted.damageAmount * -1;
            inverted.minDamage_DisplayOnly = inverted.minDamage_DisplayOnly * -1;
            inverted.maxDamage_DisplayOnly = inverted.maxDamage_DisplayOnly * -1;
            return inverted;
        }
    }

    [System.Serializable]
    public class DrawInstance : CombatParameter
    {
        public int cardAmount;
        public override void ApplyCap()
        {
           // A negative draw count becomes 0.
           this.cardAmount = Mathf.Max(0, this.cardAmount);
        }

        public override CombatParameter Copy()
        {
            return new DrawInstance
            {
                cardAmount = cardAmount,
                source = source,
                allowProcessing = allowProcessing,
                target = null
            };
        }
    }
    
    [System.Serializable]
    public class PersistanceInstance : CombatParameter
    {
        /// <summary>
        /// Starts at 1; ApplyCap clamps it but leaves infinite untouched.
        /// </summary>
        [ES3Serializable] public int persistAmount = 1;
        [ES3Serializable] public bool infinite;
        
        public override void ApplyCap()
        {
            persistAmount = Mathf.Max(persistAmount, 0);
        }
        
        public override CombatParameter Copy()
        {
            return new PersistanceInstance
            {
                persistAmount = persistAmount,
                infinite = infinite,
                source = source,
                allowProcessing = allowProcessing,
                target = null
            };
        }
    }

    public class ShapeInstance : CombatParameter
    {
        /// <summary>
        /// Copy gives the new instance the result of shape.Copy() instead of this field.
        /// </summary>
        public Shape shape = new Shape();
        
        /// <summary>
        /// Shapes have no counts to clamp.
        /// </summary>
        public override void ApplyCap()
        {
            
        }
        
        public override CombatParameter Copy()
        {
            return new ShapeInstance
            {
                shape = shape.Copy(),
                source = source,
                allowProcessing = allowProcessing,
                target = null
            };
        }

        /// <summary>
        /// Passes both flags to the shape's own method and returns its result.
        /// </summary>
        public Shape WithRandomTileRemoved(bool avoidLoadBearing = false, bool avoidRunes = false)
        {
            return shape.WithRandomTileRemoved(avoidLoadBearing, avoidRunes);
        }
    }

    [System.Serializable]
    public class ShieldInstance : CombatParameter
    {
        public int shieldAmount;
        public int minShieldAmount;
        public int maxShieldAmount;
        public bool useMinMaxShield;

        /// <summary>
        /// Only shieldAmount is clamped; the min and max amounts keep any negative values.
        /// </summary>
        public override void ApplyCap()
        {
            shieldAmount = Mathf.Max(shieldAmount, 0);
        }
        
        /// <summary>
        /// Unlike DamageInstance, this copies every field the class declares, apart from target.
        /// </summary>
        public override CombatParameter Copy()
        {
            return new ShieldInstance
            {
                shieldAmount = shieldAmount,
                source = source,
                allowProcessing = allowProcessing,
                target = null,
                maxShieldAmount = maxShieldAmount,
                minShieldAmount = minShieldAmount,
                useMinMaxShield = useMinMaxShield
            };
        }
    }
}
