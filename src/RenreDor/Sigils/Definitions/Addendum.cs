/*
 * Holds a set of special attributes and an effect chain that can be granted to a sigil, and turns
 * them into localized description slots for display. GetLocalizedDescriptions wraps the virtual
 * UnsafeGetLocalizedDescriptions in a catch-all; by default that forwards to
 * GetLocalizedRawDescription. GetLocalizedRawDescription builds slots from the effect chain's
 * localization and can then append one keyword slot from GenerateKeywordSlot. GenerateKeywordSlot
 * formats the attribute keywords into a sentence and attaches the terms built by GetDefinedTerms.
 * The combat parameters are stored on the shared effectChain object before it is localized. Copy
 * returns a new addendum with a copied chain and its own attribute list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Combat.Parameters;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions.LocalizationSegments;
using RenreDor.Sigils.Effects;
using Sirenix.Utilities;
using UnityEngine;

namespace RenreDor.Sigils.Definitions
{
    /// <summary>
    /// Serializable lets Unity serialize the public fields below when an Addendum is used as a
    /// field of a serialized object.
    /// </summary>
    [Serializable]
    public class Addendum
    {
        /// <summary>
        /// Duplicate entries of one type are handled differently by each reader.
        /// GenerateKeywordSlot tests with Any, so each type is formatted at most once.
        /// GetDefinedTerms loops over every entry, so each duplicate adds its term again.
        /// GetAttributeStacks reads only the first match: entries Focus 2 and Focus 3 show 2
        /// stacks.
        /// </summary>
        public List<SpecialAttribute> addedSpecialAttributes = new List<SpecialAttribute>();
        /// <summary>
        /// When set, ValidateSigil rejects sigils that are not small and the keyword sentence uses
        /// the IfSmall template. GetDefinedTerms also adds the Small term, but only when at least
        /// one attribute is present.
        /// </summary>
        public bool mustBeSmall;

        /// <summary>
        /// Starts as a fresh instance. IsValid and GetDefinedTerms read it without a null check.
        /// The description and copy paths test it for null first.
        /// </summary>
        [Space] public SigilEffectChain effectChain = new();

        /// <summary>
        /// The addendum counts as valid if it has at least one attribute or a valid effect chain. A
        /// null or empty attribute list counts as having no attributes, so the chain alone then
        /// decides.
        /// </summary>
        public bool IsValid()
        {
            return !LinqExtensions.IsNullOrEmpty(addedSpecialAttributes) || effectChain.IsValid();
        }

        /// <summary>
        /// The only requirement checked is the small-size rule. With mustBeSmall false, every sigil
        /// passes and the argument is never touched. With it true, IsSmall is called on the
        /// argument, so the sigil must be non-null.
        /// </summary>
        public bool ValidateSigil(SigilDefinition sigil)
        {
            if (mustBeSmall)
            {
                if (!sigil.IsSmall())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Any exception from the unsafe path, including one from an override, is logged and
        /// replaced by a single placeholder slot. Callers therefore always get a non-empty list.
        /// GetType reports the runtime subclass. includeKeywords moves from last here to third in
        /// the unsafe signature.
        /// </summary>
        public List<ActionSlotData> GetLocalizedDescriptions(SigilDefinition sourceSigil, SigilEffectType effectType,
            List<CombatParameter> defaultCombatParameters, List<CombatParameter> previewCombatParameters,
            bool includeKeywords = true)
        {
            try
            {
                return UnsafeGetLocalizedDescriptions(sourceSigil, effectType, includeKeywords, defaultCombatParameters,
                    previewCombatParameters);
            }
            catch
            {
                Debug.LogError($"LOCALIZATION ERROR: String Formating has failed for addendum type: {GetType()}");
                return new List<ActionSlotData>
                {
                    new ActionSlotData("LOC ERROR IN ADDENDUM")
                };
            }
        }

        /// <summary>
        /// Subclasses override this to produce their own slots. Exceptions thrown here are meant to
        /// surface in the catch of GetLocalizedDescriptions.
        /// </summary>
        public virtual List<ActionSlotData> UnsafeGetLocalizedDescriptions(SigilDefinition sourceSigil,
            SigilEffectType effectType, bool includeKeywords, List<CombatParameter> defaultCombatParameters,
            List<CombatParameter> previewCombatParameters)
        {
            return GetLocalizedRawDescription(sourceSigil, effectType, includeKeywords, defaultCombatParameters,
                previewCombatParameters);
        }

        /// <summary>
        /// Effect-chain slots come first and the keyword slot, if any, is appended last. The result
        /// can be empty when there is no chain localization and no keywords.
        /// </summary>
        public List<ActionSlotData> GetLocalizedRawDescription(SigilDefinition sourceSigil,
            SigilEffectType effectType,
            bool includeKeywords,
            List<CombatParameter> defaultCombatParameters, List<CombatParameter> previewCombatParameters)
        {
            var descriptionSlots = new List<ActionSlotData>();

            // Both parameter lists are stored on the chain object itself before it is handed to
            // the localization call, so they travel with the chain. They stay assigned after this
            // method returns.
            if (effectChain != null && effectChain.localization != null)
            {
                effectChain.DefaultCombatParameters = defaultCombatParameters;
                effectChain.PreviewedCombatParameters = previewCombatParameters;
                // The chain is always localized as OnPlay. The effectType argument only reaches
                // the keyword slot's trigger type.
                descriptionSlots =
                    effectChain.localization.GetLocalizedDescriptions(sourceSigil, SigilEffectType.OnPlay, effectChain);
            }

            if (includeKeywords)
            {
                // Starts empty so that GenerateKeywordSlot appends keywords into a blank
                // description.
                var keywordSlot = new ActionSlotData("");
                // A false result means no keyword text was produced, and the slot is dropped.
                if (GenerateKeywordSlot(sourceSigil, effectType, ref keywordSlot))
                {
                    // This runs after GenerateKeywordSlot has copied the description into
                    // descriptionNoTrigger. That copy therefore keeps the text without the trigger
                    // wording, while description gains it.
                    LocalizationSegment.ApplyTriggerText(ref keywordSlot.description, sourceSigil,
                        keywordSlot.triggerType);
                    descriptionSlots.Add(keywordSlot);
                }
            }

            return descriptionSlots;
        }


        /// <summary>
        /// The order of the checks below fixes the order of the keywords in the sentence. Ten types
        /// are formatted with their stack count: Focus, Multistrike, Durable, Persist, ShieldBoost,
        /// Decay, Runestorm, Steadfast, StatusFocus and Resonate. Depleted and Hostile have no
        /// check here, so they add a defined term but no keyword text.
        /// </summary>
        public bool GenerateKeywordSlot(SigilDefinition sourceSigil, SigilEffectType effectType,
            ref ActionSlotData keywordSlot)
        {
            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Ghost))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Ghost));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Burn))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Burn));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Exhaust))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Exhaust));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Focus))
            {
                // Stacks are looked up only after Any has confirmed that a Focus entry exists, so
                // GetAttributeStacks always finds a match here.
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Focus,
                        GetAttributeStacks(SpecialAttribute.attributeType.Focus)));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Multistrike))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Multistrike,
                        GetAttributeStacks(SpecialAttribute.attributeType.Multistrike)));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Ashen))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Ashen));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Durable))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Durable,
                        GetAttributeStacks(SpecialAttribute.attributeType.Durable)));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Fragile))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Fragile));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Eternal))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Eternal));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Persist))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Persist,
                        GetAttributeStacks(SpecialAttribute.attributeType.Persist)));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Inherent))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Inherent));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Overprepared))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Overprepared));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Eager))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Eager));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Overeager))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Overeager));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Exalted))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Exalted));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Locked))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Locked));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Priority))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Priority));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.ShieldBoost))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.ShieldBoost,
                        GetAttributeStacks(SpecialAttribute.attributeType.ShieldBoost)));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Decay))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Decay,
                        GetAttributeStacks(SpecialAttribute.attributeType.Decay)));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Runestorm))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Runestorm,
                        GetAttributeStacks(SpecialAttribute.attributeType.Runestorm)));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Steadfast))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Steadfast,
                        GetAttributeStacks(SpecialAttribute.attributeType.Steadfast)));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Everbound))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Everbound));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Immutable))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Immutable));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.NoRemoval))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.NoRemoval));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.StatusFocus))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.StatusFocus,
                        GetAttributeStacks(SpecialAttribute.attributeType.StatusFocus)));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Resonate))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Resonate,
                        GetAttributeStacks(SpecialAttribute.attributeType.Resonate)));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Runefade))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Runefade));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Cursed))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Cursed));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Retain))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Retain));
            }

            if (addedSpecialAttributes.Any(a => a.type == SpecialAttribute.attributeType.Mutating))
            {
                RichTextHelpers.KeywordFormatter(ref keywordSlot.description,
                    RichTextHelpers.AttributeFormatter(SpecialAttribute.attributeType.Mutating));
            }


            // The term list is assigned whether or not keyword text was produced, because the slot
            // is passed by ref.
            keywordSlot.termList = GetDefinedTerms(sourceSigil);
            // Only a slot with keyword text is completed and reported as true. Otherwise the
            // method returns false with only termList changed.
            if (keywordSlot.description.Length > 0)
            {
                // The keyword list is passed as the format argument into a localized sentence
                // template. A malformed template makes string.Format throw, and the catch in
                // GetLocalizedDescriptions logs that as a formatting failure.
                if (mustBeSmall)
                {
                    keywordSlot.description =
                        string.Format(I2.Loc.ScriptLocalization.Segments_GainAttribute_Self.IfSmall,
                            keywordSlot.description);
                }
                else
                {
                    keywordSlot.description = string.Format(I2.Loc.ScriptLocalization.Segments_GainAttribute.Self,
                        keywordSlot.description);
                }

                // This snapshot is taken before the caller applies the trigger text, so this field
                // never contains the trigger wording.
                keywordSlot.descriptionNoTrigger = keywordSlot.description;

                // ApplyTriggerText later reads this trigger type to choose the wording.
                keywordSlot.triggerType = effectType;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Terms are built in a fixed order: a spatial term for the source sigil, then one term per
        /// attribute entry, then Small, Shield, the effects' terms and Exhaust. Plain Add is used
        /// for all of these except the effect terms, which go through AddTerms to skip duplicates.
        /// </summary>
        public List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            var definedTerms = new List<DefinedTerm>();
            if (sourceSigil != null)
            {
                // The Overlap or Adjacent choice depends on the source sigil's own attributes, not
                // on this addendum's list. For example, a sigil that already has Ghost gets
                // Overlap even if the addendum grants no Ghost.
                if (sourceSigil.HasAttribute(SpecialAttribute.attributeType.Ghost))
                {
                    definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Overlap));
                }
                else
                {
                    definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Adjacent));
                }
            }

            // Entries whose type has no case below add nothing here. Exhaust is the exception: it
            // is handled after the effect terms instead.
            foreach (var specialAttribute in addedSpecialAttributes)
            {
                switch (specialAttribute.type)
                {
                    case SpecialAttribute.attributeType.Ghost:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Ghost));
                        break;
                    case SpecialAttribute.attributeType.Fragile:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Fragile));
                        break;
                    case SpecialAttribute.attributeType.Burn:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Burn));
                        break;
                    case SpecialAttribute.attributeType.Focus:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Focus));
                        break;
                    case SpecialAttribute.attributeType.Eternal:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Eternal));
                        break;
                    case SpecialAttribute.attributeType.Persist:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Persist));
                        break;
                    case SpecialAttribute.attributeType.Inherent:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Inherent));
                        break;
                    case SpecialAttribute.attributeType.Overprepared:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Overprepared));
                        break;
                    case SpecialAttribute.attributeType.Exalted:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Exalted));
                        break;
                    case SpecialAttribute.attributeType.Eager:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Eager));
                        break;
                    case SpecialAttribute.attributeType.Overeager:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Overeager));
                        break;
                    case SpecialAttribute.attributeType.Locked:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Locked));
                        break;
                    case SpecialAttribute.attributeType.Priority:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Priority));
                        break;
                    case SpecialAttribute.attributeType.ShieldBoost:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.ShieldBoost));
                        break;
                    case SpecialAttribute.attributeType.Decay:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Decay));
                        break;
                    case SpecialAttribute.attributeType.Multistrike:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Multistrike));
                        break;
                    case SpecialAttribute.attributeType.Ashen:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Ashen));
                        break;
                    case SpecialAttribute.attributeType.Durable:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Durable));
                        break;
                    // Depleted and Hostile yield terms here even though GenerateKeywordSlot writes
                    // no keyword text for them.
                    case SpecialAttribute.attributeType.Depleted:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Depleted));
                        break;
                    case SpecialAttribute.attributeType.Hostile:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Hostile));
                        break;
                    case SpecialAttribute.attributeType.Runestorm:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Runestorm));
                        break;
                    case SpecialAttribute.attributeType.Steadfast:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Steadfast));
                        break;
                    case SpecialAttribute.attributeType.Everbound:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Everbound));
                        break;
                    case SpecialAttribute.attributeType.Immutable:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Immutable));
                        break;
                    case SpecialAttribute.attributeType.NoRemoval:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.NoRemoval));
                        break;
                    case SpecialAttribute.attributeType.StatusFocus:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.StatusFocus));
                        break;
                    case SpecialAttribute.attributeType.Resonate:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Resonate));
                        break;
                    case SpecialAttribute.attributeType.Runefade:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Runefade));
                        break;
                    case SpecialAttribute.attributeType.Cursed:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Cursed));
                        break;
                    case SpecialAttribute.attributeType.Retain:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Retain));
                        break;
                    case SpecialAttribute.attributeType.Mutating:
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Mutating));
                        break;
                }
            }

            // An addendum that sets mustBeSmall but grants no attributes gets no Small term, even
            // if its effect chain is non-empty.
            if (addedSpecialAttributes != null && addedSpecialAttributes.Count > 0 && mustBeSmall)
            {
                definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Small));
            }

            // Find returns only the first adjacency effect, so the Shield term depends on that
            // effect alone. A later one with a Shield override is ignored.
            var shieldBuff =
                effectChain.effects.Find(effect => effect is TileTypeAdjacentEffect);
            if (shieldBuff != null)
            {
                var tileTypeBuff = shieldBuff as TileTypeAdjacentEffect;
                if (tileTypeBuff != null && tileTypeBuff.overrideTileType == Tile.TileTypes.Shield)
                {
                    definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Shield));
                }
            }

            // Effect terms are collected only when a source sigil is given. AddTerms skips terms
            // already gathered above, so an effect cannot duplicate an attribute term.
            if (sourceSigil != null)
                effectChain.effects.ForEach(effect => { AddTerms(definedTerms, effect.GetDefinedTerms(sourceSigil)); });
            // Exhaust is added with plain Add after the effect terms, so it comes last in the
            // list.
            if (addedSpecialAttributes.Any(attribute => attribute.type == SpecialAttribute.attributeType.Exhaust))
            {
                definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Exhaust));
            }

            return definedTerms;
        }

        /// <summary>
        /// This appends only the non-null terms not already present. Contains uses DefinedTerm's
        /// equality, so duplicates are only caught if that type defines equality beyond reference.
        /// </summary>
        protected void AddTerms(List<DefinedTerm> receivingList, List<DefinedTerm> addingList)
        {
            foreach (var term in addingList)
            {
                if (term != null && !receivingList.Contains(term))
                {
                    receivingList.Add(term);
                }
            }
        }

        /// <summary>
        /// Only the first entry of the given type is read; later entries of the same type are not
        /// added. Callers in this type call it only after Any has found that type, so Find has a
        /// match.
        /// </summary>
        public int GetAttributeStacks(SpecialAttribute.attributeType attributeType)
        {
            var stacks = 0;

            stacks += addedSpecialAttributes.Find(a => a.type == attributeType).stacks;

            return stacks;
        }

        /// <summary>
        /// The copy gets a new chain from effectChain.Copy and a new list holding the same
        /// attribute entries. Adding or removing entries in one list does not change the other.
        /// </summary>
        public Addendum Copy()
        {
            var copiedAddendum = new Addendum();

            // If the source chain is null, the copy keeps the fresh chain from its field
            // initializer rather than null.
            if (effectChain != null)
            {
                copiedAddendum.effectChain = effectChain.Copy();
            }

            // If the source list is null, the copy keeps its own empty list.
            if (addedSpecialAttributes != null)
            {
                copiedAddendum.addedSpecialAttributes = new List<SpecialAttribute>(addedSpecialAttributes);
            }

            copiedAddendum.mustBeSmall = mustBeSmall;

            return copiedAddendum;
        }
    }
}
