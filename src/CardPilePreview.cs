/*
 * Shows the card count of one combat pile (draw, discard or trash) and opens a view-only browser
 * of its sigils. Initialize supplies the combat manager and pile type. Update then polls the count
 * every frame and rewrites the text only when it changes. The discard and draw piles also play a
 * bounce animation on the selection manager's discard, move-to-deck and shuffle events. Those
 * listeners are added in Initialize and OnEnable and removed in OnDisable.
 */
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Sigils;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RenreDor.Cards;
using RenreDor.Interface;
using I2.Loc;
using Cysharp.Threading.Tasks;
using static RenreDor.Cards.CardBrowser;

public class CardPilePreview : MonoBehaviour
{
    /// <summary>
    /// Holds the last count shown; Update compares against it so the text is rebuilt only when the
    /// count changes.
    /// </summary>
    private int count;

    [SerializeField] private TMP_Text countTmp;
    [SerializeField] private Animator animator;

    private CombatPileType pileType;
    private CombatManager combatManager;
    private bool initialized = false;

    public void Initialize(CombatManager combatManager, CombatPileType pileType)
    {
        initialized = true;
        this.pileType = pileType;
        this.combatManager = combatManager;
        SetCount(combatManager.GetPileCount(pileType));
        // The trash pile gets no bounce listener; only the discard and draw piles react to
        // selection events.
        if (SelectionManager.Instance != null)
        {
            if (this.pileType == CombatPileType.DiscardPile)
            {
                SelectionManager.Instance.onAfterDiscardEvent.AddListener(BumpAnimation);
            }
            if (this.pileType == CombatPileType.DrawPile)
            {
                SelectionManager.Instance.onAfterMoveToDeckEvent.AddListener(BumpAnimation);
                SelectionManager.Instance.onAfterCardShuffledEvent.AddListener(BumpAnimation);
            }
        }
    }

    private void Update()
    {
        // Does nothing until Initialize has supplied the combat manager.
        if (combatManager == null) return;
        var c = combatManager.GetPileCount(pileType);
        if (c == count) return;
        SetCount(c);
    }

    private void OnEnable()
    {
        if (SelectionManager.Instance != null)
        {
            if (pileType == CombatPileType.DiscardPile)
            {
                SelectionManager.Instance.onAfterDiscardEvent.AddListener(BumpAnimation);
            }
            if (pileType == CombatPileType.DrawPile)
            {
                SelectionManager.Instance.onAfterMoveToDeckEvent.AddListener(BumpAnimation);
                SelectionManager.Instance.onAfterCardShuffledEvent.AddListener(BumpAnimation);
            }
        }
    }

    private void OnDisable()
    {
        if (SelectionManager.Instance != null)
        {
            if (pileType == CombatPileType.DiscardPile)
            {
                SelectionManager.Instance.onAfterDiscardEvent.RemoveListener(BumpAnimation);
            }
            if (pileType == CombatPileType.DrawPile)
            {
                SelectionManager.Instance.onAfterMoveToDeckEvent.RemoveListener(BumpAnimation);
                SelectionManager.Instance.onAfterCardShuffledEvent.RemoveListener(BumpAnimation);
            }
        }
    }

    void BumpAnimation()
    {
        animator.SetTrigger("Bounce");
    }

    void SetCount(int count)
    {
        this.count = count;
        UpdateVisuals();
    }

    void UpdateVisuals()
    {
        countTmp.text = count.ToString();
    }

    public void OpenPileBrowser()
    {
        var title = Helpers.CombatPileTypeToDefinedTerm(pileType).GetTitle();
        var sigils = combatManager.GetPileSigils(pileType);
        // Stays empty for any pile type other than the three listed.
        var caption = "";
        switch (pileType)
        {
            case CombatPileType.DrawPile:
                caption = ScriptLocalization.UI_CardBrowser_DrawPile.Description;
                break;
            case CombatPileType.DiscardPile:
                caption = ScriptLocalization.UI_CardBrowser_DiscardPile.Description;
                break;
            case CombatPileType.TrashPile:
                caption = ScriptLocalization.UI_CardBrowser_ExhaustPile.Description;
                break;
        }
        // The browser is view-only. The draw pile keeps its order (SortBy.None), while the discard
        // and trash piles are sorted by name.
        var cardBrowserState = new CardBrowserState()
        {
            sigils = sigils,
            viewOnly = true,
            sortBy = pileType == CombatPileType.DrawPile ? SortBy.None : SortBy.Name,
            overrideStringTitle = title,
            overrideStringCaption = caption,
        };
        // The browser task is started without being awaited and is dropped with Forget.
        SelectionManager.Instance.ShowCardBrowser(cardBrowserState).Forget();
    }
}
