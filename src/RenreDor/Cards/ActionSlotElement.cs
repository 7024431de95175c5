/*
 * Lays out one action slot of a card and drives its tooltips and highlight for controller input. A
 * caller passes in a slot's data and vertical measurements through Redraw, which sets the trigger
 * icon, the frame sprite, the rect size and position, and the collider, and which also hands the
 * slot's terms to the Tooltipable. After that, selection callbacks from the SmartSelectable base
 * show or hide those tooltips and toggle the animator's "Selected" flag. The _preventTooltips
 * flag, set by SetPreventTooltips, overrides every show request.
 */
using RenreDor.Interface;
using RenreDor.SceneManagement;
using RenreDor.Shared;
using RenreDor.Sigils.Definitions;
using Sirenix.Utilities;
using BrivoTro.Utilities;
using UnityEngine;

namespace RenreDor.Cards
{
    public class ActionSlotElement : SmartSelectable
    {
        [SerializeField] private SpriteRenderer triggerIcon;
        [SerializeField] private SpriteRectTransformScaler transformScaler;
        [SerializeField] private RectTransform rectTransform;
        [SerializeField] public SpriteRenderer effectTextBoxFrame;
        /// <summary>
        /// Threshold for the frame choice when flavor text is showing: if yOffset minus ySize is
        /// below it, the textbox_nofg sprite is used, otherwise textbox.
        /// </summary>
        [SerializeField] public float FG_Limit = 1f;
        /// <summary>
        /// Same threshold, used when flavor text is hidden.
        /// </summary>
        [SerializeField] public float FG_Limit_NoFlavor = 1f;

        public Sprite textbox;
        public Sprite textbox_nofg;

        [Space]
        [SerializeField] private BoxCollider boxCollider;
        [SerializeField] private Tooltipable tooltipable;

        [SerializeField] private GameObject highlightedSpriteContainer;
        [SerializeField] private Animator highlightedSpriteAnimator;

        /// <summary>
        /// When true, ShowTooltips turns every show request into a hide.
        /// </summary>
        private bool _preventTooltips;

        protected override void Start()
        {
            base.Start();

            // Returning early here, or on a missing animator below, means the mouse-mode listener
            // is never added and the highlight container keeps its scene state.
            if (!SceneLoader.bootstrappingComplete)
            {
                return;
            }

            if (highlightedSpriteAnimator == null)
            {
                return;
            }

            // Applies the current mode once, because the listener only fires on later changes.
            OnMouseModeChanged(ControllerUIInputManager.Instance.InNonMouseMode);
            ControllerUIInputManager.Instance.OnMouseModeChanged.AddListener(OnMouseModeChanged);
        }

        public void Redraw(ActionSlotData data, bool hasGhost, float ySize, float yOffset, float lineHeight, float slotSpacing, SigilArchetype archetype, bool suppressCollider = false, bool flavorTextShowing = false, float textLength = 1f)
        {
            triggerIcon.sprite = VisualDefinitionManager.Instance.CardVisualDefinition.GetIconByTrigger(data.triggerType, hasGhost);
            // The frame choice compares yOffset minus ySize, not the passed-in value. For example,
            // yOffset 3 and ySize 1.2 give 1.8, which with FG_Limit 1 picks textbox.
            textLength = yOffset - ySize;
            if (flavorTextShowing)
            {
                if (textLength < FG_Limit)
                {
                    effectTextBoxFrame.sprite = textbox_nofg;
                }
                else
                {
                    effectTextBoxFrame.sprite = textbox;
                }
            }
            else
            {
                if (textLength < FG_Limit_NoFlavor)
                {
                    effectTextBoxFrame.sprite = textbox_nofg;
                }
                else
                {
                    effectTextBoxFrame.sprite = textbox;
                }
            }

            rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, ySize);
            // The slot sits one spaced line below yOffset. For example, yOffset 3, lineHeight 0.5
            // and slotSpacing 2 put it at y = 2.
            rectTransform.anchoredPosition = new Vector3(0, yOffset - (lineHeight * slotSpacing));
            transformScaler.UpdateSprite();

            boxCollider.size = new Vector3(boxCollider.size.x, ySize, boxCollider.size.z);
            // Centering at -ySize/2 makes the collider run from the top edge down by ySize, which
            // matches the rect resized above.
            boxCollider.center = new Vector3(boxCollider.center.x, -ySize / 2, boxCollider.center.z);

            tooltipable.OverrideTooltipTerms(data.termList);

            // Runs last, so every Redraw resets the collider state that an earlier UpdateColliders
            // call left.
            boxCollider.enabled = !suppressCollider;
        }

        public void UpdateColliders(bool enableCollider)
        {
            boxCollider.enabled = enableCollider;
        }



        /// <summary>
        /// Acts only while the object is active and the input manager is in non-mouse mode. The
        /// Normal and Highlighted states are the only ones handled; any other state changes nothing
        /// here.
        /// </summary>
        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            base.DoStateTransition(state, instant);

            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            if (!ControllerUIInputManager.Instance.InNonMouseMode)
            {
                return;
            }

            switch(state)
            {
                case SelectionState.Normal:
                    ShowTooltips(false);
                    ShowHighlightedSprite(true);
                    break;
                case SelectionState.Highlighted:
                    ShowTooltips(true);
                    ShowHighlightedSprite(false);
                    break;
            }
        }

        private void ShowHighlightedSprite(bool show = true)
        {
            if (highlightedSpriteAnimator == null)
            {
                return;
            }

            highlightedSpriteAnimator.SetBool("Selected", show);
        }

        private void OnMouseModeChanged(bool isNotMouseMode)
        {
            highlightedSpriteContainer.SetActive(isNotMouseMode);
        }

        public override void OnDeselect(UnityEngine.EventSystems.BaseEventData eventData)
        {
            base.OnDeselect(eventData);

            ShowTooltips(false);
            ShowHighlightedSprite(false);
        }

        public override void OnSelect(UnityEngine.EventSystems.BaseEventData eventData)
        {
            base.OnSelect(eventData);

            ShowTooltips(true);
            ShowHighlightedSprite();
        }

        /// <summary>
        /// Requires that the object still exists, is active, has a selectable group that the input
        /// manager accepts, and has tooltip terms. A slot with no terms therefore reports itself as
        /// not interactable.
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

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ControllerUIInputManager.Instance?.OnMouseModeChanged.RemoveListener(OnMouseModeChanged);
        }

        /// <summary>
        /// Every tooltip show and hide in this class passes through here, so the prevent flag is
        /// honored everywhere.
        /// </summary>
        private void ShowTooltips(bool show) 
        {
            if (_preventTooltips)
            {
                show = false;
            }

            this.tooltipable.ShowTooltips(show);
        }

        /// <summary>
        /// Turning prevention off does not re-show tooltips; they appear again on the next select
        /// or highlight.
        /// </summary>
        public void SetPreventTooltips(bool prevent)
        {
            _preventTooltips = prevent;
            if (prevent)
            {
                ShowTooltips(false);
            }
        }
    }
}
