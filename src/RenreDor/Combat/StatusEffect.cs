/*
 * Defines one status on a combatant as a small value type: its kind, its stack count and whether
 * it also reaches allies, together with the rules each kind follows. Combat code passes a
 * DamageInstance, ShieldInstance or ApplyEffectInstance through ProcessParameter, and the owner's
 * role as source or target decides which statuses change it. Turn boundaries and damage events go
 * through the Convert and ApplyNewStatus methods, which return replacement or extra effects;
 * Status.None marks an effect that has ended. Plain type switches answer questions about display,
 * expiry, ordering and tooltips, and the operators combine or compare effects that share a type
 * and ally flag.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using static Unity.Mathematics.math;
using UnityEngine;

namespace RenreDor.Combat
{
    /// <summary>
    /// Being a struct, each copy is independent, so a changed copy has to be written back by the
    /// caller. ConvertOnTakeDamage is the one method that changes its own fields before returning
    /// itself.
    /// </summary>
    [Serializable]
    public struct StatusEffect
    {
        /// <summary>
        /// The values are explicit and leave gaps. Unity serializes enum fields by their number, so
        /// changing a value changes what already serialized effects mean. Adding new values at
        /// unused numbers keeps existing data intact.
        /// </summary>
        public enum Status
        {
            None = 0,
            ShieldApplied = 1,
            BuffDefense = 2,
            DebuffDefense = 3,
            BuffAttack = 4,
            BuffAttackCount = 6,
            Poison = 7,
            Thorns = 8,
            Regen = 9,
            Bleed = 11,
            StaleBleed = 12,
            LavaStrength = 13,
            TempStrength = 14,
            TempDefense = 15,
            Death = 16,
            Wound = 17,
            Omen = 18,
            GapingWound = 19,
            Impervious = 20,
            Mending = 21,
            StrengthOverTime = 22,
            TakeDoubleDamage = 23,
            Stun = 24,
            Contagion = 25,
            BleedOverTime = 26,
            WeakenFromDamage = 27,
            TempWeakness = 28,
            StolenMaxHealth = 29,
            TempDebuffDefense = 30,
            Weakness = 31,
            ExposedOverTime = 32,
            BuffRunes = 33,
            ExtraSigils = 50,
            ExtraSigilSize = 51,
            Rupture = 100,
            /* NON COMBAT STUFF */
            Enemy_Fled = 900,
            ShapeRandomization = 1000,
            LockedCards = 1001,
            KillNotNeeded = 1002, // Doesn't need kills to win
            LifeStealer = 1003, // Steals max health from cards it kills and from extra damage done to defense
            StolenCard = 1004,
            Mimic = 1005,
            GiveCardOnHit = 1006,
            SlimeSplit = 1007,
            RunefadeCards = 1008,
            TrackedStolenCard = 1009,
            HealToMaxEachTurn = 1010,
            LethalClamp = 1011,
            /* BOSSES */
            SummonedMoon = 2000,
            HasSummonedMoon = 2001,
            /* -- Boss 2 -- */
            B2_Split = 2100,
            B2_TRIGGER = 2101,
            B2_BonusStacks = 2102,
            /* -- Boss 3 -- */
            B3_Summoned = 2200,
            B3_CanBeRevived = 2201,
            B3_MainBoss = 2202,
            /* -- Boss 4 -- */
            B4_Invincible = 2300,
            B4_InvincibleMark = 2301,
            B4_MainBoss = 2309,
            B4_HandBlockingBoard = 2310,
            B4_RevivingHand = 2320,
            Multihit_Immune_Hidden = 2400,
            B3_Stage1 = 2500,
            B3_KilledStage1 = 2501,
        }
        
        /// <summary>
        /// Pairs the two fields that must match before effects can be added or subtracted. It can
        /// serve as a lookup key that ignores the stack count.
        /// </summary>
        public struct StatusKey
        {
            public Status type;
            public bool affectAllies;
        }
        
        /// <summary>
        /// Describes how the combatant that owns this effect relates to a parameter, as its source
        /// or as its target. SourceOfSelfOrAllies accepts Self always and accepts Ally only when
        /// the effect reaches allies. Opponent and OpponentAlly never pass that check.
        /// </summary>
        public enum ParameterType
        {
            Self,
            Ally,
            Opponent,
            OpponentAlly
        }
        
        /// <summary>
        /// This is the effect's strength. Additive statuses add or subtract it directly, while
        /// Wound and GapingWound only test that it is above zero.
        /// </summary>
        public int stacks;
        public Status type;
        /// <summary>
        /// The constructor replaces a null value with a function that returns 0. Instances built
        /// with object initializers, as in the operators and Convert methods, leave it null.
        /// </summary>
        [NonSerialized, ES3NonSerializable]
        public Func<int> GetOffsetStacks;
        public bool affectAllies;
        /// <summary>
        /// Excluded from serialization, yet still part of equality and hashing. For TempStrength, a
        /// value above zero is what makes the effect expire at turn end.
        /// </summary>
        [NonSerialized, ES3NonSerializable]
        public int turnCount;
        public const int DAMAGE_PER_GAPING_WOUND = 2;
        /// <summary>
        /// Multipliers for outgoing damage while Wound or GapingWound is held. The result is
        /// floored, so 7 damage becomes 5 under Wound (5.6) and 4 under GapingWound (4.2).
        /// </summary>
        public const float DAMAGE_REDUCTION_WOUND = 0.8f;
        public const float DAMAGE_REDUCTION_GAPING_WOUND = 0.6f;
        /// <summary>
        /// Not serialized. UseSigil lists the types that rely on this field.
        /// </summary>
        [NonSerialized, ES3NonSerializable]
        public SigilDefinition sigil;

        /// <summary>
        /// Lists the statuses a tooltip also needs to explain. Each over-time status yields the
        /// status it builds up; every other type yields nothing.
        /// </summary>
        public IEnumerable<Status> GetDependentTooltipStatuses()
        {
            switch (type)
            {
                case Status.StrengthOverTime:
                    yield return Status.BuffAttack;
                    break;
                case Status.ExposedOverTime:
                    yield return Status.DebuffDefense;
                    break;
                case Status.BleedOverTime:
                    yield return Status.Bleed;
                    break;
            }
        }

        /// <summary>
        /// The key carries only type and affectAllies, so two effects of the same kind with
        /// different stacks map to the same key.
        /// </summary>
        public StatusKey GetStatusKey()
        {
            return new StatusKey() { type = type, affectAllies = affectAllies };
        }

        /// <summary>
        /// A None effect always ends up with zero stacks, whatever value is passed. The parameter
        /// is overwritten before it is stored.
        /// </summary>
        public StatusEffect(Status status, int stacks = 1, bool affectAllies = false, int turnCount = 0, Func<int> GetOffsetStacks = null)
        {
            type = status;
            if (type == Status.None)
            {
                stacks = 0;
            }
            this.affectAllies = affectAllies;
            this.stacks = stacks;
            this.turnCount = turnCount;
            sigil = (SigilDefinition)default(SigilDefinition.SigilReference);
            
            // Keeps GetOffsetStacks callable on constructed effects. The fallback contributes no
            // extra stacks.
            if(GetOffsetStacks == null)
                this.GetOffsetStacks = () => 0;
            else
                this.GetOffsetStacks = GetOffsetStacks;
        }

        /// <summary>
        /// Makes a temporary one-stack effect for each dependent status and uses it only to pick
        /// that status's term.
        /// </summary>
        public IEnumerable<DefinedTerm> GetDependentDefinedTerms()
        {
            foreach (var status in GetDependentTooltipStatuses())
            {
                yield return new StatusEffect(status).GetDefinedTerm();
            }
        }

        /// <summary>
        /// Maps a type to its glossary term. BuffAttack returns a different term when it reaches
        /// allies. Any type not listed here, such as Poison or the hidden boss markers, falls
        /// through to Term.None.
        /// </summary>
        public DefinedTerm GetDefinedTerm()
        {
            switch (type)
            {
                case Status.BuffAttack:
                    if (affectAllies)
                    {
                        return new DefinedTerm(DefinedTerm.Term.DamageBuffShared);
                    }
                    return new DefinedTerm(DefinedTerm.Term.DamageBuff);
                case Status.BuffAttackCount:
                    return new DefinedTerm(DefinedTerm.Term.AttackCountBuff);
                case Status.LavaStrength:
                    return new DefinedTerm(DefinedTerm.Term.DamageBuffLava);
                case Status.TempDefense:
                    return new DefinedTerm(DefinedTerm.Term.DefenseBuffTemp);
                case Status.BuffDefense:
                    return new DefinedTerm(DefinedTerm.Term.DefenseBuff);
                case Status.TempStrength:
                    return new DefinedTerm(DefinedTerm.Term.DamageBuffTemp);
                case Status.Bleed:
                    return new DefinedTerm(DefinedTerm.Term.Bleed);
                case Status.BleedOverTime:
                    return new DefinedTerm(DefinedTerm.Term.Status_BleedOverTime);
                case Status.ExposedOverTime:
                    return new DefinedTerm(DefinedTerm.Term.Status_ExposedOverTime);
                case Status.Wound:
                    return new DefinedTerm(DefinedTerm.Term.Status_Wound);
                case Status.GapingWound:
                    return new DefinedTerm(DefinedTerm.Term.Status_GapingWound);
                case Status.Impervious:
                    return new DefinedTerm(DefinedTerm.Term.Status_Impervious);
                case Status.Mending:
                    return new DefinedTerm(DefinedTerm.Term.Status_Mending);
                case Status.Omen:
                    return new DefinedTerm(DefinedTerm.Term.Status_Omen);
                case Status.StaleBleed:
                    return new DefinedTerm(DefinedTerm.Term.StaleBleed);
                case Status.Regen:
                    return new DefinedTerm(DefinedTerm.Term.Regen);
                case Status.DebuffDefense:
                    return new DefinedTerm(DefinedTerm.Term.DefenseDebuff);
                case Status.BuffRunes:
                    return new DefinedTerm(DefinedTerm.Term.Status_BuffRunes);
                case Status.Stun:
                    return new DefinedTerm(DefinedTerm.Term.Status_Stun);
                case Status.TempDebuffDefense:
                    return new DefinedTerm(DefinedTerm.Term.Status_TempDebuffDefense);
                case Status.WeakenFromDamage:
                    return new DefinedTerm(DefinedTerm.Term.Status_WeakenFromDamage);
                case Status.RunefadeCards:
                    return new DefinedTerm(DefinedTerm.Term.Status_RunefadeCards);
                case Status.TempWeakness:
                    return new DefinedTerm(DefinedTerm.Term.Status_TempWeak);
                case Status.Weakness:
                    return new DefinedTerm(DefinedTerm.Term.Status_Weakness);
                case Status.Rupture:
                    return new DefinedTerm(DefinedTerm.Term.Rupture);
                case Status.Death:
                    return new DefinedTerm(DefinedTerm.Term.Death);
                case Status.LockedCards:
                    return new DefinedTerm(DefinedTerm.Term.Status_LockedShapes);
                case Status.ShapeRandomization:
                    return new DefinedTerm(DefinedTerm.Term.Status_RandomizedShapes);
                case Status.ExtraSigils:
                    return new DefinedTerm(DefinedTerm.Term.Status_ExtraSigils);
                case Status.ExtraSigilSize:
                    return new DefinedTerm(DefinedTerm.Term.Status_ExtraSigilSize);
                case Status.KillNotNeeded:
                    return new DefinedTerm(DefinedTerm.Term.Status_KillNotRequired);
                case Status.LifeStealer:
                    return new DefinedTerm(DefinedTerm.Term.Status_LifeStealer);
                case Status.StolenCard:
                    return new DefinedTerm(DefinedTerm.Term.Status_StolenCard);
                case Status.TrackedStolenCard:
                    return new DefinedTerm(DefinedTerm.Term.Status_TrackedStolenCard);
                case Status.Mimic:
                    return new DefinedTerm(DefinedTerm.Term.Status_Mimic);
                case Status.SlimeSplit:
                    return new DefinedTerm(DefinedTerm.Term.Status_SlimeSplit);
                case Status.GiveCardOnHit:
                    return new DefinedTerm(DefinedTerm.Term.Status_CardOnDamage);
                case Status.StolenMaxHealth:
                    return new DefinedTerm(DefinedTerm.Term.Status_StolenMaxHealth);
                case Status.HasSummonedMoon:
                    return new DefinedTerm(DefinedTerm.Term.Status_HasSummonedMoon);
                case Status.SummonedMoon:
                    return new DefinedTerm(DefinedTerm.Term.Status_IsSummonedMoon);
                case Status.TakeDoubleDamage:
                    return new DefinedTerm(DefinedTerm.Term.Status_TakeDoubleDamage);
                case Status.StrengthOverTime:
                    return new DefinedTerm(DefinedTerm.Term.Status_StrengthOverTime);
                case Status.B2_Split:
                    return new DefinedTerm(DefinedTerm.Term.Status_IsKeepingMoonSplit);
                case Status.B3_Summoned:
                    return new DefinedTerm(DefinedTerm.Term.Status_B3Summoned);
                case Status.B4_Invincible:
                    return new DefinedTerm(DefinedTerm.Term.Status_B4Invincible);
                case Status.B4_RevivingHand:
                    return new DefinedTerm(DefinedTerm.Term.Status_B4RevivingHand);
                case Status.B4_HandBlockingBoard:
                    return new DefinedTerm(DefinedTerm.Term.Status_B4HandBlockingBoard);
            }
            // Types without a case end here, so callers get a None term rather than an exception.
            return new DefinedTerm(DefinedTerm.Term.None);
        }

        /// <summary>
        /// Adds stacks of two matching effects and throws ArgumentException if type or affectAllies
        /// differ. The sum is clamped at zero, so 3 plus -5 gives 0. The result is built from an
        /// object initializer: turnCount falls back to 0 and GetOffsetStacks and sigil keep their
        /// defaults.
        /// </summary>
        public static StatusEffect operator +(StatusEffect a, StatusEffect b)
        {
            if (a.type != b.type)
            {
                throw new ArgumentException("Attempted to add status effects with different types!");
            }

            if (a.affectAllies != b.affectAllies)
            {
                throw new ArgumentException("Attempted to add status effects with different affectAllies!");
            }
            return new StatusEffect() { stacks = max(a.stacks + b.stacks, 0), type = a.type, affectAllies = a.affectAllies};
        }
        
        /// <summary>
        /// Subtracts stacks under the same matching rules as addition and never goes below zero.
        /// For example, 2 minus 5 gives 0.
        /// </summary>
        public static StatusEffect operator -(StatusEffect a, StatusEffect b)
        {
            if (a.type != b.type)
            {
                throw new ArgumentException("Attempted to subtract status effects with different types!");
            }

            if (a.affectAllies != b.affectAllies)
            {
                throw new ArgumentException("Attempted to subtract status effects with different affectAllies!");
            }
            return new StatusEffect() { stacks = max(a.stacks - b.stacks, 0), type = a.type, affectAllies = a.affectAllies};
        }
        
        /// <summary>
        /// Compares type, affectAllies, stacks and turnCount, and ignores GetOffsetStacks and
        /// sigil. GetHashCode combines the same four fields, so equal effects hash alike.
        /// </summary>
        public static bool operator ==(StatusEffect a, StatusEffect b)
        {
            if (a.type != b.type)
            {
                return false;
            }
            if (a.affectAllies != b.affectAllies)
            {
                return false;
            }
            if (a.stacks != b.stacks)
            {
                return false;
            }
            // turnCount is checked even though it is not serialized, so a reloaded effect can
            // differ from the one that was saved.
            if (a.turnCount != b.turnCount)
            {
                return false;
            }
            return true;
        }
        
        public static bool operator !=(StatusEffect a, StatusEffect b)
        {
            return !(a == b);
        }
        
        /// <summary>
        /// ConvertOnTurnEnd calls this first, and a true result replaces the effect with None.
        /// </summary>
        public bool ExpiresOnTurnEnd()
        {
            switch (type)
            {
                // TempStrength ends at turn end only when it carries a positive turnCount. With a
                // turnCount of 0 it survives.
                case Status.TempStrength:
                    return turnCount > 0;
                case Status.Wound:
                case Status.GapingWound:
                case Status.TempWeakness:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only for the three types whose behavior uses the sigil field.
        /// </summary>
        public bool UseSigil()
        {
            switch (type)
            {
                case Status.GiveCardOnHit:
                case Status.StolenCard:
                case Status.TrackedStolenCard:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Lists the types whose icon hides the stack count. Every other type, including ones
        /// ShowStatus hides, reports true.
        /// </summary>
        public bool ShowStacks()
        {
            switch (type)
            {
                case Status.TakeDoubleDamage:
                case Status.WeakenFromDamage:
                case Status.ShapeRandomization:
                case Status.LockedCards:
                case Status.KillNotNeeded:
                case Status.LifeStealer:
                case Status.StolenCard:
                case Status.Mimic:
                case Status.GiveCardOnHit:
                case Status.SlimeSplit:
                case Status.RunefadeCards:
                case Status.HealToMaxEachTurn:
                case Status.LethalClamp:
                case Status.SummonedMoon:
                case Status.HasSummonedMoon:
                case Status.B4_MainBoss:
                case Status.B4_HandBlockingBoard:
                case Status.B4_RevivingHand:
                    return false;
            }
            return true;
        }
        
        /// <summary>
        /// Lists types never shown to the player. Everything else, including unknown future values,
        /// is shown.
        /// </summary>
        public bool ShowStatus()
        {
            switch (type)
            {
                case Status.None:
                case Status.ShieldApplied:
                case Status.Enemy_Fled:
                case Status.HealToMaxEachTurn:
                case Status.LethalClamp:
                case Status.B2_TRIGGER:
                case Status.B2_BonusStacks:
                case Status.B4_InvincibleMark:
                case Status.B4_MainBoss:
                case Status.Multihit_Immune_Hidden:
                case Status.B3_Stage1:
                case Status.B3_KilledStage1:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// ConvertOnTurnStart uses this, so TempDefense and TempDebuffDefense end at the start of
        /// the owner's next turn rather than at its end.
        /// </summary>
        public bool ExpiresOnTurnStart()
        {
            switch (type)
            {
                case Status.TempDefense:
                case Status.TempDebuffDefense:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for the types whose presence should trigger a card refresh. Most of them
        /// change defense or incoming damage in ProcessParameter.
        /// </summary>
        public bool RequiresCardUpdate()
        {
            switch (type)
            {
                case Status.BuffDefense:
                case Status.DebuffDefense:
                case Status.TempDefense:
                case Status.Death:
                case Status.TakeDoubleDamage:
                case Status.TempDebuffDefense:
                case Status.BuffRunes:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only Rupture reports true. ConvertOnTakeDamage then adds one stack per call, whatever
        /// the damage amount.
        /// </summary>
        public bool IncreaseStacksOnDamage()
        {
            if (type == Status.Rupture)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// These types lose stacks equal to the damage taken, floored at zero, in
        /// ConvertOnTakeDamage.
        /// </summary>
        public bool ReduceByDamageTaken()
        {
            switch (type)
            {
                case Status.TrackedStolenCard:
                case Status.B2_Split:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only B2_Split reports true.
        /// </summary>
        public bool StunOnStatusLoss()
        {
            if (type == Status.B2_Split)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Changes a combat parameter in place according to this effect. parameterTarget is the
        /// owner's relation to whoever receives the parameter, and parameterSource is its relation
        /// to whoever produced it. Defensive statuses test the target role and offensive ones test
        /// the source role. Parameters of any other class, or statuses without a case, pass through
        /// unchanged. targetCombatant is read only by B4_InvincibleMark.
        /// </summary>
        public void ProcessParameter(
            CombatParameter combatParameter, 
            ParameterType parameterTarget, 
            ParameterType parameterSource, 
            Combatant targetCombatant = null)
        {
            switch (type)
            {
                // The shield case calls SourceOfSelfOrAllies without affectAllies, so it only acts
                // when the owner itself is involved.
                case Status.ShieldApplied:
                    if (combatParameter is DamageInstance damageInstance)
                    {
                        // When the owner produced the damage, each stack lowers it by one. For
                        // example, 5 damage with 3 stacks becomes 2.
                        if (SourceOfSelfOrAllies(parameterSource))
                        {
                            damageInstance.damageAmount -= stacks;
                        }
                        // When the owner is the target and the instance is flagged
                        // damageIncreasedByShield, the stacks are added back. If the owner is both
                        // source and target, the two adjustments cancel.
                        if (SourceOfSelfOrAllies(parameterTarget) && damageInstance.damageIncreasedByShield)
                        {
                            damageInstance.damageAmount += stacks;
                        }
                    }
                    break;
                // Flat reduction of incoming damage by the stack count. Nothing here keeps
                // damageAmount from going negative.
                case Status.BuffDefense:
                    var buffDef = combatParameter as DamageInstance;
                    if (buffDef != null && SourceOfSelfOrAllies(parameterTarget, affectAllies))
                    {
                        buffDef.damageAmount -= stacks;
                    }
                    break; 
                // Raises a shield amount by the stacks. For a DamageInstance it adds the stacks
                // only when fromRune is set. Both checks run, so one parameter that matches both
                // types would receive both changes.
                case Status.BuffRunes: // buff sigils (shield amount)
                    if (combatParameter is ShieldInstance buffRune && SourceOfSelfOrAllies(parameterTarget, affectAllies))
                    {
                        buffRune.shieldAmount += stacks;
                    }
                    if (combatParameter is DamageInstance buffRuneDamage && SourceOfSelfOrAllies(parameterTarget, affectAllies) && buffRuneDamage.fromRune)
                    {
                        buffRuneDamage.damageAmount += stacks;
                    }
                    break;
                case Status.DebuffDefense: // Frostbite
                    var debuffDef = combatParameter as DamageInstance;
                    if (debuffDef != null && SourceOfSelfOrAllies(parameterTarget, affectAllies))
                    {
                        debuffDef.damageAmount += stacks;
                    }
                    break; 
                case Status.TempDebuffDefense: // Sparks (Snap)
                    var tempDebuffDef = combatParameter as DamageInstance;
                    if (tempDebuffDef != null && SourceOfSelfOrAllies(parameterTarget, affectAllies))
                    {
                        tempDebuffDef.damageAmount += stacks;
                    }
                    break; 
                case Status.TakeDoubleDamage:
                    var doubleDamage = combatParameter as DamageInstance;
                    if (doubleDamage != null && SourceOfSelfOrAllies(parameterTarget, affectAllies))
                    {
                        doubleDamage.damageAmount *= 2;
                    }
                    break;
                // Flat bonus to outgoing damage per hit. LavaStrength and TempStrength below apply
                // the same rule.
                case Status.BuffAttack:
                    var buffAtk = combatParameter as DamageInstance;
                    if (buffAtk != null && SourceOfSelfOrAllies(parameterSource, affectAllies))
                    {
                        buffAtk.damageAmount += stacks;
                    }
                    break;
                case Status.BuffAttackCount: // Booster
                    var extraAtk = combatParameter as DamageInstance;
                    if (extraAtk != null && SourceOfSelfOrAllies(parameterSource, affectAllies))
                    {
                        extraAtk.damageCount += stacks;
                    }
                    break;
                case Status.LavaStrength: // Lava
                    var origin = combatParameter as DamageInstance;
                    if (origin != null && SourceOfSelfOrAllies(parameterSource, affectAllies))
                    {
                        origin.damageAmount += stacks;
                    }
                    break; 
                case Status.TempStrength: // Booster precursor
                    var tempStr = combatParameter as DamageInstance;
                    if (tempStr != null && SourceOfSelfOrAllies(parameterSource, affectAllies))
                    {
                        tempStr.damageAmount += stacks;
                    }
                    break;
                // Both kinds of weakness lower outgoing damage by the stack count.
                case Status.TempWeakness:
                case Status.Weakness:
                    var weak = combatParameter as DamageInstance;
                    if (weak != null && SourceOfSelfOrAllies(parameterSource, affectAllies))
                    {
                        weak.damageAmount -= stacks;
                    }
                    break;
                case Status.TempDefense:
                    var tempDef = combatParameter as DamageInstance;
                    if (tempDef != null && SourceOfSelfOrAllies(parameterTarget, affectAllies))
                    {
                        tempDef.damageAmount -= stacks;
                    }
                    break;
                // Scales the owner's outgoing damage by a fixed factor as long as any stacks
                // remain. The number of stacks does not deepen the cut.
                case Status.GapingWound:
                    var gapWound = combatParameter as DamageInstance;
                    if (!(gapWound is null) && stacks > 0 && SourceOfSelfOrAllies(parameterSource))
                    {
                        // The cast to float keeps the product fractional before FloorToInt rounds
                        // it down.
                        gapWound.damageAmount = Mathf.FloorToInt((float) gapWound.damageAmount * DAMAGE_REDUCTION_GAPING_WOUND);
                    }
                    break;
                case Status.Wound:
                    var wound = combatParameter as DamageInstance;
                    if (!(wound is null) && stacks > 0 && SourceOfSelfOrAllies(parameterSource))
                    {
                        wound.damageAmount = Mathf.FloorToInt((float) wound.damageAmount * DAMAGE_REDUCTION_WOUND);
                    }
                    break;
                // Turns whole hits into impervious hits instead of reducing damage. For example, 3
                // hits against 2 stacks gives imperviousHits 2 and leaves damageCount 1. Instances
                // whose damage is already zero or less are skipped.
                case Status.Impervious:
                    var impervious = combatParameter as DamageInstance;
                    if (!(impervious is null) && stacks > 0 && SourceOfSelfOrAllies(parameterTarget, affectAllies) && impervious.damageAmount > 0)
                    {
                        // min keeps the count of blocked hits from exceeding the hits that exist.
                        impervious.imperviousHits = min(impervious.damageCount, stacks);
                        impervious.damageCount -= impervious.imperviousHits;
                    }
                    break;
                // Changes no numbers. It only sets showInvincibleWarning when the target holds
                // B4_Invincible stacks and the incoming damage is positive.
                case Status.B4_InvincibleMark:
                    var dmgForInvince = combatParameter as DamageInstance;
                    if (dmgForInvince is not null && stacks > 0 && SourceOfSelfOrAllies(parameterTarget, affectAllies) && targetCombatant != null)
                    {
                        var queuedInvincible = targetCombatant.CountStacksOf(Status.B4_Invincible);
                        var singleHitDamage = dmgForInvince.damageAmount;
                        // This break leaves the switch, so damage of zero or less never sets the
                        // warning.
                        if (singleHitDamage <= 0) break;
                        var totalHitDamage = singleHitDamage * dmgForInvince.damageCount;
                        var invincibleApplied = min(queuedInvincible, totalHitDamage);
                        // Total damage is per-hit damage times hit count. For example, 4 damage
                        // over 3 hits gives 12, compared with the queued stacks.
                        if (invincibleApplied <= 0) break;
                        dmgForInvince.showInvincibleWarning = true;
                    }
                    break;
                // Adds this effect's stacks to the stacks of any pending B2_Split application, so
                // that application lands with extra stacks.
                case Status.B2_BonusStacks: // Ineffective boss damage
                    if (combatParameter is ApplyEffectInstance { effect: { type: Status.B2_Split } } bonus && stacks > 0)
                    {
                        bonus.effect.stacks += stacks;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the effect that should remain once the turn ends. Expiring types become None.
        /// Regen and Bleed lose one stack per turn, so Regen 3 becomes Regen 2 and Regen 1 becomes
        /// None. Other types return unchanged.
        /// </summary>
        public StatusEffect ConvertOnTurnEnd()
        {
            if (ExpiresOnTurnEnd())
            {
                return new StatusEffect() { type = Status.None };
            }
            switch (type)
            {
                // The None check runs before decrementing, so a last stack ends the effect instead
                // of leaving a zero-stack one.
                case Status.Regen:
                    if (stacks == 1)
                    {
                        return new StatusEffect() { type = Status.None };
                    }

                    // The replacement keeps turnCount but is built fresh, so affectAllies and
                    // GetOffsetStacks fall back to their defaults.
                    return new StatusEffect() { type = Status.Regen, stacks = stacks - 1, turnCount = turnCount };
                case Status.Bleed:
                    if (stacks == 1)
                    {
                        return new StatusEffect() { type = Status.None };
                    }
                    
                    return new StatusEffect() { type = Status.Bleed, stacks = stacks - 1, turnCount = turnCount };
            }
            return this;
        }
        
        /// <summary>
        /// Only the turn-start expiring types turn into None; all others return unchanged.
        /// </summary>
        public StatusEffect ConvertOnTurnStart()
        {
            if (ExpiresOnTurnStart())
            {
                return new StatusEffect() { type = Status.None };
            }
            return this;
        }

        // Converts the total damage (after shields, weakness, etc.)
        public StatusEffect ConvertOnTakeDamage(int damageAmount)
        {
            // Changes this instance's own stacks and then returns a copy, so the variable it was
            // called on is updated as well.
            if (IncreaseStacksOnDamage())
            {
                stacks += 1;
            }
            // For example, 5 stacks taking 7 damage drop to 0, not -2.
            if (ReduceByDamageTaken())
            {
                stacks -= damageAmount;
                stacks = max(0, stacks);
            }

            return this;
        }
        
        // Converts raw damage of the prediction, showing what it WILL convert
        public StatusEffect ConvertOnDealDamage(int damageAmount)
        {
            // Always returns the effect unchanged, so nothing is converted when damage is dealt.
            return this;
        }

        // Applies a different status on taking damage before it's converted into "wound" or "rupture" or whatever
        public bool ApplyNewStatusOnTakeDamage(int damageAmount, out StatusEffect statusEffect)
        {
            // Produces TempWeakness equal to the damage taken times this effect's stacks. For
            // example, 3 damage with 2 stacks gives 6. The out value is default and the result
            // false for every other type.
            if (type == Status.WeakenFromDamage)
            {
                statusEffect = new StatusEffect() { type = Status.TempWeakness, stacks = damageAmount * stacks };
                return true;
            }
            statusEffect = default;
            return false;
        }
        
        // Applies a different status when damage is dealt before it's converted
        public bool ApplyNewStatusOnDealDamage(DamageInstance damageInstance, out StatusEffect statusEffect)
        {
            // A LifeStealer owner gains StolenMaxHealth equal to the damage amount, but only for
            // instances flagged dealMaxHealthDamage. The result is false in every other case.
            if (type == Status.LifeStealer)
            {
                if (damageInstance.dealMaxHealthDamage)
                {
                    statusEffect = new StatusEffect() { type = Status.StolenMaxHealth, stacks = damageInstance.damageAmount };
                    return true;
                }

                statusEffect = default;
                return false;
            }
            statusEffect = default;
            return false;
        }

        /// <summary>
        /// The shared filter for ProcessParameter. With the default false it accepts only Self,
        /// which is how ShieldApplied, Wound and GapingWound ignore affectAllies.
        /// </summary>
        static bool SourceOfSelfOrAllies(ParameterType parameterSource, bool affectAllies = false)
        {
            return parameterSource == ParameterType.Self || (affectAllies && parameterSource == ParameterType.Ally);
        }
        
        /// <summary>
        /// Reuses operator ==, so Equals and the operator agree on which fields count.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is StatusEffect other && other == this;
        }

        /// <summary>
        /// Uses the same four fields as operator ==, which keeps hashed collections consistent with
        /// equality.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(stacks, type, affectAllies, turnCount);
        }

        /// <summary>
        /// Lists the types treated as harmful. Any type not in the list counts as positive,
        /// including None and the hidden marker statuses.
        /// </summary>
        public bool IsPositive()
        {
            if (type == Status.DebuffDefense ||
                type == Status.Poison ||
                type == Status.Bleed ||
                type == Status.StaleBleed ||
                type == Status.Death ||
                type == Status.Wound ||
                type == Status.Omen ||
                type == Status.GapingWound ||
                type == Status.Stun ||
                type == Status.BleedOverTime ||
                type == Status.TempWeakness ||
                type == Status.TempDebuffDefense ||
                type == Status.Weakness ||
                type == Status.ExposedOverTime ||
                type == Status.BuffRunes ||
                type == Status.Rupture)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only for TakeDoubleDamage.
        /// </summary>
        public bool PreventOmenLike()
        {
            switch (type)
            {
                case Status.TakeDoubleDamage:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Effects with zero or fewer stacks never show applied visuals, whatever their type.
        /// Hidden bookkeeping types are also excluded.
        /// </summary>
        public bool ShowAppliedVisuals()
        {
            // Checked before the type switch, so an emptied effect of a visible type still returns
            // false.
            if (stacks <= 0) return false;
            switch (type)
            {
                case Status.ShieldApplied:
                case Status.B2_TRIGGER:
                case Status.B2_BonusStacks:
                case Status.B4_InvincibleMark:
                case Status.B4_MainBoss:
                case Status.B4_RevivingHand:
                case Status.B3_Stage1:
                case Status.B3_KilledStage1:
                    return false;
            }

            return true;
        }

        // Numbers are tube indexes, cards with higher numbers get placed first
        public int GetTubePriority()
        {
            // Higher values are placed first. From highest to lowest, the order is
            // B4_InvincibleMark, B4_Invincible, Impervious, TakeDoubleDamage, ShieldApplied,
            // unlisted types at 0, weakness, wounds and then attack buffs.
            switch (type)
            {
                // The three attack buffs share the lowest value, so they are placed after every
                // other listed status.
                case Status.BuffAttack:
                case Status.BuffAttackCount:
                case Status.TempStrength:
                    return -20;
                case Status.Wound:
                case Status.GapingWound:
                    return -10;
                case Status.TempWeakness:
                case Status.Weakness:
                    return -5;
                case Status.ShieldApplied:
                    return 10;
                case Status.Impervious:
                    return 100;
                case Status.B4_InvincibleMark:
                    return 1000;
                case Status.B4_Invincible:
                    return 999;
                case Status.TakeDoubleDamage:
                    return 50;
            }
            return 0;
        }
        
        // Numbers are trigger indexes, higher numbers trigger LAST
        public int GetTriggerPriority()
        {
            // Mending at 102 triggers after Regen at 100, and both trigger after every type left
            // at 0.
            switch (type)
            {
                case Status.Regen:
                    return 100;
                case Status.Mending:
                    return 102;
            }
            return 0;
        }
        
        // Numbers are trigger indexes, higher numbers trigger LAST
        public int GetConversionPriority()
        {
            // BleedOverTime is the only type given a conversion priority; every other type
            // converts at 0, ahead of it.
            if (type == Status.BleedOverTime)
            {
                return 100;
            }

            return 0;
        }
        
    }
}
