/*
 * Shows one special attribute of a sigil as a selectable slot. Redraw picks backplate sprites by
 * archetype and rarity, then sets the icon, stack count, name label and collider, and measures the
 * label's full width into expandedSize. SetExpansion sets a flag and an animator bool, and Update
 * then eases expandedAmount between 0 and 1 in unscaled time so the label backplate grows toward
 * expandedSize or shrinks to zero. Selecting the slot shows tooltips and a highlight animation.
 * Start subscribes to mouse-mode changes only after scene bootstrapping has finished and a
 * highlight animator is assigned, and OnDestroy removes that listener.
 */
using UnityEngine;
using TMPro;
using RenreDor.SceneManagement;
using MoreMountains.Feedbacks;
using RenreDor.Shared;
using RenreDor.Shared.RichText;
using RenreDor.Audio;
using RenreDor.Sigils.Definitions;
using RenreDor.Interface;
using System.Linq;
using static RenreDor.Cards.Visuals.CardVisualDefinition;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Sirenix.Utilities;

namespace RenreDor.Cards
{
    public class AttributeSlotElement : SmartSelectable
    {
        public RectTransform renderBounds;
        [SerializeField] SpriteRenderer attributeBackplate;
        [SerializeField] SpriteRenderer attributeBackplateGlow;
        [SerializeField] SpriteRenderer attributeIcon;
        [SerializeField]TextMeshPro stackText;
        
        [SerializeField] SpriteRenderer attributeLabelBackplate;
        [SerializeField] TextMeshPro attributeNameLabel;
        [SerializeField] float labelBackplateBias;
        /// <summary>
        /// Serves both as the animator speed and as the change in expandedAmount per second, so a
        /// rate of 4 opens the label fully in 0.25 seconds.
        /// </summary>
        [SerializeField] float expansionRate;
        /// <summary>
        /// The full label backplate width, which Redraw sets.
        /// </summary>
        float expandedSize;
        /// <summary>
        /// The fraction of expandedSize currently shown, kept in the range 0 to 1.
        /// </summary>
        float expandedAmount;
        bool expand = false;

        [SerializeField] Animator primaryAnimator;

        [SerializeField] private Tooltipable tooltipable;

        [SerializeField]Collider col;
        [Space]
        public Sprite defaultAttributeBackplate;
        public Sprite defaultAddedAttributeBackplate;

        [SerializeField] GameObject highlightedSpriteContainer;
        [SerializeField] Animator highlightedSpriteAnimator;

        protected override void Start()
        {
            base.Start();
            primaryAnimator.speed = expansionRate;
            // The early returns also skip the label bounds setup below, not just the listener.
            if (!SceneLoader.bootstrappingComplete)
                return;

            if (highlightedSpriteAnimator == null)
                return;

            OnMouseModeChanged(ControllerUIInputManager.Instance.InNonMouseMode);
            ControllerUIInputManager.Instance.OnMouseModeChanged.AddListener(OnMouseModeChanged);

            // The bounds take the rect's centre and size with a depth of 1, so a 2 by 1 rect
            // centred at the origin gives a centre of (0,0,0) and a size of (2,1,1).
            Rect rect = renderBounds.rect;
            Bounds textBounds = new Bounds(new Vector3(rect.center.x, rect.center.y, 0.0f), new Vector3(rect.width, rect.height, 1.0f));
            attributeNameLabel.renderer.localBounds = textBounds;
        }

        public void Redraw(SigilDefinition sigil, ContextualizedSpecialAttribute contextualAttribute, SigilArchetype archetype, bool suppressColiider = false, bool allowSemiTransparency = true)
        {
            var values = VisualDefinitionManager.Instance.CardVisualDefinition.visualsByArchetype[archetype].cardElementsByRarity[contextualAttribute.selfSigil.rarity];
            Sprite bitPrimary = values.attributeBackplate;
            Sprite bitSecondary = values.attributeAddedBackplate;
            Sprite bitTitleBackplate = values.attributeBannerBackplate;

            // Null rarity sprites fall back to the serialized defaults, but a null banner sprite
            // leaves the current label backplate unchanged.
            if (bitPrimary == null)
                bitPrimary = defaultAttributeBackplate;
            if (bitSecondary == null)
                bitSecondary = defaultAddedAttributeBackplate;

            attributeBackplate.sprite = bitPrimary;
            attributeBackplateGlow.sprite = bitSecondary;
            if (bitTitleBackplate != null)
                attributeLabelBackplate.sprite = bitTitleBackplate;

            // Ghost sigils are drawn at 70% alpha only when allowed, and the else branch restores
            // opaque white so a reused slot does not keep an earlier alpha.
            if(sigil.HasAttribute(SpecialAttribute.attributeType.Ghost, SpecialAttributeFilter.All) && allowSemiTransparency)
            {
                attributeBackplate.color = new Color(1, 1, 1, 0.7f);
            }
            else
            {
                attributeBackplate.color = Color.white;
            }

            tooltipable.OverrideTooltipTerms(contextualAttribute.specialAttribute.GetDefinedTerm());
            // A count is shown only for stackable attributes whose stacks are positive, or zero
            // where zero is permitted; otherwise the text is blank.
            if (contextualAttribute.specialAttribute.IsStackable())
            {
                if (contextualAttribute.specialAttribute.stacks > 0 || contextualAttribute.specialAttribute.CanHaveZeroStacks())
                {
                    stackText.text = contextualAttribute.specialAttribute.stacks.ToString();
                }
                else
                {
                    stackText.text = "";
                }
            }
            else
            {
                stackText.text = "";
            }
            attributeIcon.sprite = VisualDefinitionManager.Instance.CardVisualDefinition.GetIconByAttribute(contextualAttribute.specialAttribute.type);
            // The glow layer marks attributes flagged as added.
            if (!contextualAttribute.wasAdded)
            {
                attributeBackplateGlow.enabled = false;
            }
            else
            {
                attributeBackplateGlow.enabled = true;
            }

            attributeNameLabel.text = RichTextHelpers.smallcaps.ApplyToString(RichTextHelpers.AttributeFormatter_NameOnly(contextualAttribute.specialAttribute));
            // Forcing a reparse makes preferredWidth reflect the new text even while the label is
            // inactive.
            attributeNameLabel.ForceMeshUpdate(ignoreActiveState: true, forceTextReparsing: true);
            // For example, a preferred width of 1.8 and a bias of 0.4 give an expandedSize of 2.2.
            expandedSize = attributeNameLabel.preferredWidth + labelBackplateBias;
            col.enabled = !suppressColiider;
        }

