/*
 * Base for the pieces of a sigil's description. Each subclass builds raw description slots in
 * UnsafeGetLocalization. GetLocalizedDescriptions runs that method, stamps every slot with the
 * trigger being displayed, and prefixes a formatted trigger label through ApplyTriggerText.
 * ApplyTriggerText maps a SigilEffectType to a localized trigger string, treats adjacency on Ghost
 * sigils as a special case, and wraps the text in italic parentheses when no label applies.
 */
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using RenreDor.Shared.RichText;
using Triggers = I2.Loc.ScriptLocalization.Triggers;

namespace RenreDor.Sigils.Definitions.LocalizationSegments
{
    public abstract class LocalizationSegment
    {
        //This should not be used directly
        //Use GetLocalizedDescriptions instead, which applies the trigger text
        public abstract List<ActionSlotData> UnsafeGetLocalization(SigilDefinition sourceSigil, SigilEffectChain effectChain, SigilEffectType effectType);
        
        //This is safe - do not use the one above directly!
        public List<ActionSlotData> GetLocalizedDescriptions(SigilDefinition sourceSigil, SigilEffectType displayedEffectTrigger, SigilEffectChain effectChain)
        {
            // The argument order differs from this method's own: effectChain is passed second here
            // and the displayed trigger third.
            var resultList = UnsafeGetLocalization(sourceSigil, effectChain, displayedEffectTrigger);
            for (var index = 0; index < resultList.Count; index++)
            {
                // Assigning to a field of an indexed list element and passing another by ref both
                // edit the stored slots in place, which C# only permits because ActionSlotData is
                // a reference type; any trigger type the subclass set is replaced here.
                resultList[index].triggerType = displayedEffectTrigger;
                ApplyTriggerText(ref resultList[index].description, sourceSigil, displayedEffectTrigger);
            }

            return resultList;
        }

        /// <summary>
        /// Rewrites outputString in place. Example: OnPlay with the description "Deal 3" becomes
        /// the triggerFormatting-wrapped OnPlay label followed by ": Deal 3".
        /// </summary>
        public static void ApplyTriggerText(ref string outputString, SigilDefinition sourceSigil, SigilEffectType effectType)
        {
            var triggerString = "";
            switch (effectType)
            {
                case SigilEffectType.None:
                    triggerString = Triggers.None;
                    break;
                case SigilEffectType.OnPlay:
                    triggerString = Triggers.OnPlay;
                    break;
                case SigilEffectType.OnAdjacency:
                    // Ghost counted only when added (AddedOnly) gets the Overlap label in
                    // statIncrease formatting around the usual trigger formatting, then returns
                    // early so the common prefixing below is skipped; any other Ghost gets the
                    // plain Overlap label, and a sigil without Ghost gets Adjacency.
                    if(sourceSigil.HasAttribute(SpecialAttribute.attributeType.Ghost, SpecialAttributeFilter.AddedOnly))
                    {
                        outputString = RichTextHelpers.statIncrease.ApplyToString(RichTextHelpers.triggerFormatting.ApplyToString(Triggers.Overlap)) + ": " + outputString;
                        return;
                    }
                    else if(sourceSigil.HasAttribute(SpecialAttribute.attributeType.Ghost, SpecialAttributeFilter.All))
                        triggerString = Triggers.Overlap;
                    else
                        triggerString = Triggers.Adjacency;
                    break;
                case SigilEffectType.OnBoard:
                    triggerString = Triggers.OnBoard;
                    break;
                case SigilEffectType.TurnStart:
                    triggerString = Triggers.PlayerTurnStart;
                    break;
                case SigilEffectType.TurnEnd:
                    triggerString = Triggers.PlayerTurnEnd;
                    break;
                case SigilEffectType.OnExpire:
                    triggerString = Triggers.OnExpire;
                    break;
                case SigilEffectType.InPile:
                    triggerString = Triggers.OngoingInPileEffect;
                    break;
                case SigilEffectType.OnSpread:
                    triggerString = Triggers.OnSpread;
                    break;
                case SigilEffectType.Ashen:
                    triggerString = Triggers.Ashen;
                    break;
                case SigilEffectType.BoardFill:
                    triggerString = Triggers.BoardFill;
                    break;
                case SigilEffectType.PlayerTakeDamage:
                    triggerString = Triggers.PlayerTakeDamage;
                    break;
                case SigilEffectType.CardDiscarded:
                    triggerString = Triggers.OnCardDiscarded;
                    break;
                case SigilEffectType.ShieldRune:
                    triggerString = Triggers.ShieldRune;
                    break;
                case SigilEffectType.AttackRune:
                    triggerString = Triggers.AttackRune;
                    break;
            }

            // Enum values with no case above leave triggerString empty, as does a localized label
            // that is empty or whitespace; then no label is added and the text is shown as
            // "<i>(text)</i>" instead.
            if (!triggerString.IsNullOrWhitespace())
            {
                outputString = RichTextHelpers.triggerFormatting.ApplyToString(triggerString) + ": " + outputString;
            }
            else
                outputString = "<i>(" + outputString + ")</i>";
        }
    }
}
