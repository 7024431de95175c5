/*
 * Shows one card in the RewardBrowser and sends clicks to it, with an allowInteract gate that
 * blocks both clicking and hovering. Hover raises the sorting order, plays the animation and a
 * sound, and fires the onHover/onHoverExit events. In non-mouse mode, controller selection reuses
 * that hover path. Item sigils receive tooltip terms, and SetItemImage can give them a large icon
 * on a private material copy. Three optional animators play the reward-opening glow, particles and
 * background effects.
 */
using UnityEngine;
using TMPro;
using RenreDor.Interface;
using RenreDor.Combat.Selection;
using RenreDor.Combat;
using UnityEngine.UI;
using RenreDor.Audio;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using RenreDor.Sigils.Definitions;
using RenreDor.Shared;
using RenreDor.Rendering;
using Sirenix.Utilities;
using Sirenix.Serialization;
using Unity.Mathematics;

namespace RenreDor.Cards
{
    public class CardInRewardBrowser : SmartSelectable, ISubmitHandler
    {
        // Data
        [SerializeField]
        Card card;

        /// <summary>
        /// Fired after the hover animation, sorting change and sound.
        /// </summary>
        [SerializeField]
        UnityEvent onHover = new UnityEvent();

        /// <summary>
        /// Fired on every OnHoverExit, including the one forced by SetAllowInteract.
        /// </summary>
        [SerializeField]
        UnityEvent onHoverExit = new UnityEvent();

        public SigilDefinition originalSigil;
        RewardBrowser browser;

        [SerializeField]
        Animator animator;

        [SerializeField]
        SortingGroup sortGroup;

        [SerializeField]
        SpriteRenderer hoverSprite;

        [SerializeField]
        Image hoverSprite_Image;

        [SerializeField]
        Image itemImage;

        [SerializeField]
        Tooltipable itemTooltippable;
        /// <summary>
        /// Resting sorting order, read in Awake. Hover sets it +2 and exit sets it +1.
        /// </summary>
        int orderInLayer;

        private bool allowHover = true;
        /// <summary>
        /// Reset to true in CleanupForPool so a reused card is clickable again.
        /// </summary>
        private bool allowInteract = true;
        /// <summary>
        /// Slot position of this card, passed to the position adjuster.
        /// </summary>
        private int index;
        public const float TIME_BETWEEN_CARD_SPAWNS = 0.3f;

        [SerializeField]
        CardPositionAdjuster positionAdjuster;

        // Reward background visual animations
        [SerializeField]
        Animator openGlowAnimator;

        [SerializeField]
        Animator openParticleAnimator;

        [SerializeField]
        Animator backgroundEffectsAnimator;

        protected override void Awake()
        {
            // Read before any hover changes sortingOrder.
            orderInLayer = sortGroup.sortingOrder;
        }
        public void Initialize(RewardBrowser browser, SigilDefinition sigil, bool allowHoverEntry = true, int index = 0)
        {
            this.allowHover = allowHoverEntry;
            this.originalSigil = sigil;
            this.card.InitializeFromPool(sigil);
            this.browser = browser;
            this.index = index;

            // Only item sigils with a real key replace the tooltip terms, and only when a
            // Tooltipable is assigned.
            if (sigil is ItemSigilDefintion && (sigil as ItemSigilDefintion).itemkey != Items.ItemKey.Null)
            {
                if(this.itemTooltippable != null)
                {
                    this.itemTooltippable.OverrideTooltipTerms(Items.ItemDataManager.ItemFromKey((sigil as ItemSigilDefintion).itemkey).GetEffectDefinedTerms());
                }
            }

            if (positionAdjuster != null)
            {
                // The adjuster is optional. When present it is positioned by the card's index.
                positionAdjuster.Initialize(index);
            }
        }

        public void SetAllowInteract(bool allowInteract)
        {
            this.allowInteract = allowInteract;
            // Both enabling and disabling force a hover exit, leaving the sort order at base+1
            // until OnUnhoverComplete.
            OnHoverExit();
        }

        public void CleanupForPool()
        {
            // Either hover renderer may be missing, so each is checked before it is turned off.
            if (hoverSprite != null)
            {
                hoverSprite.enabled = false;
            }
            if (hoverSprite_Image != null)
            {
                hoverSprite_Image.enabled = false;
            }
            allowInteract = true;
        }

