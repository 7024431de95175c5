/*
 * Runs the player's side of combat: the hand of cards, what is hovered and selected, and the input
 * state machine held in SelectionState. Each LateUpdate it promotes a waiting preselected card,
 * lays out the fanned hand, moves the held card with the pointer, and animates discarding and
 * shuffling cards until they reach their piles. Mouse, number-key and controller callbacks write
 * shared fields such as hoveredCard, selectedCard, targetedCard, targetedEnemy and targetedSigil.
 * SelectTarget first tries to choose a result without asking the player. Otherwise it puts the
 * game into a targeting state and starts a coroutine that polls those fields each frame, and
 * WrapUpSelection then clears inSelection so the awaiting caller resumes. An optional tutorial
 * must-play queue limits which card may be placed, and in what order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using RenreDor.Cards;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Selection.Targets;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Interaction;
using RenreDor.Items;
using RenreDor.SceneManagement;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using I2.Loc;
using QFSW.QC.Utilities;
using Sirenix.Utilities;
using BrivoTro.Utilities;
using TMPro;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Pose = RenreDor.Geometry.Pose;
using Random = UnityEngine.Random;


namespace RenreDor.Combat.Selection
{
    public class SelectionManager : MonoBehaviour
    {
        /// <summary>
        /// Pool of reusable shuffle-animation cards. PrewarmCardShufflePool fills it to 20 in
        /// Start, and GetShufflingCard takes from it, instantiating a new card when it is empty.
        /// </summary>
        [System.NonSerialized] public Queue<ShufflingCard> shufflingCardPool = new Queue<ShufflingCard>();
        /// <summary>
        /// Invoked by ForceExitSelection only when a card was actually selected, before that card
        /// is returned to the hand.
        /// </summary>
        [HideInInspector] public UnityEvent BeforeForceExitSelection = new UnityEvent();
        /// <summary>
        /// Invoked as the last step of OnAfterExitedPreviewState, after every preview sigil has
        /// been dismissed and reset.
        /// </summary>
        [HideInInspector] public UnityEvent AfterForceExitedPreplacement = new UnityEvent();
        /// <summary>
        /// Invoked when the state becomes playerAction and when the selected card is exhausted, so
        /// listeners can recompute what enemies intend.
        /// </summary>
        [HideInInspector] public UnityEvent ForceIntentUpdate = new UnityEvent();
        [HideInInspector] public UnityEvent OnSelectionStart = new UnityEvent();
        /// <summary>
        /// OnEnemySelectionStart fires at the end of entering enemyTargeting; OnEnemySelectionStop
        /// fires while leaving it, after the backplate hide has been requested.
        /// </summary>
        [HideInInspector] public UnityEvent OnEnemySelectionStart = new UnityEvent();
        [HideInInspector] public UnityEvent OnEnemySelectionStop = new UnityEvent();

        /// <summary>
        /// Assigned in Awake and set to null in OnDestroy. Static helpers such as
        /// TryClearAllBlueprintSigils return early while it is null.
        /// </summary>
        public static SelectionManager Instance;

        [SerializeField]
        private float nonSelectedMaxSpeed = 15f;
        [Space]
        [SerializeField] private bool AutoSelectEnabled = true;

        /// <summary>
        /// First-turn tutorial steps. ActivateTutorialMustPlayQueue filters them by control scheme
        /// and copies them into activeMustPlayQueue; the turn-2 list below is used the same way.
        /// </summary>
        [SerializeField] private List<TutorialStep> mustPlayQueue = new List<TutorialStep>();
        [SerializeField] private List<TutorialStep> mustPlayQueue_Turn2 = new List<TutorialStep>();
        /// <summary>
        /// Live tutorial queue. Its head step decides which card CanPlaceCard allows, and
        /// UpdateMustPlayQueueAfterPlacement removes the head after each placement. A null or empty
        /// list means no restriction.
        /// </summary>
        List<TutorialStep> activeMustPlayQueue = new List<TutorialStep>();
        /// <summary>
        /// Set true by the board cursor's pose-changed listener and false when a preview sigil is
        /// picked up. OnPreviewInteractTryCreate ignores a release until the pose has moved, so
        /// picking up and letting go in place does not re-place the preview.
        /// </summary>
        bool hasPoseMovedSinceInteractionStart = true;

        /// <summary>
        /// A card clicked while the selected card is still being cast. UpdatePreSelect turns it
        /// into the selected card once casting ends; until then it follows the pointer.
        /// </summary>
        private RenreDor.Cards.Card preSelectedCard;

        private RenreDor.Cards.Card _selectedCardInternal;

        /// <summary>
        /// Every assignment runs the setter. On a real change it flags newCardSelectedThisFrame and
        /// stops cursor stick-rotation. It then collapses the previous card's attribute expansion
        /// and expands the new one's. Callers run OnAfterSetSelectedCard themselves, because the
        /// setter does not.
        /// </summary>
        public Card selectedCard
        {
            get => _selectedCardInternal;
            set
            {
                Card oldSelected = null;
                if (_selectedCardInternal != value)
                {
                    oldSelected = _selectedCardInternal;
                    // Reset at the end of LateUpdate. DropIfHoldingOldCard reads it, so a select
                    // input handled in the same frame as choosing a card does not immediately
                    // cancel that card.
                    newCardSelectedThisFrame = true;
                    OnSelectedCardChanged();
                }

                _selectedCardInternal = value;
                oldSelected?.SetAttributeExpansion(false);
                _selectedCardInternal?.SetAttributeExpansion(true);
            }
        }

        public void OnSelectedCardChanged()
        {
            CursorFollower.Instance.isInStickRotate = false;
        }

        /// <summary>
        /// Index into cardsInHand of the hovered card, or -1 after ClearHoveredCard. Because the
        /// hand can be re-sorted, it is only reliable right after it is set.
        /// </summary>
        public int hoveredCardIndex;
        public Card hoveredCard;

        /// <summary>
        /// A highlight driven from a sigil through SetFakeHoveredCard rather than by the pointer.
        /// The layout treats it like a hovered card, and it is cleared every time SetHoveredCard or
        /// ClearHoveredCard runs.
        /// </summary>
        public int fakeHoveredCardIndex;
        public Card fakeHoveredCard;



        [Space]
        public int cardSortingOrder;
        public int cardSelectedSortingOrder;

        /// <summary>
        /// Its position fixes the z-plane the held card is raycast onto, and it is where the
        /// selected card rests when it is not following the pointer.
        /// </summary>
        [Space] public Transform selectedCardDisplayZone;

        // If we have some reason to show several cards at once, that would probably go here instead
        public Transform showcasedCardDisplayZone;

        /// <summary>
        /// Where cards fly when discarded to the discard pile, or to any pile other than the draw
        /// pile. deckedCardTarget below receives cards sent to the draw pile.
        /// </summary>
        public Transform discardedCardTarget;

        public Transform deckedCardTarget;

        /// <summary>
        /// Shuffle cards start at shuffleCardStartingPoint and travel to shuffleCardTarget in
        /// ShufflingCardsUpdate.
        /// </summary>
        public Transform shuffleCardTarget;
        public Transform shuffleCardStartingPoint;

        /// <summary>
        /// Built in Awake with a forward normal through selectedCardDisplayZone. Pointer rays are
        /// intersected with it to place the held card and the preselected card.
        /// </summary>
        private Plane selectedCardPlane;

        /// <summary>
        /// Raised when a discard, shuffle or move-to-deck animation finishes, one invocation per
        /// card.
        /// </summary>
        [HideInInspector] public UnityEvent onAfterDiscardEvent;
        [HideInInspector] public UnityEvent onAfterCardShuffledEvent;
        [HideInInspector] public UnityEvent onAfterMoveToDeckEvent;


        [Space]
        [SerializeField] private Vector3 discardedCardScale;
        [SerializeField] private Vector3 shuffleCardScale;

        [Serializable]
        private struct CardVisualParameterBracket
        {
            // If you are this number of cards or greater but smaller than the next level of cards, parameters apply
            [SerializeField] public int minimumCardsInHand;
            /// <summary>
            /// Layout used when the number of laid-out cards is at least minimumCardsInHand and
            /// below the next bracket's minimum.
            /// </summary>
            [SerializeField] public CardVisualParameters parameters;
        }
        
        /// <summary>
        /// One set of hand-layout tuning values. HandDisplayUpdate picks a set each frame according
        /// to hand size.
        /// </summary>
        [Serializable]
        private struct CardVisualParameters
        {
            /// <summary>
            /// Horizontal distance between neighbouring card slots, before any hover flinch offset
            /// is added.
            /// </summary>
            [SerializeField] public float cardSpacing;
            /// <summary>
            /// Used as the divisor inside Asin for card roll and inside the square root for card
            /// height. It has to stay larger than the widest slot position so that Asin's argument
            /// stays within -1 to 1.
            /// </summary>
            [SerializeField] public float cardCurveRadius;
            [SerializeField] public float baseScaleFactor;
            
            /// <summary>
            /// Highlight units removed per unscaled second once a card stops being hovered, moving
            /// highlightAmount from 1 toward 0.
            /// </summary>
            [SerializeField] public float highlightDecayRate;
            /// <summary>
            /// Scale at full highlight. The selected card, the preselected card and showcased cards
            /// also use it as their fixed scale.
            /// </summary>
            [SerializeField] public float highlightScaleFactor;
            /// <summary>
            /// Height a fully highlighted card rises to, before cardHeightOffset is added.
            /// </summary>
            [SerializeField] public float highlightOffsetGoal;
            
            /// <summary>
            /// Exponent and base of the flinch curve. The offset for a card at distance d from the
            /// hovered card is (-d^factor + base*(1+bias)) * horizontalOffsetMagnitude, and the
            /// bias applies only to cards on the right.
            /// </summary>
            [SerializeField] public float horizontalPropagationFactor;
            [SerializeField] public float horizontalPropagationFactorBase;
            
            /// <summary>
            /// Extra weight on the base term for cards to the right of the hovered card, making the
            /// right side flinch further.
            /// </summary>
            [SerializeField] public float rightHandHorizontalPropagationBias;
            /// <summary>
            /// horizontalOffsetTime is the SmoothDamp time for the flinch;
            /// horizontalOffsetMagnitude scales the whole flinch offset.
            /// </summary>
            [SerializeField] public float horizontalOffsetTime;
            [SerializeField] public float horizontalOffsetMagnitude;
            
            /// <summary>
            /// Multiplies the roll angle taken from the curve, so a value of 0 keeps every card
            /// upright.
            /// </summary>
            [SerializeField] public float curveAmplificationEffect;
            [SerializeField] public float cardHeightOffset;
            /// <summary>
            /// SmoothDamp time for a card returning to the hand, and the divisor of its rotation
            /// slerp progress.
            /// </summary>
            [SerializeField] public float recentlySelectedSmoothtime;

            /// <summary>
            /// Distance the whole hand drops when hiddenAmount is 1. The drop is scaled linearly in
            /// between.
            /// </summary>
            [SerializeField] public float hiddenHeightOffset;

            [SerializeField] public bool justifyCardNamesLeft;
        }

        /// <summary>
        /// InSpecialSelectionState treats only playerAction and playerSpectate as ordinary states;
        /// every other value counts as special.
        /// </summary>
        public enum SelectionState
        {
            outOfCombat,
            playerAction,
            playerSpectate,
            cardInHandTargeting,
            enemyTargeting,
            sigilOnBoardTargeting,
            sigilFromBrowserTargeting,
            tileFromSigilTargeting,
            cardBrowserOpen
        }

        // Assuming cardVisualParameters is by heights with adding padding 
        // e.g. first set (0) is always used when hand size < cardVisualParameterBrackets[1].minimumCardsInHand 
        // second set (1) is used when cardsInHand.Count >= cardVisualParameterBrackets[1].minCardsInHand
        // and <= cardVisualParameters[2].minCardsInHand, and so on
        [SerializeField] private List<CardVisualParameterBracket> cardVisualParameterBrackets;
        /// <summary>
        /// Starts as bracket 0's parameters in Awake, which needs at least one bracket.
        /// HandDisplayUpdate then overwrites it every frame.
        /// </summary>
        private CardVisualParameters currentCardVisualParameters;

        /// <summary>
        /// Multiplied by hiddenHeightOffset and applied downward to every laid-out hand card.
        /// </summary>
        [SerializeField] private float hiddenAmount = 0f;
        /// <summary>
        /// Set whenever placement mode turns on, and cleared when a new card is clicked.
        /// OnPointerEnterLowerHitbox cancels the held card only if this is set, so a card that
        /// never reached the board is not dropped by passing over the lower area.
        /// </summary>
        private bool hasEnteredPlacementMode = false;

        [Space]
        [SerializeField] private BoardVisualizationManager boardManager;
        [SerializeField] private CombatVisualizer combatVisualizer;

        
        [SerializeField] private TMP_Text debugTmp;
        
        [SerializeField] private SelectionPromptUI selectionPromptUI;

        [SerializeField] private SelectionDynamicBackplate sharedSelectionBackplate;
        
        [SerializeField] private CancelButtonController cancelButton;

        [SerializeField] private CardBrowser cardBrowser;
        [SerializeField] private RewardBrowser rewardBrowser;
        [SerializeField] private GameOverUI gameOverUi;

        [SerializeField] private CardBrowser playerCardBrowser;
        [SerializeField] private Canvas playerCardBrowserCanvas;
        [SerializeField] private Canvas playerCardBrowserBackingCanvas;
        [SerializeField] private Canvas playerCardBrowserButtonCanvas;
        [SerializeField] private SortingGroup playerCardBrowserUISortingGroup;
        [SerializeField] private SortingGroup playerCardBrowserCardsSortingGroup;
        /// <summary>
        /// Tracks the deck viewer opened by OpenPlayerCardBrowser. It is separate from the
        /// cardBrowserOpen selection state, which ShowCardBrowser uses.
        /// </summary>
        bool isPlayerCardBrowserOpen = false;

        [SerializeField] private SigilTileSelector sigilTileSelector;

        [SerializeField] private TargetingArrow targetingArrow;

        [SerializeField] private TutorialNonBlockingToast tutorialToast;

        /// <summary>
        /// Changed only through SetSelectionState, which runs the teardown of the old state and the
        /// setup of the new one.
        /// </summary>
        public SelectionState selectionState { get; private set; }
        /// <summary>
        /// True between OnBeforeSigilPlaced and OnAfterSigilPlaced. It makes
        /// SelectedCardIsBeingCast true, and it keeps the InPlacementMode setter from removing the
        /// sigil that is in hand.
        /// </summary>
        private bool _sigilIsBeingPlaced = false;
        private bool _inPlacementMode = false;
        /// <summary>
        /// Polled by every prompt coroutine. EnableSelection resets it, and OnCancelButtonPressed
        /// sets it only while cancelAllowed is true.
        /// </summary>
        private bool _playerHasCanceled = false;
        /// <summary>
        /// The sigil whose effect asked for the current SelectTarget. It is set during the await
        /// and nulled once the selection returns.
        /// </summary>
        public SigilDefinition sigilContext;

        public bool cancelAllowed { get; private set; }
        /// <summary>
        /// Counts failed tutorial placements. It is reset when the queue advances, and after six
        /// failures in the second-turn tutorial.
        /// </summary>
        private int tutorialTryPlaceFailures;
        

        [SerializeField] Selectable inCombatSelectable;
        public ShufflingCard shufflingCard_prefabRef;

        public Camera mainCamera;

        /// <summary>
        /// Written by OnClickDownCard_Selection. PromptCardInHandSelection waits for it, and
        /// PromptSeveralCardsInHandSelection consumes it as a toggle on each click.
        /// </summary>
        private Card targetedCard;
        private List<Card> additionalCardTargets = new List<Card>();

        /// <summary>
        /// SmoothDamp velocity state for the selected card and the preselected card. Each must
        /// persist across frames for the damping to work.
        /// </summary>
        private Vector3 selectedCardRefVel;
        private Vector3 preSelectedCardRefVal;

        public BoardVisualizationManager.CanPlaceHeldSigilResult liveSigilPlacementResult =
            new BoardVisualizationManager.CanPlaceHeldSigilResult { canPlace = false };

        /// <summary>
        /// Its rotation is set to the clicked card's preview rotation when a card is picked up.
        /// ForceExitSelection resets it to Pose.OffBoardPose.
        /// </summary>
        public Pose liveSigilPose;
        public bool liveSigilCanPlace = false;

        /// <summary>
        /// Raised through OnTargetHoverChangedTrigger whenever the pre-target under the pointer may
        /// have changed during card, enemy or sigil targeting.
        /// </summary>
        public UnityEvent OnTargetHoverChanged = new UnityEvent();

        private SigilDefinition targetedSigil;
        private Enemy targetedEnemy;
        public Enemy preTargetEnemy { get; private set; }
        public SigilDefinition preTargetSigil { get; private set; }
        /// <summary>
        /// Whether the pointer is inside the placement hitbox, tracked even when no card is held.
        /// Selecting or promoting a card while it is true enters placement mode at once.
        /// </summary>
        private bool inPlacementRegion;

        /// <summary>
        /// Filter applied to sigil hover, click and controller pre-targeting. It accepts everything
        /// until PromptTargetSigilSelection replaces it, and it keeps the last prompt's rule after
        /// that prompt ends.
        /// </summary>
        private Func<SigilDefinition, bool> targetingSigilValidation = (sigil) => true;

        /// <summary>
        /// Sigils currently showcased by CreateCard. A sigil's index here picks its slot in the fan
        /// above the hand, and the layout keeps these cards' titles centered.
        /// </summary>
        private List<SigilDefinition> recentlyCreatedCards = new List<SigilDefinition>();
        /// <summary>
        /// Cards created only for the animation in CreateCard_AnimationOnly. They are fanned out by
        /// HandDisplayUpdate for one second and are never part of cardsInHand.
        /// </summary>
        private List<InHandCard> recentlyCreatedCards_NotToHand = new List<InHandCard>();

        /// <summary>
        /// Per-card animation and layout state kept beside each Card. Most fields are SmoothDamp
        /// velocities or flags read by HandDisplayUpdate and DiscardCardsUpdate.
        /// </summary>
        [System.Serializable]
        public class InHandCard
        {
            public Card card;
            /// <summary>
            /// Ranges from 0 to 1. Hover sets it to 1, and it then decays at highlightDecayRate. It
            /// blends height, scale and roll between resting and raised.
            /// </summary>
            public float highlightAmount;
            /// <summary>
            /// Sideways flinch offset eased toward the value from the propagation formula. It snaps
            /// to 0 once both it and its velocity drop below 0.00001.
            /// </summary>
            public float horizontalOffset;
            public float horizontalRefVel;
            /// <summary>
            /// Set when a card returns to or enters the hand. The layout then smooths it with
            /// recentlySelectedSmoothtime and clears the flag once the card is within about 0.022
            /// units of its slot.
            /// </summary>
            public bool recentlySelected;
            public Vector3 recentlySelectedRefPosVel;
            public Vector3 recentlySelectedRefScaleVel;
            public float recentlySelectedRotTime;

            public Vector3 showcasePositionOffset = new Vector3(0, 0, 0);
            public bool updateMovement = true;
            public Vector3 inHandRefPosVel;

            /// <summary>
            /// isShowcased sends the card to the showcase zone temporarily.
            /// permanentShowcasePosition and permanentSelectPosition pin an exhausted card to the
            /// showcase zone or the selected zone.
            /// </summary>
            public bool isShowcased;
            public Vector3 recentlyShowcasedRefPosVel;
            public bool permanentShowcasePosition;
            public bool permanentSelectPosition;

            /// <summary>
            /// Set for exhausted and discarded cards. Such cards can no longer be hovered, placed
            /// or chosen by HoverFirstCardForController.
            /// </summary>
            public bool beingDestroyed;
            /// <summary>
            /// Blocks hovering while CreateCard showcases the card.
            /// </summary>
            public bool preventHover;
            public Vector3 recentlyDiscardedRefPosVal;
            public Vector3 recentlyDiscardedRefScaleVel;
            /// <summary>
            /// Pile the discard animation flies to. DrawPile uses deckedCardTarget and raises
            /// onAfterMoveToDeckEvent; any other value uses the discard target.
            /// </summary>
            public CombatPileType alternateDiscardTargetPile = CombatPileType.DiscardPile;
        }

        /// <summary>
        /// Display order from left to right. Number keys, controller indices and hoveredCardIndex
        /// all index into it, and SortCardsInHandByBlueprint may reorder it every frame.
        /// </summary>
        private List<InHandCard> cardsInHand = new List<InHandCard>();
        /// <summary>
        /// Cards flying to a pile. They are removed from cardsInHand beforehand, and OnAfterDiscard
        /// destroys each one on arrival.
        /// </summary>
        public List<InHandCard> discardingCards = new List<InHandCard>();
        private List<ShufflingCard> shufflingCards = new List<ShufflingCard>();

        /// <summary>
        /// True while SelectTarget, ShowOrbScreen or a prompt is running. Those awaits finish only
        /// when WrapUpSelection sets it false.
        /// </summary>
        private bool inSelection;
        /// <summary>
        /// Result the prompt coroutines leave for the awaiting caller. It is null when the player
        /// cancelled.
        /// </summary>
        private SelectionTarget selectionTarget;

        private MainInput input;
        private InputAction deselectedAction;
        private InputAction previewInteract;
        private InputAction previewInteractStartAction;
        private InputAction selectAction;
        private InputAction selectAction_ControllerOnly;
        private InputAction controllerAction_RequestDetail;
        private bool newCardSelectedThisFrame;

        private InputAction CardNum0;
        private InputAction CardNum1;
        private InputAction CardNum2;
        private InputAction CardNum3;
        private InputAction CardNum4;
        private InputAction CardNum5;
        private InputAction CardNum6;
        private InputAction CardNum7;
        private InputAction CardNum8;
        private InputAction CardNum9;
        private InputAction CardNum10;
        private InputAction CardNum11;
        /// <summary>
        /// Index of the last number key pressed. Each handler writes it before calling
        /// OnTryClickDownCard_NUMBER, which may shift it past the selected card.
        /// </summary>
        private int lastCardNum = -1;

        private UnityAction<int2> controllerMovementTickAction;
        private Enemy currentControllerSelectedEnemy;
        /// <summary>
        /// Hand index the controller cursor is on. It is clamped to the hand's bounds before most
        /// uses, because the hand can shrink between ticks.
        /// </summary>
        public int controllerSelectedCardIndex;
        /// <summary>
        /// Swallows the next controller select or placement after a preview sigil was picked up or
        /// placed, so that one press does not trigger two actions.
        /// </summary>
        private bool preventNextControllerPlacement;
        /// <summary>
        /// Board position the controller steers during sigil targeting. It is reset to (0,1,0) each
        /// time that state is entered.
        /// </summary>
        private Position sigilControllerSelectionPos = new Position(0, 1, 0);

        private void DebugSelectionState()
        {
            Debug.Log($"Selection State: {selectionState}");
        }

        /// <summary>
        /// Requesting the current state again changes nothing, except that playerAction re-requests
        /// the idle pose. Otherwise the field is updated first, then the old state's UI is torn
        /// down, then enemy selection is switched off unless the new state can use it, and finally
        /// the new state is set up. Because the field changes before teardown, deferred teardown
        /// callbacks see the new state.
        /// </summary>
        public void SetSelectionState(SelectionState newState)
        {
            if (newState == selectionState)
            {
                if (newState == SelectionState.playerAction)
                {
                    PlayerCharacterVisuals.TrySetIdlePostCast();
                }
                return;
            }

            SelectionState oldState = selectionState;
            selectionState = newState;
            switch (oldState)
            {
                case SelectionState.cardInHandTargeting:
                    sharedSelectionBackplate.Hide();

                    targetingArrow.SetVisible(false);
                    ClearHoveredCard();
                    ControllerUIInputManager.Instance.ClearMatchingLayouts(
                        CombatManager.Instance.layout_CardInHandSelection);

                    break;
                case SelectionState.sigilOnBoardTargeting:
                    boardManager.HideTileSelectionShade();
                    targetingArrow.SetVisible(false);
                    ControllerUIInputManager.Instance.ClearMatchingLayouts(CombatManager.Instance.layout_SigilSelection);
                    break;
                case SelectionState.enemyTargeting:
                    sharedSelectionBackplate.Hide();
                    // The enemy-selection shutdown waits until the backplate has finished hiding,
                    // and HideEnemiesIfAppropriate skips it if enemyTargeting was entered again in
                    // the meantime.
                    sharedSelectionBackplate.PerformActionAfterHide(() =>
                    {
                        HideEnemiesIfAppropriate();
                    });
                    targetingArrow.SetVisible(false);
                    // Passing the current controller enemy as the previous one and null as the new
                    // one ends its hover visuals.
                    OnAfterMouseWarpSelectedEnemy(currentControllerSelectedEnemy, null);

                    OnEnemySelectionStop.Invoke();
                    break;
                case SelectionState.sigilFromBrowserTargeting:
                    cardBrowser.CloseBrowser();
                    break;
                case SelectionState.cardBrowserOpen:
                    playerCardBrowser.CloseBrowser();
                    break;
                case SelectionState.playerAction:
                    // Leaving playerAction drops any preselected card and clears the hover, so no
                    // card stays raised while targeting.
                    ForceExitPreSelection();
                    ClearHoveredCard();
                    break;
            }

            if (newState is not SelectionState.enemyTargeting and not SelectionState.playerAction and not SelectionState.playerSpectate)
            {
                Enemy.AllowEnemySelection(false);
            }

            switch (newState)
            {
                case SelectionState.playerAction:
                    PlayerCharacterVisuals.TrySetIdlePostCast();
                    selectionPromptUI.Hide();
                    ForceIntentUpdate.Invoke();
                    break;
                case SelectionState.playerSpectate:
                    selectionPromptUI.Hide();
                    break;
                case SelectionState.cardInHandTargeting:
                    
                    sharedSelectionBackplate.Show(SelectionDynamicBackplate.SortingDepth.ShowCards, SelectionDynamicBackplate.MaskShape.BoardOnly);
                    if (targetingArrow.UpdateFromBoardManager(boardManager))
                    {
                        targetingArrow.SetVisible(true);
                    }

                    // In controller mode with more than one other card, the cursor jumps to the
                    // first card that is not selected, and a zero-step hover highlights it. With
                    // one or no other card, nothing is warped.
                    List<InHandCard> cardsInHandNotThis = cardsInHand.Where(card => card.card != selectedCard).ToList();
                    if (ControllerUIInputManager.Instance.InNonMouseMode && cardsInHandNotThis.Count() > 1)
                    {
                        InHandCard selectCard = cardsInHandNotThis.First();
                        MouseWarpingHelper.WarpMouseCursor(selectCard.card.transform.position);
                        controllerSelectedCardIndex = cardsInHand.IndexOf(selectCard);
                        CardHoverEnter_CardIndexDelta(0);
                    }
                    
                    ControllerUIInputManager.Instance.AddUILayout(CombatManager.Instance.layout_CardInHandSelection,
                        false);

                    break;
                case SelectionState.enemyTargeting:
                    Enemy.AllowEnemySelection(true);
                    sharedSelectionBackplate.Show(SelectionDynamicBackplate.SortingDepth.HideAll, SelectionDynamicBackplate.MaskShape.EnemiesOnly);
                    if (targetingArrow.UpdateFromBoardManager(boardManager))
                    {
                        targetingArrow.SetVisible(true);
                    }

                    if (currentControllerSelectedEnemy == null)
                    {
                        // When no controller target is kept, the first enemy without
                        // Multihit_Immune_Hidden stacks becomes the default.
                        // PromptTargetEnemySelection nulls the field just before entering this
                        // state, so each prompt picks again.
                        List<Enemy> enemies = Enemy.GetEnemies().Where(enemy => enemy.state.CountStacksOf(StatusEffect.Status.Multihit_Immune_Hidden, false) == 0).ToList();
                        if (enemies.Count > 0)
                        {
                            currentControllerSelectedEnemy = enemies.First();
                        }
                    }
                    
                    // The cursor is warped onto the default enemy only in controller mode and only
                    // when there is more than one enemy.
                    if (ControllerUIInputManager.Instance.InNonMouseMode && Enemy.GetEnemies().Count > 1)
                    {
                        MouseWarpingHelper.WarpMouseCursor(currentControllerSelectedEnemy.GetTransformToBeHitByLightning()
                            .position);
                        OnAfterMouseWarpSelectedEnemy(null, currentControllerSelectedEnemy);
                    }

                    OnEnemySelectionStart.Invoke();
                    break;
                case SelectionState.sigilOnBoardTargeting:
                    boardManager.ShowTileSelectionShade();
                    if (targetingArrow.UpdateFromBoardManager(boardManager))
                    {
                        targetingArrow.SetVisible(true);
                    }

                    sigilControllerSelectionPos = new Position(0, 1, 0);

                    if (ControllerUIInputManager.Instance.InNonMouseMode)
                    {
                        float2 centerOfSigil = sigilControllerSelectionPos.ToXY(Sigil.SCALE);
                        Vector3 sigilPosition = new Vector3(centerOfSigil.x, centerOfSigil.y, 0);
                        MouseWarpingHelper.WarpMouseCursor(boardManager.GetSigilParentTransform().transform
                            .TransformPoint(sigilPosition));
                        // preTargetSigil is set here from whatever sigil sits at the start
                        // position, before targetingSigilValidation is applied.
                        preTargetSigil = CombatManager.Instance.SigilAtOrNull(sigilControllerSelectionPos);
                    }

                    ControllerUIInputManager.Instance.AddUILayout(CombatManager.Instance.layout_SigilSelection, false);

                    break;
                case SelectionState.sigilFromBrowserTargeting:
                    cardBrowser.OpenBrowser();
                    break;
                case SelectionState.cardBrowserOpen:
                    playerCardBrowser.OpenBrowser();
                    break;

            }
        }

        /// <summary>
        /// Controller mode only. It focuses the in-combat selectable and sends a zero movement
        /// tick, so the deferred tick handler highlights a card through the normal navigation path.
        /// </summary>
        public void ForceHighlightCard()
        {
            if (ControllerUIInputManager.Instance.InNonMouseMode)
            {
                controllerSelectedCardIndex = 0;
                EventSystem.current.SetSelectedGameObject(Instance.GetInCombatSelectable().gameObject);

                Instance.SpoofControllerMovement(int2.zero);

            }
        }

        public void OnBeforeSigilPlaced()
        {
            _sigilIsBeingPlaced = true;
        }

        public void OnAfterSigilPlaced()
        {
            _sigilIsBeingPlaced = false;
        }

        public Selectable GetInCombatSelectable()
        {
            return inCombatSelectable;
        }

        /// <summary>
        /// Exhausts the hand card with this sigil; with duplicates the loop keeps the last match.
        /// The card stays in cardsInHand but becomes unhoverable and unclickable, and it is pinned
        /// either in the selected zone (if held) or in the showcase zone. The coroutine then waits
        /// one second.
        /// </summary>
        public IEnumerator ExhaustCard(SigilDefinition targetCardSigil)
        {
            InHandCard pullCard = null;
            foreach (var card in cardsInHand)
            {
                if (card.card.sigil == targetCardSigil)
                {
                    pullCard = card;
                }
            }

            // No matching card means nothing to exhaust, so the coroutine ends at once.
            if (pullCard is null ) yield break;

            if (pullCard.card == hoveredCard)
            {
                ClearHoveredCard();
            }

            if (pullCard.card == preSelectedCard)
            {
                ForceExitPreSelection();
            }

            pullCard.card.ExhaustCard();
            
            pullCard.isShowcased = true;

            pullCard.beingDestroyed = true;
            
            pullCard.card.cardCollider.enabled = false;

            // A held card stays where the selected card sits, and the layout skips cards with
            // permanentSelectPosition. Intents are refreshed because the held card was affecting
            // them.
            if (pullCard.card == selectedCard)
            {
                pullCard.permanentSelectPosition = true;
                ForceIntentUpdate.Invoke();
            }
            else
            {
                pullCard.permanentShowcasePosition = true;
            }

            // Resetting the SmoothDamp velocity makes the move toward the showcase zone start from
            // rest.
            pullCard.recentlyShowcasedRefPosVel = Vector3.zero;
            
            UpdateAllCardPlayability();

            yield return new WaitForSeconds(1);
        }

        public RewardBrowser GetRewardBrowser()
        {
            return rewardBrowser;
        }

        /// <summary>
        /// Shows a temporary card that never joins the hand. It is taken from the visualizer pool,
        /// fanned out above the hand for one second, then sent to discardingCards, which flies it
        /// to targetPile and destroys it on arrival. A null sigil does nothing.
        /// </summary>
        public IEnumerator CreateCard_AnimationOnly(SigilDefinition cardToCreate, CombatPileType targetPile = CombatPileType.DiscardPile)
        {
            if (cardToCreate == null) yield break;
            Card card = combatVisualizer.CreateCardFromPool(cardToCreate);
            InHandCard inHandCard = new InHandCard { card = card };
            recentlyCreatedCards_NotToHand.Add(inHandCard);
            card.UpdateVisuals(false, false, false);
            card.allowTooltips = false;
            card.preventLabelExpansion = false;
            card.transform.position = showcasedCardDisplayZone.transform.position;
            card.CreateCard();

            AudioManager.Trigger(AudioTrigger.TriggerType.Card_Created);

            // The card stays in recentlyCreatedCards_NotToHand for the whole wait, so
            // HandDisplayUpdate keeps positioning it above the hand.
            yield return new WaitForSeconds(1f);

            recentlyCreatedCards_NotToHand.Remove(inHandCard);

            inHandCard.beingDestroyed = true;
            inHandCard.alternateDiscardTargetPile = targetPile;
            discardingCards.Add(inHandCard);
        }
        
        public void ForceUpdateAllCardVisuals()
        {
            foreach (InHandCard card in cardsInHand)
            {
                card.card.UpdateVisuals(false, false, false);
            }
        }

        /// <summary>
        /// Plays the creation showcase for a card that is already in cardsInHand. First requires a
        /// matching card to exist. The card is blocked from hover and label expansion for about one
        /// second (a frame, 0.1 s and 0.87 s), then returns to the hand. Its entry in
        /// recentlyCreatedCards decides its fan slot.
        /// </summary>
        public IEnumerator CreateCard(SigilDefinition targetCardSigil, int offsetIndex = 0)
        {
            InHandCard card = cardsInHand.First(item => item.card.sigil == targetCardSigil);
            if (card is null) yield break;

            card.card.UpdateVisuals(false, false, false);
            recentlyCreatedCards.Add(targetCardSigil);
            card.preventHover = true;
            card.card.preventLabelExpansion = true;
            card.card.CreateCard();
            card.card.transform.position = showcasedCardDisplayZone.transform.position;
            card.isShowcased = true;
           
            AudioManager.Trigger(AudioTrigger.TriggerType.Card_Created);

            // Playability is refreshed once after the frame ends and again when the showcase
            // finishes.
            yield return new WaitForEndOfFrame();
            card.card.ForceUpdatePlayability();
            
            yield return new WaitForSeconds(0.1f);

            // Resetting the showcase velocity mid-way makes the card's SmoothDamp toward its slot
            // start fresh from that point.
            card.recentlyShowcasedRefPosVel = Vector3.zero;
            yield return new WaitForSeconds(0.87f);

            card.isShowcased = false;
            card.preventHover = false;
            card.card.preventLabelExpansion = false;

            if (recentlyCreatedCards.Contains(targetCardSigil))
            {
                recentlyCreatedCards.Remove(targetCardSigil);
            }
            
            card.card.ForceUpdatePlayability();

            // Once the card is back in the hand, the tutorial highlight is recomputed, since the
            // new card may be the one the must-play step names.
            UpdateTutorialCardBlinkAfterChangingCards();

        }

        /// <summary>
        /// Upgrades only the first hand card with this sigil. It waits 10 ms, upgrades, optionally
        /// showcases the card for delayAmount milliseconds (1200 by default), then marks it
        /// recentlySelected so it eases back into its slot.
        /// </summary>
        public async UniTask UpgradeCard(SigilDefinition targetCardSigil, int delayAmount = 1200, bool showcase = true)
        {
            foreach (InHandCard card in cardsInHand)
            {
                if (card.card.sigil == targetCardSigil)
                {
                    await UniTask.Delay(10);
                    card.card.UpgradeCard();
                    if (showcase)
                    {
                        card.isShowcased = true;
                        card.recentlyShowcasedRefPosVel = Vector3.zero;
                    }

                    await UniTask.Delay(delayAmount);
                    if (showcase)
                    {
                        card.isShowcased = false;
                        card.recentlySelected = true;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Selection and preselection are released first, so no held reference points at a card
        /// that is leaving. Every card with the sigil is removed, which is why the loop runs over a
        /// copy. Each removed card joins discardingCards, flagged as destroyed, and plays the
        /// discard sound.
        /// </summary>
        public void DiscardCard(SigilDefinition targetCardSigil, CombatPileType targetPile = CombatPileType.DiscardPile)
        {
            if (selectedCard != null && selectedCard.sigil == targetCardSigil)
            {
                ForceExitSelection();
            }
            if (preSelectedCard != null && preSelectedCard.sigil == targetCardSigil)
            {
                ForceExitPreSelection();
            }

            foreach (InHandCard card in new List<InHandCard>(cardsInHand))
            {
                if (card.card.sigil == targetCardSigil)
                {
                    card.beingDestroyed = true;
                    cardsInHand.Remove(card);
                    discardingCards.Add(card);
                    card.recentlyDiscardedRefPosVal = Vector3.zero;

                    card.alternateDiscardTargetPile = targetPile;

                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Discard);
                }
            }

            UpdateAllCardPlayability();
        }

        public bool InSpecialSelectionState()
        {
            switch (selectionState)
            {
                case SelectionState.outOfCombat:
                    return true;
                case SelectionState.playerAction:
                    return false;
                case SelectionState.playerSpectate:
                    return false;
                case SelectionState.cardInHandTargeting:
                    return true;
                case SelectionState.enemyTargeting:
                    return true;
                case SelectionState.sigilOnBoardTargeting:
                    return true;
                case SelectionState.sigilFromBrowserTargeting:
                    return true;
                case SelectionState.tileFromSigilTargeting:
                    return true;
                case SelectionState.cardBrowserOpen:
                    return true;
            }
            return true;
        }

        /// <summary>
        /// If we switch out of enemy selection for any reason other than entering enemyTargeting,
        /// this ensures enemies are hidden so that they are not shown in cancel previews.
        /// </summary>
        private void HideEnemiesIfAppropriate()
        {
            // A deferred call can run after the state has already returned to enemyTargeting;
            // enemies must then stay selectable.
            if (selectionState is SelectionState.enemyTargeting)
            {
                return;
            }

            Enemy.AllowEnemySelection(false);
        }

        /// <summary>
        /// Board sigil info is allowed only when no browser is open, no card is held and the
        /// visualizer has nothing queued.
        /// </summary>
        public bool AllowBoardSigilCardInfo()
        {
            return selectionState is not SelectionState.sigilFromBrowserTargeting and not SelectionState.cardBrowserOpen
                                  && selectedCard == null && !combatVisualizer.UpcomingVisualizationsExist();
        }
        
        /// <summary>
        /// While a card is hovered and none is held, the cursor takes that card's preview rotation
        /// and true is returned. Otherwise the result is Twelve and false.
        /// </summary>
        public bool OverrideCursorRotation(out Rotation rotation)
        {
            rotation = Rotation.Twelve;
            
            if(hoveredCard && !selectedCard)
            {
                rotation = hoveredCard.CardPreviewRotation;
                return true;
            }
            return false;
        }

        public void OnSigilHoverExit(Sigil sigil)
        {
            // Only in sigil targeting before a target is locked. The pre-target is cleared only if
            // it is this sigil, but the hover-changed event fires either way.
            if (selectionState is SelectionState.sigilOnBoardTargeting && !targetedSigil)
            {
                if (preTargetSigil == sigil.sigil)
                {
                    preTargetSigil = null;
                }
                    
                OnTargetHoverChangedTrigger();
            }
        }
        
        

        /// <summary>
        /// Serves two states. In playerAction with no card held, clicking a sigil either picks up
        /// its preview or, if that fails, opens its detail view. A controller pick-up also blocks
        /// the same press from placing. In sigil targeting, the first valid sigil clicked becomes
        /// the locked target and flashes.
        /// </summary>
        public void OnSelectAction(Sigil sigil, bool isController = false)
        {
            if (selectionState is SelectionState.playerAction && selectedCard == null)
            {
                if (!boardManager.TryPickUpPreviewSigil(sigil))
                {
                    CardDetailViewer.Instance.OpenViewer(sigil.sigil);
                }
                else if (isController)
                {
                    preventNextControllerPlacement = true;
                }

                // Once no preview sigils remain on the board, the usual exit-preview cleanup and
                // intent updates run.
                if (boardManager.NoPreviewSigilsExist())
                {
                    OnAfterExitedPreviewState();
                }
            }

            if (selectionState is SelectionState.sigilOnBoardTargeting && !targetedSigil
                && targetingSigilValidation(sigil.sigil))
            {
                // The hover-changed event fires before targetedSigil is set, so listeners still
                // see the unlocked state.
                OnTargetHoverChangedTrigger();
                targetedSigil = sigil.sigil;
                boardManager.FlashOverglowOfSigil(targetedSigil, 12);
            }
        }

        public bool HasSigilInHand()
        {
            return boardManager.SigilInHand != null;
        }

        public bool CanRotateHeldSigil()
        {
            return HasSigilInHand() && boardManager.SigilInHand.sigil.CanBeRotated();
        }

        public bool IsHeldSigilSingleTile()
        {
            // True only while a sigil is held and its current shape has exactly one tile.
            return HasSigilInHand() && boardManager.SigilInHand.sigil.currentShape.shape.Tiles.Count == 1;
        }

        public void OnPlaceAction(Sigil sigil)
        {
            TryPlaceHeldSigil(sigil);
        }

        public void TryPlaceHeldSigil(Sigil sigil)
        {
            boardManager.TryPlaceHeldSigil();
        }

        /// <summary>
        /// Only matters when the head tutorial step requires runes in an enemy's region. It places
        /// the sigil's default shape at the cursor pose and counts Shield tiles per sector. For
        /// example, two Shield tiles in sector Three with an enemy covering Three gives true. With
        /// no such step, or a null sigil, it returns true.
        /// </summary>
        public bool ShouldPlaceHeldSigilDuringTutorial(SigilDefinition sigil)
        {
            if (!MustPlayQueueEmpty() && activeMustPlayQueue.First().mustHaveRunesInRegion && sigil != null)
            {
                Pose pose = boardManager.cursor.GetPlacementPose();
                LocatedShape locatedShape = new LocatedShape(sigil._defaultShape.shape, pose);
                var tileCountsInEachSector = locatedShape.CountTilesInEachSectorOfType(Tile.TileTypes.Shield);
                List<Enemy> enemies = Enemy.GetEnemies();
                foreach (var enemy in enemies)
                {
                    foreach (KeyValuePair<Rotation, int> keyValuePair in tileCountsInEachSector)
                    {
                        if (enemy.GetCurrentSectors().Contains(keyValuePair.Key))
                        {
                            if (keyValuePair.Value > 0) return true;
                        }
                    }
                }
                // The step requires runes in a region, and no enemy sector received a Shield tile.
                return false;
            }

            return true;
        }

        public void OnSigilHoverEnter(Sigil sigil)
        {
            // In playerAction with no card held, any sigil can become the pre-target so that its
            // preview can be picked up. In sigil targeting, the sigil must also pass the current
            // validation and no target may be locked yet.
            if ((selectionState is SelectionState.sigilOnBoardTargeting && !targetedSigil && targetingSigilValidation(sigil.sigil)) || (selectionState is SelectionState.playerAction && selectedCard == null))
            {
                preTargetSigil = sigil.sigil;
                OnTargetHoverChangedTrigger();
                sigil.FlashOverglow(5);
                AudioManager.Trigger(AudioTrigger.TriggerType.Sigil_Hover);
            }
        }

        private void ShowSelectionPrompt(string text, SigilDefinition source, string overrideNameText = "")
        {
            Debug.Log($"Displaying Selection Prompt: {text}");
            selectionPromptUI.Show();
            selectionPromptUI.SetText(text);
            // The heading source has a fixed precedence: explicit override text first, then the
            // source sigil's item, then the source sigil itself, which may be null.
            if (overrideNameText != "")
            {
                selectionPromptUI.SetNameTextRaw(overrideNameText);
            }
            else if (source != null && source.sourceItem != ItemKey.Null)
            {
                selectionPromptUI.SetNameTextFromItem(source.sourceItem);
            }
            else
            {
                selectionPromptUI.SetNameText(source);
            }
            selectionPromptUI.OnAfterTextChange();
        }

        public void OnClickDownEnemy(Enemy enemy)
        {
            // Only the first click during enemy targeting counts, and later clicks are ignored
            // until the prompt clears targetedEnemy.
            if (selectionState is SelectionState.enemyTargeting && !targetedEnemy)
            {
                targetedEnemy = enemy;
            }
        }

        public void OnEnemyHoverEnter(Enemy enemy)
        {
            // Hover changes are ignored once a target is locked, so the locked enemy's preview
            // stays shown.
            if (selectionState is SelectionState.enemyTargeting && !targetedEnemy)
            {
                preTargetEnemy = enemy;
                OnTargetHoverChangedTrigger();
            }
        }

        public void OnEnemyHoverExit(Enemy enemy)
        {
            if (selectionState is SelectionState.enemyTargeting && !targetedEnemy)
            {
                preTargetEnemy = null;
                OnTargetHoverChangedTrigger();
            }
        }

        /// <summary>
        /// A full-screen popup always allows raycasts. In playerAction, raycasts are blocked while
        /// a held card is not being cast, and while a card is cast with another card preselected.
        /// An exception is a held card that is being destroyed with nothing preselected.
        /// </summary>
        public bool AllowRaycastSelection()
        {
            if (FullScreenPopupManager.Instance?.IsShowing() ?? false) return true;

            if (selectionState is SelectionState.playerAction)
            {
                if (selectedCard != null && (!SelectedCardIsBeingCast() || preSelectedCard != null))
                {
                    return SelectedCardIsBeingDestroyed() && preSelectedCard == null;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Turning on spawns the selected card's sigil at the origin, rotated for the tutorial, but
        /// only on a false-to-true change in playerAction while the card is neither cast nor
        /// destroyed. Turning off removes the held sigil unless one is mid-placement. Every true
        /// assignment re-runs the charge pose and OnEnterPlacementMode. Callers make sure
        /// selectedCard is set before turning it on.
        /// </summary>
        public bool InPlacementMode {
            get
            {
                return _inPlacementMode;
            }
            private set
            {
                if (value && !_inPlacementMode && selectionState is SelectionState.playerAction 
                        && !SelectedCardIsBeingCast() && !SelectedCardIsBeingDestroyed())
                {
                    boardManager.SpawnSigilInHand(selectedCard.sigil, new Pose(new Position(0, 0, 0),
                            ForceRotationForTutorialSigil()));
                }
                else if (!value && _inPlacementMode && !_sigilIsBeingPlaced)
                {
                    boardManager.RemoveSigilInHand(true);
                }

                if (value)
                {
                    hasEnteredPlacementMode = true;
                }

                if (value)
                {
                    PlayerCharacterVisuals.SetCharge();
                    OnEnterPlacementMode();
                }
                else
                {
                    PlayerCharacterVisuals.SetIdle();
                }

                _inPlacementMode = value;
            }
        }

        /// <summary>
        /// Instance is set first so other Awake code can reach it. If MainInput is missing, the
        /// rest is skipped, including the camera, the plane and the initial state. Handlers are
        /// subscribed here but only enabled in OnEnable.
        /// </summary>
        private void Awake()
        {
            Instance = this;

            currentCardVisualParameters = cardVisualParameterBrackets[0].parameters;
            input = ControllerUIInputManager.GetMainInput();
            if (input == null) return;
            deselectedAction = input.Combat.Cancel;
            deselectedAction.performed += OnDeselectAction;
            selectAction = input.Combat.Select;
            selectAction.performed += OnSelect;
            selectAction_ControllerOnly = input.Combat.Select_ControllerOnly;
            selectAction_ControllerOnly.performed += OnSelect_ControllerOnly;
            previewInteract = input.Combat.PreviewInteractDown;
            previewInteract.performed += OnPreviewInteractMove;
            previewInteractStartAction = input.Combat.PreviewInteractUp;
            previewInteractStartAction.performed += OnPreviewInteractTryCreate;
            controllerAction_RequestDetail = input.Combat.Detail_ControllerOnly;
            controllerAction_RequestDetail.performed += OpenDetailMode;

            CardNumSetup();

            boardManager.OnCursorPoseChanged.AddListener(() =>
            {
                hasPoseMovedSinceInteractionStart = true;
            });
            
            mainCamera = Camera.main;
            selectedCardPlane = new Plane(Vector3.forward, selectedCardDisplayZone.position);
            // Moves from the default outOfCombat state into playerSpectate, which has no teardown
            // case, so only the spectate setup runs.
            SetSelectionState(SelectionState.playerSpectate);

            // The delegate is stored once so that OnDisable removes the exact instance OnEnable
            // added.
            controllerMovementTickAction = OnControllerMovementTick;

        }

        /// <summary>
        /// Maps twelve input actions to hand indices 0 to 11, each through its own handler that
        /// sets lastCardNum.
        /// </summary>
        private void CardNumSetup()
        {
            CardNum0 = input.Combat.Card0;
            CardNum1 = input.Combat.Card1;
            CardNum2 = input.Combat.Card2;
            CardNum3 = input.Combat.Card3;
            CardNum4 = input.Combat.Card4;
            CardNum5 = input.Combat.Card5;
            CardNum6 = input.Combat.Card6;
            CardNum7 = input.Combat.Card7;
            CardNum8 = input.Combat.Card8;
            CardNum9 = input.Combat.Card9;
            CardNum10 = input.Combat.Card10;
            CardNum11 = input.Combat.Card11;
            lastCardNum = 0;

            CardNum0.performed += OnTryClickDownCard_NUMBER0;
            CardNum1.performed += OnTryClickDownCard_NUMBER1;
            CardNum2.performed += OnTryClickDownCard_NUMBER2;
            CardNum3.performed += OnTryClickDownCard_NUMBER3;
            CardNum4.performed += OnTryClickDownCard_NUMBER4;
            CardNum5.performed += OnTryClickDownCard_NUMBER5;
            CardNum6.performed += OnTryClickDownCard_NUMBER6;
            CardNum7.performed += OnTryClickDownCard_NUMBER7;
            CardNum8.performed += OnTryClickDownCard_NUMBER8;
            CardNum9.performed += OnTryClickDownCard_NUMBER9;
            CardNum10.performed += OnTryClickDownCard_NUMBER10;
            CardNum11.performed += OnTryClickDownCard_NUMBER11;
        }

        private void CardNumEnable()
        {
            CardNum0.Enable();
            CardNum1.Enable();
            CardNum2.Enable();
            CardNum3.Enable();
            CardNum4.Enable();
            CardNum5.Enable();
            CardNum6.Enable();
            CardNum7.Enable();
            CardNum8.Enable();
            CardNum9.Enable();
            CardNum10.Enable();
            CardNum11.Enable();
        }
        private void CardNumDisable()
        {
            CardNum0.Disable();
            CardNum1.Disable();
            CardNum2.Disable();
            CardNum3.Disable();
            CardNum4.Disable();
            CardNum5.Disable();
            CardNum6.Disable();
            CardNum7.Disable();
            CardNum8.Disable();
            CardNum9.Disable();
            CardNum10.Disable();
            CardNum11.Disable();
        }
        
        private void Start()
        {
            selectionPromptUI.Hide();
            PrewarmCardShufflePool();
        }

        

        private void OnEnable()
        {
            // Before scene bootstrapping completes, neither enabling nor disabling touches the
            // input actions.
            if (!SceneLoader.bootstrappingComplete) return;
            
            deselectedAction.Enable();
            
            previewInteract.Enable();
            previewInteractStartAction.Enable();
            selectAction.Enable();
            selectAction_ControllerOnly.Enable();
            controllerAction_RequestDetail.Enable();
            CardNumEnable();

            ControllerUIInputManager.Instance.OnControllerMovementTick_RAW.AddListener(controllerMovementTickAction);
        }
        
        private void OnDisable()
        {
            
            if (!SceneLoader.bootstrappingComplete) return;
            deselectedAction.Disable();
            
            previewInteract.Disable();
            previewInteractStartAction.Disable();
            selectAction.Disable();
            selectAction_ControllerOnly.Disable();
            controllerAction_RequestDetail.Disable();
            CardNumDisable();
            
            // The controller tick listener is removed only when the board cursor still exists.
            if (boardManager != null && boardManager.cursor != null)
            {
                ControllerUIInputManager.Instance.OnControllerMovementTick_RAW.RemoveListener(controllerMovementTickAction);
            }
        }
        
        private void OnDestroy()
        {
            Instance = null;
            // Awake returns early without subscribing when MainInput is null, so there is nothing
            // to unsubscribe.
            if (input == null) return;
            deselectedAction.performed -= OnDeselectAction;
            selectAction.performed -= OnSelect;
            selectAction_ControllerOnly.performed -= OnSelect_ControllerOnly;
            previewInteract.performed -= OnPreviewInteractMove;
            previewInteractStartAction.performed -= OnPreviewInteractTryCreate;
            controllerAction_RequestDetail.performed -= OpenDetailMode;
            CardNum0.performed -= OnTryClickDownCard_NUMBER0;
            CardNum1.performed -= OnTryClickDownCard_NUMBER1;
            CardNum2.performed -= OnTryClickDownCard_NUMBER2;
            CardNum3.performed -= OnTryClickDownCard_NUMBER3;
            CardNum4.performed -= OnTryClickDownCard_NUMBER4;
            CardNum5.performed -= OnTryClickDownCard_NUMBER5;
            CardNum6.performed -= OnTryClickDownCard_NUMBER6;
            CardNum7.performed -= OnTryClickDownCard_NUMBER7;
            CardNum8.performed -= OnTryClickDownCard_NUMBER8;
            CardNum9.performed -= OnTryClickDownCard_NUMBER9;
            CardNum10.performed -= OnTryClickDownCard_NUMBER10;
            CardNum11.performed -= OnTryClickDownCard_NUMBER11;
        }

        public void LateUpdate()
        {
            // Order matters. Promotion runs before layout so that a newly promoted card is already
            // out of the hand row in the same frame. The flag reset comes last, so every input
            // callback earlier in the frame saw it.
            UpdatePreSelect();
            HandDisplayUpdate();
            SelectedCardUpdate();
            DiscardCardsUpdate();
            ShufflingCardsUpdate();

            newCardSelectedThisFrame = false;
        }

        private void UpdatePreSelect()
        {
            if (preSelectedCard == null)
            {
                return;
            }

            // While the selected card is still being cast, the preselection simply waits and is
            // rechecked next frame.
            if (SelectedCardIsBeingCast())
            {
            }
            else
            {
                if (selectionState is SelectionState.playerAction)
                {
                    bool foundPreselectCard = false;
                    foreach (InHandCard card in cardsInHand)
                    {
                        if (card.card == preSelectedCard)
                        {
                            foundPreselectCard = true;
                        }
                    }

                    // A preselected card that left the hand is dropped instead of promoted.
                    if (!foundPreselectCard)
                    {
                        ForceExitPreSelection();
                        return;
                    }

                    selectedCard = preSelectedCard;
                    OnAfterSetSelectedCard();
                    // selectedCard now equals the preselected card, so this exit keeps its
                    // collider disabled and only clears the preselect reference and its hover.
                    ForceExitPreSelection();
                    // Forcing placement off first makes the setter see a false-to-true change
                    // below, so it spawns the new card's sigil.
                    InPlacementMode = false;

                    SetHoveredCard(selectedCard);

                    if (inPlacementRegion)
                    {
                        InPlacementMode = true;
                        hasEnteredPlacementMode = true;
                        SnapInHandSigil(selectedCard);
                    }
                }
            }
        }
        
        public bool IsInSelection()
        {
            return inSelection;
        }
        
        public void OnWaitingOnSigilPlacementChanged(bool isWaiting)
        {
            // Only the start of waiting matters: it returns to playerAction and gives the
            // controller a hovered card.
            if (isWaiting)
            {
                SetSelectionState(SelectionState.playerAction);
                HoverFirstCardForController();
            }
        }

        private void DiscardCardsUpdate()
        {
            Vector3 targetScale = discardedCardScale;
            
            // Iterates over a copy because OnAfterDiscard removes cards from discardingCards
            // during the loop.
            foreach (InHandCard card in new List<InHandCard>(discardingCards))
            {
                Vector3 targetPos;
                switch (card.alternateDiscardTargetPile)
                {
                    case CombatPileType.DiscardPile:
                        targetPos = discardedCardTarget.position;
                        break;
                    case CombatPileType.DrawPile:
                        targetPos = deckedCardTarget.position;  
                        break;
                    default:
                        targetPos = discardedCardTarget.position;
                        break;
                }
                
                card.card.transform.localScale = Vector3.SmoothDamp(card.card.transform.localScale, targetScale,
                    ref card.recentlyDiscardedRefScaleVel, 0.08f);

                card.card.transform.localRotation = Quaternion.identity;
                card.card.transform.position = Vector3.SmoothDamp(card.card.transform.position, targetPos,
                    ref card.recentlyDiscardedRefPosVal, 0.08f);


                // Arrival needs both position and scale within 0.4 of their targets. After 0.08 s
                // of damping the card is usually close, but it finishes on a later frame.
                if ((card.card.transform.position - targetPos).magnitude < 0.4f)
                {
                    if ((card.card.transform.localScale - targetScale).magnitude < 0.4f)
                    {
                        OnAfterDiscard(card);
                    }
                }
            }
        }

        /// <summary>
        /// Destroys the card through the visualizer when one exists, then raises the event for the
        /// pile it reached.
        /// </summary>
        private void OnAfterDiscard(InHandCard card)
        {
            discardingCards.Remove(card);
            if (combatVisualizer != null)
            {
                combatVisualizer.DestroyCard(card.card);
            }
            switch (card.alternateDiscardTargetPile)
            {
                case CombatPileType.DiscardPile:
                    onAfterDiscardEvent.Invoke();
                    break;
                case CombatPileType.DrawPile:
                    onAfterMoveToDeckEvent.Invoke();
                    break;
                default:
                    onAfterDiscardEvent.Invoke();
                    break;
            }
            
        }

        private void PrewarmCardShufflePool()
        {
            // Tops the pool up to 20 hidden instances under the visualizer's shuffle parent.
            while (shufflingCardPool.Count < 20)
            {
                ShufflingCard shufflingCard_concrete =
                    GameObject.Instantiate(shufflingCard_prefabRef, combatVisualizer.shuffleCardParent);
                shufflingCardPool.Enqueue(shufflingCard_concrete);
            }
        }

        private ShufflingCard GetShufflingCard()
        {
            // A pooled card is reinitialised before reuse. When the pool is empty, a fresh
            // instance is created and initialised the same way.
            if (shufflingCardPool.TryDequeue(out var card))
            {
                card.InitalizeFromPool();
                return card;
            }

            ShufflingCard shufflingCard_concrete =
                Instantiate(shufflingCard_prefabRef, combatVisualizer.shuffleCardParent);
            shufflingCard_concrete.InitalizeFromPool();
            return shufflingCard_concrete;
        }

        public void CreateNewShuffleCard()
        {
            ShufflingCard card = GetShufflingCard();
            card.transform.position = shuffleCardStartingPoint.position;
            // Each shuffle card leaves the start point tilted by a random angle between -15 and 15
            // degrees around z.
            card.transform.rotation = shuffleCardStartingPoint.rotation *
                                      Quaternion.AngleAxis(Random.Range(-15f, 15f), Vector3.forward);

            shufflingCards.Add(card);
        }

        private void ShufflingCardsUpdate()
        {
            Vector3 targetScale = shuffleCardScale;
            Vector3 targetPos = shuffleCardTarget.position;

            foreach (ShufflingCard card in new List<ShufflingCard>(shufflingCards))
            {
                card.transform.localScale = Vector3.SmoothDamp(card.transform.localScale, targetScale,
                    ref card.refScaleVel, 0.2f);

                card.transform.position = Vector3.SmoothDamp(card.transform.position, targetPos,
                    ref card.refPosVal, 0.2f);


                // Uses a looser threshold (0.7) and slower damping (0.2 s) than discards, then
                // hands the card to OnImpactedPile.
                if ((card.transform.position - targetPos).magnitude < 0.7f)
                {
                    if ((card.transform.localScale - targetScale).magnitude < 0.7f)
                    {
                        OnAfterCardShuffled(card);
                    }
                }
            }
        }

        private void OnAfterCardShuffled(ShufflingCard shufflingCard)
        {
            shufflingCards.Remove(shufflingCard);
            shufflingCard.OnImpactedPile();
            onAfterCardShuffledEvent.Invoke();
        }
        
        private void UpdateCardTextJustification()
        {
            //Here, we go through all cards that are not selected and sort them
            List<InHandCard> cardsInHandNotFocused = cardsInHand.Where(card => 
                card.card != selectedCard 
                && card.card != hoveredCard 
                && card.card != fakeHoveredCard 
                && card.card != preSelectedCard
                && !card.permanentSelectPosition).ToList();

            //Every card in our hand that doesn't meet the criteria above aligned center EVEN IF it has...
            foreach (var cardInHand in cardsInHand.Where(card => !cardsInHandNotFocused.Contains(card)))
            {
                cardInHand.card.SetTitleTextJustified(false);
            }
            
            //...every card in "my cardsInHandNotFocused list" that gets a highlight amount or a selected positional override
            foreach (InHandCard cardNotInFocus in cardsInHandNotFocused)
            {
                // The last card of cardsInHand always stays centered, even when it is resting.
                if (cardsInHand.Last() == cardNotInFocus)
                {
                    cardNotInFocus.card.SetTitleTextJustified(false);
                }
                else if (cardNotInFocus.highlightAmount > 0.01f)
                {
                    cardNotInFocus.card.SetTitleTextJustified(false);
                }
                else if (recentlyCreatedCards.Contains(cardNotInFocus.card.sigil) || cardNotInFocus.isShowcased)
                {
                    cardNotInFocus.card.SetTitleTextJustified(false);
                }
                else
                {
                    // Only resting cards that are not the last card, not highlighted above 0.01,
                    // not newly created and not showcased follow the bracket's left-justify
                    // setting.
                    cardNotInFocus.card.SetTitleTextJustified(currentCardVisualParameters.justifyCardNamesLeft);
                }
            }
        }
        
        private List<InHandCard> CardsInHand_NotSelected_SortedBlueprint()
        {
            // Keeps cardsInHand order while leaving out the selected card, the preselected card
            // and any card pinned to the selected zone. These are the cards that occupy slots in
            // the fan.
            List<InHandCard> cardsBlueprintsSorted = cardsInHand.Where(card =>
                card.card != selectedCard && card.card != preSelectedCard&& !card.permanentSelectPosition).ToList();
            return cardsBlueprintsSorted;
        }

        private void SortCardsInHandByBlueprint()
        {
            if (!ControllerUIInputManager.ALLOW_BLUEPRINT_SORTING)
            {
                return;
            }

            // OrderBy is a stable sort, so cards whose sigil has a board preview move to the left
            // with their relative order kept. Because this runs every frame, it can change the
            // indices used by number keys and the controller.
            cardsInHand = cardsInHand.OrderBy(card =>
            {
                return SigilIsInPreview(card.card.sigil) ? 0 : 1;
            }).ToList();
        }

        private void HandDisplayUpdate()
        {
            // Sort cards in "cardsInHand" so cards with preview sigils come first
            SortCardsInHandByBlueprint();

            // Get "cardsInHand" without "selectedCard" and "preSelectedCard"
            List<InHandCard> cardsInHand_NotSelected_SortedBlueprint = CardsInHand_NotSelected_SortedBlueprint();

            // Starts from the last bracket, then scans backwards for the first bracket whose
            // minimum is at or below the count. For minimums 0, 6 and 9 with 7 cards, 9 fails and
            // 6 matches, so bracket 1 applies. This assumes brackets are listed in ascending
            // order.
            currentCardVisualParameters = cardVisualParameterBrackets.Last().parameters;

            foreach (var variable in ((IReadOnlyList<CardVisualParameterBracket>)cardVisualParameterBrackets).Reversed())
            {
                if (cardsInHand_NotSelected_SortedBlueprint.Count >= variable.minimumCardsInHand)
                {
                    currentCardVisualParameters = variable.parameters;
                    break;
                }
            }

            UpdateCardTextJustification();

            // Showcased cards also advance index, so they keep their slot in the fan while away.
            // Slot x is (index − (n−1)/2) · cardSpacing + horizontalOffset, so five cards at
            // spacing 1 sit at −2, −1, 0, 1 and 2.
            int index = 0;
            foreach (InHandCard inHandCard in cardsInHand_NotSelected_SortedBlueprint)
            {
                if (inHandCard.card == selectedCard || inHandCard.card == preSelectedCard || inHandCard.permanentSelectPosition)
                {
                    index++;
                    continue;
                }

                //If I'm showcased: I'm showcased
                if (inHandCard.isShowcased || inHandCard.permanentShowcasePosition)
                {
                    UpdatePosition_IfCardIsShowcased(inHandCard);
                    index++;
                    continue;
                }
                
                //Calculate my horizontal offset based on my neighbors (to make a hand that "flinches" when it is hovered)  
                UpdateHorizontalAdjustment(inHandCard, index);

                //How 3D should my hand be (dictated by the radial size of the curve)
                float horizontalPos =
                    (index - (cardsInHand_NotSelected_SortedBlueprint.Count - 1) * 0.5f) * currentCardVisualParameters.cardSpacing
                    + inHandCard.horizontalOffset;

                //How want should my cards be relative to that curve
                float cardSelectAngle =
                    -57.29578f * Mathf.Asin(horizontalPos / currentCardVisualParameters.cardCurveRadius) * currentCardVisualParameters.curveAmplificationEffect;
                
                //Card spacing Z-Offset applied AND sorting group logic: cards closer the "right" will be on top (and highlighted card will be definitively on top)
                float cardDepth = 0;
                // A fully highlighted card sits at z −0.005 with the selected sorting order. Other
                // cards get z 0.1 − 0.005·index and sorting order base + index, so cards further
                // right draw over those to their left.
                if (inHandCard.highlightAmount >= 1)
                {
                    cardDepth = -0.005f;
                    inHandCard.card.sortingGroup.sortingOrder = cardSelectedSortingOrder;
                }
                else
                {
                    cardDepth = (-0.005f * index) + (0.1f);
                    inHandCard.card.sortingGroup.sortingOrder = cardSortingOrder + index;
                }

                //Apply the position calculations
                Vector3 cardPos = new Vector3(horizontalPos,
                                                Mathf.Sqrt(Mathf.Abs(currentCardVisualParameters.cardCurveRadius - horizontalPos * horizontalPos)) + currentCardVisualParameters.cardHeightOffset,
                                                cardDepth);
                
                // Resting height is sqrt(|cardCurveRadius − x²|) + cardHeightOffset; for example
                // radius 4 and x 1 gives about 1.73. It then lerps toward highlightOffsetGoal +
                // cardHeightOffset by highlightAmount.
                cardPos = new Vector3(cardPos.x, Mathf.Lerp(cardPos.y, currentCardVisualParameters.highlightOffsetGoal + currentCardVisualParameters.cardHeightOffset, inHandCard.highlightAmount), cardPos.z);

                Vector3 cardScale =
                    Vector3.Lerp(new Vector3(currentCardVisualParameters.baseScaleFactor, currentCardVisualParameters.baseScaleFactor, 1),
                        new Vector3(currentCardVisualParameters.highlightScaleFactor, currentCardVisualParameters.highlightScaleFactor, 1),
                        inHandCard.highlightAmount);

                // Applied after highlighting, so hidden cards drop even while raised.
                cardPos += hiddenAmount * currentCardVisualParameters.hiddenHeightOffset * Vector3.down;

                //Calculate rotation
                float vertRotation = 0;
                float horRotation = 0;
                // The roll angle is −asin(x / radius) in degrees (57.29578 is the
                // radians-to-degrees factor) times curveAmplificationEffect. With x 2 and radius 4
                // that is −30° × amplification, and it fades to 0 at full highlight.
                float rollRotation = Mathf.Lerp(cardSelectAngle, 0, inHandCard.highlightAmount);

                Quaternion cardRot = Quaternion.Euler(vertRotation, horRotation, rollRotation);


                //Apply position, scale, AND rotation
                if (inHandCard.recentlySelected)
                {
                    // The card snaps and leaves this mode once it is within sqrt(0.0005), about
                    // 0.022 units. Until then it is damped with its own smoothtime on unscaled
                    // time, and rotation progresses by elapsed time over that smoothtime.
                    if ((cardPos - inHandCard.card.transform.localPosition).sqrMagnitude < 0.0005f)
                    {
                        inHandCard.recentlySelected = false;
                        inHandCard.recentlySelectedRotTime = 0;
                    }
                    else
                    {
                        inHandCard.recentlySelectedRotTime += Time.unscaledDeltaTime;

                        cardPos = Vector3.SmoothDamp(inHandCard.card.transform.localPosition, cardPos,
                            ref inHandCard.recentlySelectedRefPosVel, currentCardVisualParameters.recentlySelectedSmoothtime, Mathf.Infinity,
                            Time.unscaledDeltaTime);
                        cardScale = Vector3.SmoothDamp(inHandCard.card.transform.localScale, cardScale,
                            ref inHandCard.recentlySelectedRefScaleVel, currentCardVisualParameters.recentlySelectedSmoothtime, Mathf.Infinity,
                            Time.unscaledDeltaTime);
                        cardRot = Quaternion.Slerp(transform.localRotation, cardRot,
                            inHandCard.recentlySelectedRotTime / currentCardVisualParameters.recentlySelectedSmoothtime);
                    }

                    inHandCard.card.transform.localPosition = cardPos;
                    inHandCard.card.transform.localRotation = cardRot;
                }
                else if (inHandCard.card != hoveredCard && inHandCard.card != fakeHoveredCard)
                {
                    // Resting cards are damped over 0.1 s, capped at nonSelectedMaxSpeed. The
                    // slerp factor pow(0.9, dt) is close to 1 at normal frame rates (about 0.998
                    // for dt 0.016), so rotation nearly snaps.
                    inHandCard.card.transform.localPosition = Vector3.SmoothDamp(
                        inHandCard.card.transform.localPosition,
                        cardPos, ref inHandCard.inHandRefPosVel, 0.1f, nonSelectedMaxSpeed, Time.unscaledDeltaTime);
                    inHandCard.card.transform.localRotation = Quaternion.Slerp(
                        inHandCard.card.transform.localRotation,
                        cardRot, Mathf.Pow(0.9f, Time.unscaledDeltaTime));
                }
                else
                {
                    // Hovered and fake-hovered cards are set directly, with no smoothing, so they
                    // respond instantly.
                    inHandCard.card.transform.localPosition = cardPos;
                    inHandCard.card.transform.localRotation = cardRot;
                }

                inHandCard.card.transform.localScale = cardScale;

                // Tiny leftover flinch values are zeroed so the damping stops instead of trailing
                // forever.
                if (Mathf.Abs(inHandCard.horizontalOffset) <= 0.00001f &&
                    Mathf.Abs(inHandCard.horizontalRefVel) <= 0.00001f)
                {
                    inHandCard.horizontalOffset = 0;
                    inHandCard.horizontalRefVel = 0;
                }

                index++;
            }

            // Animation-only cards fan out around the showcase zone, pushed 3 units in z. Slot i
            // is offset by (i − (n−1)/2) × (2, −0.6), so three cards sit at −1, 0 and +1 steps.
            // They draw above the highlighted card.
            for (var i = 0; i < recentlyCreatedCards_NotToHand.Count; i++)
            {
                var inHandCard = recentlyCreatedCards_NotToHand[i].card;
                
                inHandCard.transform.localScale =
                    new Vector3(currentCardVisualParameters.highlightScaleFactor, currentCardVisualParameters.highlightScaleFactor, 1);
                inHandCard.transform.localRotation = Quaternion.identity;
                
                Vector3 offset = new Vector3(2f, -0.6f, 0f);
                Vector3 targetPos = showcasedCardDisplayZone.transform.position;
                targetPos += new Vector3(0, 0, 3);
                targetPos += offset * i;
                targetPos -= offset * 0.5f * (recentlyCreatedCards_NotToHand.Count - 1);
                inHandCard.sortingGroup.sortingOrder = cardSelectedSortingOrder + i + 1;
                
                inHandCard.transform.position = Vector3.SmoothDamp(inHandCard.transform.position, targetPos,
                    ref recentlyCreatedCards_NotToHand[i].recentlyShowcasedRefPosVel, 8 * Time.unscaledDeltaTime);

            }
            
            return;

            // Cards showcased without being in recentlyCreatedCards, such as exhausted or upgraded
            // cards, go to the zone's exact position with no z push and no sorting change.
            void UpdatePosition_IfCardIsShowcased(InHandCard inHandCard)
            {
                inHandCard.card.transform.localScale = new Vector3(currentCardVisualParameters.highlightScaleFactor,
                    currentCardVisualParameters.highlightScaleFactor, 1);
                inHandCard.card.transform.localRotation = Quaternion.identity;


                Vector3 offset = new Vector3(2f, -0.6f, 0f);
                Vector3 targetPos = showcasedCardDisplayZone.transform.position;

                int index = recentlyCreatedCards.IndexOf(inHandCard.card.sigil);
                if (index != -1)
                {
                    targetPos += new Vector3(0, 0, 3);
                    targetPos += offset * index;
                    targetPos -= offset * 0.5f * (recentlyCreatedCards.Count - 1);
                    inHandCard.card.sortingGroup.sortingOrder = cardSelectedSortingOrder  + index + 1;
                }

                inHandCard.card.transform.position = Vector3.SmoothDamp(inHandCard.card.transform.position, targetPos,
                    ref inHandCard.recentlyShowcasedRefPosVel, 8 * Time.unscaledDeltaTime);
            }

            //0)if the player has no card hovered, set all card highlights to 0
            //1)if the current card is hovered, increase its highlight amount to 1
            //2)if the current card is selected, increase its highlight amount to 1
            //3)otherwise, if not selected and not highlighted, decrease its highlight amount over time and slider everything over by a bit if something between has a higher amount
            void UpdateHorizontalAdjustment(InHandCard inHandCard, int index)
            {   
                // Hover or fake hover pins the highlight at 1; any other card decays linearly
                // toward 0.
                if (hoveredCard == inHandCard.card || fakeHoveredCard == inHandCard.card)
                {
                    inHandCard.highlightAmount = 1;
                }
                else
                {
                    inHandCard.highlightAmount = Mathf.MoveTowards(inHandCard.highlightAmount, 0,
                        Time.unscaledDeltaTime * currentCardVisualParameters.highlightDecayRate);
                }
                
                // && binds tighter than ||, so the condition reads as: a real hover not on the
                // held card, or a fake hover not on the held card.
                if (hoveredCard != null && hoveredCard != selectedCard || fakeHoveredCard != null && fakeHoveredCard != selectedCard)
                {
                    // The signed slot distance from the hovered card picks the flinch direction.
                    // When hoveredCardIndex is −1, only a fake hover exists, so the fake card's
                    // slot is used instead.
                    int hoveredIndex = cardsInHand_NotSelected_SortedBlueprint.FindIndex(card => card.card == hoveredCard);

                    int horizontalPropagationAmount = index - hoveredIndex;

                    // If we didn't highlight a card, we took the highlighted card out of the hand
                    if (hoveredCardIndex == -1)
                    {
                        int hoveredIndex_fake = cardsInHand_NotSelected_SortedBlueprint.FindIndex(card => card.card == fakeHoveredCard);
                        horizontalPropagationAmount = index - hoveredIndex_fake;
                    }
                    
                    // Relationship:
                    // closeness | distance -> pow(horizontalPropagationFactor) -> % of offset | direction

                    float calculatedOffset = 0;
                    float rightDirectionModifier =
                        horizontalPropagationAmount > 0 ? currentCardVisualParameters.rightHandHorizontalPropagationBias
                            : 0;
                    if (horizontalPropagationAmount != 0)
                    {
                        // For example, with factor 2, base B, bias b and magnitude M, the card
                        // just right of the hover gets (−1 + B(1+b))·M and the card two to the
                        // right gets (−4 + B(1+b))·M. Cards on the left use b = 0 and a negated
                        // result.
                        calculatedOffset = (-Mathf.Pow(Mathf.Abs(horizontalPropagationAmount),
                                              currentCardVisualParameters.horizontalPropagationFactor)
                                              + currentCardVisualParameters.horizontalPropagationFactorBase * (1 + rightDirectionModifier))
                                              * (currentCardVisualParameters.horizontalOffsetMagnitude);
                    }

                    if (horizontalPropagationAmount < 0)
                    {
                        calculatedOffset = -calculatedOffset;
                    }


                    inHandCard.horizontalOffset =
                        Mathf.SmoothDamp(inHandCard.horizontalOffset, calculatedOffset, ref inHandCard.horizontalRefVel,
                            currentCardVisualParameters.horizontalOffsetTime);
                }
                else
                {
                    // With no hover, every card eases back to zero offset.
                    inHandCard.horizontalOffset =
                        Mathf.SmoothDamp(inHandCard.horizontalOffset, 0, ref inHandCard.horizontalRefVel,
                            currentCardVisualParameters.horizontalOffsetTime);
                }
            }
        }

        public int NumberOfCardsBeingDiscarded()
        {
            return discardingCards.Count;
        }

        private bool SelectedCardIsBeingDestroyed()
        {
            // True only when the held card is still in cardsInHand and flagged beingDestroyed, as
            // ExhaustCard leaves it.
            if (selectedCard == null)
                return false;

            foreach (InHandCard card in cardsInHand)
            {
                if (card.beingDestroyed && card.card == selectedCard)
                {
                    return true;
                }

            }

            return false;
        }

        private void SelectedCardUpdate()
        {
            if (selectedCard == null)
            {
                return;
            }

            // The held card always shows at highlight scale with no rotation, whatever the hand
            // layout is doing.
            selectedCard.transform.localScale =
                new Vector3(currentCardVisualParameters.highlightScaleFactor, currentCardVisualParameters.highlightScaleFactor, 1);
            selectedCard.transform.localRotation = Quaternion.identity;
            
            Vector3 selectedCardPos;
            
            // The card follows the pointer only while it is dragged in playerAction outside
            // placement mode and is neither cast nor destroyed. Otherwise it rests at the display
            // zone, for instance while its sigil is on the board.
            if (!InPlacementMode && selectionState is SelectionState.playerAction && !SelectedCardIsBeingCast()
                                 && !SelectedCardIsBeingDestroyed())
            {
                Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);
                // The bool from Raycast is not used; enter is the distance along the ray, which
                // GetPoint turns into the point on the display plane.
                selectedCardPlane.Raycast(ray, out var enter);
                selectedCardPos = ray.GetPoint(enter);
            }
            else
            {
                selectedCardPos = selectedCardDisplayZone.transform.position;
            }

            selectedCard.transform.position = Vector3.SmoothDamp(selectedCard.transform.position, selectedCardPos,
                ref selectedCardRefVel, 0.1f, Mathf.Infinity, Time.unscaledDeltaTime);
            
            // The preselected card always follows the pointer on the same plane, with its own
            // velocity state.
            if (preSelectedCard == null)
            {
                return;
            }

            preSelectedCard.transform.localScale =
                new Vector3(currentCardVisualParameters.highlightScaleFactor, currentCardVisualParameters.highlightScaleFactor, 1);
            preSelectedCard.transform.localRotation = Quaternion.identity;
            Ray ray2 = mainCamera.ScreenPointToRay(Input.mousePosition);
            selectedCardPlane.Raycast(ray2, out var enter2);
            selectedCardPos = ray2.GetPoint(enter2);
            preSelectedCard.transform.position = Vector3.SmoothDamp(preSelectedCard.transform.position, selectedCardPos,
                ref preSelectedCardRefVal, 0.1f, Mathf.Infinity, Time.unscaledDeltaTime);
        }

        public void AddCard(Card newCard)
        {
            InHandCard card = new InHandCard { card = newCard };
            cardsInHand.Add(card);
            // New cards appear at a fixed world point and are flagged recentlySelected, so they
            // ease into their slot.
            newCard.transform.position = new Vector3(-6.5f, -4.5f, 0);
            card.recentlySelected = true;

            // A Priority card re-evaluates the whole hand's playability; any other card updates
            // only itself.
            if (newCard.sigil.HasAttribute(SpecialAttribute.attributeType.Priority))
            {
                UpdateAllCardPlayability();
            }
            else
            {
                newCard.ForceUpdatePlayability();
            }
            
            if (CombatManager.Instance != null)
            {
                // During the first- and second-turn tutorials every new card starts unplayable,
                // until the tutorial blink update enables the required one.
                if (CombatManager.Instance.FirstTurnTutorial() || CombatManager.Instance.SecondTurnTutorial())
                {
                    newCard.EnableTutorialUnplayable(true);
                }
            }

            if (newCard.sigil._internalName == "dissipate_tutorial")
            {
                UpdateTutorialCardBlinkAfterChangingCards();
            }
        }

        /// <summary>
        /// Controller mode only, in playerAction or card targeting during combat. It picks the
        /// first card that can be hovered and is both placeable and playable by its animator. If
        /// none qualifies, it takes the first hoverable card. For [destroyed, unplayable, playable]
        /// it picks index 2, or index 1 if no card were playable.
        /// </summary>
        public void HoverFirstCardForController()
        {
            if (ControllerUIInputManager.Instance == null || !ControllerUIInputManager.Instance.InNonMouseMode)
            {
                return;
            }

            if (selectionState != SelectionState.playerAction && selectionState != SelectionState.cardInHandTargeting)
            {
                return;
            }

            if (cardsInHand.IsNullOrEmpty())
            {
                return;
            }

            if (!CombatManager.Instance.inCombat) return;
            
            UpdateAllCardPlayability();

            int firstIndex = -1;
            int selectedIndex = -1;
            for (var i = 0; i < cardsInHand.Count; i++)
            {
                var inHandCard = cardsInHand[i];
                if (inHandCard.beingDestroyed || inHandCard.preventHover)
                {
                    continue;
                }

                if (firstIndex == -1)
                {
                    firstIndex = i;
                }

                if (CanPlaceCard(inHandCard.card) && inHandCard.card.GetAnimatorPlayability())
                {
                    selectedIndex = i;
                    break;
                }

            }

            if (selectedIndex == -1)
            {
                selectedIndex = firstIndex;

            }

            if (selectedIndex == -1)
            {
                return;
            }

            controllerSelectedCardIndex = selectedIndex;
            Card cardToHighlight = cardsInHand[selectedIndex].card;


            // The previous hover is exited first, so its detail visuals and outline are reset
            // before the new card is highlighted.
            if (hoveredCard != null && hoveredCard != cardToHighlight)
            {
                OnCardHoverExit(hoveredCard);
            }

            hoveredCardIndex = selectedIndex;
            SetHoveredCard(cardToHighlight);
            cardsInHand[hoveredCardIndex].highlightAmount = 1;
            cardsInHand[hoveredCardIndex].card.sortingGroup.sortingOrder = cardSelectedSortingOrder;
            cardToHighlight.SetDetailVisuals_ForController(true);

            if (EventSystem.current != null && inCombatSelectable != null)
            {
                EventSystem.current.SetSelectedGameObject(inCombatSelectable.gameObject);
            }
        }

        public void UpdateAllCardPlayability()
        {
            foreach (var inHandCard in cardsInHand)
            {
                inHandCard.card.ForceUpdatePlayability();
            }
        }

        public void SetHoveredCard(Card newCard)
        {
            // Outlines are refreshed for the new card and then for the old one. Every hover change
            // also drops any fake hover.
            Card prevHoveredCard = hoveredCard;
            hoveredCard = newCard;
            if (hoveredCard != null)
            {
                hoveredCard.UpdateCardSelectionOutlineInHand();
                hoveredCard.SetDetailVisuals_ForController(true);
            }

            if (prevHoveredCard != null)
            {
                prevHoveredCard.UpdateCardSelectionOutlineInHand();
                prevHoveredCard.SetDetailVisuals_ForController(false);
            }

            ClearFakeHoveredCard();
        }
        
        public void ClearHoveredCard()
        {
            // hoveredCard is nulled before the old card's outline is refreshed, so the refresh
            // sees it as no longer hovered.
            var oldHoveredCard = hoveredCard;
            hoveredCard = null;
            hoveredCardIndex = -1;
            
            if (oldHoveredCard != null)
            {
                oldHoveredCard.UpdateCardSelectionOutlineInHand();
            }
            ClearFakeHoveredCard();
            oldHoveredCard?.SetDetailVisuals_ForController(false);
        }

        public void SetFakeHoveredCard(SigilDefinition sigil)
        {
            // When no hand card has the sigil, FindIndex returns −1 and the fake hover becomes
            // null.
            fakeHoveredCardIndex = cardsInHand.FindIndex(handCard => handCard.card.sigil == sigil);
            fakeHoveredCard = fakeHoveredCardIndex == -1 ? null : cardsInHand[fakeHoveredCardIndex].card;
        }

        public void ClearFakeHoveredCard()
        {
            fakeHoveredCard = null;
            fakeHoveredCardIndex = -1;
        }
        
        public void ClearFakeHoveredCard(SigilDefinition sigil)
        {
            // Clears the fake hover only if it belongs to this sigil, so a stale call cannot wipe
            // another card's highlight.
            if (fakeHoveredCard != null && fakeHoveredCard.sigil == sigil)
            {
                ClearFakeHoveredCard();
            }
        }

        public bool SigilIsInHandCard(SigilDefinition sigil)
        {
            if (cardsInHand.Any(card => card.card.sigil == sigil))
            {
                return true;
            }

            return false;
        }

        public void RemoveCard(Card toRemoveCard)
        {
            // Held, hovered and preselected references are cleared before the entry is removed. If
            // the card is not in the hand, Find returns null and Remove does nothing.
            if (toRemoveCard == selectedCard)
            {
                ForceExitSelection();
            }

            if (toRemoveCard == hoveredCard)
            {
                ClearHoveredCard();
            }

            if (toRemoveCard == preSelectedCard)
            {
                ForceExitPreSelection();
            }

            cardsInHand.Remove(cardsInHand.Find(handCard => handCard.card == toRemoveCard));
        }

        public void ClearCards()
        {
            // Empties the list only; hover, selection and preselection fields are left as they
            // are.
            cardsInHand.Clear();
        }

        private void OnControllerMovementTick(int2 movement)
        {
            // Raw ticks and spoofed ticks share the same deferred handler, which runs after the
            // frame ends.
            OnControllerMovementTick_Late(movement).Forget();
        }

        public void SpoofControllerMovement(int2 movement)
        {
            OnControllerMovementTick_Late(movement).Forget();
        }

        private async UniTask OnControllerMovementTick_Late(int2 movement)
        {
            await UniTask.WaitForEndOfFrame();

            // Ticks are ignored while a full-screen popup or the reward browser is active.
            if (FullScreenPopupManager.Instance.IsShowing() || GetRewardBrowser().SelectionInProgress())
            {
                return;
            }

            if (!cardsInHand.IsNullOrEmpty() && (selectionState == SelectionState.playerAction ||
                                                 selectionState == SelectionState.cardInHandTargeting))
            {
                if (CombatManager.Instance.inCombat)
                {
                    // The hand is navigated only while the in-combat selectable has UI focus. A
                    // step moves the hover only when the hovered card, or the middle card (index
                    // Count/2, so 2 of 5), passes the raycast check one unit above it, no sigil is
                    // held, and the stick is not pushed up.
                    if (EventSystem.current.currentSelectedGameObject == inCombatSelectable.gameObject)
                    {
                        InHandCard middleCard = cardsInHand[cardsInHand.Count / 2];
                        
                        Card raycastedCard = hoveredCard != null ? hoveredCard : middleCard.card;
                        RaycastRouter router = raycastedCard.gameObject.GetComponent<RaycastRouter>();
                        
                        if (RaycastInputManager.Instance.ValidateAnyInHandCard(router, raycastedCard.transform.position + raycastedCard.transform.up * 1) 
                            && !HasSigilInHand() && movement.y < 1)
                        {
                            CardHoverEnter_CardIndexDelta(movement.x);
                        }

                        // After 0.25 s of real time and two frames, if focus has moved off the
                        // hand, the clamped card's hover is cleared.
                        await UniTask.WaitForSeconds(0.25f, true);
                        await UniTask.DelayFrame(2);

                        if (EventSystem.current.currentSelectedGameObject != inCombatSelectable.gameObject)
                        {
                            controllerSelectedCardIndex = math.clamp(controllerSelectedCardIndex, 0, cardsInHand.Count - 1);
                            OnCardHoverExit(cardsInHand[controllerSelectedCardIndex].card);
                        }
                    }
                    else
                    {
                        controllerSelectedCardIndex = math.clamp(controllerSelectedCardIndex, 0, cardsInHand.Count - 1);
                        OnCardHoverExit(cardsInHand[controllerSelectedCardIndex].card);
                    }
                }

                return;
            }

            if (selectionState == SelectionState.enemyTargeting)
            {
                Enemy previousSelectedEnemy = currentControllerSelectedEnemy;
                if (currentControllerSelectedEnemy == null && Enemy.GetEnemies().Count > 0)
                {
                    currentControllerSelectedEnemy = Enemy.GetEnemies().First();
                }

                if (currentControllerSelectedEnemy != null && (movement.x != 0 || movement.y != 0))
                {
                    List<Enemy> enemies = Enemy.GetEnemies().ToList();
                    // Enemies are sorted from highest to lowest screen y, so each search below
                    // takes the topmost match first.
                    enemies.Sort((a, b) => b.transform.position.y.CompareTo(a.transform.position.y));

                    // Left or right jumps to the topmost other enemy whose sectors overlap that
                    // side.
                    if (movement.x != 0)
                    {
                        foreach (Enemy enemy in enemies)
                        {
                            if (currentControllerSelectedEnemy != enemy)
                            {
                                HashSet<Rotation> sides =
                                    movement.x > 0 ? Rotation.rightSide : Rotation.leftSide;
                                bool findEnemyOnSameSide =
                                    enemy.GetCurrentSectors().Overlaps(sides);
                                if (findEnemyOnSameSide)
                                {
                                    currentControllerSelectedEnemy = enemy;
                                    break;
                                }
                            }
                        }
                    }

                    if (movement.y != 0)
                    {
                        // Up or down stays on the current enemy's side: right side when its
                        // smallest sector rotation is beyond Six, otherwise left. It then picks
                        // the topmost other enemy on that side.
                        HashSet<Rotation> sides = currentControllerSelectedEnemy.GetCurrentSectors().ToList()
                            .Min(rot => rot.RotationAmount) > Rotation.Six.RotationAmount
                            ? Rotation.rightSide
                            : Rotation.leftSide;
                        
                        foreach (Enemy enemy in enemies)
                        {
                            if (currentControllerSelectedEnemy != enemy)
                            {
                                bool findEnemyOnSameSide =
                                    enemy.GetCurrentSectors().Overlaps(sides);
                                if (findEnemyOnSameSide)
                                {
                                    currentControllerSelectedEnemy = enemy;
                                    break;
                                }
                            }
                        }
                    }

                    if (currentControllerSelectedEnemy)
                    {
                        MouseWarpingHelper.WarpMouseCursor(currentControllerSelectedEnemy.GetTransformToBeHitByLightning()
                            .position);
                        OnAfterMouseWarpSelectedEnemy(previousSelectedEnemy, currentControllerSelectedEnemy);
                    }
                }
            }
            else if (selectionState == SelectionState.sigilOnBoardTargeting)
            {
                // Moves the board position one step in four directions using Jump for vertical
                // moves. The pre-target is set only when the sigil there passes the current
                // validation.
                sigilControllerSelectionPos =
                    sigilControllerSelectionPos.Moved_4Axis(movement.x, movement.y, Position.VerticalMoveType.Jump);
                
                float2 centerOfSigil = sigilControllerSelectionPos.ToXY(Sigil.SCALE);
                Vector3 sigilPosition = new Vector3(centerOfSigil.x, centerOfSigil.y, 0);
                MouseWarpingHelper.WarpMouseCursor(boardManager.GetSigilParentTransform().transform
                    .TransformPoint(sigilPosition));

                SigilDefinition sigil =
                    CombatManager.Instance.SigilAtOrNull(sigilControllerSelectionPos);
                if (sigil != null && targetingSigilValidation(sigil))
                {
                    preTargetSigil = sigil;
                }
                else
                {
                    preTargetSigil = null;
                }
            }
        }

        private void FixedUpdate()
        {
            if (EventSystem.current != null && cardsInHand != null)   
            {
                // With focus away from the hand, the index is clamped so that later controller
                // moves start inside the hand.
                if (EventSystem.current.currentSelectedGameObject != inCombatSelectable.gameObject)
                {
                    // catches cases where the spatial "same-index" relationship doesn't work like in discard scenarios (or multi-card combat scenarios)
                    controllerSelectedCardIndex = math.clamp(controllerSelectedCardIndex, 0, cardsInHand.Count - 1);
                    if (controllerSelectedCardIndex != -1 && controllerSelectedCardIndex > cardsInHand.Count)
                    {
                        OnCardHoverExit(cardsInHand[controllerSelectedCardIndex].card);
                    }
                }
            }
        }

        private void OnAfterMouseWarpSelectedEnemy(Enemy previousSelected, Enemy currentSelected)
        {
            // Ends hover on the previous enemy only when it differs from the new one, then starts
            // hover on the new one. The held card is refreshed because its preview depends on the
            // target.
            if (previousSelected != null && previousSelected != currentSelected)
            {
                previousSelected.OnHoverEnd();
            }

            if (currentSelected != null)
            {
                currentSelected.OnHoverStart();
            }

            if (selectedCard != null)
            {
                selectedCard.UpdateVisuals(false, false, false);
            }
        }

        public void OnCardHoverEnter_CardRef(Card card)
        {
            // Looks up the card's index first; a card not in the hand yields −1, which the
            // internal method ignores.
            int indexInHandToHoverCard =
                cardsInHand.FindIndex(handCard => handCard.card == card);
            OnCardHoverEnter_Internal(card, indexInHandToHoverCard);
        }

        /// <summary>
        /// Steps the controller hover by a delta and skips over the held card. For five cards with
        /// index 2 held, moving right from 1 lands on 2 and hops to 3. If the held card sits at an
        /// edge, for example index 4, moving right from 3 stays on 3.
        /// </summary>
        public void CardHoverEnter_CardIndexDelta(int cardIndexDelta)
        {
            bool stayOnPreHoverIfPossible = false;

            if (cardsInHand.IsNullOrEmpty()) return;

            controllerSelectedCardIndex = math.clamp(controllerSelectedCardIndex, 0, cardsInHand.Count - 1);
            int preHoverCardIndex = controllerSelectedCardIndex;

            controllerSelectedCardIndex = math.clamp(controllerSelectedCardIndex + cardIndexDelta, 0, cardsInHand.Count - 1);
            Card newCard = cardsInHand[controllerSelectedCardIndex].card;

            if (selectedCard == newCard)
            {
                if (controllerSelectedCardIndex == 0 || controllerSelectedCardIndex == cardsInHand.Count - 1)
                {
                    // At the edge of the hand: stay on the previously hovered card
                    stayOnPreHoverIfPossible = true;
                    controllerSelectedCardIndex = preHoverCardIndex;
                    newCard = cardsInHand[controllerSelectedCardIndex].card;
                }
                else
                {
                    // two-"hop" movement
                    controllerSelectedCardIndex = math.clamp(controllerSelectedCardIndex + cardIndexDelta, 0, cardsInHand.Count - 1);
                    newCard = cardsInHand[controllerSelectedCardIndex].card;
                    if (selectedCard == newCard)
                    {
                        stayOnPreHoverIfPossible = true;
                    }
                }
            }

            // Sound and the exit call are skipped when the hover stays on the previous card.
            if (!stayOnPreHoverIfPossible)
            {
                AudioManager.Trigger(AudioTrigger.TriggerType.Card_Hover);
                OnCardHoverExit(cardsInHand[controllerSelectedCardIndex].card);
            }

            OnCardHoverEnter_Internal(newCard, controllerSelectedCardIndex);
            
            // During card targeting, the cursor is warped onto the card so pointer-driven
            // targeting follows the controller.
            if (selectionState is SelectionState.cardInHandTargeting)
            {
                MouseWarpingHelper.WarpMouseCursor(newCard.gameObject.transform.position);
            }

            newCard?.SetDetailVisuals_ForController(true);
        }

        public void CardSelect_ControllerSelection()
        {
            if (selectionState != SelectionState.playerAction && selectionState != SelectionState.cardInHandTargeting)
            {
                return;
            }

            if (!CombatManager.Instance.inCombat) return;

            if (cardsInHand.IsNullOrEmpty()) return;

            if (hoveredCard.SafeIsUnityNull())
            {
                return;
            }

            // Sequence for a controller pick: prepare the cursor for the card, click it, mark the
            // pointer as inside the placement region so placement starts without any pointer
            // movement, then let the cursor finish positioning.
            boardManager.cursor.OnCardSelectedViaController_BeforePoseUpdates(hoveredCard.sigil);
            OnClickDownCard(hoveredCard);
            OnPointerEnterPlacementHitbox();
            boardManager.cursor.OnCardSelectedViaController(hoveredCard.sigil, boardManager);
        }

        private void OnCardHoverEnter_Internal(Card card, int newHoverCardIndex)
        {
            // Ignores cards not in the hand, cards being destroyed and cards blocked by a
            // showcase.
            if (newHoverCardIndex == -1) return;

            if (cardsInHand[newHoverCardIndex].beingDestroyed || cardsInHand[newHoverCardIndex].preventHover) return;

            // In card targeting the hover-changed event fires before the state checks, so target
            // previews update.
            if (selectionState is SelectionState.cardInHandTargeting && !targetedCard)
            {
                OnTargetHoverChangedTrigger();
            }

            if (selectionState != SelectionState.playerAction && selectionState != SelectionState.cardInHandTargeting)
            {
                return;
            }

            if (selectionState == SelectionState.cardBrowserOpen || selectionState == SelectionState.sigilFromBrowserTargeting) return;

            hoveredCardIndex = newHoverCardIndex;
            
            SetHoveredCard(card);
            cardsInHand[hoveredCardIndex].highlightAmount = 1;
            cardsInHand[hoveredCardIndex].card.sortingGroup.sortingOrder = cardSelectedSortingOrder;
        }
        
        public void OnCardHoverExit(Card card)
        {
            if (selectionState == SelectionState.cardInHandTargeting && !targetedCard)
            {
                OnTargetHoverChangedTrigger();
            }

            // The held card keeps its hover in every state except card targeting, where hovering
            // other cards must work normally.
            if (selectedCard != null && selectionState != SelectionState.cardInHandTargeting &&
                selectedCard == hoveredCard)
            {
                return;
            }

            if (selectionState == SelectionState.cardBrowserOpen || selectionState == SelectionState.sigilFromBrowserTargeting) return;
            
            if (hoveredCard == card)
            {
                ClearHoveredCard();
            }
        }

        public void OnClickDownCard(Card card)
        {
            // The select sound plays on every click, including clicks that fail.
            AudioManager.Trigger(AudioTrigger.TriggerType.Card_Select);

            bool canPlaceCard = CanPlaceCard(card);

            // In playerAction, a card clicked while another is being cast is queued as the
            // preselected card. Otherwise it is picked up and the cursor snaps to its preview
            // rotation. In card targeting, a valid card becomes the target.
            if (selectionState is SelectionState.playerAction && canPlaceCard)
            {
                if (SelectedCardIsBeingCast())
                {
                    OnClickDownCard_PreSelect(card);
                }
                else
                {
                    OnClickDownCard_Placement(card);
                    liveSigilPose = liveSigilPose.WithRotation(card.CardPreviewRotation);
                    boardManager.cursor.SnapRotation(card.CardPreviewRotation, true);
                }
            }
            else if (selectionState is SelectionState.cardInHandTargeting && canPlaceCard)
            {
                OnClickDownCard_Selection(card);
            }
            else
            {
                OnClickDownCard_Failure(card);
            }
        }

        public bool MustPlayQueueEmpty()
        {
            // A null queue counts as empty, matching CanPlaceCard's null check.
            return activeMustPlayQueue == null || activeMustPlayQueue.Count == 0;
        }

        //A strange function that only makes its decision for UI reasons
        public bool SigilIsProbablyPlayable(SigilDefinition sigil)
        {
            // True if any hand card with this sigil reports animator playability. It does not
            // consult CanPlaceCard or the tutorial queue.
            foreach (InHandCard inHandCard in cardsInHand)
            {
                if (inHandCard.card.sigil == sigil)
                {
                    if (inHandCard.card.GetAnimatorPlayability())
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        
        public void UpdateTutorialCardBlinkAfterChangingCards()
        {
            // Highlights are reset first so that only the current step's card ends up blinking.
            foreach (InHandCard inHandCard in cardsInHand)
            {
                inHandCard.card.EnableTutorialHighlight(false);
            }

            // With no tutorial steps left, every card is made playable again.
            if (MustPlayQueueEmpty())
            {
                foreach (InHandCard inHandCard in cardsInHand)
                {
                    inHandCard.card.EnableTutorialUnplayable(false);
                }
                return;
            }

            // The step's card is searched from the right, skipping the held card and discarding
            // cards. If none is found, every card is marked unplayable.
            Card tutorialBlinkCardRef = TryGetNonSelectedCardFromInternalName(activeMustPlayQueue.First().mustPlaySigil_InternalName);
            
            foreach (InHandCard inHandCard in cardsInHand)
            {
                if (inHandCard.card == tutorialBlinkCardRef)
                {
                    inHandCard.card.EnableTutorialHighlight(true);
                    inHandCard.card.EnableTutorialUnplayable(false);
                }
                else
                {
                    inHandCard.card.EnableTutorialHighlight(false);
                    inHandCard.card.EnableTutorialUnplayable(true);
                }
            }
        }
        
        /// <summary>
        /// Called after a placement. It clears tutorial marks, drops the head step and handles its
        /// toast, skips steps whose sigil cannot be played, re-marks cards, and shows the next
        /// step's toast if that step triggers on SigilNextUp.
        /// </summary>
        public void UpdateMustPlayQueueAfterPlacement()
        {
            foreach (InHandCard inHandCard in cardsInHand)
            {
                inHandCard.card.EnableTutorialHighlight(false);
                inHandCard.card.EnableTutorialUnplayable(false);
            }

            if (MustPlayQueueEmpty()) return;

            bool startedHiddenWithFirstStepContinuing = false;
            if (activeMustPlayQueue.First().HasTutorialMessage())
            {
                if (activeMustPlayQueue.First().tutorialHideTrigger == TutorialStep.ToastTrigger.SigilPlaced)
                {
                    //Clearing the toast isn't great behavior if the next step is the same card
                    //The goal of this check is to not have the toast blink off between two sigil placements
                    bool overwriteToastInsteadOfClearingIt = true;
                    // For a queue like [strike, strike, …] the toast stays up between the two
                    // placements. If that next step is skipped as unplayable, the loop below hides
                    // the toast after all.
                    if (activeMustPlayQueue.Count >= 2 && activeMustPlayQueue[1].mustPlaySigil_InternalName == activeMustPlayQueue.First().mustPlaySigil_InternalName)
                    {
                        overwriteToastInsteadOfClearingIt = false;
                        startedHiddenWithFirstStepContinuing = true;
                    }

                    if (overwriteToastInsteadOfClearingIt)
                    {
                        tutorialToast.Hide();
                    }
                }
            }

            
            
            // The failure counter restarts for each new step.
            activeMustPlayQueue.RemoveAt(0);
            tutorialTryPlaceFailures = 0;

            //Skip past any queue items where the card doesn't show up in the in-combat deck
            while (activeMustPlayQueue.Count > 0)
            {
                if (activeMustPlayQueue.First().SigilCanBePlayed())
                {
                    UpdateTutorialCardBlinkAfterChangingCards();
                    break;
                }

                activeMustPlayQueue.RemoveAt(0);
                if (startedHiddenWithFirstStepContinuing)
                {
                    tutorialToast.Hide();
                }
            }
            
            if (!MustPlayQueueEmpty() && activeMustPlayQueue.First().HasTutorialMessage())
            {
                if (activeMustPlayQueue.First().tutorialShowTrigger == TutorialStep.ToastTrigger.SigilNextUp)
                {
                    tutorialToast.SetMessage(activeMustPlayQueue.First().tutorialMessage);
                }
            }
        }

        public bool CanPlaceCard(Card card)
        {
            // With tutorial steps active, only the head step's sigil may be placed, and only while
            // that card is not marked unplayable.
            if (activeMustPlayQueue != null && activeMustPlayQueue.Count > 0)
            {
                if (card.sigil._internalName != activeMustPlayQueue.First().mustPlaySigil_InternalName)
                    return false;
                if (card.cantPlay_tutorial)
                    return false;
            }

            bool foundCardInHand = false;
            foreach (InHandCard inHandCard in cardsInHand)
            {
                if (inHandCard.card == card)
                {
                    foundCardInHand = true;
                    if (inHandCard.beingDestroyed)
                    {
                        return false;
                    }
                    break;
                }
            }

            // Beyond the tutorial, the card must be in cardsInHand and not being destroyed.
            return foundCardInHand;
        }

        private void OnTryClickDownCard_NUMBER()
        {
            if (selectionState != SelectionState.playerAction && selectionState != SelectionState.cardInHandTargeting)
            {
                return;
            }


            if (CombatManager.Instance == null || !CombatManager.Instance.inCombat) return;

            // The held card is not in the visible row, so keys at or past its index shift by one.
            // With [A,B,C,D] and B held, key 1 selects C.
            int selectedIndex = cardsInHand.FindIndex(card => card.card == selectedCard);
            if (selectedIndex != -1 && selectedIndex <= lastCardNum)
            {
                lastCardNum++;
            }

            Card card;
            if (cardsInHand.Count > lastCardNum && lastCardNum >= 0)
            {
                card = cardsInHand[lastCardNum].card;
            }
            else
            {
                return;
            }

            // Any card already held is put back before the chosen one is taken.
            CancelPlacement();
            
            if (selectionState == SelectionState.playerAction && !SelectedCardIsBeingCast() && CanPlaceCard(card))
            {
                OnClickDownCard_Placement(card);
                // Snaps the held sigil to the card's preview rotation and updates the cursor pose
                // immediately.
                SnapInHandSigil(card);
            }
            else if (selectionState == SelectionState.cardInHandTargeting)
            {
                OnClickDownCard_Selection(card);
            }
            else
            {
                OnClickDownCard_Failure(card);
            }
        }

        private void SnapInHandSigil(Card card)
        {
            liveSigilPose = liveSigilPose.WithRotation(card.CardPreviewRotation);
            boardManager.cursor.UpdatePoseFromMouse(true, null, true);
        }

        private void OnTryClickDownCard_NUMBER0(InputAction.CallbackContext context)
        {
            lastCardNum = 0;
            OnTryClickDownCard_NUMBER();
        }

        private void OnTryClickDownCard_NUMBER1(InputAction.CallbackContext context)
        {
            lastCardNum = 1;
            OnTryClickDownCard_NUMBER();
        }

        private void OnTryClickDownCard_NUMBER2(InputAction.CallbackContext context)
        {
            lastCardNum = 2;
            OnTryClickDownCard_NUMBER();
        }

        private void OnTryClickDownCard_NUMBER3(InputAction.CallbackContext context)
        {
            lastCardNum = 3;
            OnTryClickDownCard_NUMBER();
        }

        private void OnTryClickDownCard_NUMBER4(InputAction.CallbackContext context)
        {
            lastCardNum = 4;
            OnTryClickDownCard_NUMBER();
        }

        private void OnTryClickDownCard_NUMBER5(InputAction.CallbackContext context)
        {
            lastCardNum = 5;
            OnTryClickDownCard_NUMBER();
        }

        private void OnTryClickDownCard_NUMBER6(InputAction.CallbackContext context)
        {
            lastCardNum = 6;
            OnTryClickDownCard_NUMBER();
        }

        private void OnTryClickDownCard_NUMBER7(InputAction.CallbackContext context)
        {
            lastCardNum = 7;
            OnTryClickDownCard_NUMBER();
        }

        private void OnTryClickDownCard_NUMBER8(InputAction.CallbackContext context)
        {
            lastCardNum = 8;
            OnTryClickDownCard_NUMBER();
        }

        private void OnTryClickDownCard_NUMBER9(InputAction.CallbackContext context)
        {
            lastCardNum = 9;
            OnTryClickDownCard_NUMBER();
        }

        private void OnTryClickDownCard_NUMBER10(InputAction.CallbackContext context)
        {
            lastCardNum = 10;
            OnTryClickDownCard_NUMBER();
        }

        private void OnTryClickDownCard_NUMBER11(InputAction.CallbackContext context)
        {
            lastCardNum = 11;
            OnTryClickDownCard_NUMBER();
        }

        public void OnClickDownCard_Failure(Card card)
        {
        }

        public void OnClickDownCard_Selection(Card card)
        {
            // Only cards that the combat manager still lists in the hand pile can be targeted.
            if (CombatManager.Instance == null || !CombatManager.Instance.CardExistsInPile(card.sigil, CombatPileType.InHand))
            {
                OnClickDownCard_Failure(card);
                return;
            }

            targetedCard = card;
            SetHoveredCard(card);
            
            // Written after SetHoveredCard so the index matches the newly targeted card.
            hoveredCardIndex = cardsInHand.FindIndex(handCard => handCard.card == card);
        }

        public void OnClickDownCard_PreSelect(Card card)
        {
            // Refuses cards being destroyed.
            foreach (InHandCard inHandCard in cardsInHand)
            {
                if (inHandCard.card == card)
                {
                    if (inHandCard.beingDestroyed)
                    {
                        return;
                    }
                }
            }

            // The new card's collider is disabled so it cannot be clicked again while it waits.
            InPlacementMode = false;
            hasEnteredPlacementMode = false;
            
            OnCardHoverEnter_CardRef(card);
            ForceExitPreSelection();
            preSelectedCard = card;
            card.cardCollider.enabled = false;
        }

        public void OnClickDownCard_Placement(Card card)
        {
            // Order matters. The previous card is returned first; placement is then forced off so
            // the setter can spawn the new sigil later; then the new card is set and its collider
            // disabled. If the pointer is already over the board, placement starts at once.
            ForceExitSelection();
            InPlacementMode = false;
            hasEnteredPlacementMode = false;
            OnCardHoverEnter_CardRef(card);
            selectedCard = card;
            OnAfterSetSelectedCard();
            card.cardCollider.enabled = false;
            if (inPlacementRegion)
            {
                OnPointerEnterPlacementHitbox();
            }
        }

        public void OnAfterSetSelectedCard()
        {
            if (selectedCard != null)
            {
                selectedCard.EnableTutorialHighlight(false);
            }
        }

        public Card TryGetNonSelectedCardFromInternalName(string internalName)
        {
            Card cardFound = null;
            // Searches from the right, skipping the held card and cards being discarded, so the
            // rightmost eligible match wins.
            foreach (var inHandCard in cardsInHand.Reversed())
            {
                if (inHandCard.card == selectedCard || discardingCards.Contains(inHandCard)) continue;
                if (inHandCard.card.sigil._internalName == internalName)
                {
                    cardFound = inHandCard.card;
                    break;
                }
            }

            return cardFound;
        }

        public Card TryGetCardFromSigilDefinition(SigilDefinition sigil)
        {
            Card found = null;
            // There is no break, so with duplicates the last match in the hand is returned. The
            // InHandCard variant below behaves the same way.
            foreach (InHandCard hand in cardsInHand)
            {
                if (hand.card.sigil == sigil)
                {
                    found = hand.card;
                }
            }

            return found;
        }
        
        public InHandCard TryGetInHandCardFromSigilDefinition(SigilDefinition sigil)
        {
            InHandCard found = null;
            foreach (InHandCard hand in cardsInHand)
            {
                if (hand.card.sigil == sigil)
                {
                    found = hand;
                }
            }

            return found;
        }

        public bool TrySelectCardInHandFromSigil(Sigil sigil)
        {
            Card foundCard = null;
            // Selects the last hand card with the sigil and goes straight into placement mode,
            // marking placement as entered. It returns false if no card matches.
            foreach (InHandCard card in cardsInHand)
            {
                if (card.card.sigil == sigil.sigil)
                {
                    foundCard = card.card;
                }
            }

            if (foundCard == null) return false;

            ForceExitSelection();
            selectedCard = foundCard;
            OnAfterSetSelectedCard();
            SetHoveredCard(foundCard);
            InPlacementMode = true;
            hasEnteredPlacementMode = true;
            hoveredCardIndex = cardsInHand.FindIndex(handCard => handCard.card == foundCard);
            foundCard.cardCollider.enabled = false;

            return true;
        }
        
        public void OnPointerEnterPlacementHitbox()
        {
            inPlacementRegion = true;
            // The region flag is recorded even when placement cannot start, so a later selection
            // can use it.
            if (selectedCard == null || InPlacementMode || selectionState is not SelectionState.playerAction)
            {
                return;
            }
            InPlacementMode = true;
        }

        public void OnPointerExitPlacementHitbox()
        {
            inPlacementRegion = false;
            // Leaving the board area turns placement off, which removes the held sigil.
            if (!InPlacementMode)
            {
                return;
            }
            InPlacementMode = false;
        }

        public void ForceExitPreSelection()
        {
            if (preSelectedCard != null)
            {
                // When the preselected card was just promoted to selected, its collider stays
                // disabled because it is still held.
                if (preSelectedCard != null && preSelectedCard != selectedCard)
                {
                    preSelectedCard.cardCollider.enabled = true;
                }

                if (preSelectedCard == hoveredCard)
                {
                    ClearHoveredCard();
                }

                preSelectedCard = null;
            }
        }

        public void OnPointerEnterLowerHitbox()
        {
            // Forces preselect out when pointer enters lower half for whatever reason
            ForceExitPreSelection();

            // The held card is dropped only after it has been in placement mode, and never while
            // it is being cast.
            if (selectedCard == null || !hasEnteredPlacementMode || selectionState is not SelectionState.playerAction)
            {
                return;
            }

            if (SelectedCardIsBeingCast())
            {
                return;
            }

            InPlacementMode = false;
            ForceExitSelection();
        }

        public void ForceExitSelection()
        {
            // The mouse offset and the live pose are reset even when nothing is held.
            boardManager.cursor.ClearMouseOffset();
            liveSigilPose = Pose.OffBoardPose;
            if (selectedCard == null)
            {
                return;
            }

            BeforeForceExitSelection.Invoke();
            InHandCard pullCard = cardsInHand.Find(handCard => handCard.card == selectedCard);
            // The returned card becomes clickable again, is flagged to ease back into its slot,
            // and has its action slot colliders refreshed.
            if (pullCard != null)
            {
                pullCard.card.cardCollider.enabled = true;
                pullCard.recentlySelected = true;
                pullCard.recentlySelectedRotTime = 0;
                pullCard.card.UpdateActionSlotColliders();
            }

            if (hoveredCard == selectedCard)
            {
                ClearHoveredCard();
            }

            selectedCard = null;

            OnAfterSetSelectedCard();

            // The tutorial blink is not recomputed while a sigil is mid-placement.
            if (!SelectedCardIsBeingCast())
            {
                UpdateTutorialCardBlinkAfterChangingCards();
            }
        }

        public bool SelectedCardIsBeingCast()
        {
            // A placement in progress counts as casting, even before the card reaches the play
            // area pile.
            if (_sigilIsBeingPlaced)
            {
                return true;
            }

            return selectedCard != null && CombatManager.Instance != null && 
                   CombatManager.Instance.CardExistsInPile(selectedCard.sigil, CombatPileType.PlayArea);
        }
        
        private void OnDeselectAction(InputAction.CallbackContext context)
        {
            // Ignored just after the card detail viewer was open. Otherwise it drops any held
            // card, then requests cancellation of a pending selection if that is allowed.
            if (CardDetailViewer.Instance.WasRecentlyOpen())
            {
                return;
            }

            if (!CombatManager.Instance.inCombat) return;

            CancelPlacement();
            OnCancelButtonPressed();
        }

        private void CancelPlacement()
        {
            // A card that is being cast cannot be put back.
            if (SelectedCardIsBeingCast())
            {
                return;
            }

            InPlacementMode = false;
            ForceExitSelection();
        }

        private void OnPreviewInteractMove(InputAction.CallbackContext context)
        {
            if (CardDetailViewer.Instance.WasRecentlyOpen())
            {
                return;
            }

            if (SelectedCardIsBeingCast())
            {
                return;
            }

            Sigil raycastedSigil = boardManager == null ? null : boardManager.GetCameraRaycastSigil();

            // Pressing over a board preview picks it up; a non-mouse press also blocks the next
            // controller placement. After a successful pick-up the pose counts as unmoved, so
            // releasing in place does nothing.
            if (raycastedSigil != null && boardManager.SigilIsInPreview(raycastedSigil.sigil))
            {
                if (context.control.device is not Mouse)
                {
                    preventNextControllerPlacement = true;
                }

                bool previewWasPickedUp = boardManager.TryPickUpPreviewSigil(raycastedSigil);
                if (previewWasPickedUp)
                {
                    hasPoseMovedSinceInteractionStart = false;
                    return;
                }
            }

            // Pressing anywhere else drops a card left held from an earlier interaction.
            DropIfHoldingOldCard();
        }

        private void OnPreviewInteractTryCreate(InputAction.CallbackContext context)
        {
            // A release right after the detail viewer also blocks the next controller placement.
            if (CardDetailViewer.Instance.WasRecentlyOpen())
            {
                preventNextControllerPlacement = true;
                return;
            }

            if (SelectedCardIsBeingCast())
            {
                return;
            }

            if (boardManager != null && !hasPoseMovedSinceInteractionStart)
            {
                return;
            }

            // Non-mouse releases are blocked while the prevent flag is set; mouse releases ignore
            // the flag.
            if (context.control.device is not Mouse && preventNextControllerPlacement)
            {
                return;
            }

            if (boardManager != null)
            {
                // A successful preview placement blocks the next controller placement, so a single
                // press cannot place twice.
                if (boardManager.TryPlacePreviewForHeldSigil())
                {
                    preventNextControllerPlacement = true;
                    return;
                }
            }
        }

        private void OnSelect(InputAction.CallbackContext context)
        {
            if (CardDetailViewer.Instance.WasRecentlyOpen())
            {
                return;
            }

            DropIfHoldingOldCard();
        }

        private void OnSelect_ControllerOnly(InputAction.CallbackContext context)
        {
            if (CardDetailViewer.Instance.WasRecentlyOpen())
            {
                return;
            }

            // The flag is consumed by exactly one controller select press.
            if (preventNextControllerPlacement)
            {
                preventNextControllerPlacement = false;
                return;
            }

            // In sigil targeting the press goes to whatever raycast router the cursor is over, and
            // nothing else happens.
            if (selectionState == SelectionState.sigilOnBoardTargeting)
            {
                RaycastRouter _raycastRouter = RaycastInputManager.Instance.GetRaycastRouter_Unsafe();
                if (_raycastRouter != null)
                {
                    _raycastRouter.OnSelect();
                }
                return;
            }
            else
            {
                // During enemy targeting the controller's current enemy is locked in as the
                // target, before placement or card selection is tried.
                if (currentControllerSelectedEnemy != null && selectionState == SelectionState.enemyTargeting &&
                    !targetedEnemy)
                {
                    targetedEnemy = currentControllerSelectedEnemy;
                }

                if (HasSigilInHand())
                {
                    boardManager.TryPlaceHeldSigil(context);
                }
                else
                {
                
                    CardSelect_ControllerSelection();
                }
            }


            ControllerUIInputManager.Instance.DelaySetMouseMode(true).Forget();
        }

        private void OpenDetailMode(InputAction.CallbackContext context)
        {
            if (HasSigilInHand())
            {
                return;
            }
            
            if (!hoveredCard.SafeIsUnityNull())
            {
                CardDetailViewer.Instance.OpenViewer(hoveredCard.sigil);
                return;
            }
        }

        private void DropIfHoldingOldCard()
        {
            //This will only clear up old states that weren't released, like holding down lmb over a card in hand then opening a menu
            if (!newCardSelectedThisFrame && !SelectedCardIsBeingCast() &&
                boardManager.SigilInHand == null)
            {
                CancelPlacement();
            }
        }

        public async UniTask<SelectionTarget> SelectTarget(SelectionTarget selectionType, bool allowCanceling = true,
            SigilDefinition sigilContext = null)
        {
            Debug.Log($"ST: {selectionType?.GetType().Name ?? "AUTO"}");
            // A null target returns null immediately. When auto-selection succeeds, the same
            // object comes back already filled in, without prompting.
            if (selectionType == null)
            {
                return null;
            }

            if (AttemptAutoSelect(selectionType))
            {
                return selectionType;
            }
            
            if (sigilContext != null)
            {
                // The source sigil's active visuals stay on for the whole wait and are switched
                // off afterwards.
                await boardManager.SigilIsActiveVisuals(sigilContext, true);
            }
            
            if (sigilContext != null)
            {
                selectionType.source = sigilContext;
            }

            this.sigilContext = sigilContext;

            if (sigilContext != null)
            {
                selectionType.source = sigilContext;
            }

            inSelection = true;
            EnableSelection(selectionType, allowCanceling);

            // Polls each frame until WrapUpSelection runs. The result is null when the player
            // cancelled; otherwise it is a new target object for card and enemy prompts, or the
            // passed-in object for sigil prompts.
            await STasync.WaitUntil(() => !inSelection);

            this.sigilContext = null;

            if (sigilContext != null)
            {
                await boardManager.SigilIsActiveVisuals(sigilContext, false);
            }
                        
            return selectionTarget;
        }

        public async UniTask<SelectionTarget> ShowOrbScreen()
        {
            // Clears the hover, then waits on the orb confirmation the same way SelectTarget does,
            // with no option to cancel.
            ClearHoveredCard();

            inSelection = true;
            EnableSelection(new ConfirmOrbSelection(), false);

            await STasync.WaitUntil(() => !inSelection);

            return selectionTarget;
        }

        // Returns whether the given selection target should be autoselected based on its state,
        // and updates the state if it does.
        private bool AttemptAutoSelect(SelectionTarget target)
        {
            if (!AutoSelectEnabled)
            {
                return false;
            }
            if (target is SingleCardInHandTarget sCIHTarget)
            {
                return AttemptAutoSelectCardInHand(sCIHTarget);
            }
            if (target is MultiCardInHandTarget mCIHTarget)
            {
                return AttemptAutoSelectCardsInHand(mCIHTarget);
            }
            if (target is SingleEnemyTarget sETarget)
            {
                return AttemptAutoSelectSingleEnemy(sETarget);
            }
            if (target is SigilFromSetSelection sigilSetTarget)
            {
                return AttemptAutoSelectSigilSet(sigilSetTarget);
            }
            if (target is SingleSigilOnBoardTarget onBoardSigilTarget)
            {
                return AttemptAutoSelectOnBoardSigil(onBoardSigilTarget);
            }
            // Any other selection type always waits for the player.
            return false;
        }

        private bool AttemptAutoSelectCardsInHand(MultiCardInHandTarget target)
        {
            List<Card> cards = new List<Card>();
            foreach (SelectionManager.InHandCard handCard in cardsInHand)
            {
                if (handCard.card != selectedCard)
                {
                    cards.Add(handCard.card);
                }
            }

            // Out of combat, or when fewer eligible cards exist than must be chosen, the result is
            // an empty list. For example, needing 2 with only 1 other card yields none, and
            // exactly 2 still prompts.
            if (CombatManager.Instance != null && !CombatManager.Instance.inCombat)
            {
                target.Cards = new List<Card>();
                return true;
            }
            
            if (cards.Count < target.numberToSelect)
            {
                target.Cards = new List<Card>();
                return true;
            }

            return false;
        }

        private void EnableSelection(SelectionTarget selectionType, bool allowCanceling)
        {
            // Switching to playerSpectate first runs the previous state's teardown and gates input
            // before the prompt's own state is entered.
            SetSelectionState(SelectionState.playerSpectate);

            _playerHasCanceled = false;

            cancelAllowed = allowCanceling;
            Debug.Log($"Allow canceling: {allowCanceling}");

            cancelButton.Reset();

            if (allowCanceling)
            {
                cancelButton.Show();
            }

            // The prompt heading is passed as override name text, so when it is non-empty it
            // replaces the source's name.
            ShowSelectionPrompt(selectionType.localizedPrompt, selectionType.source, selectionType.localizedPromptHeading);
            
            switch (selectionType)
            {
                case SingleCardInHandTarget _:
                    StartCoroutine(PromptCardInHandSelection());
                    break;
                case MultiCardInHandTarget mCIHTarget:
                    StartCoroutine(PromptSeveralCardsInHandSelection(mCIHTarget.numberToSelect));
                    break;
                case SingleEnemyTarget _:
                    StartCoroutine(PromptTargetEnemySelection());
                    break;
                case SingleSigilOnBoardTarget onBoardSigilTarget:
                    StartCoroutine(PromptTargetSigilSelection(onBoardSigilTarget));
                    break;
                case SigilFromSetSelection sigilFromSetSelection:
                    // Card rewards use the reward browser instead of the card browser and hide the
                    // selection prompt.
                    if (!sigilFromSetSelection.isCardReward)
                    {
                        Debug.Log("Opening sigil from set selection.");
                        StartCoroutine(PromptSigilFromSetSelection(sigilFromSetSelection));
                    }
                    else
                    {
                        Debug.Log("Opening card reward menu.");
                        selectionPromptUI.Hide();
                        StartCoroutine(PromptCardRewardFromSetSelection(sigilFromSetSelection, allowCanceling));
                    }

                    break;
                case ConfirmOrbSelection:
                    Debug.Log("Opening orb reward menu.");
                    selectionPromptUI.Hide();
                    StartCoroutine(OpenOrbGainConfirmation());
                    break;
            }
        }

        private IEnumerator PromptCardInHandSelection()
        {
            SetSelectionState(SelectionState.cardInHandTargeting);
            targetedCard = null;

            // Polled once per frame until a card is targeted or the player cancels.
            while (targetedCard == null && !_playerHasCanceled)
            {
                yield return null;
            }

            if (_playerHasCanceled)
            {
                selectionTarget = null;
            }
            else
            {
                selectionTarget = new SingleCardInHandTarget
                {
                    Card = targetedCard
                };
            }

            targetedCard = null;

            WrapUpSelection();
        }

        private IEnumerator PromptSeveralCardsInHandSelection(int selectionCount)
        {
            SetSelectionState(SelectionState.cardInHandTargeting);
            if (additionalCardTargets == null)
            {
                additionalCardTargets = new List<Card>(2);
            }

            additionalCardTargets.Clear();

            // Each click toggles a card in or out, and the loop ends as soon as the count is
            // reached. With a count of 2, clicking A, A, B and then C finishes with [B, C].
            while (additionalCardTargets.Count < selectionCount && !_playerHasCanceled)
            {
                if (targetedCard != null)
                {
                    if (additionalCardTargets.Contains(targetedCard))
                    {
                        targetedCard.SetSelectedVisuals(false);
                        additionalCardTargets.Remove(targetedCard);
                    }
                    else
                    {
                        targetedCard.SetSelectedVisuals(true);
                        additionalCardTargets.Add(targetedCard);
                    }

                    targetedCard = null;
                }

                yield return null;
            }

            if (_playerHasCanceled)
            {
                selectionTarget = null;
            }
            else
            {
                selectionTarget = new MultiCardInHandTarget
                {
                    Cards = new List<Card>(additionalCardTargets)
                };
            }

            // The selected marking is removed from every chosen card whether the prompt finished
            // or was cancelled.
            foreach (Card selectedCard in additionalCardTargets)
            {
                selectedCard.SetSelectedVisuals(false);
            }

            additionalCardTargets.Clear();
            WrapUpSelection();
        }

        private IEnumerator PromptTargetEnemySelection()
        {
            // The controller target is nulled before entering the state, so setup picks a fresh
            // default enemy.
            currentControllerSelectedEnemy = null;
            SetSelectionState(SelectionState.enemyTargeting);
            targetedEnemy = null;
            preTargetEnemy = null;

            while (targetedEnemy == null && !_playerHasCanceled)
            {
                yield return null;
            }

            if (_playerHasCanceled)
            {
                selectionTarget = null;
            }
            else
            {
                selectionTarget = new SingleEnemyTarget
                {
                    targetedEnemy = targetedEnemy
                };
            }

            targetedEnemy = null;
            preTargetEnemy = null;

            WrapUpSelection();
        }

        private IEnumerator PromptTargetSigilSelection(SingleSigilOnBoardTarget target)
        {
            SetSelectionState(SelectionState.sigilOnBoardTargeting);

            targetedSigil = null;
            preTargetSigil = null;
            // Targets must pass both the caller's rule and be on the board. The same rule also
            // filters hover and controller pre-targets.
            targetingSigilValidation = sigil =>
                target.validation(sigil) && boardManager.SigilIsOnBoard(sigil);
            
            bool targetFoundOrCanceled = false;

            while (!targetFoundOrCanceled)
            {
                if (_playerHasCanceled)
                {
                    targetFoundOrCanceled = true;
                    break;
                }

                // A locked target is re-checked every frame. If it has left the board or become
                // invalid, it is cleared so the player can pick again.
                if (targetedSigil != null)
                {
                    if (boardManager != null && boardManager.SigilIsOnBoard(targetedSigil) &&
                        target.validation(targetedSigil))
                    {
                        targetFoundOrCanceled = true;
                        break;
                    }
                    else
                    {
                        targetedSigil = null;
                    }
                }

                yield return null;
            }

            if (_playerHasCanceled)
            {
                selectionTarget = null;
            }
            else
            {
                target.targetedSigil = targetedSigil;
                selectionTarget = target;
            }
            
            preTargetSigil = null;
            targetedSigil = null;

            WrapUpSelection();
        }

        private IEnumerator PromptSigilFromSetSelection(SigilFromSetSelection target)
        {
            SetSelectionState(SelectionState.sigilFromBrowserTargeting);

            // A getter refreshes the options just before showing them, which is also why
            // auto-selection skips targets that have one.
            if (target.sigilOptionsGetter != null)
            {
                target.sigilOptions = target.sigilOptionsGetter.Invoke();
            }

            int selectableCount = 0;
            
            if (target.deactivatedSigils.Count == 0)
            {
                selectableCount = target.sigilOptions.Count;
            }
            else
            {
                target.sigilOptions.ForEach(sigil =>
                {
                    if (!target.deactivatedSigils.Contains(sigil))
                    {
                        selectableCount++;
                    }
                });
            }
            
            // The requested count is capped at the number of options not deactivated. For example,
            // five options with two deactivated and four requested become three.
            if (selectableCount < target.numberOfSigils)
            {
                target.numberOfSigils = selectableCount;
            }

            // Draw-pile browsing is always sorted by name; otherwise the order is backwards or
            // left as given.
            CardBrowser.SortBy sortBy = target.selectBackwards ? CardBrowser.SortBy.Backwards : CardBrowser.SortBy.None;
            cardBrowser.SetBrowserState(new CardBrowser.CardBrowserState
            {
                sigils = target.sigilOptions,
                deactivatedSigils = target.deactivatedSigils,
                maxSelectionCount = target.numberOfSigils,
                sortBy = target.sourcePile == CombatPileType.DrawPile ? CardBrowser.SortBy.Name : sortBy
            });

            while (cardBrowser.SelectionInProgress() && !_playerHasCanceled)
            {
                yield return null;
            }

            if (_playerHasCanceled)
            {
                selectionTarget = null;
            }
            else
            {
                selectionTarget = target;
                target.targetedSigils = new List<SigilDefinition>(cardBrowser.selectionResult);
            }

            WrapUpSelection();
        }

        private IEnumerator OpenOrbGainConfirmation()
        {
            SetSelectionState(SelectionState.sigilFromBrowserTargeting);
            
            rewardBrowser.OpenOrbReward();

            // Waits until the reward browser finishes. Afterwards the orb count increases, an
            // achievement is set, and the first-orb flag is saved once, whether or not the wait
            // ended through cancellation.
            while (rewardBrowser.SelectionInProgress() && !_playerHasCanceled)
            {
                yield return null;
            }
            
            CardSetManager.Instance.CurrentOrbCount++;
            
            SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Obtain_AstralGem);
            
            if (!SaveUtility.metaProgressionData.hasSeenOrb)
            {
                SaveUtility.metaProgressionData.hasSeenOrb = true;
                SaveUtility.SaveMetaprogressionData();
            }
            
            WrapUpSelection();
        }

        private IEnumerator PromptCardRewardFromSetSelection(SigilFromSetSelection target, bool allowCanceling)
        {
            SetSelectionState(SelectionState.sigilFromBrowserTargeting);

            // The count is capped at the number of options. All options are recorded as
            // encountered before the browser opens.
            if (target.sigilOptions.Count < target.numberOfSigils)
            {
                target.numberOfSigils = target.sigilOptions.Count;
            }
            
            SaveUtility.SetCompendiumValues(target.sigilOptions, SaveUtility.CompendiumnData.CompendiumnState.Encountered);

            rewardBrowser.SetBrowserState(new RewardBrowser.CardRewardBrowserState
            {
                sigils = target.sigilOptions,
                maxSelectionCount = target.numberOfSigils,
                allowSkipping = allowCanceling
            });

            
            // Cancelling counts only when skipping is allowed. The & on two bools gives the same
            // result as &&, but both sides are always evaluated.
            while (rewardBrowser.SelectionInProgress() && !(_playerHasCanceled & allowCanceling))
            {
                yield return null;
            }

            if (_playerHasCanceled & allowCanceling)
            {
                selectionTarget = null;
            }
            else
            {
                selectionTarget = target;
                target.targetedSigils = new List<SigilDefinition>(rewardBrowser.selectionResult);
                // On completion the whole option list is recorded as acquired.
                SaveUtility.SetCompendiumValues(target.sigilOptions, SaveUtility.CompendiumnData.CompendiumnState.Aquired);
                AudioManager.Trigger(AudioTrigger.TriggerType.Card_Select);
            }
            
            // WrapUpSelection waits until the card pack has finished positioning.
            while (CardPackOpeningController.IsPositioningPack())
            {
                yield return null;
            }

            WrapUpSelection();
        }

        public async UniTask<TileFromSigilSelection> PromptTileFromSigilSelection(TileFromSigilSelection target)
        {
            SetSelectionState(SelectionState.tileFromSigilTargeting);


            await sigilTileSelector.SetBrowserState(target.tileSelectorArgs, target.tileSelectorOrbArgs);

            await STasync.WaitUntil(() => !sigilTileSelector.SelectionInProgress());

            // A skipped selection waits 0.1 s. Otherwise it waits 0.33 s or 0.65 s depending on
            // whether a pre-acquisition animation ran, then another 0.65 s after the
            // post-acquisition animation.
            if (sigilTileSelector.WasSkipped())
            {
                Debug.Log($"Tile Selection Skipped!");
                await UniTask.WaitForSeconds(0.1f, true);
            }
            else
            {
                if (sigilTileSelector.AnimateBeforeCardAcquisitionIfNecessary())
                {
                    await UniTask.WaitForSeconds(0.33f, true);
                }
                else
                {
                    await UniTask.WaitForSeconds(0.65f, true);
                }

                sigilTileSelector.AnimateAfterCardAcquisitionIfNecessary();
                
                await UniTask.WaitForSeconds(0.65f, true);
            }

            selectionTarget = target;

            // Results are copied from the tile selector before ClearAll resets it.
            target.targetedTiles = sigilTileSelector.selectionResult;

            target.tileSelectorArgs = sigilTileSelector.currentArgs;

            target.unsafeSelectedSigils.Clear();
            target.unsafeSelectedSigils.AddRange(sigilTileSelector.GetSelectedSourceSigils());

            sigilTileSelector.ClearAll();

            sigilTileSelector.CloseBrowser();

            WrapUpSelection();

            return target;
        }

        public async UniTask ShowCardBrowser(CardBrowser.CardBrowserState state)
        {
            // Prevent opening the card browser in any state other than playerAction or when the browser is already open.
            if (selectionState != SelectionState.playerAction) return;

            // Only opens from playerAction. After the browser closes, playerAction returns only if
            // nothing else has changed the state in the meantime.
            SetSelectionState(SelectionState.cardBrowserOpen);

            playerCardBrowser.SetBrowserState(state);

            await STasync.WaitUntil(() => !playerCardBrowser.BrowserOpen);

            if (selectionState == SelectionState.cardBrowserOpen)
            {
                SetSelectionState(SelectionState.playerAction);
            }
        }

        public void TogglePlayerCardBrowser()
        {
            
            if (!isPlayerCardBrowserOpen)
            {
                OpenPlayerCardBrowser();
            }
            else
            {
                ClosePlayerCardBrowser();
            }
        }

        public void OpenPlayerCardBrowser()
        {
            // The targeting card browser is force-hidden while the deck is shown. selectionState
            // is not changed, so combat input keeps its current gating.
            isPlayerCardBrowserOpen = true;
            
            cardBrowser.SetForceHidden(true);
            CardBrowser.CardBrowserState browserState = new CardBrowser.CardBrowserState
            {
                sigils = CardSetManager.Instance.GetUnsafePlayerCardSet().cards,
                viewOnly = true,
                sortBy = CardBrowser.SortBy.None,
                overrideStringTitle = ScriptLocalization.UI_CardBrowser_Deck.Title,
                overrideStringCaption = ScriptLocalization.UI_CardBrowser_Deck.Description
            };
            // The browser is opened first and then given the deck contents in view-only mode.
            playerCardBrowser.OpenBrowser();
            playerCardBrowser.SetBrowserState(browserState);
        }

        public void ClosePlayerCardBrowser()
        {
            ClosePlayerCardBrowser(true);
        }

        public void ClosePlayerCardBrowser(bool showMapIfAppropriate)
        {
            isPlayerCardBrowserOpen = false;
            cardBrowser.SetForceHidden(false);
            playerCardBrowser.CloseBrowser();
            // The map is offered again only when a combat manager exists and the caller asks for
            // it.
            if (CombatManager.Instance!=null && showMapIfAppropriate)
            {
                CombatManager.Instance.ShowMapIfAppropriate();
            }
        }

        private void OnEnterPlacementMode()
        {
            // A toast appears on entering placement only when the head step has a message and
            // shows on SigilPlaced.
            if (MustPlayQueueEmpty())
            {
                return;
            }

            if (!activeMustPlayQueue.First().HasTutorialMessage())
            {
                return;
            }

            if (activeMustPlayQueue.First().tutorialShowTrigger != TutorialStep.ToastTrigger.SigilPlaced)
            {
                return;
            }

            tutorialToast.SetMessage(activeMustPlayQueue.First().tutorialMessage);
        }

        private Rotation ForceRotationForTutorialSigil()
        {
            // Outside a forcing tutorial step the sigil spawns at Twelve. Otherwise it spawns in
            // the step's invalid rotation.
            if (activeMustPlayQueue == null || activeMustPlayQueue.Count == 0)
            {
                return Rotation.Twelve;
            }

            if (!activeMustPlayQueue.First().forceRotation)
            {
                return Rotation.Twelve;
            }

            var badRotation = activeMustPlayQueue.First().GetInvalidRotation();

            return badRotation;
        }

        public bool PlayerCardBrowserIsOpen()
        {
            return isPlayerCardBrowserOpen;
        }

        public void WrapUpSelection()
        {
            // Clearing inSelection ends every await on it. The cancel button is hidden and
            // disabled before the state returns to playerAction.
            inSelection = false;
            cancelButton.Hide();
            cancelAllowed = false;
            SetSelectionState(SelectionState.playerAction);
        }

        // The following functions return whether the current selection target should be autoselected

        private bool AttemptAutoSelectOnBoardSigil(SingleSigilOnBoardTarget onBoardTarget)
        {
            // Out of combat, or when no board sigil passes validation, the target resolves to null
            // without prompting. It never auto-picks a single valid sigil.
            List <Sigil> boardSigils = boardManager.AllOnBoardSigils().Where(sigil => onBoardTarget.validation(sigil.sigil)).ToList();

            if (CombatManager.Instance != null && !CombatManager.Instance.inCombat)
            {
                onBoardTarget.targetedSigil = null;
                return true;
            }

            if (boardSigils.Count == 0)
            {
                onBoardTarget.targetedSigil = null;
                return true;
            }

            return false;
        }

        private bool AttemptAutoSelectCardInHand(SingleCardInHandTarget target)
        {
            // Zero other cards, or being out of combat, gives null. Exactly one other card is
            // picked automatically, and two or more prompt.
            List<Card> cards = new List<Card>();
            foreach (SelectionManager.InHandCard handCard in cardsInHand)
            {
                if (handCard.card != selectedCard)
                {
                    cards.Add(handCard.card);
                }
            }

            if (CombatManager.Instance != null && !CombatManager.Instance.inCombat)
            {
                target.Card = null;
                return true;
            }
            
            if (cards.Count < 1)
            {
                target.Card = null;
                return true;
            }

            if (cards.Count == 1)
            {
                target.Card = cards[0];
                return true;
            }

            return false;
        }

        private bool AttemptAutoSelectSingleEnemy(SingleEnemyTarget target)
        {
            // There is no combat check here. No enemies, or only hidden ones, gives null.
            List<Enemy> enemies = Enemy.GetEnemies();

            if (enemies.Count == 0)
            {
                target.targetedEnemy = null;
                return true;
            }

            int untargetable = 0;
            Enemy untargeted = null;
            foreach (Enemy enemy in enemies)
            {
                if (enemy.CountStacksOf(StatusEffect.Status.Multihit_Immune_Hidden) > 0)
                {
                    untargetable += 1;
                }
                else
                {
                    untargeted = enemy;
                }
            }

            if (untargetable == enemies.Count)
            {
                target.targetedEnemy = null;
                return true;
            }

            // Exactly one enemy without Multihit_Immune_Hidden stacks is chosen automatically. For
            // example, three enemies with two hidden yields the third.
            if (untargetable == enemies.Count - 1)
            {
                target.targetedEnemy = untargeted;
                return true;
            }

            return false;
        }
        
        private bool AttemptAutoSelectSigilSet(SigilFromSetSelection target)
        {
            if (target.sigilOptionsGetter != null)
            {
                return false;
            }
            
            // Random mode returns every option when there are no more than needed. Otherwise it
            // shuffles by random keys and takes the first numberOfSigils.
            if (target.selectRandomly)
            {
                if (target.sigilOptions.Count <= target.numberOfSigils)
                {
                    target.targetedSigils = new List<SigilDefinition>(target.sigilOptions);
                    return true;
                }

                System.Random rng = new System.Random();
                List<SigilDefinition> selection = new List<SigilDefinition>();
                List<SigilDefinition> sigilList = target.sigilOptions.OrderBy(_ => rng.Next()).ToList();

                for (int i = 0; i < target.numberOfSigils; ++i)
                {
                    selection.Add(sigilList[i]);
                }
                target.targetedSigils = selection;
                return true;
            }

            // With no options and no random mode, the result is an empty list. Any other case
            // prompts.
            if (target.sigilOptions.Count == 0)
            {
                target.targetedSigils = new List<SigilDefinition>();
                return true;
            }
            
            return false;
        }
        
        public void OnCancelButtonPressed()
        {
            // Cancel requests are ignored unless the current selection allowed cancelling; the
            // prompt coroutine reacts on its next poll.
            if (!cancelAllowed)
            {
                return;
            }

            _playerHasCanceled = true;
        }

        private void OnTargetHoverChangedTrigger()
        {
            OnTargetHoverChanged.Invoke();
        }

        public void OnPlayerTurnEnd()
        {
            // Going to spectate runs the teardown of whatever state was active before previews are
            // dismissed.
            SetSelectionState(SelectionState.playerSpectate);
            ForceDismissPreviewSigils();
        }

        /// <summary>
        /// Dismiss the current in-hand sigil and places out of bounds, and performs typical cleanup
        /// </summary>
        public void ForceDismissPreviewSigils()
        {
            
            // Without a board manager there are no previews to dismiss.
            if (boardManager == null) return;
            OnAfterExitedPreviewState();
        }

        /// <summary>
        /// TryRemove all visualizations, which triggers typical cleanup, and updates enemy intents to account for the lack of preview sigils
        /// Recommended only for use when entering and exiting combat, and stance changes
        /// </summary>
        public void OnAfterExitedPreviewState()
        {
            // Each preview sigil is dismissed, has its preview reset to default, and listeners are
            // notified last.
            boardManager.TryDismissAllPreviewSigils();
            CombatManager.Instance.CheckForHideEndTurnWarning();
            boardManager.boardPreviewer.sigils.ForEach(sigilObj => sigilObj.sigil.SetDefaultPreview());
            AfterForceExitedPreplacement.Invoke();
        }

        public bool SigilIsInPreview(SigilDefinition sigil) {
            // With no board manager, no sigil counts as in preview.
            if (boardManager == null)
            {
                return false;
            }
            return boardManager.SigilIsInPreview(sigil);
        }

        public Card SelectionHoverCard()
        {
            // Returns the hovered card only during card targeting.
            if (selectionState != SelectionState.cardInHandTargeting) return null;
            return hoveredCard;
        }
        

        public void OnPlayerTurnStart()
        {
            // Refreshes every hand card's visuals at turn start.
            foreach (InHandCard card in cardsInHand)
            {
                card.card.UpdateVisuals(false, false, false);
            }
        }

        private void MoveCardBrowserCanvasForward()
        {
            // Fixed sorting orders put the card group (965) between the canvas (960) and the
            // backing (966), with UI and buttons at 970 on top.
            playerCardBrowserCanvas.sortingOrder = 960;
            playerCardBrowserCardsSortingGroup.sortingOrder = 965;
            playerCardBrowserBackingCanvas.sortingOrder = 966;
            playerCardBrowserUISortingGroup.sortingOrder = 970;
            playerCardBrowserCanvas.planeDistance = 3.3f;
            playerCardBrowserButtonCanvas.sortingOrder = 970;
        }

        public void OnPlayerDeath()
        {
            // Showcase bookkeeping is cleared and previews dismissed before selection is forced
            // off and spectate is entered.
            recentlyCreatedCards.Clear();
            ForceDismissPreviewSigils();

            // Force exit selection incase player X'd out of sigil placement. Otherwise "Player Action" wouldn't appear and the player
            // would be stuck in placement state.
            Instance.ForceExitSelection();
            Instance.ForceExitPreSelection();
            
            Instance?.SetSelectionState(SelectionState.playerSpectate);
            
            MoveCardBrowserCanvasForward();

            gameOverUi.OnPlayerDeath();
        }

        public void OnPlayerVictory()
        {
            // Victory clears showcase bookkeeping and raises the card browser canvases without
            // touching selection.
            recentlyCreatedCards.Clear();
            
            MoveCardBrowserCanvasForward();

            gameOverUi.OnPlayerVictory();
        }

        public void ActivateTutorialMustPlayQueue()
        {
            // The filtered steps are copied into a new list, so the serialized queue is never
            // consumed.
            activeMustPlayQueue = FilteredMustPlayQueue(mustPlayQueue).ToList();

            UpdateTutorialCardBlinkAfterChangingCards();
        }

        public void ActivateTutorialMustPlayQueue_Turn2()
        {
            activeMustPlayQueue = FilteredMustPlayQueue(mustPlayQueue_Turn2).ToList();

            UpdateTutorialCardBlinkAfterChangingCards();
        }

        public IEnumerable<TutorialStep> FilteredMustPlayQueue(IEnumerable<TutorialStep> steps)
        {
            // The iterator runs lazily, so the control scheme is read when enumeration starts; the
            // callers enumerate immediately with ToList.
            bool inNonMouseMode = ControllerUIInputManager.Instance.ControllerOrKnownHandheld();
            foreach (var item in steps)
            {
                switch (item.controlRequirement)
                {
                    case TutorialStep.ControlRequirement.MouseKeyboardOnly:
                    {
                        if (!inNonMouseMode) yield return item;
                        break;
                    }
                    case TutorialStep.ControlRequirement.GamepadOnly:
                    {
                        if (inNonMouseMode) yield return item;
                        break;
                    }
                    case TutorialStep.ControlRequirement.Always:
                    default:
                    {
                        yield return item;
                        break;
                    }
                }
            }
        }

        public void TutorialFailPlaceHeld()
        {
            // Every failure flashes each enemy's region indicator, and the inactive runes flash
            // once per enemy.
            tutorialTryPlaceFailures++;
            foreach (Enemy enemy in Enemy.GetEnemies())
            {
                enemy.regionIndicator.Flash();
                if (boardManager != null)
                {
                    boardManager.FlashInactiveRunes();
                }
            }

            const int necessaryFailuresBeforeMentioningRegions = 6;
            // After six failures in the second-turn tutorial, the counter resets, the held card is
            // dropped, and the runes tutorial popup is queued.
            if (tutorialTryPlaceFailures >= necessaryFailuresBeforeMentioningRegions && CombatManager.Instance != null && CombatManager.Instance.SecondTurnTutorial())
            {
                tutorialTryPlaceFailures = 0;
                ForceExitSelection();
                FullScreenPopupManager.TrySetCurrentPopups(new List<FullScreenPopupManager.PopupEventKey>
                {
                    FullScreenPopupManager.PopupEventKey.Tutorial_Runes
                });
            }
        }
        
        public static void TryClearAllBlueprintSigils()
        {
            // Does nothing without a live manager or a board manager. Otherwise it dismisses
            // previews and recomputes each non-null enemy's intent.
            if (Instance == null) return;
            if (Instance.boardManager == null) return;
            Instance.boardManager.TryDismissAllPreviewSigils();
            foreach (Enemy enemy in Enemy.GetEnemies())
            {
                if (enemy == null) continue;
                enemy.UpdateIntent();
            }
        }
    }
}
