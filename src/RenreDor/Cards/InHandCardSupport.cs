/*
 * Adapts a card in the hand. Initialize caches the board manager, clears ForceNormal and
 * subscribes two redraw listeners to selection and combat events; Cleanup removes the same
 * delegate instances. UpdatePlayablity decides from valid board poses and the priority rule
 * whether the card is playable, then writes the animator's Playable flag and label expansion.
 * Select and hover are forwarded to SelectionManager.
 */
using RenreDor.Audio;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Cards
{
    public class InHandCardSupport : CardSupport
    {
        [SerializeField]
        Card card;

        [SerializeField]
        Animator animator;

        /// <summary>
        /// The first listener redraws only while this card is selected; the second always redraws.
        /// Both are kept as fields so Cleanup can remove the exact delegates it added.
        /// </summary>
        UnityEngine.Events.UnityAction cardUpdateRequireSelectionListener;
        UnityEngine.Events.UnityAction cardUpdateListener;

        /// <summary>
        /// Also fetched lazily in UpdatePlayablity if it is still null when that runs.
        /// </summary>
        BoardVisualizationManager boardVisualizationManager;

        public override void Initialize()
        {
            boardVisualizationManager = CombatManager.Instance.boardManager;
            // Clears the flag set by OnExhausted, so a reused card animates normally.
            animator.SetBool("ForceNormal", false);
            // Each call builds new delegates. Calling Initialize again without Cleanup would leave
            // the earlier delegates subscribed with no reference left to remove them.
            RegisterCardUpdates();
        }

        private void RegisterCardUpdates()
        {
            // Cursor pose changes and forced selection exit redraw only the selected card.
            cardUpdateRequireSelectionListener = new UnityEngine.Events.UnityAction(() => 
            {
                if (SelectionManager.Instance.selectedCard == card)
                {
                    card.UpdateVisuals(false, false, false); 
                }
            });

            cardUpdateListener = new UnityEngine.Events.UnityAction(() => { card.UpdateVisuals(false, false, false); });

            // A card without a combatManager never subscribes to cursor pose changes.
            if (card.combatManager != null)
            {
                card.combatManager.boardManager.OnCursorPoseChanged.AddListener(cardUpdateRequireSelectionListener);
            }
            SelectionManager.Instance.BeforeForceExitSelection.AddListener(cardUpdateRequireSelectionListener);
            SelectionManager.Instance.AfterForceExitedPreplacement.AddListener(cardUpdateListener);
            CombatManager.Instance.OnSigilCommited.AddListener(cardUpdateListener);
            CombatManager.Instance.OnAfterSigilPlaced.AddListener(cardUpdateListener);
            CombatManager.Instance.OnBeforeSigilPlaced.AddListener(cardUpdateListener);
            CombatManager.Instance.OnAfterSigilRemoved.AddListener(cardUpdateListener);
            CombatManager.Instance.OnAfterSpread.AddListener(cardUpdateListener);
            CombatManager.Instance.OnAfterEnemyPreparation.AddListener(cardUpdateListener);
            Combatant.RequestForceCardUpdate.AddListener(cardUpdateListener);
        }

        public override void Cleanup()
        {
            // Removal runs only for listeners that were created. Null-conditionals allow for
            // managers that no longer exist.
            if (cardUpdateRequireSelectionListener != null)
            {
                card?.combatManager?.boardManager.OnCursorPoseChanged.RemoveListener(cardUpdateRequireSelectionListener);
                SelectionManager.Instance?.BeforeForceExitSelection?.RemoveListener(cardUpdateRequireSelectionListener);
            }
            if (cardUpdateListener != null)
            {
                SelectionManager.Instance?.AfterForceExitedPreplacement.RemoveListener(cardUpdateListener);
                CombatManager.Instance?.OnAfterSigilPlaced.RemoveListener(cardUpdateListener);
                CombatManager.Instance?.OnBeforeSigilPlaced.RemoveListener(cardUpdateListener);
                CombatManager.Instance?.OnAfterSigilRemoved.RemoveListener(cardUpdateListener);
                CombatManager.Instance?.OnAfterEnemyPreparation.RemoveListener(cardUpdateListener);
                CombatManager.Instance?.OnAfterSpread.RemoveListener(cardUpdateListener);
                CombatManager.Instance?.OnSigilCommited.RemoveListener(cardUpdateListener);
                Combatant.RequestForceCardUpdate.RemoveListener(cardUpdateListener);
            }
        }

        public override void OnUpdated()
        {
            UpdatePlayablity();
        }

        public override void OnExhausted()
        {
            animator.SetBool("ForceNormal", true);
        }

        public void OnSelect()
        {
            SelectionManager.Instance.OnClickDownCard(card);

        }

        public void UpdatePlayablity()
        {
            if(boardVisualizationManager == null)
            {
                boardVisualizationManager = CombatManager.Instance.boardManager;
            }

            if (card.sigil != null)
            {
                // Example: a card with a valid pose is still unplayable when a Priority card is in
                // hand and this card lacks the Priority attribute.
                bool playable = card.sigil.HasAnyValidPoses(boardVisualizationManager.ShapeCollection);
                if(CombatManager.Instance.PriorityCardIsInHand() && card.sigil.HasAttribute(SpecialAttribute.attributeType.Priority,SpecialAttributeFilter.All) == false)
                {
                    playable = false;
                }

                animator.SetBool("Playable", playable);
                // Unplayable cards do not expand their labels.
                card.preventLabelExpansion = !playable;
            }
        }

        /// <summary>
        /// Reads back the playability last written to the animator.
        /// </summary>
        public bool GetAnimatorPlayability()
        {
            return animator.GetBool("Playable");
        }

        public void SetPreplacementVisuals(bool isPreplaced)
        {
            animator.SetBool("Preplaced", isPreplaced);
        }

        public void OnHoverStart()
        {
            card.ShowTooltips = true;
            SelectionManager.Instance.OnCardHoverEnter_CardRef(card);
            // The hover sound plays on every hover start in the hand.
            AudioManager.Trigger(AudioTrigger.TriggerType.Card_Hover); 
            card.SetAttributeExpansion(true);
        }

        public void OnHoverEnd()
        {
            card.ShowTooltips = false;
            SelectionManager.Instance.OnCardHoverExit(card);
            card.SetAttributeExpansion(false);
        }

        public void EnableTutorialHighlight(bool enable)
        {
            animator.SetBool("TutorialHighlight", enable);
        }

        public void EnableTutorialUnplayable(bool enable)
        {
            animator.SetBool("TutorialUnplayable", enable);
        }
    }
}
