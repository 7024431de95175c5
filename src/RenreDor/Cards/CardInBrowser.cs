/*
 * Shows one pooled card inside a CardBrowser. It sends clicks to the browser. On hover it raises
 * the card's sorting order, plays the hover animation and plays a sound. When
 * ControllerUIInputManager is in non-mouse mode, controller selection goes through the same hover
 * path. Sorting order uses three levels: the base order at rest, base+2 while hovered, and base+1
 * after hover exit until OnUnhoverComplete returns it to base. Initialize binds the browser and
 * sigil before use, and CleanupForPool clears hover visuals and submit listeners.
 * InBrowserCardSupport sits on the Card itself and passes the card's select and hover calls into
 * this class.
 */
using UnityEngine;
using TMPro;
using RenreDor.Interface;
using System;
using RenreDor.Combat.Selection;
using RenreDor.Combat;
using UnityEngine.UI;
using RenreDor.Audio;
using Sirenix.Utilities;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using RenreDor.Sigils.Definitions;
using RenreDor.Rendering;

namespace RenreDor.Cards
{
    public class CardInBrowser : SmartSelectable, ISubmitHandler
    {
        /// <summary>
        /// Applied to the card's transform on every Initialize, so a reused pooled card always
        /// starts at this scale.
        /// </summary>
        [SerializeField]
        private Vector3 cardInitializeScale = new Vector3(60, 60, 60);

        [SerializeField]
        public Card card;
        public SigilDefinition originalSigil;
        CardBrowser browser;
        private bool allowHover = true;

        [SerializeField]
        private GameObject offScreenDisabler;

        [SerializeField]
        Animator animator;

        [SerializeField]
        SortingGroup sortGroup;

        [SerializeField]
        SpriteRenderer hoverSprite;

        [SerializeField]
        SpriteRenderer deactivatedSprite;
        /// <summary>
        /// Resting sorting order, read once in Awake. Both hover levels are offsets from it.
        /// </summary>
        int orderInLayer;

        /// <summary>
        /// Lets the hover sound play once per hover, even though mouse hover and controller
        /// selection can both call OnHoverEnter.
        /// </summary>
        bool inHover = false;
        bool deactivatedState = false;

        protected override void Awake()
        {
            base.Awake();
            // Read before any hover call changes sortingOrder, so it holds the true resting value.
            orderInLayer = sortGroup.sortingOrder;
        }

        protected override void Start()
        {
            base.Start();
            TryGetMainCamera();
        }

        /// <summary>
        /// Invoked on controller submit. It is emptied on Initialize and CleanupForPool so handlers
        /// from a card's earlier pooled use never fire.
        /// </summary>
        [NonSerialized]
        public UnityEvent OnSelect_Controller = new();

        Camera mainCamera;

        /// <summary>
        /// Leaves mainCamera null when no CameraRig exists yet. Update then retries every frame
        /// until one appears.
        /// </summary>
        void TryGetMainCamera()
        {
            if (CameraRig.Instance == null)
            {
                return;
            }

            mainCamera = CameraRig.Instance.mainCamera;
        }

        public void Initialize(CardBrowser browser, SigilDefinition sigil, bool allowHoverEntry = true, bool deactivated = false, bool defaultPreview = false)
        {
            if (defaultPreview)
            {
                // The sigil's default preview is set before the card is built from that sigil.
                sigil.SetDefaultPreview();
            }
            this.allowHover = allowHoverEntry;
            this.originalSigil = sigil;
            // A deactivated card gets its collider suppressed and the deactivated overlay shown
            // below.
            card.suppressCollider = deactivated;
            this.card.InitializeFromPool(sigil);
            this.browser = browser;
            this.card.transform.localScale = cardInitializeScale;
            // A reused card starts out unhovered, so its first hover plays the sound again.
            inHover = false;
            deactivatedState = deactivated;
            deactivatedSprite.enabled = deactivated;
            OnSelect_Controller.RemoveAllListeners();
        }

        public void CleanupForPool()
        {
            this.card.CleanupForPool();
            this.hoverSprite.enabled = false;
            OnSelect_Controller.RemoveAllListeners();
        }

        /// <summary>
        /// Hides the card body when it is far off screen. Example: with pixelHeight 1080, a screen
        /// y of 1500 gives 1.39, which is above 1.3, so the body is disabled. A y of -200 gives
        /// -0.19, which is inside the -0.3..1.3 band, so it stays active.
        /// </summary>
        void Update()
        {
            // SafeIsUnityNull also catches a destroyed camera. No culling happens that frame.
            if (mainCamera.SafeIsUnityNull())
            {
                TryGetMainCamera();
                return;
            }
           
            float normalizedScreenSpaceY = mainCamera.WorldToScreenPoint(transform.position).y / mainCamera.pixelHeight;
            if (normalizedScreenSpaceY < -0.3f || normalizedScreenSpaceY > 1.3f)
            {
                offScreenDisabler.SetActive(false);
                return;
            }
            offScreenDisabler.SetActive(true);
        }

