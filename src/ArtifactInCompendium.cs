/*
 * Shows one item's large icon as a selectable compendium entry. An enabled entry is full colour
 * and shows the item's defined-term tooltip; a disabled one is greyed out with an empty tooltip
 * list. Controller selection drives the same hover animation and tooltip as mouse hover, but only
 * while the input manager reports non-mouse mode.
 */
using RenreDor.Interface;
using RenreDor.Items;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ArtifactInCompendium : SmartSelectable
{
    [SerializeField] private Image image;
    [SerializeField] private SpriteRenderer sprite;
    [SerializeField] private Tooltipable tooltip;

    [SerializeField] private Animator animator;

    private bool canBeHovered = true;

    public void Initialize(ItemKey itemKey, bool enabled = true)
    {
        // Resets the hover animation first, so a reused entry does not keep the highlighted state
        // from a previous item.
        OnHoverExit();

        var item = ItemDataManager.ItemFromKey(itemKey);
        image.sprite = item.GetLargeIcon();
        if (sprite != null)
        {
            sprite.sprite = item.GetLargeIcon();
        }

        canBeHovered=enabled;

        if (enabled)
        {
            tooltip.OverrideTooltipTerms(item.GetDefinedTerms());
            image.color = Color.white;
        }
        else
        {
            tooltip.OverrideTooltipTerms(new System.Collections.Generic.List<DefinedTerm>());
            // A disabled entry gets a dimmed 0.4 grey tint and no tooltip terms.
            image.color = new Color(0.4f, 0.4f, 0.4f);
        }

    }

    public void OnHoverEnter()
    {
        animator.SetBool("Hovered", true);
    }

    public void OnHoverExit()
    {
        animator.SetBool("Hovered", false);
    }


    public override bool IsInteractable()
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so this
        // guards calls that arrive after destruction.
        if(this ==  null) return false;
        if (!gameObject.activeInHierarchy) return false;
        if (selectableGroup == null) return false;

        // The final answer comes from the input manager's check of this entry's selectable group.
        return ControllerUIInputManager.Instance.CheckSelectableGroup(selectableGroup);
    }

    public override void OnDeselect(BaseEventData eventData)
    {
        base.OnDeselect(eventData);
        if (!ControllerUIInputManager.Instance.InNonMouseMode) return;

        OnHoverExit();
        tooltip.ShowTooltips(false);
    }

    public override void OnSelect(BaseEventData eventData)
    {
        base.OnSelect(eventData);
        if (!ControllerUIInputManager.Instance.InNonMouseMode) return;

        OnHoverEnter();
        tooltip.ShowTooltips(true);
    }
}
