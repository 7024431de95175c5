/*
 * Plays combat visuals one command at a time. Commands queue up, and Update starts the next one
 * only when no visualization is running. Each command is offered in turn to every listed
 * visualization manager whose ExpectedCommands holds its type. This class is also a manager
 * itself: it moves, plays and shuffles card objects, keeping a map from sigil to its one live card
 * and a pool of reusable cards.
 */
using RenreDor.Audio;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using BrivoTro.Utilities;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using System.Collections;
using Unity.Mathematics;

namespace RenreDor.Cards {
    public class CombatVisualizer : VisualizationManager {
        /// <summary>
        /// Commands waiting to play, in the order AddVisualCommand received them.
        /// </summary>
        private Queue<VisualCommand> visualCommands = new Queue<VisualCommand>();

        public class MoveCardVisualCommand : VisualCommand {
            public SigilDefinition targetCardSigil;
            public CombatPileType fromPile;
            public CombatPileType toPile;
            public bool Instantaneous;
        }

        public class PlayCardVisualCommand : VisualCommand {
            public SigilDefinition targetCardSigil;
            public Sigil createdBoardSigil;
        }

        public class PileShuffledVisualCommand : VisualCommand {
            public CombatPileType shuffledPile;
        }

        public class ShuffleMainPileVisualCommand : VisualCommand {

        }

        /// <summary>
        /// At most one live card per sigil; GetCardFromPool adds with Dictionary.Add, which throws
        /// if the sigil already has a card.
        /// </summary>
        Dictionary<SigilDefinition, Card> sigilToCard = new Dictionary<SigilDefinition, Card>();
        public Queue<Card> cardPool = new Queue<Card>();
        public Card selectedCard;
        [SerializeField] private SelectionManager selectionManager;
        [SerializeField] private Card cardPrefabReference;
        [SerializeField] private List<VisualizationManager> visualizationManagers;
        [SerializeField] private CombatManager combatManager;
        [SerializeField] private Transform cardParent;
        [SerializeField] public Transform shuffleCardParent;
        [SerializeField] private Animator cardZoneAnimator;

        // Timed effects that need to fully complete before
        // beginning the next command, for instance, during
        // a command spawning in a number of particles,
        // you might wait until all particle effect is complete
        // before preparing for the next command
        private bool _inVisualization;


        private void Awake() {
            ExpectedCommands = new HashSet<System.Type>()
            {
                typeof(MoveCardVisualCommand),
                typeof(PlayCardVisualCommand),
                typeof(PileShuffledVisualCommand),
                typeof(ShuffleMainPileVisualCommand)
            };
        }

        // Used to excite the cards if visuals are counted towards activation
        // such as for tutorial intermissions
        public void NudgeCardZone(bool nudged) {
            cardZoneAnimator.SetBool("Nudged", nudged);
        }

        private void Update() {
            if (_inVisualization && !combatManager.inCombat) {
                // If we're in a visualization but don't think we're in combat anymore,
                // then for safety reasons we should end the visualization completely to avoid a lock.
                visualCommands.Clear();
                _inVisualization = false;
            }

            if (_inVisualization || visualCommands.Count == 0) {
                return;
            }

            // Only one command starts per call, and the flag set inside VisualizeCommand blocks
            // the rest until it ends.
            StartCoroutine(VisualizeCommand(visualCommands.Dequeue()));
        }

        public void ForceUpdate() {
            Update();
        }

        public bool UpcomingVisualizationsExist() {
            return _inVisualization || visualCommands.Count > 0;
        }

        public void AddVisualCommand(VisualCommand newCommand) {
            visualCommands.Enqueue(newCommand);
        }

        /// <summary>
        /// Managers run one after another, each awaited in full, before the flag clears and the
        /// queue can move on.
        /// </summary>
        private IEnumerator VisualizeCommand(VisualCommand command) {
            _inVisualization = true;

            foreach (var visualizationManager in visualizationManagers) {
                if (visualizationManager.ExpectedCommands.Contains(command.GetType())) {
                    yield return visualizationManager.ProcessVisualCommand(command);
                }
            }

            _inVisualization = false;
        }

        public override IEnumerator ProcessVisualCommand(VisualCommand command) {
            if (command is MoveCardVisualCommand moveCommand) {
                // Moves run as their own coroutine, so the queue waits only 0.12 seconds (or not
                // at all when Instantaneous) and consecutive moves overlap.
                StartCoroutine(MoveCardEffects(moveCommand));

                if (!moveCommand.Instantaneous) {
                    yield return new WaitForSeconds(0.12f);
                }
            } else if (command is PlayCardVisualCommand) {
                yield return PlayCardEffects(command as PlayCardVisualCommand);
            } else if (command is ShuffleMainPileVisualCommand) {
                yield return ShuffleMainPileEffects(command as ShuffleMainPileVisualCommand);
            }
        }

