/*
 * Shows a scrollable grid of sigil cards that the player can view or pick from. Every browser
 * borrows its card objects from one static pool owner, which creates hidden cards up front and
 * takes them back afterwards. SetBrowserState returns the current cards, copies and sorts the
 * given sigils, fills the grid and sets the title texts. OpenBrowser and CloseBrowser also clear
 * the grid, so state must be set after opening for its cards to stay. Clicks then add or remove
 * sigils in selectionResult until maxSelectionCount is reached.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Audio;
using RenreDor.SceneManagement;
using RenreDor.Sigils.Definitions;
using Sirenix.Utilities;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenreDor.Cards {
    public class CardBrowser : MonoBehaviour {
        [SerializeField] private int initialPoolSize = 100;
        /// <summary>
        /// The browser with this set becomes the static poolOwner in Awake; if several have it, the
        /// last one to wake is used.
        /// </summary>
        [SerializeField] private bool isPoolOwner;
        [SerializeField] private bool isPlayerDeckBrowser;
        /// <summary>
        /// Cards currently borrowed from the pool and shown in this browser; ClearAllCards hands
        /// every one of them back.
        /// </summary>
        [Space] private List<CardInBrowser> cardsInBrowser = new List<CardInBrowser>();

        /// <summary>
        /// Picked sigils. SetBrowserState replaces this with a new list, so a caller holding the
        /// old list keeps the old picks.
        /// </summary>
        public List<SigilDefinition> selectionResult = new List<SigilDefinition>();
        public Queue<CardInBrowser> CardPool = new Queue<CardInBrowser>();

        private ScrollRect scrollRect;

        [SerializeField] private CardInBrowser cardPrefab;
        [SerializeField] private int cardWidth = 4;

        /// <summary>
        /// Shared by all browsers; GetCardFromPool and ReturnCardToPool on a non-owner forward to
        /// it, so an owner must have run Awake first.
        /// </summary>
        private static CardBrowser poolOwner;

        private bool selectionInProgress;
        public bool BrowserOpen;

        public class CardBrowserState {
            public IEnumerable<SigilDefinition> sigils;
            public bool viewOnly;
            public HashSet<SigilDefinition> deactivatedSigils = new HashSet<SigilDefinition>();
            /// <summary>
            /// A click that brings selectionResult to this count ends the selection.
            /// </summary>
            public int maxSelectionCount = 1;
            public SortBy sortBy = SortBy.None;

            /// <summary>
            /// Left empty, the title text already on the browser stays unchanged; the caption works
            /// the same way.
            /// </summary>
            public string overrideStringTitle = "";
            public string overrideStringCaption = "";
        }

        public enum SortBy {
            None,
            Name,
            Backwards = 10,
        }
        
        private CardBrowserState currentState;
        [SerializeField] private Animator darkBackgroundAnimator;
        [SerializeField] private Image scrollbarBackground;
        [SerializeField] private Image scrollbarHandle;

        [SerializeField] protected GridLayoutGroup cardContainer;
        [SerializeField] private TMPro.TMP_Text titleTmp;
        [SerializeField] private TMPro.TMP_Text captionTmp;
        [SerializeField] private PileInfo pileInfo;
        [SerializeField] private GameObject emptyText;
        [SerializeField] private SpriteRenderer filagreeObj;
        [SerializeField] private bool useDefaultPreview;

        // ===========================================
        // Controller Input
        // ===========================================
        private CardInBrowser controllerSelection;
        private UnityEngine.Events.UnityAction<Unity.Mathematics.int2> controllerMovementTickAction;
        [SerializeField] private ControllerUIInputManager.ControllerUILayout cardLayout;

        // ===========================================
        // Functions
        // ===========================================

        void Awake() {
            if (isPoolOwner) {
                poolOwner = this;
            }
        }

        void Start() {
            // Only the owner fills the pool; other browsers start hidden and find their
            // ScrollRect, unless bootstrapping is unfinished, in which case they stay untouched
            // and scrollRect is found on the first snap.
            if (poolOwner == this) {
                InitializePool();
            } else {
                if (!SceneLoader.bootstrappingComplete) {
                    return;
                }

                SetBrowserActive(false);

                scrollRect = GetComponentInChildren<ScrollRect>(true);
            }
        }

        /// <summary>
        /// Scrolls so the selectable is in view, but only if it sits under this browser and is a
        /// RectTransform; others are ignored.
        /// </summary>
        public void TrySnapToSelectable(Selectable selectable) {
            if (!selectable.transform.IsChildOf(transform)) {
                return;
            }

            if (selectable.transform is RectTransform rectTransform) {
                // Start may return before finding the ScrollRect while bootstrapping is
                // unfinished, so it is looked up here on first use.
                if (scrollRect == null) {
                    scrollRect = GetComponentInChildren<ScrollRect>(true);
                }

                scrollRect.SmoothScrollTo(rectTransform);
            }
        }

        void OnEnable() {
            if (!SceneLoader.bootstrappingComplete) {
                return;
            }
        }

        void OnDisable() {
            if (!SceneLoader.bootstrappingComplete) {
                return;
            }
        }

        private void OnControllerSelect() {
            if (controllerSelection != null) {
                controllerSelection.OnClickDown();
            }
        }

        /// <summary>
        /// AddToPool adds five at a time, so the pool can overshoot: with initialPoolSize 102 the
        /// loop runs 21 times and leaves 105 cards.
        /// </summary>
        private void InitializePool() {
            if (poolOwner != this) {
                Debug.LogError("Attempted to make browser pool while not the pool owner!");
                return;
            }

            while (CardPool.Count < initialPoolSize) {
                AddToPool();
            }
        }

        private void AddToPool(int quantity = 5) {
            if (poolOwner != this) {
                Debug.LogError("Attempted add to pool while not the pool owner!");
                return;
            }

            for (int i = 0; i < quantity; i++) {
                // Pooled cards live inactive under the owner's own transform until borrowed.
                CardInBrowser newCard = Instantiate(cardPrefab, transform);
                newCard.gameObject.SetActive(false);

                CardPool.Enqueue(newCard);
            }
        }

        /// <summary>
        /// Hands out a pooled card already activated and parented to the target browser's grid,
        /// growing the pool by five when it is empty.
        /// </summary>
        protected CardInBrowser GetCardFromPool(CardBrowser targetBrowser) {
            if (poolOwner != this) {
                return poolOwner.GetCardFromPool(targetBrowser);
            }

            if (CardPool.Count == 0) {
                AddToPool();
            }

            if (!CardPool.TryDequeue(out CardInBrowser newCard)) {
                Debug.LogError("Empty Card Browser Pool!");
                return null;
            }

            newCard.gameObject.SetActive(true);
            // Passing false keeps local values instead of world position, and the scale is reset
            // so the grid layout sizes it from one.
            newCard.transform.SetParent(targetBrowser.cardContainer.transform, false);
            newCard.transform.localScale = Vector3.one;

            return newCard;
        }

        /// <summary>
        /// Cleans the card, hides it and parents it back under the owner before queueing it for
        /// reuse.
        /// </summary>
        private void ReturnCardToPool(CardInBrowser cardInBrowser) {
            if (poolOwner != this) {
                poolOwner.ReturnCardToPool(cardInBrowser);

                return;
            }

            cardInBrowser.CleanupForPool();
            cardInBrowser.gameObject.SetActive(false);

            cardInBrowser.transform.SetParent(transform, false);

            CardPool.Enqueue(cardInBrowser);
        }

        /// <summary>
        /// Deactivated sigils still get a card, shown as not selectable. Each card is wired to this
        /// browser's controller select and to the layout's first button group.
        /// </summary>
        private void InitializeFromSigilSet(IEnumerable<SigilDefinition> sigils,
            HashSet<SigilDefinition> deactivatedSigils) {
            foreach (var card in sigils) {
                bool isSelectable = !deactivatedSigils.Contains(card);

                CardInBrowser newCard = GetCardFromPool(this);

                cardsInBrowser.Add(newCard);

                newCard.Initialize(this, card, isSelectable, !isSelectable, useDefaultPreview);

                newCard.OnSelect_Controller.AddListener(OnControllerSelect);

                newCard.selectableGroup = cardLayout.buttonGroups[0];
            }

            if (cardsInBrowser.IsNullOrEmpty()) {
                return;
            }

            // The first card gets UI focus and becomes the layout's starting selection; with no
            // cards both are left as they were.
            EventSystem.current.SetSelectedGameObject(cardsInBrowser[0].gameObject);
            cardLayout.startingControllerSelection = cardsInBrowser[0].gameObject;
        }

        /// <summary>
        /// Returns every shown card to the pool; called before each refill and on every open or
        /// close.
        /// </summary>
        public void ClearAllCards() {
            foreach (CardInBrowser card in cardsInBrowser) {
                ReturnCardToPool(card);
            }

            cardsInBrowser.Clear();
        }
        
        //shim to compatibilityize older code
        public void SetBrowserState(IEnumerable<SigilDefinition> sigils) {
            SetBrowserState(new CardBrowserState() {
                viewOnly = false,
                sigils = sigils
            });
        }
        
        /// <summary>
        /// Selection is in progress only when the state is not view-only, and selectionResult
        /// starts empty each time.
        /// </summary>
        public void SetBrowserState(CardBrowserState state) {
            selectionResult = new List<SigilDefinition>();
            currentState = state;
            selectionInProgress = !state.viewOnly;

            ClearAllCards();

            // Sorting works on this copy, so the caller's sequence is enumerated once and never
            // reordered.
            List<SigilDefinition> sigilCopy = new List<SigilDefinition>(state.sigils);

            SortSigilList(sigilCopy, state.sortBy);

            InitializeFromSigilSet(sigilCopy, currentState.deactivatedSigils);

            if (titleTmp != null && state.overrideStringTitle != "") {
                titleTmp.text = state.overrideStringTitle;
            }

            if (captionTmp != null && state.overrideStringCaption != "") {
                captionTmp.text = state.overrideStringCaption;
            }

            if (pileInfo != null) {
                pileInfo.OnTextChange(this, titleTmp, captionTmp, filagreeObj, 0);
            }

            if (emptyText != null) {
                emptyText.SetActive(sigilCopy.Count == 0);
            }
        }

        /// <summary>
        /// Name orders by localized name with string.Compare; Backwards only reverses the given
        /// order, so [A, C, B] becomes [B, C, A]; None keeps it.
        /// </summary>
        private void SortSigilList(List<SigilDefinition> sigils, SortBy sortBy) {
            switch (sortBy) {
                case SortBy.None:
                    break;
                case SortBy.Name:
                    sigils.Sort((x, y) => string.Compare(x.GetLocalizedName(), y.GetLocalizedName()));
                    break;
                case SortBy.Backwards:
                    sigils.Reverse();
                    break;
            }
        }

        public void OpenBrowser() {
            SetBrowserActive(true);
        }

        public void CloseBrowser() {
            SetBrowserActive(false);
        }

        public void SetForceHidden(bool forceHidden) {
            if (darkBackgroundAnimator != null) {
                darkBackgroundAnimator.SetBool("ForceHidden", forceHidden);
            }
        }

        /// <summary>
        /// Toggles the dark background, scrollbar images and controller layout together, and always
        /// empties the grid.
        /// </summary>
        private void SetBrowserActive(bool visible) {
            // Returns quietly when the browser's object has already been destroyed, for example
            // during scene teardown.
            if(this == null || gameObject == null || gameObject.IsDestroyed()) {
                return;
            }
            
            if (darkBackgroundAnimator != null) {
                darkBackgroundAnimator.SetBool("Visible", visible);
            }

            scrollbarBackground.enabled = visible;
            scrollbarHandle.enabled = visible;

            ClearAllCards();
            BrowserOpen = visible;

            if (visible) {
                ControllerUIInputManager.Instance.AddUILayout(cardLayout);
            } else {
                ControllerUIInputManager.Instance.ClearMatchingLayouts(cardLayout);
            }
        }

        public bool SelectionInProgress() {
            return selectionInProgress;
        }

        /// <summary>
        /// With maxSelectionCount 2, the first click leaves one pick and selection still open; the
        /// second makes two and closes it, after which clicks, even on a picked card, change
        /// nothing.
        /// </summary>
        public void OnClickDownCard(CardInBrowser card) {
            if ( !selectionInProgress ) {
                return;
            }

            ToggleSelected(card);

            if ( selectionResult.Count >= currentState.maxSelectionCount ) {
                selectionInProgress = false;
            }

            AudioManager.Trigger(AudioTrigger.TriggerType.Card_Select);
        }

        /// <summary>
        /// Selection is keyed by sigil rather than by card object, so cards sharing one sigil share
        /// one entry in selectionResult.
        /// </summary>
        private void ToggleSelected(CardInBrowser card) {
            if ( selectionResult.Contains(card.originalSigil) ) {
                selectionResult.Remove(card.originalSigil);
                card.SetSelectionVisuals(false);
            } else {
                selectionResult.Add(card.originalSigil);
                card.SetSelectionVisuals(true);
            }
        }

        /// <summary>
        /// The card stored here is the one that OnControllerSelect clicks when a controller confirm
        /// reaches a card.
        /// </summary>
        public void ForceSetControllerSelection(CardInBrowser cardInBrowser) {
            controllerSelection = cardInBrowser;
        }
    }
}
