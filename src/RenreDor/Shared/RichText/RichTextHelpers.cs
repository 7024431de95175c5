/*
 * Builds rich-text markup strings for combat and card UI: damage, shield, draw and stack numbers,
 * status effects, attributes, keywords, card titles and input binding names. Each formatter takes
 * its text or sprite strings from I2 Localization and wraps them in shared tag objects, whose
 * start and end strings are simply joined around the value. The comparative formatters pass an old
 * and a new value to ApplyComparativeTags, which picks the increase tag, the decrease tag or no
 * tag. The damage, shield, draw and effect-stack formatters only decide which instance fields to
 * compare. The tag objects are static and shared by every caller, and several formatters nest
 * them, so the order of wrapping decides which tag ends up outermost.
 */
using QFSW.QC;
using UnityEngine;
using UnityEngine.InputSystem;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Shared.RichText
{
    /// <summary>
    /// Static holder for the shared tag instances and the formatting helpers. All of its state
    /// lives in the static readonly tag fields, and none of the methods here write to them.
    /// </summary>
    public static class RichTextHelpers
    {
        //Formatting for status effect changes
        public static readonly RichTextTag statIncrease = new() { 
            start = "{size}<wave><color=#59FF77>", 
            end = "</color></wave>{/size}" }; //We only apply the bigger size to keep the line from jumping up and down
        /// <summary>
        /// statIncrease and statDecrease are the default pair that every numeric card and enemy
        /// formatter below passes to ApplyComparativeTags. The increase side also wraps keywords
        /// and parameters that are flagged as added. The size markers stay inside braces as literal
        /// text, because ApplyToString only joins strings and does no substitution.
        /// </summary>
        public static readonly RichTextTag statDecrease = new() { 
            start = "{size}<color=#FF7C70>", 
            end = "</color>{/size}" }; //{/size} is the same as "</size" except we can acket it into "{}", which keeps the neighboring strings from registering an error for not having a size tag attached - also removed italics
        /// <summary>
        /// Holds the same start and end strings as statIncrease but is a separate object, so
        /// editing one's fields leaves the other unchanged. ApplyStatusChangedTag and the changed
        /// path of StatusEffectFormatter use this one.
        /// </summary>
        public static readonly RichTextTag statusEffectChanged = new() { 
            start = "{size}<wave><color=#59FF77>", 
            end = "</color></wave>{/size}" }; //We only apply the bigger size to keep the line from jumping up and down

        //General formatting
        public static readonly RichTextTag parameterFormatting = new() { 
            start = "<color=#ADCBFF>", 
            end = "</color>" }; //general formatting for combat instances like damage and shields

        /// <summary>
        /// Has the same strings as the smallcaps tag further down, but is a separate object.
        /// StatusFeedbackFormatter uses this one and the card title formatter uses the other, so
        /// the two can be restyled independently.
        /// </summary>
        public static readonly RichTextTag statusFeedbackFormatting = new() {
            start = "<smallcaps>",
            end = "</smallcaps>" }; //formatting for the popups for player-given statuses

        /// <summary>
        /// Bold wraps color, so end must close them in reverse order: &lt;/color&gt; first, then
        /// &lt;/b&gt;.
        /// </summary>
        public static readonly RichTextTag triggerFormatting = new() { 
            start = "<b><color=#DCE67B>",
            end = "</color></b>" }; //formatting for plays and releases

        /// <summary>
        /// The icon string from ScriptLocalization.Sprites.CardIcon is read once, when the static
        /// field initializer runs, and is then stored in start. Unlike RichTextTag_Localized, it is
        /// not looked up again on later calls. CardNameFormatter puts the sigil's name between this
        /// icon-plus-color opening and the closing color tag.
        /// </summary>
        public static readonly RichTextTag referencedCardFormatting = new() { 
            start = I2.Loc.ScriptLocalization.Sprites.CardIcon + "<color=#B0FFAD>",
            end = "</color>" }; //formatting for spawning a reference card

        //Card name formatting            
        public static readonly RichTextTag rareCardNameFormatting = new() {
            start = "<color=#FFFFFF>",
            end = "</color>" };

        /// <summary>
        /// The rare, uncommon and common name tags hold identical strings but are separate objects
        /// chosen by CardTitleFormatter, so each rarity can be restyled on its own.
        /// </summary>
        public static readonly RichTextTag uncommonCardNameFormatting = new() {
            start = "<color=#FFFFFF>",
            end = "</color>" };

        /// <summary>
        /// Common is the last of the three rarity values that CardTitleFormatter maps explicitly.
        /// Any other rarity gets no tag and a " (???)" suffix instead.
        /// </summary>
        public static readonly RichTextTag commonCardNameFormatting = new() {
            start = "<color=#FFFFFF>",
            end = "</color>" };

        //Reward formatting
        public static readonly RichTextTag_Localized rewards = new() { 
            start = "Formatting/EmphasisStart",    
            end = "Formatting/EmphasisEnd" }; //general formatting for special rewards

        /// <summary>
        /// Unlike rewards above, which stores localization term keys that are resolved on each
        /// call, this tag and badReward hold literal markup used as is. The escaped quotes put the
        /// color name in double quotes inside the markup.
        /// </summary>
        public static readonly RichTextTag goodReward = new() { 
            start = "<color=\"green\">", 
            end = "</color>" }; //color formatting for good rewards

        public static readonly RichTextTag badReward = new() { 
            start = "<color=#EF6967>", 
            end = "</color>" }; //color formatting for bad rewards

        //Dynamic Text Result formatting
        public static readonly RichTextTag smartTextResult = new() {
            start = "<color=#FFF018>", 
            end = "</color>" }; //yellow text

        /// <summary>
        /// CardTitleOnCardFormatter applies this innermost, inside the localized cardTitleText
        /// wrapper.
        /// </summary>
        public static readonly RichTextTag smallcaps = new() {
            start = "<smallcaps>",
            end = "</smallcaps>" };

        //Targeting card source
        public static readonly RichTextTag targetingCardSource = new()
        {
            start = "<size=70%>",
            end = "</size>",
        };

        //Ascension point formatting
        public static readonly RichTextTag ascensionPointsLow = new()
        {
            start = "<color=#FF6060>",
            end = "</color>",
        };

        /// <summary>
        /// ApplyAscensionPointsTag pairs this with ascensionPointsLow and uses it once the current
        /// points reach the required amount.
        /// </summary>
        public static readonly RichTextTag ascensionPointsHigh = new()
        {
            start = "",
            end = "",
        };

        //Impervious Indicator formatting
        public static readonly RichTextTag imperviousWarning = new() {
            start = "<color=#F49EF5>",
            end = "</color>"
        };

        /// <summary>
        /// From here on the tags are RichTextTag_Localized: start and end are translation term
        /// keys, not markup. The markup itself comes from the localization data every time
        /// ApplyToString runs, so it can differ per language.
        /// </summary>
        public static readonly RichTextTag_Localized cardPackName = new() {
            start = "Formatting/CardPackNameStart",
            end = "Formatting/CardPackNameEnd",
        }; //general formatting for pack claims

        public static readonly RichTextTag_Localized stageEventText = new() {
            start = "Formatting/StageEventTextStart", 
            end = "Formatting/StageEventTextEnd",
        };

        public static readonly RichTextTag_Localized skipText = new() {
            start = "Formatting/SkipTextStart",
            end = "Formatting/SkipTextEnd",
        };

        public static readonly RichTextTag_Localized selectionPromptLineTwo = new() {
            start = "Formatting/SelectionPromptLineTwoStart",     
            end = "Formatting/SelectionPromptLineTwoEnd",
        };
        
        /// <summary>
        /// CardTitleOnCardFormatter wraps this around the name after smallcaps is applied, so these
        /// localized markers sit outermost.
        /// </summary>
        public static readonly RichTextTag_Localized cardTitleText = new() { 
            start = "Formatting/CardTitleStart",
            end = "Formatting/CardTitleEnd",
        }; //formatting for the text sigil title field
        /// <summary>
        /// A plain pair of markup strings. The fields are public and mutable, and static readonly
        /// on the holders only fixes which object each field refers to. Writing start or end at
        /// runtime therefore changes the output for every caller that shares that tag.
        /// </summary>
        public class RichTextTag
        {
            /// <summary>
            /// Inserted verbatim before the value. It may hold several opening tags, listed
            /// outermost first.
            /// </summary>
            public string start;
            /// <summary>
            /// Must close the tags opened by start in reverse order, innermost first, or the
            /// nesting breaks.
            /// </summary>
            public string end;

            /// <summary>
            /// Pure concatenation with no escaping, so markup inside targetString passes through
            /// and can be nested inside other tags. C# concatenation treats a null operand as
            /// empty, so a null start, end or target adds nothing instead of throwing.
            /// </summary>
            public string ApplyToString(string targetString)
            {
                return start + targetString + end;
            }
        }

        /// <summary>
        /// Same shape as RichTextTag, but start and end are I2 localization term keys that are
        /// resolved on each call rather than stored markup.
        /// </summary>
        public class RichTextTag_Localized
        {
            /// <summary>
            /// Term key for the opening markup, for example "Formatting/EmphasisStart", passed to
            /// GetTranslation.
            /// </summary>
            public string start;
            public string end;

            public string ApplyToString(string targetString)
            {
                // Both keys are translated on every call, so the result follows whichever language
                // is active at that moment.
                return I2.Loc.LocalizationManager.GetTranslation(start) + targetString + I2.Loc.LocalizationManager.GetTranslation(end);
            }
        }

        /// <summary>
        /// Wraps a value in statusEffectChanged. StatusEffectFormatter calls this for the changed
        /// case, in place of parameterFormatting.
        /// </summary>
        public static string ApplyStatusChangedTag(string original)
        {
            string result;

            result = statusEffectChanged.ApplyToString(original);

            return result;
        }

        /// <summary>
        /// Formats newValue with optional text before and after it, and picks a tag by comparing it
        /// with originalValue. invertComparativeVisuals swaps which tag a rise or a fall receives.
        /// The prefix and suffix go inside the tag, so text such as "(x" and ")" takes the tag's
        /// styling too.
        /// </summary>
        public static string ApplyComparativeTags(int originalValue, int newValue, RichTextTag increaseTag,
            RichTextTag decreaseTag, string prependedString = "", string appendedString = "", bool invertComparativeVisuals = false)
        {
            // originalValue < newValue is evaluated before != because relational operators bind
            // tighter than equality, so the test is that comparison XOR the invert flag. Example:
            // 3 to 5 uninverted gives true != false, which applies the increase tag. Inverted, it
            // gives true != true, which is false, and the second check below returns the decrease
            // tag.
            if (originalValue != newValue && originalValue < newValue != invertComparativeVisuals)
            {
                return increaseTag.ApplyToString(prependedString + newValue.ToString() + appendedString);
            }

            // Checked only after the first branch fails, so equal values reach neither tag when
            // not inverted. When inverted, equal values are excluded by the inequality check, so
            // neither condition passes and they also fall through untagged.
            if (originalValue != newValue && originalValue > newValue != invertComparativeVisuals)
            {
                return decreaseTag.ApplyToString(prependedString + newValue.ToString() + appendedString);
            }

            // Produces the same text the tagged branches would wrap, so tagged and untagged output
            // differ only by the markup.
            return prependedString + newValue.ToString() + appendedString;
        }

        /// <summary>
        /// Builds enemy attack intent text: the amount, then the attack sprite at 66% size, then a
        /// hit count unless both counts are single hits. The comparison is never inverted here.
        /// </summary>
        public static string EnemyDamageFormatter(int originalDamageAmount, int originalDamageCount, int newDamageAmount, int newDamageCount)
        {
            // The count is dropped only when both the old and new counts are 1. If either differs,
            // for example 1 hit becoming 2, the count shows as "x 2" with the increase tag.
            if (newDamageCount == 1 && originalDamageCount == 1)
            {
                return ApplyComparativeTags(originalDamageAmount, newDamageAmount, statIncrease, statDecrease, "", "", false)
                    + "<size=66%>" + I2.Loc.ScriptLocalization.Sprites.IntentAttackSymbol + "</size>";
            }

            // Example: old 4 x2 and new 6 x2 give an increase-tagged "6", the sized sprite, then
            // an untagged "x 2". The "x " prefix sits inside the count's tag.
            return ApplyComparativeTags(originalDamageAmount, newDamageAmount, statIncrease, statDecrease, "", "", false)
                + "<size=66%>" + I2.Loc.ScriptLocalization.Sprites.IntentAttackSymbol + "</size>" + ApplyComparativeTags(originalDamageCount, newDamageCount, statIncrease, statDecrease, "x ", "", false);
        }

        /// <summary>
        /// Reads damageAmount and damageCount directly. Unlike the card formatters, it applies no
        /// visual-only count adjustment.
        /// </summary>
        public static string EnemyDamageFormatter(DamageInstance originalDamageInstance, DamageInstance newDamageInstance)
        {

            return EnemyDamageFormatter(originalDamageInstance.damageAmount, originalDamageInstance.damageCount, newDamageInstance.damageAmount, newDamageInstance.damageCount);
        }

        /// <summary>
        /// Passes the same amount as both old and new, with counts of 1. The result is never tagged
        /// and never shows a count, whatever damageCount the instance holds.
        /// </summary>
        public static string EnemyDamageFormatter(DamageInstance damageInstance)
        {
            return EnemyDamageFormatter(damageInstance.damageAmount, 1, damageInstance.damageAmount, 1);
        }

        /// <summary>
        /// Same as the single-instance overload but for a bare number: an untagged amount followed
        /// by the attack sprite.
        /// </summary>
        public static string EnemyDamageFormatter(int damageAmount)
        {
            return EnemyDamageFormatter(damageAmount, 1, damageAmount, 1);
        }

        public static string CardDamageFormatter(int originalDamageAmount, int originalDamageCount, int newDamageAmount, int newDamageCount, bool invertComparativeVisuals = false)
        {
            if (newDamageCount == 1 && originalDamageCount == 1)
            {
                return ApplyComparativeTags(originalDamageAmount, newDamageAmount, statIncrease, statDecrease, "", "", invertComparativeVisuals);
            }

            // Example: 5 (x2) becoming 5 (x3) gives an untagged "5", a space, then "(x3)" wrapped
            // in the increase tag.
            return ApplyComparativeTags(originalDamageAmount, newDamageAmount, statIncrease, statDecrease, "", "", invertComparativeVisuals)
                + " " + ApplyComparativeTags(originalDamageCount, newDamageCount, statIncrease, statDecrease, "(x", ")", invertComparativeVisuals);
        }

        /// <summary>
        /// Both ends of the new range are compared against the one original amount, so each end can
        /// get a different tag. Example: original 5 and new range 3 to 8 give a decrease-tagged
        /// "3", then "-", then an increase-tagged "8".
        /// </summary>
        public static string CardDamageRangeFormatter(int originalDamageAmount, int originalDamageCount, int newDamageAmount_min, int newDamageAmount_max, int newDamageCount, bool invertComparativeVisuals = false)
        {
            // As in CardDamageFormatter, the count part is added only when either count differs
            // from 1.
            if (newDamageCount == 1 && originalDamageCount == 1)
            {
                return ApplyComparativeTags(originalDamageAmount, newDamageAmount_min, statIncrease, statDecrease, "", "", invertComparativeVisuals)
                   + "-" + ApplyComparativeTags(originalDamageAmount, newDamageAmount_max, statIncrease, statDecrease, "", "", invertComparativeVisuals);
            }

            return ApplyComparativeTags(originalDamageAmount, newDamageAmount_min, statIncrease, statDecrease, "", "", invertComparativeVisuals) + "-" 
                + ApplyComparativeTags(originalDamageAmount, newDamageAmount_max, statIncrease, statDecrease, "", "", invertComparativeVisuals)
                + " " + ApplyComparativeTags(originalDamageCount, newDamageCount, statIncrease, statDecrease, "(x", ")", invertComparativeVisuals);
        }


        /// <summary>
        /// Chooses between the fixed and range card formatters based on the instances' min-max
        /// flags. It adds visualOnlyBias to every compared amount on both sides, which shifts the
        /// shown numbers without changing which tag is picked. Counts come from
        /// GetVisualOnlyDamageCount rather than damageCount.
        /// </summary>
        public static string CardDamageFormatter(DamageInstance originalDamageInstance, DamageInstance newDamageInstance, bool invertComparativeVisuals = false, int visualOnlyBias = 0)
        {
            // The range path is taken if either instance uses min-max damage, but range values are
            // read only from the new instance. The original side always contributes its plain
            // damageAmount.
            if (originalDamageInstance.use_minMaxDamage || newDamageInstance.use_minMaxDamage)
            {
                //the range functions will handle the min-max values for us
                if (newDamageInstance.minDamage_DisplayOnly == newDamageInstance.maxDamage_DisplayOnly)
                {
                    // A range whose two ends match collapses to a single number and formats like
                    // fixed damage. Example: original 6, new min and max both 6, bias 2 compares 8
                    // against 8, so the result is untagged.
                    return CardDamageFormatter(originalDamageInstance.damageAmount + visualOnlyBias, originalDamageInstance.GetVisualOnlyDamageCount(),
                        newDamageInstance.minDamage_DisplayOnly + visualOnlyBias, newDamageInstance.GetVisualOnlyDamageCount(), invertComparativeVisuals);
                }

                // Example: original 4, new range 2 to 7, bias 0 gives a decrease-tagged "2", then
                // "-", then an increase-tagged "7".
                return CardDamageRangeFormatter(originalDamageInstance.damageAmount + visualOnlyBias, originalDamageInstance.GetVisualOnlyDamageCount(),
                    newDamageInstance.minDamage_DisplayOnly + visualOnlyBias, newDamageInstance.maxDamage_DisplayOnly + visualOnlyBias, 
                    newDamageInstance.GetVisualOnlyDamageCount(), invertComparativeVisuals);
            }
            else
            {
                // Fixed damage on both sides: plain amounts plus the bias, with counts taken from
                // the same source as above.
                return CardDamageFormatter(originalDamageInstance.damageAmount + visualOnlyBias, originalDamageInstance.GetVisualOnlyDamageCount(), 
                    newDamageInstance.damageAmount + visualOnlyBias, newDamageInstance.GetVisualOnlyDamageCount(),invertComparativeVisuals);
            }
        }

        /// <summary>
        /// Compares a single instance against itself, except that the original count also includes
        /// imperviousHits. Example: a visual count of 3 with imperviousHits 1 compares 4 against 3,
        /// so the amount is untagged and "(x3)" gets the decrease tag. A visual count of 1 with 1
        /// impervious hit compares 2 against 1 and still shows "(x1)".
        /// </summary>
        public static string CardDamageFormatter(DamageInstance damageInstance)
        {
            return CardDamageFormatter(damageInstance.damageAmount, damageInstance.GetVisualOnlyDamageCount() + damageInstance.imperviousHits, damageInstance.damageAmount, damageInstance.GetVisualOnlyDamageCount());
        }

        /// <summary>
        /// Shield text: a range when the new instance's min and max differ, otherwise a comparison
        /// of the plain shieldAmount values.
        /// </summary>
        public static string CardDefenseFormatter(ShieldInstance originalShieldInstance, ShieldInstance newShieldInstance, bool invertComparativeVisuals = false)  
        {

            // Only the new instance's min and max are checked here. The original instance's range
            // fields are never read, in either branch.
            if (newShieldInstance.minShieldAmount != newShieldInstance.maxShieldAmount)
            {
               
                return CardDefenseFormatterRange(originalShieldInstance, newShieldInstance, invertComparativeVisuals);
            }

            return ApplyComparativeTags(originalShieldInstance.shieldAmount, newShieldInstance.shieldAmount, statIncrease, statDecrease, "", "", invertComparativeVisuals) ?? "";
        }

        /// <summary>
        /// Compares each bound of the new range against the original shieldAmount, as
        /// CardDamageRangeFormatter does for damage. Example: original 5 and new range 5 to 9 give
        /// an untagged "5", then "-", then an increase-tagged "9".
        /// </summary>
        public static string CardDefenseFormatterRange(ShieldInstance originalShieldInstance, ShieldInstance newShieldInstance, bool invertComparativeVisuals = false)
        {
            return (ApplyComparativeTags(originalShieldInstance.shieldAmount, newShieldInstance.minShieldAmount, statIncrease, statDecrease, "", "", invertComparativeVisuals) ?? "")
                + "-" + (ApplyComparativeTags(originalShieldInstance.shieldAmount, newShieldInstance.maxShieldAmount, statIncrease, statDecrease, "", "", invertComparativeVisuals) ?? "");
        }

        /// <summary>
        /// Compares card draw amounts. There is no inversion option, so more cards always get the
        /// increase tag.
        /// </summary>
        public static string CardDrawFormatter(DrawInstance originalDrawInstance, DrawInstance newDrawInstance)
        {
            return ApplyComparativeTags(originalDrawInstance.cardAmount, newDrawInstance.cardAmount, statIncrease, statDecrease, "", "", false);
        }

        /// <summary>
        /// Compares the stack counts of two effect applications. When the status type or the allies
        /// flag differs, the stacks are still compared with the same tags.
        /// </summary>
        public static string CardEffectStackFormatter(
            ApplyEffectInstance originalEffectInstance, 
            ApplyEffectInstance newEffectInstance)
        {
            //doesn't get fancy if the effect isn't hte same!
            if (originalEffectInstance.effect.type != newEffectInstance.effect.type || originalEffectInstance.effect.affectAllies != newEffectInstance.effect.affectAllies)
            {
                // Example: 2 stacks becoming 3 gives an increase-tagged "3". This method has no
                // inversion parameter.
                return ApplyComparativeTags(originalEffectInstance.effect.stacks, newEffectInstance.effect.stacks, statIncrease, statDecrease, "", "", false) ?? "";
            }

            //options for different stat types
            switch (newEffectInstance.effect.type)
            {
                // The listed status cases share the default's body, so every type gets the same
                // stack comparison.
                case StatusEffect.Status.BuffRunes:
                case StatusEffect.Status.ExtraSigils:
                case StatusEffect.Status.ExtraSigilSize:
                default:
                    return ApplyComparativeTags(originalEffectInstance.effect.stacks, newEffectInstance.effect.stacks, statIncrease, statDecrease, "", "", false) ?? "";
            }
        }

        /// <summary>
        /// Puts the card icon and the reference color around the sigil's localized name, always
        /// passing true to GetLocalizedName.
        /// </summary>
        public static string CardNameFormatter(SigilDefinition sigil)
        {
            return referencedCardFormatting.ApplyToString(sigil.GetLocalizedName(true));
        }

        /// <summary>
        /// Turns an attribute into its sprite plus localized name, then optionally adds the stack
        /// count and wraps the text in parameterFormatting. skipFormatting wins over showStacks:
        /// when it is set, only the bare sprite and name are returned and no stack count is added.
        /// </summary>
        public static string AttributeFormatter(SpecialAttribute attribute, bool showStacks = true, bool skipFormatting = false)
        {
            string result = "";
            // A type with no case below leaves result empty, so only the surrounding formatting
            // remains in the output.
            switch (attribute.type)
            {
                case SpecialAttribute.attributeType.Ghost:  
                    result = I2.Loc.ScriptLocalization.Sprites.AttGhost + I2.Loc.ScriptLocalization.Parameters.GHOST;
                    break;
                case SpecialAttribute.attributeType.Burn:   
                    result = I2.Loc.ScriptLocalization.Sprites.AttBurn + I2.Loc.ScriptLocalization.Parameters.BURN;
                    break;
                case SpecialAttribute.attributeType.Exhaust:    
                    result = I2.Loc.ScriptLocalization.Parameters.EXHAUST;  //excluding icon for now
                    break;  
                // Focus maps to the POWER sprite and text terms.
                case SpecialAttribute.attributeType.Focus:  
                    result = I2.Loc.ScriptLocalization.Sprites.AttPower + I2.Loc.ScriptLocalization.Parameters.POWER;
                    break;
                case SpecialAttribute.attributeType.Multistrike:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttMultistrike + I2.Loc.ScriptLocalization.Parameters.MULTISTRIKE;  
                    break;
                case SpecialAttribute.attributeType.Ashen:  
                    result = I2.Loc.ScriptLocalization.Sprites.AttAshen + I2.Loc.ScriptLocalization.Parameters.ASHEN;
                    break;
                case SpecialAttribute.attributeType.Fragile:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttFragile + I2.Loc.ScriptLocalization.Parameters.FRAGILE;    
                    break;
                case SpecialAttribute.attributeType.Eternal:        
                    result = I2.Loc.ScriptLocalization.Sprites.AttEternal + I2.Loc.ScriptLocalization.Parameters.ETERNAL;
                    break;   
                case SpecialAttribute.attributeType.Persist:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttPersist + I2.Loc.ScriptLocalization.Parameters.PERSIST;      
                    break;
                case SpecialAttribute.attributeType.Inherent:   
                    result = I2.Loc.ScriptLocalization.Sprites.AttInherent + I2.Loc.ScriptLocalization.Parameters.INHERENT;      
                    break;
                case SpecialAttribute.attributeType.Overprepared:   
                    result = I2.Loc.ScriptLocalization.Sprites.AttOverprepared + I2.Loc.ScriptLocalization.Parameters.OVERPREPARED;     
                    break;
                case SpecialAttribute.attributeType.Exalted:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttExhalted + I2.Loc.ScriptLocalization.Parameters.EXALTED;      
                    break;
                case SpecialAttribute.attributeType.Eager:   
                    result = I2.Loc.ScriptLocalization.Sprites.AttEager + I2.Loc.ScriptLocalization.Parameters.EAGER;      
                    break;
                case SpecialAttribute.attributeType.Overeager:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttOvereager + I2.Loc.ScriptLocalization.Parameters.OVEREAGER;      
                    break;
                case SpecialAttribute.attributeType.ShieldBoost:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttShieldBoost + I2.Loc.ScriptLocalization.Parameters.SHIELD_BOOST;      
                    break;
                case SpecialAttribute.attributeType.Decay:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttDecay + I2.Loc.ScriptLocalization.Parameters.DECAY;      
                    break;
                case SpecialAttribute.attributeType.Locked:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttLocked + I2.Loc.ScriptLocalization.Parameters.LOCKED;      
                    break;
                case SpecialAttribute.attributeType.Priority:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttPriority + I2.Loc.ScriptLocalization.Parameters.PRIORITY;      
                    break;
                case SpecialAttribute.attributeType.Hostile:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttHostile + I2.Loc.ScriptLocalization.Parameters.HOSTILE;      
                    break;
                case SpecialAttribute.attributeType.Runestorm:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttRunestorm + I2.Loc.ScriptLocalization.Parameters.RUNESTORM;      
                    break;
                case SpecialAttribute.attributeType.Steadfast:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttSteadfast + I2.Loc.ScriptLocalization.Parameters.STEADFAST;      
                    break;
                case SpecialAttribute.attributeType.Everbound:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttEverbound + I2.Loc.ScriptLocalization.Parameters.EVERBOUND;      
                    break;
                case SpecialAttribute.attributeType.Immutable:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttImmutable + I2.Loc.ScriptLocalization.Parameters.IMMUTABLE;      
                    break;
                case SpecialAttribute.attributeType.StatusFocus:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttStatusFocus + I2.Loc.ScriptLocalization.Parameters.STATUS_FOCUS;      
                    break;
                case SpecialAttribute.attributeType.Resonate:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttResonate + I2.Loc.ScriptLocalization.Parameters.RESONATE;      
                    break;
                case SpecialAttribute.attributeType.Runefade:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttRunefade + I2.Loc.ScriptLocalization.Parameters.RUNEFADE;      
                    break;
                case SpecialAttribute.attributeType.Depleted:        
                    result = I2.Loc.ScriptLocalization.Sprites.AttDepleted + I2.Loc.ScriptLocalization.Parameters.DEPLETED;
                    break;  
                case SpecialAttribute.attributeType.Retain:    
                    result = I2.Loc.ScriptLocalization.Sprites.AttRetain + I2.Loc.ScriptLocalization.Parameters.RETAIN;      
                    break;
                case SpecialAttribute.attributeType.Mutating:
                    result = I2.Loc.ScriptLocalization.Sprites.AttMutating + I2.Loc.ScriptLocalization.Parameters.MUTATING;
                    break;

            }
            if (!skipFormatting)
            {
                // Stacks are shown only when showStacks is set and IsStackable returns true for
                // this attribute. The localized StackableFormatting pattern receives the name as
                // argument 0 and the stack count as argument 1.
                if (showStacks && attribute.IsStackable())
                {
                    return parameterFormatting.ApplyToString(string.Format(I2.Loc.ScriptLocalization.Attributes.StackableFormatting, result, attribute.stacks));
                }
                // Attributes that are not stackable, or whose stacks are hidden, get only the
                // parameterFormatting wrap.
                return parameterFormatting.ApplyToString(result);
            }
            return result;
        }

        /// <summary>
        /// Extension on the enum. It builds a temporary SpecialAttribute with the given type and
        /// stacks and formats it, so skipFormatting is always false here. With the default stacks
        /// of 1, a stackable type passes 1 as its count.
        /// </summary>
        public static string AttributeFormatter(this SpecialAttribute.attributeType attributeType, int stacks = 1, bool showStacks = true)
        {
            return AttributeFormatter(new SpecialAttribute { type = attributeType, stacks = stacks }, showStacks);
        }

        /// <summary>
        /// Returns only the localized name, with no sprite, no stacks and no markup.
        /// </summary>
        public static string AttributeFormatter_NameOnly(SpecialAttribute attribute)
        {
            // Fallback text kept for any type that has no case below, so an unmapped type shows up
            // visibly in the UI.
            string result = "[NO LOC]";

            switch (attribute.type)
            {
                case SpecialAttribute.attributeType.Ghost:
                    result = I2.Loc.ScriptLocalization.Parameters.GHOST;
                    break;
                case SpecialAttribute.attributeType.Burn:   
                    result =I2.Loc.ScriptLocalization.Parameters.BURN;
                    break;
                case SpecialAttribute.attributeType.Exhaust:    
                    result = I2.Loc.ScriptLocalization.Parameters.EXHAUST;
                    break;  
                case SpecialAttribute.attributeType.Focus:  
                    // As in AttributeFormatter, Focus reads the POWER term.
                    result = I2.Loc.ScriptLocalization.Parameters.POWER;
                    break;
                case SpecialAttribute.attributeType.Multistrike:    
                    result = I2.Loc.ScriptLocalization.Parameters.MULTISTRIKE;  
                    break;
                case SpecialAttribute.attributeType.Ashen:  
                    result = I2.Loc.ScriptLocalization.Parameters.ASHEN;
                    break;
                case SpecialAttribute.attributeType.Fragile:    
                    result = I2.Loc.ScriptLocalization.Parameters.FRAGILE;    
                    break;
                case SpecialAttribute.attributeType.Eternal:        
                    result = I2.Loc.ScriptLocalization.Parameters.ETERNAL;
                    break;   
                case SpecialAttribute.attributeType.Persist:    
                    result = I2.Loc.ScriptLocalization.Parameters.PERSIST;      
                    break;
                case SpecialAttribute.attributeType.Inherent:   
                    result = I2.Loc.ScriptLocalization.Parameters.INHERENT;      
                    break;
                case SpecialAttribute.attributeType.Overprepared:   
                    result = I2.Loc.ScriptLocalization.Parameters.OVERPREPARED;     
                    break;
                case SpecialAttribute.attributeType.Exalted:    
                    result = I2.Loc.ScriptLocalization.Parameters.EXALTED;      
                    break;
                case SpecialAttribute.attributeType.Eager:   
                    result = I2.Loc.ScriptLocalization.Parameters.EAGER;      
                    break;
                case SpecialAttribute.attributeType.Overeager:    
                    result = I2.Loc.ScriptLocalization.Parameters.OVEREAGER;      
                    break;
                case SpecialAttribute.attributeType.Depleted:    
                    result = I2.Loc.ScriptLocalization.Parameters.DEPLETED;      
                    break;
                case SpecialAttribute.attributeType.Locked:    
                    result = I2.Loc.ScriptLocalization.Parameters.LOCKED;      
                    break;
                case SpecialAttribute.attributeType.Priority:    
                    result = I2.Loc.ScriptLocalization.Parameters.PRIORITY;      
                    break;
                case SpecialAttribute.attributeType.ShieldBoost:    
                    result = I2.Loc.ScriptLocalization.Parameters.SHIELD_BOOST;      
                    break;
                case SpecialAttribute.attributeType.Decay:    
                    result = I2.Loc.ScriptLocalization.Parameters.DECAY;      
                    break;
                case SpecialAttribute.attributeType.Hostile:    
                    result = I2.Loc.ScriptLocalization.Parameters.HOSTILE;      
                    break;
                case SpecialAttribute.attributeType.Runestorm:    
                    result = I2.Loc.ScriptLocalization.Parameters.RUNESTORM;      
                    break;
                case SpecialAttribute.attributeType.Steadfast:    
                    result = I2.Loc.ScriptLocalization.Parameters.STEADFAST;      
                    break;
                case SpecialAttribute.attributeType.Everbound:    
                    result = I2.Loc.ScriptLocalization.Parameters.EVERBOUND;      
                    break;
                case SpecialAttribute.attributeType.Immutable:    
                    result = I2.Loc.ScriptLocalization.Parameters.IMMUTABLE;      
                    break;
                case SpecialAttribute.attributeType.NoRemoval:    
                    result = I2.Loc.ScriptLocalization.Parameters.NOREMOVAL;      
                    break;
                case SpecialAttribute.attributeType.StatusFocus:    
                    result = I2.Loc.ScriptLocalization.Parameters.STATUS_FOCUS;      
                    break;
                case SpecialAttribute.attributeType.Resonate:    
                    result = I2.Loc.ScriptLocalization.Parameters.RESONATE;      
                    break;
                case SpecialAttribute.attributeType.Cursed:    
                    result = I2.Loc.ScriptLocalization.Parameters.CURSED;      
                    break;
                case SpecialAttribute.attributeType.Runefade:    
                    result = I2.Loc.ScriptLocalization.Parameters.RUNEFADE;      
                    break;
                case SpecialAttribute.attributeType.Retain:    
                    result = I2.Loc.ScriptLocalization.Parameters.RETAIN;      
                    break;
                case SpecialAttribute.attributeType.Mutating:
                    result = I2.Loc.ScriptLocalization.Parameters.MUTATING;
                    break;
            }

            return result;
        }


        /// <summary>
        /// Resolves a status effect to its sprite string and localized name, prepending the sprite
        /// only when includeSymbol is set. No markup is added here; StatusEffectFormatter and
        /// StatusFeedbackFormatter add the wrapping.
        /// </summary>
        public static string GetStatusEffectString(StatusEffect status, bool includeSymbol = true)
        {
            string resultString = "";
            // Stays empty in the default branch, so includeSymbol adds nothing for unmapped types.
            string symbolString = "";

            switch (status.type)
            {
                case StatusEffect.Status.DebuffDefense:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusDebuffDefense;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_DebuffDefense.Name;
                    break;
                case StatusEffect.Status.BuffRunes:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusBuffRunes;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_BuffRunes.Name;
                    break;
                case StatusEffect.Status.TempDebuffDefense:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusTempDebuffDefense;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_TempDebuffDefense.Name;
                    break;
                case StatusEffect.Status.WeakenFromDamage:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusWeakOnDamage;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_WeakOnDamage.Name;
                    break;
                case StatusEffect.Status.RunefadeCards:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusRunefadeCards;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_RunefadeCards.Name;
                    break;
                case StatusEffect.Status.TempWeakness:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusTemporaryWeak;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_TempWeak.Name;
                    break;
                case StatusEffect.Status.Weakness:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusWeak;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_Weakness.Name;
                    break;
                case StatusEffect.Status.BuffAttack:
                    // BuffAttack is the only case that also looks at affectAllies. It picks a
                    // separate shared sprite and name when the effect targets allies.
                    if (status.affectAllies)
                    {
                        symbolString = I2.Loc.ScriptLocalization.Sprites.StatusBuffAttackPowerShared;
                        resultString = I2.Loc.ScriptLocalization.StatusEffects_BuffAttackShared.Name;
                    }
                    else
                    {
                        symbolString = I2.Loc.ScriptLocalization.Sprites.StatusBuffAttackPower;
                        resultString = I2.Loc.ScriptLocalization.StatusEffects_BuffAttack.Name;
                    }
                    break;
                case StatusEffect.Status.BuffAttackCount:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusBuffAttackCount;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_BuffAttackCount.Name;
                    break;
                case StatusEffect.Status.Regen:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusRegen;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_Regen.Name;
                    break;
                case StatusEffect.Status.Bleed:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusBleed;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_Bleed.Name;
                    break;
                case StatusEffect.Status.BleedOverTime:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusBleedOverTime;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_BleedOverTime.Name;
                    break;
                case StatusEffect.Status.ExposedOverTime:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusExposedOverTime;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_ExposedOverTime.Name;
                    break;
                case StatusEffect.Status.Wound:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusWound;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_Wound.Name;
                    break;
                case StatusEffect.Status.GapingWound:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusGapingWound;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_GapingWound.Name;
                    break;
                case StatusEffect.Status.Impervious:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusImpervious;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_Impervious.Name;
                    break;
                case StatusEffect.Status.Mending:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusMending;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_Mending.Name;
                    break;
                case StatusEffect.Status.Omen:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusOmen;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_Omen.Name;
                    break;
                case StatusEffect.Status.TempDefense:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusTempBuffDefense;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_TempDefenseBuff.Name;
                    break;
                case StatusEffect.Status.BuffDefense:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusBuffDefense;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_BuffDefense.Name;
                    break;
                case StatusEffect.Status.ExtraSigils:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusAdditionalSigils;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_ExtraSigils.Name;
                    break;
                case StatusEffect.Status.ExtraSigilSize:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusExtraSigilSize;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_ExtraSigilSize.Name;
                    break;
                case StatusEffect.Status.Rupture:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusRupture;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_Rupture.Name;
                    break;
                case StatusEffect.Status.Death:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusDeath;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_Death.Name;
                    break;
                case StatusEffect.Status.LockedCards:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusLockedCards;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_LockedCards.Name;
                    break;
                case StatusEffect.Status.ShapeRandomization:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusShapeRandomization;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_ShapeRandomization.Name;
                    break;
                case StatusEffect.Status.TempStrength:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusTempBuffDamage;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_TempAttackBuff.Name;
                    break;
                case StatusEffect.Status.SummonedMoon:
                    // SummonedMoon resolves to empty strings for both sprite and name, so the
                    // formatters around it return only their tags.
                    symbolString = "";
                    resultString = "";
                    break;
                case StatusEffect.Status.B2_Split:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusMoonshatter;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_Moonshatter.Name;
                    break;
                case StatusEffect.Status.HasSummonedMoon:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusHasSummonedMoon;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_HasSummonedMoon.Name;
                    break;
                case StatusEffect.Status.TakeDoubleDamage:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusTakeDoubleDamage;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_TakeDoubleDamage.Name;
                    break;
                case StatusEffect.Status.StrengthOverTime:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusStrengthOverTime;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_StrengthOverTime.Name;
                    break;
                case StatusEffect.Status.GiveCardOnHit:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusCardOnDamage;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_CardOnDamage.Name;
                    break;
                case StatusEffect.Status.Mimic:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusMimic;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_Mimic.Name;
                    break;
                case StatusEffect.Status.StolenCard:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusStolenCard;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_StolenCard.Name;
                    break;
                // TrackedStolenCard reuses the StolenCard sprite but has its own name term.
                case StatusEffect.Status.TrackedStolenCard:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusStolenCard;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_TrackedStolenCard.Name;
                    break;
                case StatusEffect.Status.SlimeSplit:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusSlimeSplit;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_SlimeSplit.Name;
                    break;
                case StatusEffect.Status.LifeStealer:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusLifeStealer;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_LifeStealer.Name;
                    break;
                case StatusEffect.Status.StolenMaxHealth:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusStolenMaxHealth;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_StolenMaxHealth.Name;
                    break;
                case StatusEffect.Status.B3_Summoned:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusB3Summoned;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_B3Summoned.Name;
                    break;
                case StatusEffect.Status.B4_Invincible:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusB4Invincible;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_B4Invincible.Name;
                    break;
                case StatusEffect.Status.B4_HandBlockingBoard:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusB4HandBlockingBoard;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_B4HandBlockingBoard.Name;
                    break;
                case StatusEffect.Status.B4_RevivingHand:
                    symbolString = I2.Loc.ScriptLocalization.Sprites.StatusB4RevivingHand;
                    resultString = I2.Loc.ScriptLocalization.StatusEffects_B4RevivingHand.Name;
                    break;
                default:
                    // An unmapped type shows its enum value name inside square brackets.
                    resultString = "[" + status.type + "]";
                    // None also gets the bracketed fallback but no warning, since it is an
                    // expected value.
                    if (status.type != StatusEffect.Status.None)
                    {
                        Debug.LogWarning("Warning: status [" + status.type + "] not localized");
                    }
                    break;
            }

            // The symbol goes directly before the name, with no separator.
            if (includeSymbol)
            {
                resultString = symbolString + resultString;
            }

            return resultString;
        }

        /// <summary>
        /// Wraps the status text in exactly one tag: parameterFormatting normally, or
        /// statusEffectChanged when changed is set. The two are never nested together.
        /// </summary>
        public static string StatusEffectFormatter(StatusEffect status, bool includeSymbol = true, bool changed = false)
        {
            // Takes the name and optional sprite from GetStatusEffectString, so an unmapped type
            // shows its bracketed fallback inside the tag.
            string resultString = GetStatusEffectString(status, includeSymbol);

            if (!changed)
            {
                return parameterFormatting.ApplyToString(resultString);
            }

            return ApplyStatusChangedTag(resultString);            
        }

        /// <summary>
        /// Applies imperviousWarning to text the caller supplies. Nothing here localizes that text.
        /// </summary>
        public static string ImperviousWarningFormatter(string warningText)
        {
            return imperviousWarning.ApplyToString(warningText);
        }

        /// <summary>
        /// Produces the same status text as StatusEffectFormatter, but wrapped only in small caps,
        /// with no color or change tag.
        /// </summary>
        public static string StatusFeedbackFormatter(StatusEffect status, bool includeSymbol = true)
        {
            string resultString = GetStatusEffectString(status, includeSymbol);
            return statusFeedbackFormatting.ApplyToString(resultString);
        }

        /// <summary>
        /// Appends one keyword to a comma-separated list that the caller holds and passes by ref.
        /// Example: starting from an empty list, adding A and then B gives wrapped A, then wrapped
        /// A + ", " + wrapped B.
        /// </summary>
        public static void KeywordFormatter(ref string keywordString, string nextKeyword, bool keywordAdded = false)
        {
            // The separator is inserted before the new keyword whenever the list already has text,
            // so the first keyword gets none.
            if (keywordString != "")
            {
                keywordString += ", ";
            }

            if (!keywordAdded)
            { 
                keywordString += parameterFormatting.ApplyToString(nextKeyword);
                return;
            }

            // For an added keyword, statIncrease is the outer wrap and parameterFormatting the
            // inner one, so the closing tags come out in reverse order of the openings.
            keywordString += statIncrease.ApplyToString(parameterFormatting.ApplyToString(nextKeyword));

        }

        /// <summary>
        /// Uses the same one- or two-layer wrapping as KeywordFormatter, but returns the result
        /// instead of appending it to a list.
        /// </summary>
        public static string ParameterFormatter(string parameterString, bool wasAdded = false)
        {
            if (!wasAdded)
            {
                return parameterFormatting.ApplyToString(parameterString);
            }

            return statIncrease.ApplyToString(parameterFormatting.ApplyToString(parameterString));
        }
        /// <summary>
        /// Nests smallcaps inside the localized card title markers.
        /// </summary>
        public static string CardTitleOnCardFormatter(string cardNameString)
        {
            return cardTitleText.ApplyToString(smallcaps.ApplyToString(cardNameString));
        }

        /// <summary>
        /// Picks a name tag from the rarity's rarityVal. A value other than Rare, Uncommon or
        /// Common returns the name untagged with " (???)" appended.
        /// </summary>
        public static string CardTitleFormatter(string cardNameString, SigilDefinition.Rarity rarity)
        {
            switch (rarity.rarityVal)
            {
                case SigilDefinition.Rarity.rarityType.Rare:
                    return rareCardNameFormatting.ApplyToString(cardNameString);
                case SigilDefinition.Rarity.rarityType.Uncommon:
                    return uncommonCardNameFormatting.ApplyToString(cardNameString);
                case SigilDefinition.Rarity.rarityType.Common:
                    return commonCardNameFormatting.ApplyToString(cardNameString);
                default:
                    return cardNameString + " (???)";
            }
        }

        /// <summary>
        /// Formats a computed in-combat value, or returns an empty string when display is
        /// suppressed or the combat conditions below are not met.
        /// </summary>
        public static string SmartTextResultFormatter(string resultString, bool applyContainer = true, bool suppressSmartText = false)
        {
            // The short-circuit order matters: Instance is checked for null before inCombat and
            // playerRepresentation are read, and playerRepresentation is checked before IsDead is
            // called. Suppression, no combat manager, not being in combat, no player, or a dead
            // player each yield an empty string.
            if (suppressSmartText || CombatManager.Instance == null || !CombatManager.Instance.inCombat || CombatManager.Instance.playerRepresentation == null || CombatManager.Instance.playerRepresentation.IsDead())
            {
                return "";
            }
            if (applyContainer)
            {
                // The localized Container pattern places the result at argument 0. smartTextResult
                // is applied afterwards, so it wraps the container text as well.
                resultString = string.Format(I2.Loc.ScriptLocalization.Subsegments_SmartValueResult.Container, resultString);
            }

            return smartTextResult.ApplyToString(resultString);
        }


        /// <summary>
        /// Formats inputString with one argument. Any exception from string.Format, such as a null
        /// pattern or a placeholder index above 0, yields "LOC ERROR" instead of propagating.
        /// </summary>
        public static string SafeSingleInsertion(string inputString, string insertion)
        {
            try
            {
                return string.Format(inputString, insertion);
            }
            catch
            {
                return "LOC ERROR";
            }
        }

        /// <summary>
        /// Wraps the source label in the reduced-size targetingCardSource tag.
        /// </summary>
        public static string TargetingCardSourceFormatter(string source)
        {
            return targetingCardSource.ApplyToString(source);
        }

        /// <summary>
        /// Uses ascensionPointsHigh when currentPoints is at least requiredPoints, otherwise
        /// ascensionPointsLow. Example: 3 of 5 gets the low tag, while 5 of 5 and 6 of 5 get the
        /// high tag.
        /// </summary>
        public static string ApplyAscensionPointsTag(int currentPoints, int requiredPoints)
        {
            if (currentPoints >= requiredPoints) 
            {
                return ascensionPointsHigh.ApplyToString(currentPoints.ToString());;
            }

            return ascensionPointsLow.ApplyToString(currentPoints.ToString());
        }

        /// <summary>
        /// Returns display text for an input action's binding: a controller glyph if the glyph map
        /// has one, otherwise Unity's binding display string. Failures log a warning and return
        /// "ERR1:" or "ERR2:" followed by the requested name, instead of throwing.
        /// </summary>
        public static string GetLocalizedBindingName(MainInput actionAsset, string actionNameOrPath, int bindingIndex = 0)
        {
            if (actionAsset == null)
            {
                Debug.LogWarning("InputActionAsset is null.");
                return "ERR1:" + actionNameOrPath;
            }

            // A null action skips the glyph lookup and is reported further down.
            InputAction action = actionAsset.FindAction(actionNameOrPath);

            // The glyph lookup needs both a found action and a live ControllerGlyphMap instance.
            // bindingIndex is used directly to index the action's bindings, so it must be a valid
            // index.
            if (action != null && ControllerGlyphMap.Instance != null)
            {
                string glyphToReturn;

                // If no glyph matches, control falls through to Unity's display string rather than
                // returning early.
                if (ControllerGlyphMap.GlyphByBinding(action.bindings[bindingIndex], out glyphToReturn))
                {
                    return glyphToReturn;
                }
            }

            // Checked only after the glyph attempt, which already required a non-null action.
            if (action == null)
            {
                Debug.LogWarning($"Action '{actionNameOrPath}' not found in asset.");
                return "ERR2:" + actionNameOrPath;
            }
            // This is Unity's built-in way to convert user-set display string in settings               
            return action.GetBindingDisplayString(bindingIndex, InputBinding.DisplayStringOptions.DontIncludeInteractions);
        }
    }
}