        public void OnClickDown()
        {
            // Stays null until Initialize runs, so clicks before then are dropped.
            if (browser == null)
            {
                return;
            }
            browser.OnClickDownCard(this);
        }

        public void OnHoverEnter()
        {
            if (allowHover == false)
            {
                return;
            }

            animator.SetBool("Hovered", true);

            // Two above rest while hovered, so the hovered card draws over its neighbours.
            sortGroup.sortingOrder = orderInLayer + 2;
            if (inHover == false) {
                AudioManager.Trigger(AudioTrigger.TriggerType.Card_Hover);
                inHover = true;
            }
        }

        public void OnHoverExit()
        {
            animator.SetBool("Hovered", false);
            // One above rest keeps the card over resting cards while the unhover animation plays.
            sortGroup.sortingOrder = orderInLayer + 1;
            inHover = false;
        }

        public void OnUnhoverComplete()
        {
            // Skips the reset if the card was hovered again before the unhover animation ended.
            if (animator.GetBool("Hovered") == false)
            {
                sortGroup.sortingOrder = orderInLayer;
            }
        }

        public void SetSelectionVisuals(bool selected)
        {
            hoverSprite.enabled = selected;
        }

        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            // Controller-mode reaction only; inactive cards and mouse mode stop after the base
            // transition. Normal maps to hover exit. Selected adds detail visuals, a browser snap
            // and hover enter. All other states are ignored.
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
                    browser?.TrySnapToSelectable(this);
                    OnHoverEnter();
                    break;
            }

        }

        public override bool IsInteractable()
        {
            // `this != null` uses Unity's destroyed-object check. The card also needs a selectable
            // group that the input manager currently accepts.
            return this != null && gameObject.activeInHierarchy && selectableGroup != null && ControllerUIInputManager.Instance.CheckSelectableGroup(selectableGroup);
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);
            // Detail visuals are turned off in every mode, but hover exit runs only in controller
            // mode.
            card.SetDetailVisuals_ForController(false);

            if(ControllerUIInputManager.Instance.InNonMouseMode == false)
            {
                return;
            }
            OnHoverExit();
        }

        public override void OnSelect(BaseEventData eventData)
        {
            // In mouse mode only the base selection runs. Hover then comes from
            // InBrowserCardSupport.
            base.OnSelect(eventData);
           
            if (ControllerUIInputManager.Instance.InNonMouseMode == false)
            {
                return;
            }
            card.SetDetailVisuals_ForController(true);
            browser?.TrySnapToSelectable(this);
            OnHoverEnter();          
        }

        public override void OnRequestDetail()
        {
            // Opens the viewer with the card's current sigil, not originalSigil.
            CardDetailViewer.Instance.OpenViewer(card.sigil);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void OnSubmit(BaseEventData eventData)
        {
            if (ControllerUIInputManager.Instance.InNonMouseMode == false)
            {
                return;
            }

            // The browser's controller selection is forced before the submit listeners run.
            browser?.ForceSetControllerSelection(this);
            OnSelect_Controller.Invoke();
        }
    }


    /// <summary>
    /// Adapts a Card for the browser. It forwards select to CardInBrowser.OnClickDown and wraps
    /// hover with tooltips and attribute expansion.
    /// </summary>
    [RequireComponent(typeof(Card))]
    public class InBrowserCardSupport : CardSupport
    {
        [SerializeField]
        Card card;

        [SerializeField]
        CardInBrowser cardInBrowser;

        bool hovered;

        UnityEngine.Events.UnityAction cursorPoseListener;

        public override void Initialize()
        {

        }

        public override void Cleanup()
        {

        }

        public void OnSelect()
        {
            cardInBrowser.OnClickDown();
        }

        public void OnHoverStart()
        {
            card.ShowTooltips = true;
            hovered = true;
            // Tooltips and expansion switch on even when CardInBrowser ignores the hover because
            // allowHover is false.
            cardInBrowser.OnHoverEnter();
            card.SetAttributeExpansion(true);
        }

        public void OnHoverEnd()
        {
            card.ShowTooltips = false;
            hovered = false;
            cardInBrowser.OnHoverExit();
            card.SetAttributeExpansion(false);
        }
    }
}
