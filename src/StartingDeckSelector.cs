/*
 * Lets the player step through a character's starting decks with left and right buttons. Slot 0 is
 * the default deck, followed by the variant indices the card set manager lists. An unlocked deck
 * is saved as the choice. A locked deck shows a message and hides the cards. Every step saves meta
 * progression data and redraws the two starting card slots, using locked placeholders when details
 * must stay hidden.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.GameState;
using RenreDor.SceneManagement;
using RenreDor.Shared;
using static RenreDor.Shared.PlayerClass;
using RenreDor.Sigils.Definitions;
using UnityEngine;

public class StartingDeckSelector : MonoBehaviour
{
    [SerializeField] private GenericButtonManager leftButton;

    [SerializeField] private GenericButtonManager rightButton;

    [SerializeField] private PlayerClassType playerClass;

    [SerializeField] private FixedCardSupport startingCardLeft;

    [SerializeField] private FixedCardSupport startingCardRight;

    [SerializeField] private List<SigilDefinition> defaultStartingCardsForCharacter;

    [SerializeField] private DeckLockedMessage lockedIndicator;

    private int currentIndex;

    public void Start()
    {
        if (!SceneLoader.bootstrappingComplete)
        {
            return;
        }
        this.currentIndex = SaveUtility.metaProgressionData.GetCurrentStartingDeckForCharacter(this.playerClass);
        // dontMove redraws the saved slot without stepping, applying the lock rules to it.
        Advance(true, dontMove : true);
    }

    public void Advance(bool right = true)
    {
        Advance(right, false);
    }

    public void Advance(bool right, bool dontMove)
    {
        List<int> possibleIndices = new List<int> {0};
        foreach (int index in CardSetManager.Instance.AllPossibleStartingDecksForCharacter(new PlayerClass(playerClass)))
        {
            possibleIndices.Add(index);
        }

        // An index of -1 stops here, with nothing redrawn or saved.
        if (this.currentIndex == -1)
        {
            return;
        }

        if (!dontMove)
        {
            if (right)
            {
                this.currentIndex++;
            }
            else
            {
                this.currentIndex--;
            }
        }

        //this "mods" by the length of possible indicies, which allows for wrapping around the end of the indices
        this.currentIndex = Helpers.Mod(this.currentIndex, possibleIndices.Count);

        // With slots [0, 1, 2], stepping left from 0 gives −1, which the wrap above turns into 2,
        // selecting the last deck.
        int indexToSelect = possibleIndices[this.currentIndex];
        bool isCharacterUnlocked = SaveUtility.metaProgressionData.UnlockedClasses.Contains(new PlayerClass(playerClass));
        bool hideSigilDetails = !isCharacterUnlocked;

        // Deck 0 counts as unlocked only once the character is; other decks must be in the
        // character's unlocked list. A locked deck keeps the earlier saved choice and forces
        // hidden sigils.
        if ((indexToSelect == 0 && isCharacterUnlocked) || SaveUtility.metaProgressionData.GetUnlockedStartingDecksForCharacter(this.playerClass).Contains(indexToSelect))
        {
            SaveUtility.metaProgressionData.SetStartingDeckForCharacter(this.playerClass, indexToSelect);
            this.lockedIndicator.gameObject.SetActive(false);
        }
        else
        {
            this.lockedIndicator.gameObject.SetActive(true);
            this.lockedIndicator.UpdateTextFromDeckNumberAndCharacter(this.playerClass, this.currentIndex);
            hideSigilDetails = true;
        }

        UpdateCardDisplayFromCharacterAndIndex(this.playerClass, this.currentIndex, hideSigilDetails);
        // Saves on every call, including dontMove calls and steps onto locked decks.
        SaveUtility.SaveMetaprogressionData();
    }

    public void UpdateCardDisplayWithSigils(List<SigilDefinition> newSigils, bool hideSigilDetails = false)
    {
        // An empty list means no replacements, so the character's default cards are shown.
        if (newSigils.Count == 0)
        {
            newSigils = this.defaultStartingCardsForCharacter;
        }

        bool isCharacterUnlocked = SaveUtility.metaProgressionData.UnlockedClasses.Contains(new PlayerClass(playerClass));

        if (hideSigilDetails || !isCharacterUnlocked)
        {
            List<SigilDefinition> sigils = new List<SigilDefinition>();
            foreach (SigilDefinition sigil in newSigils)
            {
                // Each placeholder is a fresh unknown sigil that keeps the original's shape,
                // archetype and rarity but has its name overridden to the locked text. The card's
                // outline stays visible while its identity does not.
                SigilDefinition newUnknownSigil = CardSetManager.Instance.unknownSigil.GetSigilDefinition();
                newUnknownSigil.SetShape(sigil._defaultShape.shape, false);
                newUnknownSigil.sigilArchetype = sigil.sigilArchetype;
                newUnknownSigil.rarity = sigil.rarity;
                newUnknownSigil._localizeOverrideName = "locked";
                newUnknownSigil._localizedOverrideCardKey_NOT_SAVE_SAFE = "Segments/locked";
                newUnknownSigil.useOverrideName = true;
                sigils.Add(newUnknownSigil);
            }
            newSigils = sigils;
        }
        foreach (SigilDefinition sigil in newSigils)
        {
            sigil.Init();
        }
        // Only the first two sigils are drawn, so the list must hold at least two.
        this.startingCardLeft.Redraw(newSigils[0], false, true);
        this.startingCardRight.Redraw(newSigils[1], false, true);
    }

    public void UpdateCardDisplayFromStartingDeckSettings(bool hideSigilDetails = false)
    {
        List<SigilDefinition> replacementsToCards = CardSetManager.Instance.GetCurrentAlternateStartingCardsForCharacter(this.playerClass);
        UpdateCardDisplayWithSigils(replacementsToCards, hideSigilDetails);
    }

    public void UpdateCardDisplayFromCharacterAndIndex(PlayerClassType playerClass, int index, bool hideSigilDetails = false)
    {
        if (index == 0)
        {
            UpdateCardDisplayWithSigils(this.defaultStartingCardsForCharacter, hideSigilDetails);
            return;
        }

        if (!CardSetManager.Instance.GetStartingDeckVariantForCharacter(new PlayerClass(playerClass), index,
                out CardDatasetDefinition.StartingDeckVariant startingDeckVariant))
        {
            // A missing variant returns without redrawing, leaving the previous cards on display.
            return;
        }
        List<SigilDefinition> replacementsToCards = startingDeckVariant.replacementList.Select(item => item.newSigil.GetSigilDefinition()).ToList();
        UpdateCardDisplayWithSigils(replacementsToCards, hideSigilDetails);
    }
}
