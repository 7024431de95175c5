/*
 * Mouse handlers for a pile preview. A click opens the pile browser and hovering sets the hover
 * flag, both only during the player-action selection state.
 */
using RenreDor.Combat.Selection;
using Sirenix.OdinInspector;
using TMPro;
using RenreDor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CardPilePreviewMouseListener : MonoBehaviour
{
    [SerializeField] private CardPilePreview cardPilePreview;
    [SerializeField] private Animator animator;

    public void OnSelect()
    {
        if (!CanInteract()) return;
        cardPilePreview.OpenPileBrowser();
    }

    public void OnHoverStart()
    {
        if (!CanInteract()) return;
        animator.SetBool("Hovered", true);
    }

    /// <summary>
    /// Not gated, so the hover flag clears even if the selection state changed during the hover.
    /// </summary>
    public void OnHoverEnd()
    {
        animator.SetBool("Hovered", false);
    }

    private bool CanInteract()
    {
        return SelectionManager.Instance.selectionState == SelectionManager.SelectionState.playerAction;
    }
}
