/*
 * Spawns text labels on a card that show localization keys next to their English and
 * current-language values, for the card name, attributes, action slots and selection prompts.
 * Every spawned label goes into objectsToCleanUp, and CleanUp destroys them all. English values
 * come from one of two methods. One sets LocalizationManager.CurrentLanguageCode to "en" for a
 * moment and then puts back the saved code. The other passes "English" as the override language to
 * the lookup.
 */
using RenreDor.Cards;
using I2.Loc;
using System.Collections.Generic;
using TMPro;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Sigils.Effects;

public class CardLocalizationHelper : MonoBehaviour
{
    [SerializeField] private Card card;
    [SerializeField] private TMP_Text actionSlotDescriptionPrefab;
    [SerializeField] private GameObject bigBlackBlockerPrefab;
    [SerializeField] private GameObject bigGreenBlockerPrefab;
    private GameObject bigBlackBlocker;
    private GameObject bigGreenScreenBlocker;

    /// <summary>
    /// Every label created by the Spawn methods is tracked here. After destroying them, CleanUp
    /// replaces this list with a new empty one.
    /// </summary>
    private List<GameObject> objectsToCleanUp = new List<GameObject>();
    
    /// <summary>
    /// Builds a single text block listing each effect in the eleven sigil effect chains that
    /// reports a selection requirement. Each entry has four lines: the matched term key, its
    /// English value, its current-language value and the target's own localizedPrompt.
    /// </summary>
    public void SpawnSelectionPrompts()
    {
        var selectionPromptDisplay = Instantiate(actionSlotDescriptionPrefab, card.transform);
        objectsToCleanUp.Add(selectionPromptDisplay.gameObject);

        selectionPromptDisplay.alignment = TextAlignmentOptions.Left;
        selectionPromptDisplay.text = "<b>Possible selection prompts</b>\n<i>(All possible prompts this card can create during gameplay)</i>\n\n";
        // Shifts the block 5 local units to the right so it sits beside the card rather than over
        // it.
        selectionPromptDisplay.transform.localPosition += new Vector3(5, 0);

        var effects = new List<SigilEffectChain>()
        {
            card.sigil.onPlayEffects,
            card.sigil.onBoardEffects,
            card.sigil.onCardDiscardedEffects,
            card.sigil.onExpireEffects,
            card.sigil.onPlayerTakeDamageEffects,
            card.sigil.onPlayerTurnEndEffects,
            card.sigil.onPlayerTurnStartEffects,
            card.sigil.inPileEffects,
            card.sigil.onSpreadEffects,
            card.sigil.ashenEffects,
            card.sigil.boardFillEffects,
        };
        
        // Every effect that has a requirement adds an entry, so a prompt shared by several effects
        // is listed once for each of them.
        foreach (var effectChain in effects)
        {
            foreach (SigilEffect effect in effectChain)
            {
                SelectionTarget selectionTarget = effect.GetSelectionRequirement();
                if (selectionTarget != null)
                {
                    var locPromptKey = selectionTarget.localizedPrompt;
                    
                    // If no term matches, this placeholder is both what the text shows and the key
                    // passed to GetTranslation.
                    var locKey = "[missing or blank localization key]";
                    var termDef = selectionTarget.MatchToLocalizationTerm();
                    if (termDef != null)
                    {
                        locKey = selectionTarget.MatchToLocalizationTerm().Term;
                    }

                    var locValue = LocalizationManager.GetTranslation(locKey, true, 0, true, false, null, null, true);
                    
                    // Force english
                    var originalLanguage = LocalizationManager.CurrentLanguageCode.ToString();
                    // The current code is saved as a string first, so it can be restored right
                    // after the English lookup.
                    LocalizationManager.CurrentLanguageCode = "en";

                    var fullCategoryAndEnglishValue = LocalizationManager.GetTranslation(locKey, true, 0, true, false, null, "English", true);

                    // Reset back to original language
                    LocalizationManager.CurrentLanguageCode = originalLanguage;
                    
                    selectionPromptDisplay.text += $"{locKey}\n{fullCategoryAndEnglishValue}\n{locValue}\n{locPromptKey}\n\n";
                }
            }
        }
    }
    
