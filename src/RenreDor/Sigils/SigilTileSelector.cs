using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Cards;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Visuals;
using Unity.Mathematics;
using UnityEngine;
using static RenreDor.Geometry.Tile;
using static RenreDor.Sigils.SigilTileSelector.TileSelectorArgs;

namespace RenreDor.Sigils
{
    /// <summary>
    /// Card-edit picker behind stage-event rewards. The player first picks card(s) from the deck,
    /// then, for tile edits, up to maxSelectionCount tiles of the card's shape, or skips. Card-level
    /// edits (attribute, upgrade slots, duplicate, swap shapes) are applied here on confirm; tile
    /// edits and trashing are applied by the caller from selectionResult and the source sigils.
    /// </summary>
    public class SigilTileSelector : MonoBehaviour
    {
        public class TileSelectorArgs
        {
            /// <summary>
            /// The tile edits come first, so IsTileOperation can compare against the last of them.
            /// The values also key the edit counts kept for analytics on SigilDefinition.
            /// </summary>
            public enum OperationType
            {
                AddTile,
                RemoveTile,
                AddShieldRune,
                AddDamageRune,
                AddCardAttribute,
                TrashCard,
                DuplicateCard,
                DeltaUpgradeSlots,
                SwapShapes,
            }

            public SigilDefinition sigil;
            public int maxSelectionCount;
            public OperationType operationType;
            public List<SpecialAttribute> addedAttributes;
            public int upgradeSlotChange;
        }

        [SerializeField] private CardBrowser cardBrowser;
        [SerializeField] private TriangleShapeGenerator shapeGenerator;
        [SerializeField] private GenericButtonManager confirmButton;
        [SerializeField] private GenericButtonManager skipButton;
        [SerializeField] private GenericButtonManager orbButton;
        [SerializeField] private Animator darkBackgroundAnimator;
        [SerializeField] private CardInBrowser cardInBrowserPrefab;
        [SerializeField] private Transform shownCardParent;

        public List<Position> selectionResult = new List<Position>();
        public TileSelectorArgs currentArgs;

        private TileSelectorArgs args;
        private TileSelectorArgs orbArgs;
        private List<SigilDefinition> selectedSourceSigils = new List<SigilDefinition>();
        private CardInBrowser shownCard;
        private bool selectionInProgress;
        private bool pickingTiles;
        private bool skipped;

        private void Start()
        {
            confirmButton.Selected.AddListener(Confirm);
            skipButton.Selected.AddListener(Skip);
            orbButton.Selected.AddListener(ToggleOrb);
            RefreshButtons();
        }

        /// <summary>
        /// Opens the picker and returns once the card pick is over. orbArgs, when given, is the
        /// boosted version the player may switch to for one orb.
        /// </summary>
        public async UniTask SetBrowserState(TileSelectorArgs args, TileSelectorArgs orbArgs)
        {
            ClearAll();
            this.args = args;
            this.orbArgs = orbArgs;
            currentArgs = args;
            skipped = false;
            selectionInProgress = true;
            darkBackgroundAnimator.SetBool("Visible", true);
            // The browser empties itself when opened, so it is filled afterwards.
            cardBrowser.OpenBrowser();
            ShowDeck();
            RefreshButtons();

            // The card pick ends when the browser reaches its cap, or early on a skip.
            await UniTask.WaitUntil(() => !selectionInProgress || !cardBrowser.SelectionInProgress());
            if (!selectionInProgress)
            {
                return;
            }

            selectedSourceSigils.AddRange(cardBrowser.selectionResult);
            cardBrowser.CloseBrowser();
            // Both versions name the card, so the caller finds it whichever one was used.
            args.sigil = selectedSourceSigils.FirstOrDefault();
            if (orbArgs != null)
            {
                orbArgs.sigil = args.sigil;
            }

            if (!IsTileOperation(currentArgs.operationType))
            {
                Finish();
                return;
            }

            pickingTiles = true;
            var operation = currentArgs.operationType;
            shapeGenerator.Generate(args.sigil._defaultShape.shape, this, DisabledTiles(operation), SelectedType(operation));
            RefreshButtons();
        }

        public bool SelectionInProgress()
        {
            return selectionInProgress;
        }

        public bool WasSkipped()
        {
            return skipped;
        }

        public IEnumerable<SigilDefinition> GetSelectedSourceSigils()
        {
            return selectedSourceSigils;
        }

        public void OnTileSelectedChanged(Position position, bool isOn)
        {
            if (!pickingTiles)
            {
                return;
            }

            selectionResult.Remove(position);
            if (isOn)
            {
                selectionResult.Add(position);
            }

            RefreshButtons();
        }