        /// <summary>
        /// Looks up the card before any waiting, so later branches see the card that existed when
        /// the move began.
        /// </summary>
        private IEnumerator MoveCardEffects(MoveCardVisualCommand command) {
            sigilToCard.TryGetValue(command.targetCardSigil, out var originallyTargetedCard);

            if (command.toPile == CombatPileType.TrashPile || command.toPile == CombatPileType.Obliterated) {
                if (command.fromPile == CombatPileType.InHand || command.fromPile == CombatPileType.PlayArea) {
                    // Moving from hand or play area to trash or obliterated first awaits the
                    // exhaust animation. Processing then goes on to the other branches, where
                    // hand-to-trash returns the card to the pool.
                    yield return RenreDor.Combat.Selection.SelectionManager.Instance.ExhaustCard(command.targetCardSigil);
                }
            }

            if (command.toPile == CombatPileType.InHand) {
                // Exclude Dissipate Tutorial from going through the "inhand" cases.
                bool isException = command.targetCardSigil._internalName == "dissipate_tutorial";

                // Covers draws from other piles and the tutorial sigil; a plain hand-to-hand move
                // goes to the else branch instead.
                if (command.fromPile != CombatPileType.InHand || isException) {
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Drawn, false);

                    if (command.fromPile != CombatPileType.PlayArea) {
                        // Waits, with the 2-second limit passed in, until no card is mapped to the
                        // sigil, for example while an earlier card for it is still being returned.
                        yield return STasync.WaitUntilTimeout(() => !sigilToCard.TryGetValue(command.targetCardSigil, out Card card), 2f, .05f);

                        // Checked again because the wait can end on timeout with the old card
                        // still mapped, and adding then would throw.
                        if (!sigilToCard.TryGetValue(command.targetCardSigil, out _)) {
                            AddCard(command.targetCardSigil);
                        }
                    }
                } else {
                    if (originallyTargetedCard == null) {
                        AddCard(command.targetCardSigil);
                    }

                    yield return StartCoroutine(RenreDor.Combat.Selection.SelectionManager.Instance.CreateCard(command.targetCardSigil, 0));
                }
            } else {
                if (command.fromPile == CombatPileType.InHand || command.fromPile == CombatPileType.PlayArea) {
                    if (command.toPile == CombatPileType.DiscardPile || command.toPile == CombatPileType.DrawPile) {
                        // Discards and returns to the draw pile are handed to the selection
                        // manager, and the card object is not pooled here.
                        SelectionManager.Instance.DiscardCard(command.targetCardSigil, command.toPile);

                        yield break;
                    }
                }

                if (command.fromPile == command.toPile) {
                    yield return StartCoroutine(RenreDor.Combat.Selection.SelectionManager.Instance.CreateCard_AnimationOnly(command.targetCardSigil, command.toPile));

                } else if ((command.fromPile == CombatPileType.InHand && command.toPile != CombatPileType.PlayArea) || command.fromPile == CombatPileType.PlayArea) {
                    if (originallyTargetedCard != null) {
                        ReturnCardToPool(originallyTargetedCard);
                    } else {
                        Debug.LogWarning($"Attempted to move {command.targetCardSigil} Sigil from {command.fromPile} to {command.toPile} but sigil could not be found!");
                    }
                }
            }

        }

        private IEnumerator ShuffleMainPileEffects(ShuffleMainPileVisualCommand command) {
            // Shows one flying card per discard card, clamped to between 4 and 20. An empty
            // discard still shows 4; a discard of 20 takes 0.8 seconds plus the final 0.6.
            int shufflingCardCount = combatManager.combatPiles[CombatPileType.DiscardPile].Count;
            shufflingCardCount = math.clamp(shufflingCardCount, 4, 20);

            for (int i = 0; i < shufflingCardCount; i++) {
                selectionManager.CreateNewShuffleCard();
                yield return new WaitForSeconds(0.04f);
            }

            yield return new WaitForSeconds(0.6f);
        }

        private IEnumerator PlayCardEffects(PlayCardVisualCommand command) {
            // The sigil must already have a mapped card; the dictionary indexer throws if it has
            // none.
            ReturnCardToPool(sigilToCard[command.targetCardSigil]);
            yield break;
        }


        public Card CreateCardFromPool(SigilDefinition newCardSigil) {
            return GetCardFromPool(newCardSigil);
        }

        // Cards being moved should already be in the combat
        // piles of the combat manager, this is just to visualize them
        private void AddCard(SigilDefinition cardSigil) {
            Card newCard = GetCardFromPool(cardSigil);
            selectionManager.AddCard(newCard);
        }

        /// <summary>
        /// Grows the pool by four when it is empty, then maps the sigil to the new card.
        /// </summary>
        private Card GetCardFromPool(SigilDefinition newCardSigil) {
            if (cardPool.Count == 0) {
                ExpandCardPool();
            }

            var newCard = cardPool.Dequeue();
            newCard.InitializeFromPool(newCardSigil, combatManager, true);

            sigilToCard.Add(newCardSigil, newCard);

            return newCard;
        }

        public void DestroyCard(Card card) {
            ReturnCardToPool(card);
        }

        /// <summary>
        /// The card is removed from the selection manager and the map before it is cleaned, so a
        /// later draw of the same sigil can create a fresh card.
        /// </summary>
        private void ReturnCardToPool(Card card) {
            selectionManager.RemoveCard(card);

            sigilToCard.Remove(card.sigil);
            card.CleanupForPool();

            cardPool.Enqueue(card);
        }

        public void ClearCards() {
            // Iterates over a copy, because ReturnCardToPool removes entries and changing a
            // dictionary while it is enumerated throws.
            foreach (var card in new List<Card>(sigilToCard.Values)) {
                ReturnCardToPool(card);
            }
        }

        private void ExpandCardPool(int expansionSize = 4) {
            for (int i = 0; i < expansionSize; i++) {
                // New cards start inactive under cardParent until GetCardFromPool initializes
                // them.
                var newCard = Instantiate(cardPrefabReference, cardParent);
                newCard.gameObject.SetActive(false);

                cardPool.Enqueue(newCard);
            }
        }
    }
}