    /// <summary>
    /// Spawns one label under each attribute slot, pairing the i-th sorted attribute with the i-th
    /// slot object. The slot list must hold at least as many entries as the attribute list.
    /// </summary>
    public void SpawnAttributeLabels()
    {
        var allAttributes = card.GetSortedAttributes_LocOnly();
        var foundAttributeLabelObjects = card.GetAttributeSlots_Unsafe();

        for (var i = 0; i < allAttributes.Count; i++)
        {
            var actionSlotDescriptionDisplay = Instantiate(actionSlotDescriptionPrefab, foundAttributeLabelObjects[i].transform);
            
            // Cheap hack - fetch term twice - once in english, once in current language.
            string englishTerm;
            {
                var originalLanguage = LocalizationManager.CurrentLanguageCode.ToString();
                LocalizationManager.CurrentLanguageCode = "en";
                englishTerm = allAttributes[i].specialAttribute.GetLocalization();
                LocalizationManager.CurrentLanguageCode = originalLanguage;
            }
            
            var term = allAttributes[i].specialAttribute.GetLocalization();
            var termLocKey = allAttributes[i].specialAttribute.MatchToLocalizationTerm().Term;
            // The label shows the term key, then the English text, then the current-language text,
            // the same order the other labels use.
            actionSlotDescriptionDisplay.text = $"{termLocKey}\n{englishTerm}\n{term}";
            actionSlotDescriptionDisplay.transform.localPosition += new Vector3(0, 0);
            
            objectsToCleanUp.Add(actionSlotDescriptionDisplay.gameObject);
        }
    }
    
    /// <summary>
    /// The key is put together here as "Sigils/" plus the override name when useOverrideName is
    /// set, or the internal name otherwise. For example, internal name X gives Sigils/X.
    /// </summary>
    public void SpawnCardLabel()
    {
        var term = $"Sigils/{(card.sigil.useOverrideName ? card.sigil._localizeOverrideName : card.sigil._internalName)}";
        // English is fetched through the override-language argument, so this method never changes
        // CurrentLanguageCode.
        var englishTerm = card.sigil.GetRawLocalizedName(false, "English");
        var translatedTerm = card.sigil.GetRawLocalizedName();

        var actionSlotDescriptionDisplay = Instantiate(actionSlotDescriptionPrefab, card.transform);
        // Fixed local offset that places the name label relative to the card's origin.
        actionSlotDescriptionDisplay.transform.localPosition += new Vector3(1.75f, 1.76f);

        actionSlotDescriptionDisplay.text = $"{term}\n{englishTerm}\n{translatedTerm}";
        
        objectsToCleanUp.Add(actionSlotDescriptionDisplay.gameObject);
    }
    
    /// <summary>
    /// Pairs the i-th action slot's data with the i-th slot element. A slot with no matching term
    /// gets no label, but the index pairing still holds for the slots after it.
    /// </summary>
    public void SpawnActionSlotDescriptions()
    {
        var foundSlots = card.GetActionSlotData_LocOnly();
        var foundSlotObjects = card.GetActionSlotElements_LocOnly();

        for (var i = 0; i < foundSlots.Count; i++)
        {
            // Force english
            var originalLanguage = LocalizationManager.CurrentLanguageCode.ToString();
            
            // The language is switched to English only after a term is found, so slots with no
            // term never change the current language.
            var locTerm = foundSlots[i].MatchToLocalizationTerm();
            if (locTerm != null)
            {
                LocalizationManager.CurrentLanguageCode = "en";
                
                var englishTerm = LocalizationManager.GetTranslation(locTerm.Term, true, 0, true, true, null, "English", true);
                
                // Reset back to original language
                LocalizationManager.CurrentLanguageCode = originalLanguage;
                var translatedTerm = locTerm.Term + "\n" + englishTerm + "\n" + LocalizationManager.GetTranslation(locTerm.Term, true, 0, true, true, null, null, true);

                var actionSlotDescriptionDisplay = Instantiate(actionSlotDescriptionPrefab, foundSlotObjects[i].transform);
                actionSlotDescriptionDisplay.text = translatedTerm;
                
                objectsToCleanUp.Add(actionSlotDescriptionDisplay.gameObject);
            }
        }
    }

    /// <summary>
    /// Destroys every label spawned since the last call, so the Spawn methods can run again without
    /// stacking duplicates.
    /// </summary>
    public void CleanUp()
    {
        foreach (var cleanUpObject in objectsToCleanUp)
        {
            Destroy(cleanUpObject);
        }

        objectsToCleanUp = new List<GameObject>();
    }
}
