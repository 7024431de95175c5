/*
 * Runs the reward choice screen. SetBrowserState takes a set of sigil definitions and spawns one
 * card per sigil, using the pack, item or plain-card prefab. It sets the title and description by
 * the kind of set, and registers a controller layout. Card clicks come in through OnClickDownCard,
 * which toggles each sigil in selectionResult. Once maxSelectionCount is reached, the browser
 * closes, sends a single chosen card to its acquisition animation, and despawns the rest. The skip
 * and orb-confirm buttons close it the same way without picking. SetBrowserActive is the one place
 * that shows or hides the browser, disables the buttons and drops the controller layouts.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Combat;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace RenreDor.Cards
{
    public class RewardBrowser : MonoBehaviour
    {
        /// <summary>
        /// Input for SetBrowserState: the sigils offered, how many picks end the choice, and
        /// whether the skip button, its backlay and the moon button are shown.
        /// </summary>
        public class CardRewardBrowserState
        {
            public IEnumerable<SigilDefinition> sigils;
            /// <summary>
            /// Checked with &gt;= against selectionResult.Count after each toggle, so with the
            /// default of 1 the first click closes the browser.
            /// </summary>
            public int maxSelectionCount = 1;
            public bool allowSkipping = true;
        }

        [SerializeField] private CardInRewardBrowser rewardCard_PrefabRef;
        [SerializeField] private CardInRewardBrowser rewardPack_PrefabRef;
        [SerializeField] private CardInRewardBrowser rewardItem_PrefabRef;

        [SerializeField] private ControllerUIInputManager.ControllerUILayout layout;

        /// <summary>
        /// Replaces the card layout when OpenOrbReward switches the browser into orb mode.
        /// </summary>
        [SerializeField] private ControllerUIInputManager.ControllerUILayout Orb_layout;

        [SerializeField] private TMPro.TMP_Text skipButtonText;
        [SerializeField] private RenreDor.Interface.Tooltipable skipButtonTooltipable;

        /// <summary>
        /// Gates OnClickDownCard. It is set true only by SetBrowserState and OpenOrbReward, and set
        /// false by a finished pick, skip or orb confirm.
        /// </summary>
        private bool selectionInProgress = false;

        public bool BrowserOpen = false;
        CardRewardBrowserState currentState;

        /// <summary>
        /// Picks in click order. SetBrowserState replaces it with a new list, so a reference taken
        /// earlier keeps the previous result.
        /// </summary>
        public List<SigilDefinition> selectionResult = new List<SigilDefinition>();

        [Space]
        private List<CardInRewardBrowser> cards = new List<CardInRewardBrowser>();
        [SerializeField] Transform cardParent;
        [SerializeField] Animator darkBackgroundAnimator;
        [SerializeField] GameObject skipBacklay;

        [SerializeField] private GenericButtonManager skipButton;
        [SerializeField] private GenericButtonManager orbConfirmButton;
        [SerializeField] private GenericButtonManager showMoonButton;

        [SerializeField] private TMPro.TextMeshProUGUI titleText;
        [SerializeField] private TMPro.TextMeshProUGUI descriptionText;

        [SerializeField] private AillieoUtils.UI.RadialLayoutGroup cardLayoutGroup_Radial;

        private void Awake()
        {
        }

        private void Start()
        {
            // Before scene bootstrapping finishes, the browser is neither hidden nor wired to its
            // buttons.
            if (!SceneManagement.SceneLoader.bootstrappingComplete) return;

            SetBrowserActive(false);

            // Skip leaves selectionResult as it stands, which is empty unless cards were toggled,
            // then despawns the cards and hides the browser.
            skipButton.Selected.AddListener(() =>
            {
                selectionInProgress = false;
                ClearAllCards();
                SetBrowserActive(false);

            });
            orbConfirmButton.Selected.AddListener(() => {
                selectionInProgress = false;
                ClearAllCards();
                SetBrowserActive(false);

            });

        }

        void OnEnable()
        {
            if (!SceneManagement.SceneLoader.bootstrappingComplete)
            {
                return;
            }
            
        }


        void OnDisable()
        {
            if (!SceneManagement.SceneLoader.bootstrappingComplete)
            {
                return;
            }
        }

        /// <summary>
        /// Callers run ClearAllCards first; cards.Clear here only drops the references without
        /// despawning anything.
        /// </summary>
        void InitializeFromSigilSet(IEnumerable<SigilDefinition> sigils)
        {
            SetBrowserActive(true);
            bool isPackSet = false;
            bool isItemSet = false;

            cards.Clear();
            int cardIndex = 0;
            foreach (var card in sigils)
            {
                CardInRewardBrowser newCard;

                // If any sigil in the set is a pack, isPackSet is set; if any is an item,
                // isItemSet is set. These flags then pick the spacing and text for the whole set.
                if (card is CardPackSigilDefintion)
                {
                    isPackSet = true;
                    newCard = Instantiate(rewardPack_PrefabRef, cardParent);
                }
                else if (card is ItemSigilDefintion itemDef)
                {
                    isItemSet = true;
                    newCard = Instantiate(rewardItem_PrefabRef, cardParent);
                    newCard.SetItemImage(Items.ItemDataManager.ItemFromKey(itemDef.itemkey));
                }
                else
                {
                    newCard = Instantiate(rewardCard_PrefabRef, cardParent);

                }
               
                
                cards.Add(newCard);

                // The index is the position in enumeration order, so three sigils get 0, 1 and 2.
                newCard.Initialize(this, card, index: cardIndex);
                
                cardIndex += 1;
            }

            if(sigils != null){
                // Gives the pack opening controller the number of offered sigils, for example 3
                // for a three-card reward and 0 for OpenOrbReward.
                CardPackOpeningController.DespawnAfterSigils(sigils.Count());
            }

            // Sets the radial spacing per card: 5.1 when the set holds a pack, 4 otherwise.
            if (isPackSet)
                cardLayoutGroup_Radial.AngleDelta = 5.1f;
            else
                cardLayoutGroup_Radial.AngleDelta = 4;
            
            // When a set holds both items and packs, the item text wins.
            if (isItemSet)
            {
                titleText.text = I2.Loc.ScriptLocalization.UI_CombatReward.NewItem;
                descriptionText.text = I2.Loc.ScriptLocalization.UI_CombatReward.NewItemText;

            }
            else
            {
                titleText.text = isPackSet ? I2.Loc.ScriptLocalization.UI_CombatReward.NewCardPack : I2.Loc.ScriptLocalization.UI_CombatReward.NewCard;
                descriptionText.text =isPackSet ? I2.Loc.ScriptLocalization.UI_CombatReward.NewCardPackText: I2.Loc.ScriptLocalization.UI_CombatReward.NewCardText;
            }



            // Controller focus goes to the skip button with no cards, to the only card with one,
            // and otherwise to cards[1]. With three cards that is the middle one.
            GameObject startingControllerObj = skipButton.gameObject;
            if (!cards.IsNullOrEmpty())
            {
                if(cards.Count >= 2)
                {
                    startingControllerObj = cards[1].gameObject;
                }
                else
                {
                    startingControllerObj = cards[0].gameObject;
                }
            }
            layout.startingControllerSelection = startingControllerObj;
            ControllerUIInputManager.Instance.AddUILayout(layout);

        }

        /// <summary>
        /// Despawns every card still listed, skipping null or destroyed entries. The list itself is
        /// emptied later by InitializeFromSigilSet.
        /// </summary>
        public void ClearAllCards()
        {
            foreach (var card in cards)
            {
                if (card.SafeIsUnityNull()) continue;

                card.CleanupForPool();
                card.Despawn();
            }
        }

        /// <summary>
        /// Returns true only when meta progression data exists and hasSeenOrb is set on it.
        /// </summary>
        public static bool ShouldGiveDustOnSkip(bool cardReward = true)
        {
            bool result = true;
            if (SaveUtility.metaProgressionData == null || !SaveUtility.metaProgressionData.hasSeenOrb)
            {
                result = false;
            }
            return result;
        }


        public void SetBrowserState(CardRewardBrowserState state)
        {
            selectionResult = new List<SigilDefinition>();
            currentState = state;
            selectionInProgress = true;
            
            ClearAllCards();
            
            // Turns the enumerable into a list once, so the foreach and the Count() in
            // InitializeFromSigilSet see the same items.
            List<SigilDefinition> sigils = new List<SigilDefinition>(state.sigils);

            InitializeFromSigilSet(sigils);

            // The label and tooltip are rewritten only when skipping is allowed; otherwise the old
            // text stays on the hidden button.
            if (state.allowSkipping)
            {
                List<Interface.DefinedTerm> terms = new List<Interface.DefinedTerm>();
                string buttonText = I2.Loc.ScriptLocalization.UI_SkipTextNoDust.CardReward;

                if (ShouldGiveDustOnSkip(!state.sigils.Any(sigil => sigil is ItemSigilDefintion)))
                {
                    // give dust text
                    buttonText = RichTextHelpers.skipText.ApplyToString(I2.Loc.ScriptLocalization.UI_SkipTextDust.CardReward);
                    // The AstralDust term lets the skip tooltip explain the dust. When no dust is
                    // given, the term list stays empty and clears any earlier override.
                    terms.Add(new Interface.DefinedTerm(Interface.DefinedTerm.Term.AstralDust));
                }

                skipButtonText.text = buttonText;

                skipButtonTooltipable.OverrideTooltipTerms(terms);
            }
            skipBacklay.SetActive(state.allowSkipping);
            skipButton.gameObject.SetActive(state.allowSkipping);
            showMoonButton.gameObject.SetActive(state.allowSkipping);
        }

        /// <summary>
        /// Opens the browser with no cards, so the card layout briefly gets the skip button as its
        /// start. AltRewardType must be set to 1 after InitializeFromSigilSet, because
        /// SetBrowserActive resets it to 0. The card layout is then swapped for Orb_layout.
        /// </summary>
        public void OpenOrbReward()
        {
            selectionInProgress = true;
            ClearAllCards();
            InitializeFromSigilSet(new List<SigilDefinition>());

            darkBackgroundAnimator.SetInteger("AltRewardType", 1);
            //destroy card page
            ControllerUIInputManager.Instance.ClearMatchingLayouts(layout);

            ControllerUIInputManager.Instance.AddUILayout(Orb_layout);
        }


        void SetBrowserActive(bool visible)
        {
            darkBackgroundAnimator.SetBool("Visible", visible);
            // Reset on every open or close, so orb mode lasts only until the next call.
            darkBackgroundAnimator.SetInteger("AltRewardType", 0);
            BrowserOpen = visible;
            skipButton.SetButtonDisabled(!visible);
            orbConfirmButton.SetButtonDisabled(!visible);
            showMoonButton.SetButtonDisabled(!visible);

            // Layouts are added by InitializeFromSigilSet and OpenOrbReward; closing removes both
            // kinds.
            if (!visible)
            {
                ControllerUIInputManager.Instance.ClearMatchingLayouts(layout);
                ControllerUIInputManager.Instance.ClearMatchingLayouts(Orb_layout);
            }

        }

        public bool SelectionInProgress()
        {
            return selectionInProgress;
        }

        /// <summary>
        /// Called when a card is pressed. With maxSelectionCount 2, a first click selects (1 &lt;
        /// 2), a second click on the same card deselects (0), and a click on another card reaches 2
        /// and closes. The animate calls come before ClearAllCards so the chosen card leaves the
        /// list before the rest are despawned.
        /// </summary>
        public void OnClickDownCard(CardInRewardBrowser card)
        {
            if (!selectionInProgress)
                return;
            
            ToggleSelected(card);
            if (selectionResult.Count >= currentState.maxSelectionCount)
            {
                selectionInProgress = false;
                SetBrowserActive(false);
                AnimatePackIfNeeded(card);
                AnimateCardIfNeeded(card);
                ClearAllCards();
                
            }
            
        }


        public void AnimatePackIfNeeded(CardInRewardBrowser card)
        {
            // Acts only when exactly one sigil was picked and it is a pack. With several picks,
            // neither animate method runs.
            if(selectionResult.Count != 1 || !(selectionResult[0] is CardPackSigilDefintion)){return;}
            
            //result is a pack
            CardPackOpeningController.AnimatePack(card);
            cards.Remove(card);


        }

        public void AnimateCardIfNeeded(CardInRewardBrowser card)
        {
            // Covers the other single-pick cases: an item goes to the item animation and anything
            // else that is not a pack goes to the card animation.
            if(selectionResult.Count != 1 || selectionResult[0] is CardPackSigilDefintion){return;}
            
            if(selectionResult[0] is ItemSigilDefintion){
               ItemAcquisitionController.AnimateCard(card);
               cards.Remove(card);

               return;
            }

            
            //result is a card
            CardAcquisitionController.AnimateCard(card);
            cards.Remove(card);
        }

        void ToggleSelected(CardInRewardBrowser card)
        {


            // Membership is keyed by card.originalSigil, and the card's highlight follows the
            // result of the toggle.
            if (selectionResult.Contains(card.originalSigil))
            {
                //deselect
                selectionResult.Remove(card.originalSigil);
                card.SetSelectionVisuals(false);
            }
            else
            {
                //select
                selectionResult.Add(card.originalSigil);
                card.SetSelectionVisuals(true);
            }


        }
    }
}
