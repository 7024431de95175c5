/*
 * Shows a paged catalogue of sigil cards and artifacts, one category at a time. Start builds fixed
 * pools of card and artifact slots once, loads and orders every item key, then opens on the
 * Feldryn category. ChangeMode and AdvancePage share one pipeline: pick the source list for the
 * mode, fill the current page's slots from it, refresh the arrows and page label, then repair
 * controller selection. Cards that the save marks as locked or never seen are swapped for a
 * placeholder built from the unknownSigil reference. That placeholder keeps the real card's shape,
 * attributes, archetype and rarity. Filling either grid hides the other.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Cards;
using RenreDor.GameState;
using RenreDor.Items;
using RenreDor.Sigils.Definitions;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Shared = RenreDor.Shared;

public class Compendium : MonoBehaviour
{
    /// <summary>
    /// Slot counts per page. The pools in Start are sized from these and the page math divides by
    /// them, so changing one changes both the grid size and the page count.
    /// </summary>
    private int cardsPerPage = 12;
    private int itemsPerPage = 25;
    
    /// <summary>
    /// Declaration order matters: UpdateModeButtonActiveState uses (int)mode as an index into
    /// modeButtons, and Start relabels buttons 1 and 2 for Aladara and TarkThul, so the button list
    /// must follow this order.
    /// </summary>
    public enum Mode
    {
        Feldryn,
        Aladara,
        TarkThul,
        Forbidden,
        Artifact,
        Other
    }

    /// <summary>
    /// Zero-based page within the current mode; reset to 0 on each mode change and kept within
    /// 0..MaximumPageValue by AdvancePage.
    /// </summary>
    private int page = 0;
    private Mode mode;
    
    [SerializeField] private ControllerUIInputManager.ControllerUILayout compendiumLayout;
    [SerializeField] private SelectableGroup selectableGroup_Compendium;

    /// <summary>
    /// Source for the placeholder definitions shown in place of locked or not yet encountered
    /// sigils.
    /// </summary>
    [SerializeField] private SigilDefinition.SigilReference unknownSigil;

    /// <summary>
    /// Unpaged sigil references for the current card mode, empty in Artifact mode where loadedItems
    /// is paged instead; in Other mode it is the otherSigils list object itself.
    /// </summary>
    private List<SigilDefinition.SigilReference> loadedCards_unsafe = new();
    /// <summary>
    /// Item keys in display order, filled once by InitialItemLoad.
    /// </summary>
    private List<ItemKey> loadedItems = new();
    /// <summary>
    /// Definitions shown on the current card page, rebuilt for each page.
    /// </summary>
    private List<SigilDefinition> loadedPageCards = new();
    
    /// <summary>
    /// Per-category cards listed ahead of the cards pulled from the matching card pack.
    /// </summary>
    [SerializeField] private List<SigilDefinition.SigilReference> feldrynStartCards = new();
    [SerializeField] private List<SigilDefinition.SigilReference> aladaraStartCards = new();
    [SerializeField] private List<SigilDefinition.SigilReference> tarkStartCards = new();
    [SerializeField] private List<SigilDefinition.SigilReference> forbiddenStartCards = new();
    [SerializeField] private List<SigilDefinition.SigilReference> otherSigils = new();

    [SerializeField] private GameObject cardContainer;
    [SerializeField] private CardInBrowser cardInBrowserPrefab;
    /// <summary>
    /// Pooled slots created once in Start and reused for every page; later methods index them from
    /// 0 and so rely on Start having passed its bootstrapping check.
    /// </summary>
    private List<CardInBrowser> cardsInBrowser = new();

    [SerializeField] private ArtifactInCompendium artifactInCompendiumPrefab;
    [SerializeField] private GameObject artifactLayout;
    private List<ArtifactInCompendium> artifactsInBrowser = new();

    [SerializeField] private GameObject showHideObject;

    [SerializeField] private List<GenericButtonManager> modeButtons = new();
    
    [SerializeField] private GenericButtonManager leftPageButton;
    [SerializeField] private GenericButtonManager rightPageButton;

    [SerializeField] private TMP_Text pageNumberTmp;

    /// <summary>
    /// Once set, page generation skips every lock and discovery check; nothing in this class sets
    /// it back to false.
    /// </summary>
    private bool revealAll;

    private void Start()
    {
        // Without finished bootstrapping no slots are pooled and no items are loaded.
        if (!RenreDor.SceneManagement.SceneLoader.bootstrappingComplete)
        {
            return;
        }
        
        // The pools must exist before ChangeMode fills them.
        InitialCardLoad();
        InitialItemLoad();
        ChangeMode(Mode.Feldryn);
        // Classes not yet unlocked get their mode button relabelled with the unknown-character
        // key; the Feldryn button is not checked here.
        if (!SaveUtility.metaProgressionData.UnlockedClasses.Contains(new Shared.PlayerClass()
                { playerType = Shared.PlayerClass.PlayerClassType.Glass }))
        {
            modeButtons[1].SetLocalizationKey("Characters/Unknown/Name");
        }
        
        if (!SaveUtility.metaProgressionData.UnlockedClasses.Contains(new Shared.PlayerClass()
            { playerType = Shared.PlayerClass.PlayerClassType.Burn }))
        {
            modeButtons[2].SetLocalizationKey("Characters/Unknown/Name");
        }
    }

    private void LoadCards()
    {
        // Artifact mode empties the card list so that only loadedItems drives the page count.
        switch (mode)
        {
            case Mode.Feldryn:
            case Mode.Aladara:
            case Mode.TarkThul:
                LoadCards_Character();
                break;
            case Mode.Forbidden:
                LoadCards_Forbidden();
                break;
            case Mode.Artifact:
                LoadCards_Artifact();
                break;
            case Mode.Other:
                LoadCards_Other();
                break;
        }
    }

    private void LoadCards_Character()
    {
        switch (mode)
        {
            case Mode.Feldryn:
                // Start cards come first, then the class's grab-bag pack entries in the order the
                // pack returns them.
                loadedCards_unsafe = feldrynStartCards.Concat(CardSetManager.Instance.GetUnsafeSigilRefsFromPack(CardPack.Persist_GrabBag)).ToList();
                break;
            case Mode.Aladara:
                loadedCards_unsafe = aladaraStartCards.Concat(CardSetManager.Instance.GetUnsafeSigilRefsFromPack(CardPack.Glass_GrabBag)).ToList();
                break;
            case Mode.TarkThul:
                loadedCards_unsafe = tarkStartCards.Concat(CardSetManager.Instance.GetUnsafeSigilRefsFromPack(CardPack.Burn_GrabBag)).ToList();
                break;
        }
    }

    private void LoadCards_Forbidden()
    {
        loadedCards_unsafe = forbiddenStartCards.Concat(CardSetManager.Instance.GetUnsafeSigilRefsFromPack(CardPack.Astral_Default)).ToList();
    }

    private void LoadCards_Artifact()
    {
        loadedCards_unsafe = new();
    }

    private void LoadCards_Other()
    {
        // Plain reference assignment, so changing loadedCards_unsafe in place would also change
        // otherSigils.
        loadedCards_unsafe = otherSigils;
    }

    /// <summary>
    /// Order matters: the source list must be chosen before the page is filled, because
    /// UpdatePageArrows takes its page count from that list.
    /// </summary>
    public void ChangeMode(Mode newMode)
    {
        mode = newMode;
        page = 0;
        UpdateModeButtonActiveState();
        
        LoadCards();
        GeneratePageSigils();
        UpdatePageArrows();
        
        EnsureControllerSafety();
    }

    public void RevealAllCompendiumEntries()
    {
        revealAll = true;
    }

    /// <summary>
    /// If the current selection is a Selectable that ControllerUIInputManager reports as not
    /// interactable, selection moves to the first slot of the grid now in use; a selected page
    /// arrow is left as it is, even when disabled.
    /// </summary>
    private void EnsureControllerSafety()
    {
        if (!ControllerUIInputManager.IsSelectedObjectInteractable() && EventSystem.current.currentSelectedGameObject !=
            null && EventSystem.current.currentSelectedGameObject.TryGetComponent<Selectable>(out _)
            && EventSystem.current.currentSelectedGameObject !=
            leftPageButton.gameObject
            && EventSystem.current.currentSelectedGameObject !=
            rightPageButton.gameObject)
        {
            if (mode == Mode.Artifact)
            {
                EventSystem.current.SetSelectedGameObject(artifactsInBrowser[0].gameObject);
            }
            else
            {
                EventSystem.current.SetSelectedGameObject(cardsInBrowser[0].gameObject);
            }

        }
    }

    private void UpdateModeButtonActiveState()
    {
        // Only the button whose index equals the mode's enum value is marked active.
        for (int i = 0; i < modeButtons.Count; i++)
        {
            if (i == (int) mode)
            {
                modeButtons[i].SetButtonActive();
            }
            else
            {
                modeButtons[i].SetButtonActive(false);
            }
        }
    }

    public void ChangeMode_Feldryn()
    {
        ChangeMode(Mode.Feldryn);
    }
    
    public void ChangeMode_Aladara()
    {
        ChangeMode(Mode.Aladara);
    }
    
    public void ChangeMode_TarkThul()
    {
        ChangeMode(Mode.TarkThul);
    }
    
    public void ChangeMode_Forbidden()
    {
        ChangeMode(Mode.Forbidden);
    }
    
    public void ChangeMode_Artifact()
    {
        ChangeMode(Mode.Artifact);
    }
    
    public void ChangeMode_Other()
    {
        ChangeMode(Mode.Other);
    }

    private int PageNumber_ForDisplay()
    {
        return page + 1;
    }

    /// <summary>
    /// With a single page both arrows end up disabled, since page 0 is also the maximum.
    /// </summary>
    private void UpdatePageArrows()
    {
        if (page == 0)
        {
            leftPageButton.SetButtonActive(false);
            leftPageButton.SetButtonDisabled();
        }
        else
        {
            leftPageButton.SetButtonActive();
            leftPageButton.SetButtonDisabled(false);
        }

        if (page == MaximumPageValue())
        {
            rightPageButton.SetButtonActive(false);
            rightPageButton.SetButtonDisabled();
        }
        else
        {
            rightPageButton.SetButtonActive();
            rightPageButton.SetButtonDisabled(false);
        }
        
        // If the localized format can't be fetched or applied, the label falls back to a plain
        // bracketed form; either way it shows one more than page.
        try
        {
            pageNumberTmp.text = string.Format(ScriptLocalization.UI_RunSummary.PageLabel, PageNumber_ForDisplay());
        }
        catch
        {
            pageNumberTmp.text = string.Format("[Page {0}]", PageNumber_ForDisplay());
        }
        
    }

    /// <summary>
    /// Clamps after stepping, so pressing past either end refills the same page; at page 2 with a
    /// maximum of 2, forward gives 3, clamped back to 2.
    /// </summary>
    public void AdvancePage(bool forward)
    {
        page += forward ? 1 : -1;
        if (page < 0)
        {
            page = 0;
        }

        if (page > MaximumPageValue())
        {
            page = MaximumPageValue();
        }
        
        GeneratePageSigils();
        UpdatePageArrows();
        
        EnsureControllerSafety();
    }

    /// <summary>
    /// Last index divided by page size: 30 cards at 12 per page give 29 / 12 = 2, so pages 0 to 2,
    /// shown as 1 to 3. An empty list gives -1 / n, which C# truncates to 0.
    /// </summary>
    private int MaximumPageValue()
    {
        return mode == Mode.Artifact ? (loadedItems.Count - 1) / itemsPerPage : (loadedCards_unsafe.Count - 1) / cardsPerPage;
    }

    private void InitialCardLoad()
    {
        for (int i = 0; i < cardsPerPage; i++)
        {
            var sigil = Instantiate(cardInBrowserPrefab, cardContainer.transform);
            sigil.selectableGroup = selectableGroup_Compendium;
            cardsInBrowser.Add(sigil);
        }
    }

    private void InitialItemLoad()
    {
        for (int i = 0; i < itemsPerPage; i++)
        {
            var item = Instantiate(artifactInCompendiumPrefab, artifactLayout.transform);
            item.selectableGroup = selectableGroup_Compendium;
            artifactsInBrowser.Add(item);
        }

        // All item keys are reordered so that items limited to moon phases come last, and Where
        // keeps the relative order within both groups; keys A, M, B with only M moon-bound become
        // A, B, M.
        loadedItems = ItemDataManager.AllPossibleItems();
        
        List<ItemKey> moonItems = loadedItems.Where(item => ItemDataManager.ItemFromKey(item).onlyInMoonPhases.Count > 0).ToList();
        loadedItems = loadedItems.Where(item => !moonItems.Contains(item)).Concat(moonItems).ToList();
        
        // Artifact slots stay hidden until Artifact mode fills them.
        ClearItems();
    }

    private void GeneratePageSigils()
    {
        if (mode == Mode.Artifact)
        {
            GeneratePageSigils_Artifact();
        }
        else
        {
            GeneratePageSigils_Card();
        }
    }

    /// <summary>
    /// Slot i shows loadedItems[page * itemsPerPage + i], and slots past the list end are hidden;
    /// 60 items on page 2 start at index 50, so slots 0 to 9 show items 50 to 59 and slots 10 to 24
    /// are hidden.
    /// </summary>
    private void GeneratePageSigils_Artifact()
    {
        ClearCards();
        int startIndex = page * itemsPerPage;
        for (int i = 0; i < itemsPerPage; i++)
        {
            int localIndex = i + startIndex;
            if (localIndex >= loadedItems.Count)
            {
                artifactsInBrowser[i].gameObject.SetActive(false);
                continue;
            }

            // Unless revealAll is set, an item counts as discovered only when its compendium state
            // is not None and mastery reports it unlocked; failing either check hides it.
            bool discovered = true;
            var key = loadedItems[localIndex];
            if (!revealAll)
            {
                if (SaveUtility.compendiumnData.GetCompendiumnState(key) ==
                    SaveUtility.CompendiumnData.CompendiumnState.None)
                {
                    discovered = false;
                }

                if (!MasteryManager.ItemIsUnlocked(key))
                {
                    discovered = false;
                }
            }
            
            artifactsInBrowser[i].Initialize(key, discovered);
            artifactsInBrowser[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Builds one page of definitions from the current list, then binds them to the pooled slots.
    /// </summary>
    private void GeneratePageSigils_Card()
    {
        ClearItems();
        loadedPageCards = new();
        int startIndex = page * cardsPerPage;
        // Inclusive end index; the loop also stops at the list end, so the last page can be short.
        int endIndex = startIndex + cardsPerPage - 1;

        // Only the three character modes check class unlocks, and Forbidden and Other leave this
        // true.
        bool unlockedClass = true;

        switch (mode)
        {
            case Mode.Feldryn:
                if (!(SaveUtility.metaProgressionData.UnlockedClasses.Contains(new(Shared.PlayerClass.PlayerClassType.Persist))))
                {
                    unlockedClass = false;
                }
                break;
            
            case Mode.Aladara:
                if (!(SaveUtility.metaProgressionData.UnlockedClasses.Contains(new(Shared.PlayerClass.PlayerClassType.Glass))))
                {
                    unlockedClass = false;
                }
                break;
            
            case Mode.TarkThul:
                if (!(SaveUtility.metaProgressionData.UnlockedClasses.Contains(new(Shared.PlayerClass.PlayerClassType.Burn))))
                {
                    unlockedClass = false;
                }
                break;
        }
        
        for (int i = startIndex; i <= endIndex; i++)
        {
            if (i > loadedCards_unsafe.Count - 1)
            {
                break;
            }
            
            var sigReference = loadedCards_unsafe[i];
            var sigDef = sigReference.GetSigilDefinition();
            bool replacedWithLocked = false;
            
            // A locked placeholder replaces the card when any of three checks holds: mastery
            // reports the sigil locked, the card set marks it as a locked starting card, or the
            // mode's class is not unlocked.
            if (!revealAll)
            {
                //Sigil is locked, we expect this. Don't tell the player, just provide a template of the sigil
                if (!MasteryManager.SigilIsUnlocked(sigDef._internalName) ||
                    CardSetManager.Instance.SigilIsLockedStartingCard(sigDef._internalName) || !unlockedClass)
                {
                    // The placeholder copies the real card's shape, default special attributes,
                    // archetype and rarity, and its display name is overridden with the locked
                    // key.
                    var lockedSigil = unknownSigil.GetSigilDefinition();
                
                    lockedSigil.SetShape(sigDef._defaultShape.shape);
                    
                    var attributes = sigDef._defaultSpecialAttributes;
                    foreach (var attribute in attributes)
                    {
                        lockedSigil.AddDefaultAttribute(attribute);
                    }
                
                    lockedSigil.sigilArchetype = sigDef.sigilArchetype;
                    lockedSigil.rarity = sigDef.rarity;

                    lockedSigil._localizeOverrideName = "locked";
                    lockedSigil._localizedOverrideCardKey_NOT_SAVE_SAFE = "Segments/locked";
                    lockedSigil.useOverrideName = true;
                    
                    sigDef = lockedSigil;
                    replacedWithLocked = true;
                }
            }
            
            //We haven't encountered this sigil yet
            if (!revealAll && !replacedWithLocked && SaveUtility.compendiumnData.GetCompendiumnState(sigDef) == SaveUtility.CompendiumnData
                        .CompendiumnState.None)
            {
                // Only cards that passed the lock check reach here; any whose compendium state is
                // None get the same copied placeholder, but with the not-encountered key.
                var unknownSigil = this.unknownSigil.GetSigilDefinition();
                
                unknownSigil.SetShape(sigDef._defaultShape.shape);
                    
                var attributes = sigDef._defaultSpecialAttributes;
                foreach (var attribute in attributes)
                {
                    unknownSigil.AddDefaultAttribute(attribute);
                }
                
                unknownSigil.sigilArchetype = sigDef.sigilArchetype;
                unknownSigil.rarity = sigDef.rarity;
                unknownSigil._localizeOverrideName = "not_encountered";
                unknownSigil._localizedOverrideCardKey_NOT_SAVE_SAFE = "Segments/not_encountered";
                unknownSigil.useOverrideName = true;
                sigDef = unknownSigil;
            }
            
            // Each definition, real or placeholder, is initialised before display.
            sigDef.Init();

            loadedPageCards.Add(sigDef);
        }

        // Each slot is cleaned for reuse first, then either hidden when the page has fewer cards
        // or bound to the card at the same index.
        for (int i = 0; i < cardsPerPage; i++)
        {
            var browser = cardsInBrowser[i];
            browser.CleanupForPool();
            if (i > loadedPageCards.Count - 1)
            {
                browser.gameObject.SetActive(false);
                continue;
            }
            
            browser.gameObject.SetActive(true);

            // Placeholders are recognised only by their override name, so these two strings must
            // match the ones set above.
            bool discoverCard = loadedPageCards[i]._localizeOverrideName == "locked" || loadedPageCards[i]._localizeOverrideName == "not_encountered";
            browser.Initialize(null, loadedPageCards[i], true, discoverCard);
        }
    }

    /// <summary>
    /// Each opening starts again at Feldryn, page 0.
    /// </summary>
    public void Open()
    {
        ControllerUIInputManager.Instance.AddUILayout(compendiumLayout);
        showHideObject.SetActive(true);
        
        //Change Mode updates page arrows and cards
        ChangeMode(Mode.Feldryn);
    }

    /// <summary>
    /// Pops the top controller layout, which is the one Open pushed if no other layout was added
    /// since.
    /// </summary>
    public void Close()
    {
        ControllerUIInputManager.Instance.ClearTopLayout();
        showHideObject.SetActive(false);
    }

    /// <summary>
    /// Hides every child of the artifact layout, not only the pooled slots.
    /// </summary>
    public void ClearItems()
    {
        foreach (Transform child in artifactLayout.transform)
        {
            child.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Also discards the current page's definition list.
    /// </summary>
    public void ClearCards()
    {
        loadedPageCards = new();
        for (int i = 0; i < cardsPerPage; i++)
        {
            var browser = cardsInBrowser[i];
            browser.CleanupForPool();
            browser.gameObject.SetActive(false);
        }
    }
}