        /// <summary>
        /// Destroys the object instead of returning it to a pool. SafeIsUnityNull skips an object
        /// that is already destroyed.
        /// </summary>
        public void Despawn()
        {
            if (gameObject.SafeIsUnityNull() == false)
            {
                Destroy(gameObject);
            }
        }

        public void OnClickDown()
        {
            // Dropped before Initialize or while interaction is disabled.
            if (browser == null || allowInteract == false)
            {
                return;
            }
            browser.OnClickDownCard(this);
        }

        public void OnHoverEnter()
        {
            if (allowHover == false || allowInteract == false)
            {
                return;
            }

            animator.SetBool("Hovered", true);

            sortGroup.sortingOrder = orderInLayer + 2;
            // No once-per-hover guard here, so each call plays the sound.
            AudioManager.Trigger(AudioTrigger.TriggerType.Card_Hover);

            onHover?.Invoke();
        }

        public void OnHoverExit()
        {
            animator.SetBool("Hovered", false);
            sortGroup.sortingOrder = orderInLayer + 1;

            onHoverExit?.Invoke();
        }

        public void OnUnhoverComplete()
        {
            // Resets to base without checking whether the card was hovered again.
            sortGroup.sortingOrder = orderInLayer;
         
        }

        // Play/Unplay Visuals
        public void SetSelectionVisuals(bool selected)
        {
            if (hoverSprite != null)
            {
                hoverSprite.enabled = selected;
            }
            if (hoverSprite_Image != null)
            {
                hoverSprite_Image.enabled = selected;
            }
        }

        public Card GetCard()
        {
            return card;
        }

        public void SetItemImage(Items.ItemDefinition item)
        {
            // Does nothing when the image, the item or its large icon is missing.
            if (itemImage != null && item != null && item.largeIcon != null)
            {
                itemImage.sprite = item.largeIcon;
                // Copies the current material so the _HDR and _POW values change only this image.
                // Each call makes a new copy.
                var material = new Material(itemImage.material);
                material.SetFloat("_HDR", item.visualHDR);
                material.SetFloat("_POW", item.visualPower);
                itemImage.material = material;
            }
        }

        /// <summary>
        /// Each of the three effect triggers is skipped when its animator is not assigned.
        /// </summary>
        public void FlashOpenGlow()
        {
            if (openGlowAnimator != null)
            {
                openGlowAnimator.SetTrigger("Glow");
            }
        }

        public void StartOpenParticle()
        {
            if (openParticleAnimator != null)
            {
                openParticleAnimator.SetTrigger("Open");
            }
        }

        public void StartBackgroundEffects()
        {
            if (backgroundEffectsAnimator != null)
            {
                backgroundEffectsAnimator.SetTrigger("Open");
            }
        }

        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            // Same controller mapping as CardInBrowser, but without a browser snap.
            base.DoStateTransition(state, instant);

            if (gameObject.activeInHierarchy == false)
            {
                return;
            }

            if (ControllerUIInputManager.Instance.InNonMouseMode == false)
            {
                return;
            }

            switch (state)
            {
                case SelectionState.Normal:
                    card.SetDetailVisuals_ForController(false);
                    OnHoverExit();
                    break;
                case SelectionState.Selected:
                    card.SetDetailVisuals_ForController(true);
                    OnHoverEnter();
                    break;
            }

        }

        public override bool IsInteractable()
        {
            return this != null && gameObject.activeInHierarchy && selectableGroup != null && ControllerUIInputManager.Instance.CheckSelectableGroup(selectableGroup);
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);
            card.SetDetailVisuals_ForController(false);

            if (ControllerUIInputManager.Instance.InNonMouseMode == false)
            {
                return;
            }
            OnHoverExit();
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);

            if (ControllerUIInputManager.Instance.InNonMouseMode == false)
            {
                return;
            }
            card.SetDetailVisuals_ForController(true);
            OnHoverEnter();
        }

        public void OnSubmit(BaseEventData eventData)
        {
            if (ControllerUIInputManager.Instance.InNonMouseMode == false)
            {
                return;
            }

            // A submit that arrives right after the detail viewer was open does not claim the
            // card.
            if(CardDetailViewer.Instance.WasRecentlyOpen())
            {
                return;
            }

            OnClickDown();
        }
        public override void OnRequestDetail()
        {
            // The viewer shows originalSigil.
            CardDetailViewer.Instance.OpenViewer(originalSigil);
        }
    }
}