        /// <summary>
        /// Shows the card that goes into the deck, already edited, with its upgrade or create
        /// flourish. Trashed cards leave the deck, so they show nothing.
        /// </summary>
        public bool AnimateBeforeCardAcquisitionIfNecessary()
        {
            var operation = currentArgs.operationType;
            if (operation == OperationType.TrashCard || selectedSourceSigils.Count == 0)
            {
                return false;
            }

            darkBackgroundAnimator.SetBool("Visible", false);
            shapeGenerator.SetButtonState(false);
            shownCard = Instantiate(cardInBrowserPrefab, shownCardParent);
            shownCard.transform.localPosition = Vector3.zero;
            shownCard.Initialize(null, EditedLook(selectedSourceSigils[0]), false, false, false);
            if (operation == OperationType.DuplicateCard)
            {
                shownCard.card.CreateCard();
            }
            else
            {
                shownCard.card.UpgradeCard();
            }

            return true;
        }

        /// <summary>
        /// Flies the shown card to the deck; the acquisition controller owns and removes it.
        /// </summary>
        public void AnimateAfterCardAcquisitionIfNecessary()
        {
            if (shownCard == null)
            {
                return;
            }

            CardAcquisitionController.AnimateCard(shownCard);
            shownCard = null;
        }

        /// <summary>
        /// Replaces the result lists rather than clearing them, since the caller keeps the ones
        /// it read.
        /// </summary>
        public void ClearAll()
        {
            shapeGenerator.Clear();
            selectionResult = new List<Position>();
            selectedSourceSigils = new List<SigilDefinition>();
            pickingTiles = false;
        }

        public void CloseBrowser()
        {
            darkBackgroundAnimator.SetBool("Visible", false);
            cardBrowser.CloseBrowser();
            shapeGenerator.SetButtonState(false);
            selectionInProgress = false;
            RefreshButtons();
        }

        private void ShowDeck()
        {
            var deck = CardSetManager.Instance.GetUnsafePlayerCardSet().cards;
            var operation = currentArgs.operationType;
            var deactivated = new HashSet<SigilDefinition>(deck.Where(card => !CanEdit(card)));
            // A swap needs two cards, a tile edit works on one, and the rest take one card per
            // selection.
            int cardCount = operation == OperationType.SwapShapes ? 2 : IsTileOperation(operation) ? 1 : currentArgs.maxSelectionCount;
            cardBrowser.SetBrowserState(new CardBrowser.CardBrowserState
            {
                sigils = deck,
                deactivatedSigils = deactivated,
                maxSelectionCount = math.min(cardCount, deck.Count(card => !deactivated.Contains(card))),
            });
        }

        /// <summary>
        /// Shape edits skip Immutable cards, whose shape cannot change, and tile edits also skip
        /// cards with no tile to pick.
        /// </summary>
        private bool CanEdit(SigilDefinition card)
        {
            var operation = currentArgs.operationType;
            if (operation != OperationType.SwapShapes && !IsTileOperation(operation))
            {
                return true;
            }

            if (card.HasAttribute(SpecialAttribute.attributeType.Immutable))
            {
                return false;
            }

            return operation == OperationType.SwapShapes || TileCap(card) > 0;
        }

        /// <summary>
        /// The most tiles that may be picked on a card; a removal always leaves one tile.
        /// </summary>
        private int TileCap(SigilDefinition card)
        {
            var operation = currentArgs.operationType;
            var tiles = card._defaultShape.shape.Tiles.Values;
            var disabled = DisabledTiles(operation);
            int cap = math.min(currentArgs.maxSelectionCount, tiles.Count(tile => !disabled.Contains(tile.Type)));
            return operation == OperationType.RemoveTile ? math.min(cap, tiles.Count - 1) : cap;
        }

        private static bool IsTileOperation(OperationType operation)
        {
            return operation <= OperationType.AddDamageRune;
        }

        private static TileTypes SelectedType(OperationType operation)
        {
            switch (operation)
            {
                case OperationType.RemoveTile: return TileTypes.Empty;
                case OperationType.AddShieldRune: return TileTypes.Shield;
                case OperationType.AddDamageRune: return TileTypes.Damage;
                default: return TileTypes.Default;
            }
        }