        public void UpdateColliders(bool enableCollider)
        {
            col.enabled = enableCollider;
        }

        public void Update()
        {
            // TryExpand runs only until expandedAmount reaches the end that matches the expand
            // flag.
            if ((expand && expandedAmount < 1) || (!expand && expandedAmount > 0))
                TryExpand();
        }

        public void ForceUpdateLabelBackplateSize()
        {
            attributeLabelBackplate.size = new Vector2(expandedAmount * expandedSize, attributeLabelBackplate.size.y);
        }

        void TryExpand()
        {
            // With a rate of 4 and a frame of 0.05 seconds, the amount changes by 0.2 per frame.
            // Unscaled time keeps the animation moving while the time scale is zero.
            expandedAmount += expand ? Time.unscaledDeltaTime * expansionRate : Time.unscaledDeltaTime * -expansionRate;
            expandedAmount = Mathf.Clamp01(expandedAmount);

            attributeLabelBackplate.size = new Vector2(expandedAmount * expandedSize, attributeLabelBackplate.size.y);
        }

        public void SetExpansion(bool shouldExpand)
        {
            // brute force the initial set
            if (expand && shouldExpand)
            {
                // Once fully expanded, Update stops calling TryExpand, so a new expandedSize from
                // Redraw would not show until the width is applied here.
                ForceUpdateLabelBackplateSize();
            }

            expand = shouldExpand;
            // SetBool is sent only while the animator is active in the hierarchy.
            if (primaryAnimator.gameObject.activeInHierarchy)
                primaryAnimator.SetBool("Expand", shouldExpand);
        }

        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            base.DoStateTransition(state, instant);

            // Tooltips follow selection-state transitions only for active slots in non-mouse mode;
            // other states leave the tooltips as they are.
            if (!gameObject.activeInHierarchy) return;

            if (!ControllerUIInputManager.Instance.InNonMouseMode) return;

            switch (state)
            {
                case SelectionState.Normal:
                    tooltipable.ShowTooltips(false);
                    break;
                case SelectionState.Selected:
                    tooltipable.ShowTooltips(true);
                    break;
                default:
                    break;
            }
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);
            tooltipable.ShowTooltips(false);
            ShowHighlightedSprite(false);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            tooltipable.ShowTooltips(true);
            ShowHighlightedSprite(true);
        }

        public override bool IsInteractable()
        {
            // Destroyed, inactive or ungrouped slots cannot be interacted with; otherwise the
            // slot's group must pass the manager's check and the tooltip must have terms.
            if (this == null || gameObject.SafeIsUnityNull() || !gameObject.activeInHierarchy || selectableGroup == null) return false;
            return
                ControllerUIInputManager.Instance.CheckSelectableGroup(selectableGroup) &&
                tooltipable.HasTerms();
        }

        private void OnMouseModeChanged(bool isNotMouseMode)
        {
            // The highlight container is visible only in non-mouse mode.
            highlightedSpriteContainer.SetActive(isNotMouseMode);
        }

        private void ShowHighlightedSprite(bool show = true)
        {
            // Slots without a highlight animator skip the highlight.
            if (highlightedSpriteAnimator == null)
                return;

            highlightedSpriteAnimator.SetBool("Selected", show);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The null-conditional skips listener removal when no manager instance exists.
            ControllerUIInputManager.Instance?.OnMouseModeChanged.RemoveListener(OnMouseModeChanged);
        }
    }
}
