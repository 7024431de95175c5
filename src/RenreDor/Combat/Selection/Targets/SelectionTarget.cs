/*
 * Holds a selection prompt and its source sigil, and maps the localized prompt back to a
 * localization term. Each term in the first source whose key starts with SelectionSegments becomes
 * an anchored regex, with each numbered placeholder matching any text. It returns null with a
 * warning when nothing matches, and on a tie it picks the term with the most literal characters.
 */
using RenreDor.Sigils.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using I2.Loc;
using UnityEngine;
namespace RenreDor.Combat.Selection.Targets
{
	public abstract class SelectionTarget
	{
		public SigilDefinition source;

		public TermData MatchToLocalizationTerm() {
			LanguageSourceData data = LocalizationManager.Sources[0];
			List<TermData> matchedTerms = new List<TermData>();

			foreach (TermData term in data.mTerms) {
				string termKey = term.Term;
				if (!Regex.IsMatch(termKey, @"^SelectionSegments")) {
					continue;
				}

				string termTranslation = LocalizationManager.GetTranslation(termKey);
				// Placeholders become a token before escaping so that Escape leaves them intact,
				// and the token then becomes .*, so "Pick {0} cards" turns into ^Pick\ .*\ cards$.
				string processedStr = Regex.Replace(termTranslation, @"\{\d+\}", "___PLACEHOLDER___");
				processedStr = Regex.Escape(processedStr);
				processedStr = processedStr.Replace("___PLACEHOLDER___", ".*");
				processedStr = "^" + processedStr + "$";

				if (Regex.IsMatch(localizedPrompt, processedStr)) {
					matchedTerms.Add(term);
				}
			}

			if (matchedTerms.Count == 0) {
				Debug.LogWarning("LOC STRING MATCHER (SELECTION): No matching term for string: " + localizedPrompt);
				return null;
			}

			if (matchedTerms.Count == 1) {
				return matchedTerms[0];
			}

			Debug.Log("LOC STRING MATCHER (SELECTION): Multiple possible terms identified for string: " + localizedPrompt);
			matchedTerms = matchedTerms.OrderBy(term => Regex.Replace(LocalizationManager.GetTranslation(term.Term), @"\{\d+\}", "").Count()).ToList();
			return matchedTerms.Last();
		}

		public string localizedPrompt = "";
		public string localizedPromptHeading = "";
	}
}
