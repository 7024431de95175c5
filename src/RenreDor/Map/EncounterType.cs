/*
 * Wraps one encounter category in a struct that can be saved, and translates a category into the
 * DefinedTerm entries that describe it. The static GetDefinedTerms holds the whole mapping in one
 * switch. The instance overload passes the stored type through, so both give the same result for
 * the same category. Each call returns a new list of one or two terms: the infusion categories
 * with their own case yield the infusion term followed by its keyword term, and every other
 * category yields one term.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using RenreDor.Interface;

namespace RenreDor.Map
{
    [Serializable]
    public struct EncounterType
    {
        /// <summary>
        /// Marked for ES3 serialization. A default-constructed struct holds 0, which is Combat, not
        /// Null or Unknown.
        /// </summary>
        [ES3Serializable] 
        public Type type;

        public EncounterType(Type type) 
        {
            this.type = type;
        }

        /// <summary>
        /// The values are explicit and grouped by tens and hundreds. Renumbering a member changes
        /// the integer behind its name, so anything already stored as a number would read back as
        /// another member.
        /// </summary>
        public enum Type
        {
            Unknown = -2,
            Null = -1,
            Combat = 0, //This should match game currency value index for ezpz ui representation
            EliteCombat = 1,
            BossCombat = 2,
            Combat_RewardOnly = 3,
            /// <summary>
            /// CardAddition has no case of its own in GetDefinedTerms and reaches the default,
            /// unlike its suffixed variants.
            /// </summary>
            CardAddition = 10,
            CardRemoval = 11,
            CardAddition_Basic = 12,
            CardAddition_MultiCharacter = 13,
            CardAddition_Moon = 14,
            CardDuplicate = 40,
            TileModification = 50,
            TileRemoval = 51,
            TileShield = 52,
            TileAttack = 53,
            ShapeSwap = 60,
            InfuseFocus = 70,
            InfuseInherent = 71,
            InfuseBolster = 72,
            InfuseRunestorm = 73,
            InfuseFragile = 74,
            InfuseAshen = 75,
            InfuseEager = 76,
            InfuseMutating = 77,
            InfuseRetain = 78,
            InfuseExalted = 79,
            /// <summary>
            /// InfuseMinor, InfuseMajor and InfuseClassSpecific also lack cases and get the None
            /// term, while the other infusions get two terms.
            /// </summary>
            InfuseMinor = 80,
            InfuseMajor = 81,
            InfuseClassSpecific = 82,
            InfuseMultistrike = 83,
            InfuseResonate = 84,
            InfuseStatusFocus = 85,
            UpgradeSlots = 90,
            
            Astral = 100,
            /// <summary>
            /// Astral_Master lacks a case and gets None, while Astral, Astral_Card and Astral_Item
            /// each have their own term.
            /// </summary>
            Astral_Master = 101,
            Astral_Card = 102,
            Astral_Item = 103,

            Heal = 200,

            Crossroads = 300,

            Empty = 301
        }
        
        /// <summary>
        /// isFinalBoss changes only the BossCombat result. Each call builds a fresh list that the
        /// caller may modify.
        /// </summary>
        public static List<DefinedTerm> GetDefinedTerms(Type type, bool isFinalBoss = false)
        {
            List<DefinedTerm> terms = new List<DefinedTerm>();
            switch (type)
            {
                case Type.Unknown:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.UnknownEncounter));
                    break;
                case Type.Combat: //This should match game currency value index for ezpz ui representation
                    terms.Add(new DefinedTerm(DefinedTerm.Term.CombatEncounter));
                    break;
                case Type.Combat_RewardOnly:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.CombatRewardOnlyEncounter));
                    break;
                case Type.EliteCombat:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.EliteCombatEncounter));
                    break;
                case Type.BossCombat:
                    // A final boss is labelled with the TheShackled term instead of the generic
                    // boss term.
                    if(isFinalBoss)
                    {
                        terms.Add(new DefinedTerm(DefinedTerm.Term.TheShackled));
                    }
                    else
                    {
                        terms.Add(new DefinedTerm(DefinedTerm.Term.BossCombatEncounter));
                    }
                    break;
                case Type.CardAddition_Basic:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.CardReward_Basic));
                    break;
                case Type.CardAddition_Moon:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.MoonCardEncounter));
                    break;
                case Type.CardAddition_MultiCharacter:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.CardReward_Multichar));
                    break;
                case Type.CardRemoval:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.CardRemoval));
                    break;
                case Type.TileModification:
                    // TileModification explicitly yields None, the same result as the default
                    // branch.
                    terms.Add(new DefinedTerm(DefinedTerm.Term.None));
                    break;
                case Type.TileRemoval:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.TileRemove));
                    break;
                case Type.TileShield:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.TileShield));
                    break;
                case Type.TileAttack:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.TileAttack));
                    break;
                case Type.InfuseFocus:
                    // Each infusion case adds the infusion term first and the keyword term second,
                    // so index 0 holds the infusion term for these categories.
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseFocus));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Focus));
                    break;
                case Type.InfuseInherent:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseInherent));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Inherent));
                    break;
                case Type.InfuseEager:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseEager));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Eager));
                    break;
                case Type.InfuseBolster:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseBolster));
                    // Bolster pairs with ShieldBoost, not with a term named after itself.
                    terms.Add(new DefinedTerm(DefinedTerm.Term.ShieldBoost));
                    break;
                case Type.InfuseFragile:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseFragile));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Fragile));
                    break;
                case Type.InfuseRunestorm:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseRunestorm));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Runestorm));
                    break;
                case Type.InfuseAshen:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseAshen));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Ashen));
                    break;
                case Type.InfuseMutating:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseMutating));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Mutating));
                    break;
                case Type.InfuseRetain:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseRetain));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Retain));
                    break;
                case Type.InfuseExalted:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseExalted));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Exalted));
                    break;
                case Type.InfuseMultistrike:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseMultistrike));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Multistrike));
                    break;
                case Type.InfuseResonate:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseResonate));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Resonate));
                    break;
                case Type.InfuseStatusFocus:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.InfuseStatusFocus));
                    terms.Add(new DefinedTerm(DefinedTerm.Term.StatusFocus));
                    break;
                case Type.CardDuplicate:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.CardDuplicationEncounter));
                    break;
                case Type.ShapeSwap:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.ShapeSwapEncounter));
                    break;
                case Type.UpgradeSlots:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.AddUpgradeSlots));
                    break;
                case Type.Astral:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Astral));
                    break;
                case Type.Heal:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.Heal));
                    break;
                case Type.Crossroads:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.CrossroadsEncounter));
                    break;
                case Type.Astral_Card:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.AstralCardEncounter));
                    break;
                case Type.Astral_Item:
                    terms.Add(new DefinedTerm(DefinedTerm.Term.AstralItemEncounter));
                    break;
                default:
                    // Reached by Null, CardAddition, InfuseMinor, InfuseMajor,
                    // InfuseClassSpecific, Astral_Master, Empty, and any integer cast to Type that
                    // names no member. Each gets a single None term, so the list is never empty.
                    terms.Add(new DefinedTerm(DefinedTerm.Term.None));
                    break;
            }
            return terms;
        }

        public List<DefinedTerm> GetDefinedTerms(bool isFinalBoss = false)
        {
            // Uses the stored type, so a default struct reports the Combat terms.
            return GetDefinedTerms(type, isFinalBoss);
        }
    }
}
