/*
 * Lays out an addendum slot on a card and shows its tooltip terms when it is selected or
 * highlighted with a controller. Redraw sizes and positions the rect and the collider from the
 * caller's measurements and gives the slot's terms to the Tooltipable. The selection overrides
 * then show or hide those tooltips directly. Unlike the action slot, it has no trigger icon, frame
 * sprite, highlight animator or prevention flag.
 */
using RenreDor.Interface;
using RenreDor.SceneManagement;
using RenreDor.Sigils.Definitions;
using Sirenix.Utilities;
using BrivoTro.Utilities;
using UnityEngine;

namespace RenreDor.Cards
{
    public class AddendumSlotElement : SmartSelectable
    {
        [SerializeField] private SpriteRectTransformScaler transformScaler;
        [SerializeField] private RectTransform rectTransform;
        [SerializeField] private BoxCollider col;
        [SerializeField] private Tooltipable tooltipable;

        public void Redraw(ActionSlotData data, float ySize, float yOffset, float lineHeight, float slotSpacing, bool suppressCollider = false)
        {    

            rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, ySize);
            // The slot is placed one spaced line below yOffset, with the same arithmetic as the
            // action slot.
            rectTransform.anchoredPosition = new Vector3(0, yOffset - (lineHeight * slotSpacing));
            transformScaler.UpdateSprite();
            
            tooltipable.OverrideTooltipTerms(data.termList);

            col.size = new Vector3(col.size.x, ySize, col.size.z);
            // Centering at -ySize/2 spans the collider from the top edge down by ySize.
            col.center = new Vector3(col.center.x, -ySize / 2, col.center.z);

            // Applied on every Redraw, so it overrides the state set by an earlier
            // UpdateColliders.
            col.enabled = !suppressCollider;
        }

        public void UpdateColliders(bool enableCollider)
        {
            col.enabled = enableCollider;
        }

        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            base.DoStateTransition(state, instant);

            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            // Tooltips follow highlight state only in non-mouse mode.
            if (!ControllerUIInputManager.Instance.InNonMouseMode)
            {
                return;
            }

            switch (state)
            {
                case SelectionState.Normal:
                    tooltipable.ShowTooltips(false);
                    break;
                case SelectionState.Highlighted:
                    tooltipable.ShowTooltips(true);
                    break;
            }
        }

        public override void OnDeselect(UnityEngine.EventSystems.BaseEventData eventData)
        {
            base.OnDeselect(eventData);

            tooltipable.ShowTooltips(false);
        }

        public override void OnSelect(UnityEngine.EventSystems.BaseEventData eventData)
        {
            base.OnSelect(eventData);

            tooltipable.ShowTooltips(true);
        }

        /// <summary>
        /// Reports not interactable when the slot has no tooltip terms or its selectable group is
        /// rejected.
        /// </summary>
        public override bool IsInteractable()
        {
            return this != null && !gameObject.SafeIsUnityNull() && gameObject.activeInHierarchy &&
                selectableGroup != null && ControllerUIInputManager.Instance.CheckSelectableGroup(selectableGroup)
                && tooltipable.HasTerms();
        }

        public bool HasTooltipTerms()
        {
            return tooltipable.HasTerms();
        }
    }
}