        /// <summary>
        /// Runes go on plain tiles only, removal takes any tile, and an added tile fills an empty
        /// place.
        /// </summary>
        private static List<TileTypes> DisabledTiles(OperationType operation)
        {
            switch (operation)
            {
                case OperationType.AddTile: return new List<TileTypes> { TileTypes.Default, TileTypes.Shield, TileTypes.Damage };
                case OperationType.RemoveTile: return new List<TileTypes> { TileTypes.Empty };
                default: return new List<TileTypes> { TileTypes.Empty, TileTypes.Shield, TileTypes.Damage };
            }
        }

        private void RefreshButtons()
        {
            bool usingOrb = orbArgs != null && currentArgs == orbArgs;
            skipButton.gameObject.SetActive(selectionInProgress);
            confirmButton.gameObject.SetActive(selectionInProgress && pickingTiles);
            confirmButton.SetButtonDisabled(!pickingTiles || selectionResult.Count == 0 || selectionResult.Count > TileCap(currentArgs.sigil));
            orbButton.gameObject.SetActive(selectionInProgress && orbArgs != null);
            orbButton.InitializeToggleButton(usingOrb);
            orbButton.SetButtonDisabled(!usingOrb && orbArgs != null && CardSetManager.Instance.CurrentOrbCount < 1);
        }

        private void Confirm()
        {
            if (!selectionInProgress || confirmButton.GetDisabledState())
            {
                return;
            }

            Finish();
        }

        private void Skip()
        {
            if (!selectionInProgress)
            {
                return;
            }

            skipped = true;
            selectionResult = new List<Position>();
            selectedSourceSigils = new List<SigilDefinition>();
            pickingTiles = false;
            selectionInProgress = false;
            RefreshButtons();
        }

        /// <summary>
        /// Switches between the plain and the boosted version. An unfinished card pick restarts,
        /// since the number of cards may change with it.
        /// </summary>
        private void ToggleOrb()
        {
            if (!selectionInProgress || orbArgs == null)
            {
                return;
            }

            currentArgs = currentArgs == orbArgs ? args : orbArgs;
            if (!pickingTiles)
            {
                ShowDeck();
            }

            RefreshButtons();
        }

        private void Finish()
        {
            if (currentArgs == orbArgs)
            {
                CardSetManager.Instance.CurrentOrbCount--;
            }

            ApplyCardEdit();
            pickingTiles = false;
            selectionInProgress = false;
            RefreshButtons();
        }

        private void ApplyCardEdit()
        {
            var operation = currentArgs.operationType;
            if (IsTileOperation(operation))
            {
                // Only counted here; the caller edits the shape. Vertex positions are not edited,
                // so they are not counted.
                currentArgs.sigil.AddTileModification(operation, true, selectionResult.Count(position => !position.IsVertexCoordinate()));
                return;
            }

            if (operation == OperationType.SwapShapes && selectedSourceSigils.Count == 2)
            {
                var first = selectedSourceSigils[0];
                var firstShape = first._defaultShape.shape;
                first.SetShape(selectedSourceSigils[1]._defaultShape.shape);
                selectedSourceSigils[1].SetShape(firstShape);
                first.wasEdited = true;
                selectedSourceSigils[1].wasEdited = true;
            }

            foreach (var sigil in selectedSourceSigils)
            {
                if (operation == OperationType.AddCardAttribute)
                {
                    currentArgs.addedAttributes.ForEach(attribute => sigil.AddDefaultAttribute(attribute));
                    sigil.wasEdited = true;
                }
                else if (operation == OperationType.DeltaUpgradeSlots)
                {
                    // Read before the override is switched on, so the change applies to the
                    // card's current slot count.
                    sigil.overrideUpgradeSlots_Value = math.max(0, sigil.GetBaseUpgradeSlots() + currentArgs.upgradeSlotChange);
                    sigil.overrideUpgradeSlots = true;
                    sigil.wasEdited = true;
                }
                else if (operation == OperationType.DuplicateCard)
                {
                    CardSetManager.Instance.AddCard(sigil);
                }
            }
        }

        /// <summary>
        /// Tile edits reach the card only after the prompt closes, so their look is shown on an
        /// edited copy; other edits are already on the card.
        /// </summary>
        private SigilDefinition EditedLook(SigilDefinition sigil)
        {
            var operation = currentArgs.operationType;
            if (!IsTileOperation(operation))
            {
                return sigil;
            }

            var copy = sigil.Copy();
            var shape = copy._defaultShape.shape.Copy();
            var type = SelectedType(operation);
            foreach (var position in selectionResult.Where(position => !position.IsVertexCoordinate()))
            {
                if (type == TileTypes.Empty)
                {
                    shape.RemoveTile(position);
                }
                else
                {
                    shape.AddTile(position, new Tile(type));
                }
            }

            copy.SetShape(shape);
            return copy;
        }
    }
}
