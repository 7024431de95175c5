/*
 * Holds one action slot's display text, trigger type, slot count and term list, and derives other
 * forms of that text: a tag-free copy, a card string with an optional sub-description, and the
 * localization term whose translated template matches the untriggered text. The lookup reads the
 * first localization source, turns each template's numbered placeholders into wildcards, and
 * prefers the template with the most literal text when several fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using RenreDor.Interface;
using I2.Loc;
using UnityEngine;
using Random = System.Random;

namespace RenreDor.Sigils.Definitions {
    [Serializable]
    public class ActionSlotData {
        public string description;
        public string descriptionNoTrigger;
        public SigilEffectType triggerType;
        public string subDescription = "";
        public int slotCount;
        public List<DefinedTerm> termList;

        /// <summary>
        /// A null term list becomes an empty list, so termList is never null after construction;
        /// descriptionNoTrigger starts equal to description.
        /// </summary>
        public ActionSlotData(string description = "", SigilEffectType triggerType = SigilEffectType.None, int slotCount = 1, List<DefinedTerm> termList = null) {
            if (termList == null) {
                this.termList = new List<DefinedTerm>();
            }
            else {
                this.termList = termList;
            }

            this.description = description;
            this.descriptionNoTrigger = description;
            this.triggerType = triggerType;
            this.slotCount = slotCount;
        }
        
        /// <summary>
        /// Drops every character from a '&lt;' through the next '&gt;', so "&lt;b&gt;Hit&lt;/b&gt;
        /// 3" gives "Hit 3"; an unclosed '&lt;' hides the rest of the text, and a stray '&gt;' is
        /// simply dropped.
        /// </summary>
        public string GetTaglessDescription() {
            // Start with initial capacity to reduce allocations
            var builder = new StringBuilder(description.Length);
            bool insideTag = false;

            foreach (char c in description) {
                if (c == '<') {
                    insideTag = true;
                    continue;
                }

                if (c == '>') {
                    insideTag = false;
                    continue;
                }

                if (!insideTag) {
                    builder.Append(c);
                }
            }

            return builder.ToString();
        }
        
        // When adding sub-descriptions, separate them with a newline.
        public string GetDescriptionForCard() {
            if (subDescription == "") {
                return description;
            }
            return description + "\n" + subDescription;
        }

        /// <summary>
        /// Returns null when descriptionNoTrigger is empty or when no template matches it.
        /// </summary>
        public TermData MatchToLocalizationTerm() {
            if (descriptionNoTrigger == "") {
                return null;
            }

            LanguageSourceData source = LocalizationManager.Sources[0];
            
            List<TermData> possibleTerms = new List<TermData>();

            foreach (TermData term in source.mTerms) {
                // Filter terms with "Segments" prefix
                if (Regex.IsMatch(term.Term, "^Segments") && term.Term != "Segments/GainAttribute/SelfMultiline") {
                    // Placeholders such as {0} are swapped for a marker before escaping so the
                    // escape step cannot alter them; "Deal {0} damage" ends up as a pattern
                    // matching "Deal", any text, then "damage".
                    string pattern = Regex.Replace(LocalizationManager.GetTranslation(term.Term), @"\{\d+\}", "___PLACEHOLDER___");

                    // Escape all regex special characters in the non-placeholder parts
                    pattern = Regex.Escape(pattern);

                    // Restore the placeholders as .* (since escaping turns "{" and "}" into "\{" and "\}")
                    pattern = pattern.Replace("___PLACEHOLDER___", ".*");
                    pattern = "^" + pattern + "$"; // Ensure full match

                    // The anchors force the whole description to fit the template, so a short
                    // template cannot match inside a longer description.
                    if (Regex.IsMatch(descriptionNoTrigger, pattern)) {
                        possibleTerms.Add(term);
                    }
                }
            }

            if (possibleTerms.Count == 0) {
                Debug.LogWarning("LOC STRING MATCHER: No matching term for string: " + descriptionNoTrigger);
                return null;    
            }
            
            if (possibleTerms.Count == 1) {
                return possibleTerms[0];
            }
            
            Debug.Log("LOC STRING MATCHER: Multiple possible terms identified for string: " + descriptionNoTrigger);
            
            // If there are multiple options, choose the one with the most literal text (the most detailed and specific one)
            possibleTerms = possibleTerms
                .OrderBy(term => Regex.Replace(LocalizationManager.GetTranslation(term.Term), @"\{\d+\}", "").Count()).ToList();
                
            // Terms are sorted ascending by translation length with placeholders removed, so the
            // last one has the most literal text; "Deal {0} damage to all" (22) beats "Deal {0}
            // damage" (12).
            return possibleTerms.Last();
        }
    }
}
