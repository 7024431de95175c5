/*
 * Defines a card attribute as a type plus a stack count and answers rule questions about types:
 * which may sit at zero stacks, which stack, and which pairs override each other. It also maps an
 * attribute to its glossary term and to its display text. It can search the first localization
 * source for the term whose translation ends the attribute's plain text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Interface;
using RenreDor.Shared.RichText;
using I2.Loc;
using Unity.VisualScripting;

namespace RenreDor.Sigils.Definitions
{
    [Serializable]
    public struct SpecialAttribute
    {
        /// <summary>
        /// Every member has an explicit number and the numbers have gaps: none is 6, Decay starts
        /// at 50 and Hostile at 1000. Adding a member therefore never shifts the number of an
        /// existing one.
        /// </summary>
        public enum attributeType
        {
            Ghost = 0,
            Fragile = 1,
            Burn = 2,
            Exhaust = 3,
            Focus = 4,
            Multistrike = 5,
            Ashen = 7,
            Durable = 8,
            Eternal = 9,
            Persist = 10,
            Inherent = 11,
            ShieldBoost = 12,
            Depleted = 13,
            Runestorm = 14,
            Steadfast = 15,
            Everbound = 16,
            Immutable = 17,
            Overprepared = 18,
            StatusFocus = 19,
            Resonate = 20,
            Retain = 21,
            Mutating = 22,
            Exalted = 23,
            Eager = 24,
            Overeager = 25,
            Decay = 50,
            Locked = 51,
            Priority = 52,
            Runefade = 53,
            Cursed = 54,
            Unyielding = 55,
            Hostile = 1000,
            SkipFirstTurnstart = 1001,
            NoRemoval = 1002,
            DamageOnlyInRegion = 1004
        }

        public attributeType type;

        /// <summary>
        /// The stack count. CanHaveZeroStacks says only Everbound may hold zero, and placement
        /// rejects an Everbound sigil whose count is zero.
        /// </summary>
        public int stacks;

        public bool CanHaveZeroStacks()
        {
            return type switch
            {
                attributeType.Everbound => true,
                _ => false,
            };
        }

        /// <summary>
        /// Nine types stack: Focus, Multistrike, Durable, Persist, ShieldBoost, Everbound,
        /// StatusFocus, Resonate and Decay. Every other type returns false.
        /// </summary>
        public bool IsStackable()
        {
            return type switch
            {
                attributeType.Focus => true,
                attributeType.Multistrike => true,
                attributeType.Durable => true,
                attributeType.Persist => true,
                attributeType.ShieldBoost => true,
                attributeType.Everbound => true,
                attributeType.StatusFocus => true,
                attributeType.Resonate => true,
                attributeType.Decay => true,
                _ => false,
            };
        }

        /// <summary>
        /// Returns true when attribute replaces other. Eager and Overeager override each other, as
        /// do Fragile and Burn. Inherent, Overprepared and Depleted each override the other two.
        /// Ghost overrides Burn and Fragile, but neither of them overrides Ghost. Any type compared
        /// with itself, and any type not in the switch, gives false.
        /// </summary>
        public static bool AttributeOverridesOther(attributeType attribute, attributeType other)
        {
            switch (attribute)
            {
                case attributeType.Eager:
                    if (other == attributeType.Overeager)
                    {
                        return true;
                    }
                    break;
                case attributeType.Overeager:
                    if (other == attributeType.Eager)
                    {
                        return true;
                    }
                    break;
                case attributeType.Inherent:
                    if (other == attributeType.Depleted)
                    {
                        return true;
                    }
                    if (other == attributeType.Overprepared)
                    {
                        return true;
                    }
                    break;
                case attributeType.Overprepared:
                    if (other == attributeType.Inherent)
                    {
                        return true;
                    }
                    if (other == attributeType.Depleted)
                    {
                        return true;
                    }
                    break;
                case attributeType.Fragile:
                    if (other == attributeType.Burn)
                    {
                        return true;
                    }
                    break;
                case attributeType.Burn:
                    if (other == attributeType.Fragile)
                    {
                        return true;
                    }
                    break;
                case attributeType.Ghost:
                    if (other == attributeType.Burn)
                    {
                        return true;
                    }
                    if (other == attributeType.Fragile)
                    {
                        return true;
                    }
                    break;
                case attributeType.Depleted:
                    if (other == attributeType.Inherent)
                    {
                        return true;
                    }
                    if (other == attributeType.Overprepared)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Finds the localization term for this attribute. It takes the attribute's plain text,
        /// with no stacks and no formatting. It then keeps each term in the first source whose key
        /// starts with Parameters and whose translation matches the end of that text. No match
        /// gives null and one match is returned as it is. With several matches, the longest
        /// translation wins: for text ending in "Burn", translations "rn" (length 2) and "Burn"
        /// (length 4) both match, and "Burn" is returned.
        /// </summary>
        public TermData MatchToLocalizationTerm()
        {
            string attributeString = GetLocalization(showStacks: false, skipFormatting: true);
            LanguageSourceData languageSourceData = LocalizationManager.Sources[0];
            List<TermData> list = new List<TermData>();
            foreach (TermData mTerm in languageSourceData.mTerms)
            {
                string term = mTerm.Term;
                // The pattern only checks that the term key starts with Parameters.
                if (System.Text.RegularExpressions.Regex.IsMatch(term, "^Parameters"))
                {
                    // The translation is escaped and used as a regular expression anchored at the
                    // end with "$", so its characters are matched literally.
                    string value = System.Text.RegularExpressions.Regex.Escape(LocalizationManager.GetTranslation(term, applyParameters: true) ?? string.Empty) + "$";
                    // A null translation becomes the bare pattern "$", which matches any text, so
                    // such a term is always kept.
                    if (System.Text.RegularExpressions.Regex.IsMatch(attributeString, value))
                    {
                        list.Add(mTerm);
                    }
                }
            }
            if (list.Count == 0)
            {
                return null;
            }
            if (list.Count == 1)
            {
                return list[0];
            }
            // OrderBy is stable, so terms of equal length keep their source order and Last returns
            // the later one.
            list = list.OrderBy((TermData term) => LocalizationManager.GetTranslation(term.Term).Length).ToList();
            return list.Last();
        }

        /// <summary>
        /// Formatting is done by RichTextHelpers.AttributeFormatter. MatchToLocalizationTerm calls
        /// this with showStacks false and skipFormatting true to get plain text.
        /// </summary>
        public string GetLocalization(bool showStacks = true, bool skipFormatting = false)
        {
            return RichTextHelpers.AttributeFormatter(this, showStacks, skipFormatting);
        }

        public DefinedTerm GetDefinedTerm()
        {
            return AttributeTypeToDefinedTerm(type);
        }

        /// <summary>
        /// Unyielding, SkipFirstTurnstart and DamageOnlyInRegion have no case and return null, so
        /// callers must handle a null term.
        /// </summary>
        public static DefinedTerm AttributeTypeToDefinedTerm(attributeType type)
        {
            return type switch
            {
                attributeType.Ghost => new DefinedTerm(DefinedTerm.Term.Ghost),
                attributeType.Burn => new DefinedTerm(DefinedTerm.Term.Burn),
                attributeType.Exhaust => new DefinedTerm(DefinedTerm.Term.Exhaust),
                attributeType.Focus => new DefinedTerm(DefinedTerm.Term.Focus),
                attributeType.Multistrike => new DefinedTerm(DefinedTerm.Term.Multistrike),
                attributeType.Ashen => new DefinedTerm(DefinedTerm.Term.Ashen),
                attributeType.Durable => new DefinedTerm(DefinedTerm.Term.Durable),
                attributeType.Fragile => new DefinedTerm(DefinedTerm.Term.Fragile),
                attributeType.Eternal => new DefinedTerm(DefinedTerm.Term.Eternal),
                attributeType.Persist => new DefinedTerm(DefinedTerm.Term.Persist),
                attributeType.Inherent => new DefinedTerm(DefinedTerm.Term.Inherent),
                attributeType.Overprepared => new DefinedTerm(DefinedTerm.Term.Overprepared),
                attributeType.Depleted => new DefinedTerm(DefinedTerm.Term.Depleted),
                attributeType.Locked => new DefinedTerm(DefinedTerm.Term.Locked),
                attributeType.Priority => new DefinedTerm(DefinedTerm.Term.Priority),
                attributeType.ShieldBoost => new DefinedTerm(DefinedTerm.Term.ShieldBoost),
                attributeType.Decay => new DefinedTerm(DefinedTerm.Term.Decay),
                attributeType.Hostile => new DefinedTerm(DefinedTerm.Term.Hostile),
                attributeType.Runestorm => new DefinedTerm(DefinedTerm.Term.Runestorm),
                attributeType.Steadfast => new DefinedTerm(DefinedTerm.Term.Steadfast),
                attributeType.Everbound => new DefinedTerm(DefinedTerm.Term.Everbound),
                attributeType.Immutable => new DefinedTerm(DefinedTerm.Term.Immutable),
                attributeType.NoRemoval => new DefinedTerm(DefinedTerm.Term.NoRemoval),
                attributeType.StatusFocus => new DefinedTerm(DefinedTerm.Term.StatusFocus),
                attributeType.Resonate => new DefinedTerm(DefinedTerm.Term.Resonate),
                attributeType.Runefade => new DefinedTerm(DefinedTerm.Term.Runefade),
                attributeType.Cursed => new DefinedTerm(DefinedTerm.Term.Cursed),
                attributeType.Retain => new DefinedTerm(DefinedTerm.Term.Retain),
                attributeType.Mutating => new DefinedTerm(DefinedTerm.Term.Mutating),
                attributeType.Exalted => new DefinedTerm(DefinedTerm.Term.Exalted),
                attributeType.Eager => new DefinedTerm(DefinedTerm.Term.Eager),
                attributeType.Overeager => new DefinedTerm(DefinedTerm.Term.Overeager),
                _ => null,
            };
        }
    }
}
