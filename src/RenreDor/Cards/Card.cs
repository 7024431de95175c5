/*
 * Presents a sigil definition as a pooled card object: InitializeFromPool binds a sigil, picks
 * sprites from its archetype and rarity, and runs UpdateVisuals, while CleanupForPool destroys the
 * spawned slot children and deactivates the object for reuse. UpdateVisuals first refreshes the
 * sigil's placement preview, then rebuilds the action, attribute and addendum slots. Action and
 * addendum slots are laid out by writing one rich-text string whose slot boundaries are lines
 * starting with a non-breaking space, then reading the rendered line positions back from
 * TextMeshPro to size each slot element. A static StringBuilder is shared by every card, and the
 * sigil must be assigned before any sprite or visual update runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Febucci.UI;
using RenreDor.Cards.Visuals;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Shared;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using Debug = UnityEngine.Debug;
using Pose = RenreDor.Geometry.Pose;
using Cysharp.Threading.Tasks;
using System;
using RenreDor.Geometry;
using RenreDor.Interface;
using Sirenix.Utilities;
using Unity.Mathematics;
using RenreDor.Shared.RichText;
using RenreDor.Audio;

namespace RenreDor.Cards
{
    /// <summary>
    /// Unity component that owns every visual of one card; its slot element lists mirror the
    /// sigil's description, attribute and addendum datasets index for index.
    /// </summary>
    public class Card : MonoBehaviour
    {
        // Unsafe...not sure of a better way to do this
        private static bool overrideGOName = false;

        /// <summary>
        /// The displayed sigil, assigned in InitializeFromPool; almost every method dereferences
        /// it, so it must be set before SetSprites or UpdateVisuals run.
        /// </summary>
        public SigilDefinition sigil;

        [Space]
        [SerializeField] private CardSupport cardSupport;
        [SerializeField] private Animator animator;

        [Space, SerializeField]
        public bool suppressCollider;

        /// <summary>
        /// Checked first in SetAttributeExpansion, so it wins over preventLabelExpansion and over
        /// selection state.
        /// </summary>
        [SerializeField] private bool alwaysExpandLabels;
        /// <summary> Using this flag will prevent the card from expanding their attribute labels for highlights in effective/collision comparison/etc calculations </summary>
        [SerializeField] public bool preventLabelExpansion;

        /// <summary>
        /// When set and the handheld visual mode is active, UpdateStaticVisuals blanks the flavor
        /// text, which makes UpdateVisuals hide the flavor parent.
        /// </summary>
        [SerializeField] private bool disableFlavorTextInLargeTextMode;

        [SerializeField] TextMeshPro cardNameText;
        [SerializeField] TextMeshPro cardNameText_Under;
        [SerializeField] TextMeshPro flavorText;
        [SerializeField] TextMeshPro cardPrimaryText; //old Explanation
        /// <summary>
        /// Text is written through this animator, while slot positions are read back from
        /// cardPrimaryText's textInfo.
        /// </summary>
        [SerializeField] TextAnimator_TMP cardPrimaryTextAnimator;
        [SerializeField] TextMeshPro cardAddendumText; //old Addendum
        [SerializeField] TextAnimator_TMP cardAddendumTextAnimator;

        [SerializeField] CardVisualDefinition visualDefinition;
        [SerializeField] CardSigil cardSigil;

        public SortingGroup sortingGroup;

        [Space]
        [SerializeField] private SpriteRenderer backplateRenderer;
        [SerializeField] private SpriteRenderer titleBarRenderer;
        [SerializeField] private SpriteRenderer cardArtBackplate;
        [SerializeField] private SpriteRenderer cardArtPrimary;
        [SerializeField] private SpriteMask cardArtMask;
        [SerializeField] private SpriteRenderer cardArtEdges;
        [SerializeField] private SpriteRenderer cardArtOverlay;
        [SerializeField] private SpriteRenderer cardSelectionOverlay;
        // Art, effect area overlay set
        [SerializeField] private SpriteRenderer fullOverlayRenderer;
        // Story text box sets
        private Sprite effectTextBoxSprite;
        private Sprite effectTextBoxSprite_NoFG;

        // Card state holders
        [SerializeField] private SpriteRenderer blueprintOverlay;

        /// <summary>
        /// Its rect becomes the local bounds of all five text renderers in InitializeFromPool.
        /// </summary>
        [SerializeField] private RectTransform renderBounds;


        [SerializeField] private CardPackRepresentation cardPack;
        [SerializeField] private CardItemRepresentation itemRepresentation;
        [SerializeField] private Transform upgradePipParent;
        [SerializeField] private CardUpgradePip upgradePip_PrefabRef;
        [SerializeField] private Transform tooltipParentTransform;
        // List of upgrade pips displayed on the card
        private List<CardUpgradePip> displayedUpgradePips = new List<CardUpgradePip>();
        // List of action slots displayed on the card
        private List<ActionSlotElement> actionSlotElements = new List<ActionSlotElement>();
        // List of attribute slots displayed on the card
        private List<AttributeSlotElement> attributeSlotElements = new List<AttributeSlotElement>();
        // List of addendum slots displayed on the card
        private List<AddendumSlotElement> addendumSlotElements = new List<AddendumSlotElement>();
        [SerializeField] private SpriteRenderer selectedVisuals;
        public GameObject controllerDetailHint;
        /// <summary>
        /// If the combined primary and addendum text height exceeds this, UpdateVisuals hides the
        /// flavor text.
        /// </summary>
        [SerializeField] private float maxHeightForFlavorText;
        /// <summary>
        /// UpdateVisuals sets isOverflowing when the combined text height exceeds this value.
        /// </summary>
        [SerializeField] private float maxHeightForNonOverflow;
        public bool isOverflowing { get; private set; }

        /// <summary>
        /// U+00A0 non-breaking space written at the start of a marker line; the layout passes find
        /// slot boundaries by scanning for lines whose first character is this.
        /// </summary>
        private readonly char slotBreakingChar = '\u00A0';
        [SerializeField] private float actionSlotSpacing = 0.3f; //now sits in font space so adjustments to font will need to change this value
        /// <summary>
        /// Static fields are initialized before instance initializers, so this reads
        /// actionSlotTextPaddingScale as 150 and becomes "&lt;line-height=150%&gt;".
        /// </summary>
        private string lineHeightSetting = $"<line-height={actionSlotTextPaddingScale}%>";
        /// <summary>
        /// One builder reused by every Card instance; SetActionSlots clears it before building and
        /// copies it out with ToString before reading layout.
        /// </summary>
        private static StringBuilder sharedCardStringBuilder = new StringBuilder(256);

        private static float actionSlotTextPaddingScale = 150; //If this isn't 150% to match the above value it will cause readability issues maintaining that slot remains seperate"

        // When true, enable card previews. Should not be used. Still reffed by some cardSupports
        public bool allowDefaultPreview = true;
        public bool allowTooltips = true;

        private bool _showTooltips = false;

        /// <summary>
        /// Reads true only when both allowTooltips and the stored flag are true; the setter just
        /// stores the value and triggers nothing else.
        /// </summary>
        public bool ShowTooltips
        {
            get => allowTooltips && _showTooltips; set
            {
                if (value != _showTooltips)
                {
                    _showTooltips = value;
                }
            }
        }

        /// <summary>
        /// Set by EnableTutorialUnplayable, independent of which card support is attached.
        /// </summary>
        [NonSerialized] public bool cantPlay_tutorial = false;

        private bool showingTooltips = false;
        private TooltipGroup tooltipGroup;

        public Collider cardCollider;

        /// <summary> Saved Pose value when updating preview - may not be visually accurate </summary>
        public Rotation CardPreviewRotation;
        /// <summary>
        /// Replaced wholesale in each UpdateVisuals by the sigil's localized descriptions; index i
        /// drives actionSlotElements[i].
        /// </summary>
        private List<ActionSlotData> actionSlotDataset = new List<ActionSlotData>();
        /// <summary>
        /// Filled through a ref argument in SetAttributeSlots; GetSortedAttributes_LocOnly hands
        /// out this same list.
        /// </summary>
        private List<ContextualizedSpecialAttribute> sortedAttributeDataset = new List<ContextualizedSpecialAttribute>();
        /// <summary>
        /// Filled through a ref argument; UpdateVisuals compares its count before and after the
        /// refill to decide how many addendum elements to destroy.
        /// </summary>
        private List<SigilDefinition.LocalizedAddendum> addendumSlotDataset = new List<SigilDefinition.LocalizedAddendum>();

        /// <summary>
        /// Sum of the primary and addendum text heights from the last UpdateVisuals, used for the
        /// flavor and overflow checks.
        /// </summary>
        private float cachedTextLength = 1;


        [SerializeField] private Transform actionSlotParent;
        [SerializeField] private RectTransform addendumSlotParent;
        [SerializeField] private Transform attributeSlotParent;
        [SerializeField] private GameObject flavorTextParent;

        [SerializeField] private CardLocalizationHelper localizationHelper;

        public CombatManager combatManager { get; private set; }

        /// <summary>
        /// The last requested expansion before any override, so UpdateVisuals can reapply it to
        /// freshly rebuilt attribute slots.
        /// </summary>
        private bool lastExpandedState;

        /// <summary>
        /// prevent tooltip new lines from being added - we manually handle this to maintain old, styled format
        /// </summary>
        public void PreventTooltips()
        {
            // Only action slot elements are affected; InitializeFromPool sets the flag back to
            // false on every existing action slot.
            foreach(var a in actionSlotElements)
            {
                a.SetPreventTooltips(true);
            }
        }


        /// <summary>
        /// Rebinds a pooled card to a new sigil and brings it to a fresh visible state; combatMan
        /// may be null, which selects the standalone preview path in UpdatePreviewForSigil.
        /// </summary>
        public void InitializeFromPool(SigilDefinition referencedSigil, CombatManager combatMan = null, bool resetPosition = true)
        {
            foreach (var a in actionSlotElements)
            {
                a.SetPreventTooltips(false);
            }

            // Reset exhaust
            if (animator != null && animator.gameObject.activeInHierarchy)
            {
                animator.SetBool("Exhaust", false);
            }
            selectedVisuals.enabled = false;

            CardPreviewRotation = Rotation.Twelve;
            this.cardSigil.SetRotationFromPose(new Pose(default(Position), CardPreviewRotation));

            if (resetPosition)
            {
                transform.localPosition = new Vector3(0, 0, 0);
            }
            // The collider state chosen here is later passed inverted to every slot Redraw and to
            // UpdateActionSlotColliders.
            cardCollider.enabled = !suppressCollider;

            gameObject.SetActive(true);
            this.sigil = referencedSigil;
            // A leftover card source is logged and replaced through SetAsCardSource, except for
            // browser and reward supports, which keep the existing source.
            if (this.sigil.sourceSigilFromCard != null
                && cardSupport is not InBrowserCardSupport
                && cardSupport is not InRewardCardSupport)
            {
                Debug.Log("Warning: A card was created from a sigil that still had a source set! Sigil: " + this.sigil._internalName);
                this.sigil.SetAsCardSource();
            }

            this.combatManager = combatMan;

            // SetSprites needs the sigil assigned above because it looks up visuals by the sigil's
            // archetype and rarity.
            SetSprites();

            if (cardSupport != null)
            {
                // The support is initialized before UpdateVisuals, so the OnUpdated call at the
                // end of UpdateVisuals reaches an initialized support.
                cardSupport.Initialize();
            }

            // Rebuilds static visuals and forces a text remesh; sprites are skipped because
            // SetSprites already ran above.
            UpdateVisuals(true, true, false);

            // General special state cleanup
            SetAttributeExpansion(false);
            SetSelectionOverlayActive(false);

            // The rect is turned into a Bounds with depth 1; for example, a rect centered at (0,
            // 0.5) sized 2 by 3 gives center (0, 0.5, 0) and size (2, 3, 1).
            Rect rendBounds = renderBounds.rect;
            Bounds textBounds = new Bounds(new Vector3(rendBounds.center.x, rendBounds.center.y, 0), new Vector3(rendBounds.width, rendBounds.height, 1));

            cardNameText.renderer.localBounds = textBounds;
            cardNameText_Under.renderer.localBounds = textBounds;
            cardPrimaryText.renderer.localBounds = textBounds;
            cardAddendumText.renderer.localBounds = textBounds;
            flavorText.renderer.localBounds = textBounds;

            // Runs last, so it overrides any blueprint state that UpdatePreviewForSigil set during
            // UpdateVisuals above.
            SetIsBlueprinted(false);
        }


        /// <summary>
        /// Copies archetype and rarity sprites onto the renderers and caches the text box sprites
        /// that action slot elements use.
        /// </summary>
        void SetSprites()
        {
            // Grab archetype visuals
            CardVisualDefinition.CardVisualSettings selectedArchetypeStyle = VisualDefinitionManager.Instance.CardVisualDefinition.visualsByArchetype[sigil.sigilArchetype];

            // All cards receive the same backplate material regardless of their rarity
            backplateRenderer.sprite = selectedArchetypeStyle.mainBackplate;

            // Fetch rarity visuals from the archetype
            CardVisualDefinition.CardSpriteSet spriteForRarity = VisualDefinitionManager.Instance.CardVisualDefinition.visualsByArchetype[sigil.sigilArchetype].cardElementsByRarity[sigil.rarity];
            Sprite fullOverlay = spriteForRarity.fullCardOverlay;
            // Uses the shared fallback overlay when the rarity set has no full-card overlay.
            fullOverlayRenderer.sprite = fullOverlay != null ? fullOverlay : VisualDefinitionManager.Instance.CardVisualDefinition.fallbackFullOverlay;
            titleBarRenderer.sprite = spriteForRarity.titleBarBackplate;
            cardArtBackplate.sprite = spriteForRarity.artFrameBackplate;
            cardArtOverlay.sprite = spriteForRarity.artFrameOverlay;
            cardArtEdges.sprite = spriteForRarity.artFrameEdges;
            cardArtMask.sprite = spriteForRarity.artFrameMask;
            effectTextBoxSprite = spriteForRarity.textBox;
            effectTextBoxSprite_NoFG = spriteForRarity.textBox_NoFG;


            // The primary art renderer is hidden for the GoodCurse, Forbidden and BadToCover
            // archetypes and shown for all others.
            if (sigil.sigilArchetype == SigilArchetype.GoodCurse
                || sigil.sigilArchetype == SigilArchetype.Forbidden
                || sigil.sigilArchetype == SigilArchetype.BadToCover)
            {
                cardArtPrimary.enabled = false;
            }
            else
            {
                cardArtPrimary.enabled = true;
            }

            // Durable or Fragile sigils get the glass art and all others the default art; this is
            // chosen even when the renderer was just disabled.
            if (sigil.HasAttribute(SpecialAttribute.attributeType.Durable) || sigil.HasAttribute(SpecialAttribute.attributeType.Fragile))
            {
                cardArtPrimary.sprite = VisualDefinitionManager.Instance.CardVisualDefinition.artGlass;
            }
            else
            {
                cardArtPrimary.sprite = VisualDefinitionManager.Instance.CardVisualDefinition.artDefault;
            }

            // Existing action slots are refreshed here, while slots created later in
            // SetActionSlots receive the cached sprites when they are instantiated.
            foreach (ActionSlotElement slot in actionSlotElements)
            {
                slot.textbox = effectTextBoxSprite;
                slot.textbox_nofg = effectTextBoxSprite_NoFG;
            }
        }

        public void SetSelectedVisuals(bool enable)
        {
            selectedVisuals.enabled = enable;
        }

        /// <summary>
        /// Returns the card to the pool: it deactivates the object, resets its scale, clears the
        /// card sigil and tooltips, cleans up the support and destroys all slot children, so the
        /// next InitializeFromPool rebuilds them.
        /// </summary>
        public void CleanupForPool()
        {
            if(overrideGOName)
                gameObject.name = "PooledCard";

            gameObject.SetActive(false);
            this.transform.localScale = new Vector3(1, 1, 1);

            cardSigil.Clear();

            if (tooltipGroup != null) tooltipGroup.Clear(destroy: true);

            if (cardSupport != null)
            {
                cardSupport.Cleanup();
            }

            addendumSlotElements.ForEach(activeAddendum =>
            {
                if (activeAddendum != null)
                {
                    Destroy(activeAddendum.gameObject);
                }
            });

            this.actionSlotElements.ForEach(element =>
            {
                Destroy(element.gameObject);
            });
            // Emptying the lists makes SetActionSlots and the other builders instantiate new
            // elements on the next use.
            this.actionSlotElements.Clear();

            this.addendumSlotElements.ForEach(element =>
            {
                Destroy(element.gameObject);
            });
            this.addendumSlotElements.Clear();

            this.attributeSlotElements.ForEach(element =>
            {
                Destroy(element.gameObject);
            });
            this.attributeSlotElements.Clear();

            actionSlotDataset.Clear();
            // With the addendum dataset empty, its previous count is zero, so the trim loop in the
            // next UpdateVisuals removes nothing from the now empty element list.
            addendumSlotDataset.Clear();

            // Clears the stored tooltip flag directly, so ShowTooltips reads false for the next
            // owner whatever allowTooltips is.
            _showTooltips = false;
            SetIsBlueprinted(false);
        }

        /// <summary>
        /// Runs when the card object itself is destroyed and releases the tooltip group and the
        /// support.
        /// </summary>
        private void OnDestroy()
        {
            if (tooltipGroup != null) tooltipGroup.Clear(destroy: true);

            if (cardSupport != null)
            {
                cardSupport.Cleanup();
            }

            addendumSlotElements.Clear();
        }


        /// <summary>
        /// Updates card visuals that require manual update using the card's settings and sub-resources
        /// </summary>
        /// <param name="upgradeStaticVisuals"> Recalculates static settings and rebuilds upgrade pips before updating other visuals </param>
        public void UpdateVisuals(bool upgradeStaticVisuals = false, bool forceTextRemesh = false, bool updateSprites = false)
        {
            if (updateSprites)
            {
                SetSprites();
            }

            if (upgradeStaticVisuals)
            {
                UpdateStaticVisuals();
            }

            // Updates card visuals that are updated per frame while a card is in focus (I.E. card preview)
            UpdatePreview();

            actionSlotDataset = sigil.GetLocalizedDescriptions();

            // Trims surplus addendum elements from the end; for example, a previous count of 3 and
            // a new count of 1 runs the loop twice and removes the last two elements.
            var prevAddendumDatasetCount = addendumSlotDataset.Count;
            sigil.GetLocalizedAddendums(ref addendumSlotDataset);
            for (int i = 0; i < prevAddendumDatasetCount - addendumSlotDataset.Count; i++)
            {
                var lastAddendumIndex = addendumSlotElements.Count - 1;
                Destroy(addendumSlotElements[lastAddendumIndex].gameObject);
                addendumSlotElements.Remove(addendumSlotElements[lastAddendumIndex]);
            }

            // Action slots must be laid out before addendums because SetActionSlots sets
            // addendumSlotParent's anchored position.
            SetActionSlots(forceTextRemesh);
            SetAttributeSlots();
            SetAddendums();


            // Each height is clamped at zero before summing; for example, 2.4 and 0.8 give 3.2,
            // which hides the flavor text if maxHeightForFlavorText is 3.0.
            cachedTextLength = Math.Max(0, cardPrimaryText.textBounds.size.y) + Math.Max(0, cardAddendumText.textBounds.size.y);
            // SetActionSlots above read flavorTextParent.activeSelf before this line runs, so its
            // slot redraw sees the state from the previous UpdateVisuals call.
            if (flavorText.text == "" || this.maxHeightForFlavorText < cachedTextLength)
            {
                flavorTextParent.SetActive(false);
            }
            else
            {
                flavorTextParent.SetActive(true);
            }

            isOverflowing = this.maxHeightForNonOverflow < cachedTextLength;

            // Item sigils skip the card sigil shape update entirely.
            if (sigil is ItemSigilDefintion itemSigil)
            {

            }
            else
            {
                // Draws the current shape when one exists, otherwise the sigil's default shape.
                if (sigil.currentShape != null)
                {
                    cardSigil.UpdateVisuals(sigil.currentShape.shape, sigil.sigilArchetype, sigil);
                }
                else
                {
                    cardSigil.UpdateVisuals(sigil._defaultShape.shape, sigil.sigilArchetype, sigil);
                }
            }

            cardSupport?.OnUpdated();

            // Reapplies the remembered expansion to the attribute slots rebuilt above.
            SetAttributeExpansion(lastExpandedState);
        }

        /// <summary>
        /// Stores the raw request first so that overrides are never remembered; the priority is
        /// alwaysExpandLabels, then preventLabelExpansion, then being the selected card. For
        /// example, a selected card with preventLabelExpansion stays collapsed.
        /// </summary>
        public void SetAttributeExpansion(bool shouldExpand)
        {
            lastExpandedState = shouldExpand;

            if (alwaysExpandLabels)
            {
                shouldExpand = true;
            }
            else if (preventLabelExpansion)
            {
                shouldExpand = false;
            }
            else if (SelectionManager.Instance != null && SelectionManager.Instance.selectedCard == this)
            {
                shouldExpand = true;
            }

            for (int i = 0; i < this.attributeSlotElements.Count; i++)
            {
                AttributeSlotElement activeSlot = attributeSlotElements[i];
                activeSlot.SetExpansion(shouldExpand);
            }
        }

        public void ForceUpdateAllVisuals()
        {
            // forceTextRemesh stays false, so the primary text is only reset if its content
            // changed.
            UpdateVisuals(upgradeStaticVisuals: true, updateSprites: true);
        }

        /// <summary>
        /// Recalculates and updates non-overridable Card visual states from scratch. For performance reasons, only recalculated when they're expected to change visually (I.e. on their sigil shape changing visuals).
        /// <br/> Needs extracted
        /// </summary>
        private void UpdateStaticVisuals()
        {
            // Runs only when both the sigil type matches and the matching representation reference
            // is assigned.
            if (sigil is CardPackSigilDefintion cardPackSigil && cardPack != null)
            {
                cardPack.Initialize(cardPackSigil);
            }

            if (sigil is ItemSigilDefintion itemSigil && this.itemRepresentation != null)
            {
                itemRepresentation.Initialize(itemSigil);
            }

            string cardName = sigil.GetLocalizedName();
            // Both name texts get the same formatted title and SetTitleTextJustified aligns them
            // together.
            cardNameText.text = RichTextHelpers.CardTitleOnCardFormatter(cardName);
            cardNameText_Under.text = RichTextHelpers.CardTitleOnCardFormatter(cardName);

            if (disableFlavorTextInLargeTextMode && ControllerUIInputManager.IS_HANDHELD_VISUAL_MODE)
            {
                flavorText.text = "";
            }
            else
            {
                flavorText.text = sigil.GetLocalizedFlavorText();
            }

            if (overrideGOName)
                gameObject.name = sigil.GetLocalizedName(false);

            // Pips are destroyed and recreated on each call.
            SetUpgradePipSlots();
        }

        public List<ActionSlotData> GetActionSlotData_LocOnly()
        {
            // Returns a new list, so callers can reorder or trim it without touching the card's
            // dataset.
            return new List<ActionSlotData>(actionSlotDataset);
        }

        public List<ActionSlotElement> GetActionSlotElements_LocOnly()
        {
            // The list is copied, but the elements are the same live slot objects.
            return new List<ActionSlotElement>(actionSlotElements);
        }

        public List<ActionSlotElement> GetActionSlotElements_Unsafe()
        {
            // Returns the live list; any change alters which elements later layout passes reuse
            // and which ones CleanupForPool destroys.
            return actionSlotElements;
        }

        public List<AddendumSlotElement> GetAddenumSlotElements_Unsafe()
        {
            return addendumSlotElements;
        }


        /// <summary>
        /// Builds one markup string of all descriptions, each preceded by a marker line, renders
        /// it, and sizes each action slot element from the marker line positions. Two descriptions
        /// A and B give the lines marker, A, marker, B, marker, so N descriptions yield N+1 markers
        /// and N slot sizes.
        /// </summary>
        public void SetActionSlots(bool forceTextRemesh = false)
        {
            // The Ghost attribute check with the All filter is passed unchanged to every slot's
            // Redraw.
            bool onlyGhost = sigil.HasAttribute(SpecialAttribute.attributeType.Ghost, SpecialAttributeFilter.All);

            sharedCardStringBuilder.Clear();
            for (int i = 0; i < this.actionSlotDataset.Count; i++)
            {
                ActionSlotData data = this.actionSlotDataset[i];
                
                // first slot
                if(sharedCardStringBuilder.Length == 0)
                {
                    sharedCardStringBuilder.Append(lineHeightSetting);
                    sharedCardStringBuilder.Append(slotBreakingChar);
                    sharedCardStringBuilder.Append("\n<line-height=100%>");
                    sharedCardStringBuilder.Append(data.GetDescriptionForCard());
                }
                else
                {
                    sharedCardStringBuilder.Append(lineHeightSetting);
                    sharedCardStringBuilder.Append("\n");
                    sharedCardStringBuilder.Append(slotBreakingChar);
                    sharedCardStringBuilder.Append("\n<line-height=100%>");
                    sharedCardStringBuilder.Append(data.GetDescriptionForCard());
                }
            }
            // always add in an empty space to ensure we have an extra line to get size from
            sharedCardStringBuilder.Append(lineHeightSetting);
            sharedCardStringBuilder.Append("\n");
            sharedCardStringBuilder.Append(slotBreakingChar);

            string sharedString = sharedCardStringBuilder.ToString();
            // The text is only reset when its content changes or a remesh is forced; after a
            // reset, each character's passedTime is set to 0 and the character is made visible.
            if (cardPrimaryTextAnimator.textFull != sharedString || forceTextRemesh)
            {
                cardPrimaryTextAnimator.SetText(sharedString);

                for (int i = 0; i < cardPrimaryTextAnimator.Characters.Count(); i++)
                {
                    cardPrimaryTextAnimator.Characters[i].passedTime = 0;
                    cardPrimaryTextAnimator.Characters[i].isVisible = true;
                }
            }
            

            // Reads back the layout of the text just assigned; slot sizes come from character
            // baselines, not from the data.
            var chars = cardPrimaryText.textInfo.characterInfo;
            var lines = cardPrimaryText.textInfo.lineInfo;

            float nextSlotPosition = 0f;
            // Starts the top edge at the first character's baseline, which is the first marker
            // because the string begins with it.
            if (cardPrimaryText.textInfo.characterCount >= 1)
            {
                nextSlotPosition = chars[0].bottomLeft.y;
            }
            float slotLineHeightCached = 0f;
            // The spacing between the first two lines; in TextMeshPro's y-up space the second line
            // sits lower, so this is usually negative, for example -0.7 minus -0.2 gives -0.5.
            if (lines.Length >= 2)
            {
                var firstLine = chars[lines[0].firstCharacterIndex].bottomLeft.y;
                var secondLine = chars[lines[1].firstCharacterIndex].bottomLeft.y;
                slotLineHeightCached = secondLine - firstLine;
            }


            List<float2> slotSizes = new List<float2>();
            var testIsFirstFoundSlot = true;
            // Every marker after the first closes a slot: x is the drop from the previous marker
            // and y is the previous marker's y. Markers at -0.1, -1.6 and -2.9 give (1.5, -0.1)
            // and (1.3, -1.6).
            foreach (var line in lines)
            {
                var firstChar = chars[line.firstCharacterIndex];
                if (firstChar.character == this.slotBreakingChar)
                {
                    if (testIsFirstFoundSlot)
                    {
                        testIsFirstFoundSlot = false;
                    }
                    else
                    {
                        // Add the size of the slot
                        slotSizes.Add(new float2(nextSlotPosition - firstChar.bottomLeft.y, nextSlotPosition));
                        nextSlotPosition = firstChar.bottomLeft.y;
                    }
                }
            }
            var addendumPosition = 0f;


            for (int i = 0; i < this.actionSlotDataset.Count; i++)
            {
                ActionSlotData data = this.actionSlotDataset[i];
                if (this.actionSlotElements.Count <= i)
                {
                    // New elements get the cached text box sprites here because SetSprites only
                    // reached elements that already existed.
                    ActionSlotElement element = Instantiate(VisualDefinitionManager.Instance.CardVisualDefinition.actionSlotElementPrefab, this.actionSlotParent);
                    element.textbox = this.effectTextBoxSprite;
                    element.textbox_nofg = this.effectTextBoxSprite_NoFG;
                    this.actionSlotElements.Add(element);
                }

                float topSlotPoint;
                float bottomSlotPoint;
                // topSlotPoint receives the x value (height) and bottomSlotPoint the y value
                // (upper marker's y); when there are fewer sizes than data entries, a fixed 0.5
                // and 0 are used and a warning is logged.
                if (slotSizes.Count > i)
                {
                    topSlotPoint = slotSizes[i].x;
                    bottomSlotPoint = slotSizes[i].y;
                } else
                {
                    topSlotPoint = 0.5f;
                    bottomSlotPoint = 0f;
                    Debug.LogWarning("Using fallback size, action slot size list did not fully cover desired slots!");
                }

                // Overwritten on every pass, so only the last slot's value is kept; (1.3, -1.6)
                // gives -2.9, the final marker's y.
                addendumPosition = bottomSlotPoint - topSlotPoint;
                this.actionSlotElements[i].Redraw(data, onlyGhost, topSlotPoint, bottomSlotPoint, slotLineHeightCached, actionSlotSpacing, sigil.sigilArchetype, !cardCollider.enabled, this.flavorTextParent.activeSelf && !flavorText.text.IsNullOrWhitespace(), addendumPosition);
            }

            // With -2.9 and a spacing of 0.3, the anchored y is -2.9 + 0.18 = -2.72; with no
            // action slots it stays 0.18.
            addendumSlotParent.anchoredPosition = new Vector3(0, addendumPosition + actionSlotSpacing * 0.6f, 0);
            

            // The index stays fixed because RemoveAt shifts later elements down into it.
            int firstUnusedSlot = this.actionSlotDataset.Count;
            while (firstUnusedSlot < this.actionSlotElements.Count)
            {
                Destroy(this.actionSlotElements[firstUnusedSlot].gameObject);
                this.actionSlotElements.RemoveAt(firstUnusedSlot);
            }
        }

        /// <summary>
        /// Slot Redraw only sees the collider state at redraw time, so call this after changing
        /// cardCollider.enabled to push the current state to every slot type.
        /// </summary>
        public void UpdateActionSlotColliders()
        {
            this.actionSlotElements.ForEach(element =>
            {
                element.UpdateColliders(cardCollider.enabled);
            });

            this.addendumSlotElements.ForEach(element =>
            {
                element.UpdateColliders(cardCollider.enabled);
            });

            this.attributeSlotElements.ForEach(element =>
            {
                element.UpdateColliders(cardCollider.enabled);
            });
        }

        public List<ContextualizedSpecialAttribute> GetSortedAttributes_LocOnly()
        {
            // Returns the live dataset despite the name, and SetAttributeSlots refills that same
            // list.
            return sortedAttributeDataset;
        }

        public List<AttributeSlotElement> GetAttributeSlots_Unsafe()
        {
            return attributeSlotElements;
        }

        /// <summary>
        /// Refreshes the sorted attributes and reuses, creates or destroys attribute elements so
        /// that one element exists per attribute, all scaled by the attribute count.
        /// </summary>
        public void SetAttributeSlots()
        {

            sigil.GetSortedAttributes(ref sortedAttributeDataset);
            for (int i = 0; i < this.sortedAttributeDataset.Count; i++)
            {
                ContextualizedSpecialAttribute data = this.sortedAttributeDataset[i];
                if (this.attributeSlotElements.Count <= i)
                {
                    AttributeSlotElement element = Instantiate(VisualDefinitionManager.Instance.CardVisualDefinition.attributeSlotElementPrefab, this.attributeSlotParent);
                    this.attributeSlotElements.Add(element);
                }

                Vector3 attrSize;
                // The scale depends on the total count: up to 3 gives 1, 4 gives 0.8, 5 gives 0.63
                // and 6 or more gives 0.5, applied to every element alike.
                if (sortedAttributeDataset.Count < 4)
                {
                    attrSize = Vector3.one;
                }
                else if (sortedAttributeDataset.Count == 4)
                {
                    attrSize = Vector3.one * 0.8f;
                }
                else if (sortedAttributeDataset.Count == 5)
                {
                    attrSize = Vector3.one * 0.63f;
                }
                else
                {
                    attrSize = Vector3.one * 0.5f;
                }
                this.attributeSlotElements[i].transform.localScale = attrSize;
                this.attributeSlotElements[i].Redraw(sigil, data, sigil.sigilArchetype, !cardCollider.enabled);
            }

            int firstUnusedSlot = this.sortedAttributeDataset.Count;
            while (firstUnusedSlot < this.attributeSlotElements.Count)
            {
                Destroy(this.attributeSlotElements[firstUnusedSlot].gameObject);
                this.attributeSlotElements.RemoveAt(firstUnusedSlot);
            }
        }

        /// <summary>
        /// Rebuilds the pips from scratch: first one filled pip per expended slot, then empty ones
        /// for the rest of the base slots. Base 3 with 1 expended gives 1 filled and 2 empty; if
        /// expended exceeds base, the negative remainder adds no empty pips.
        /// </summary>
        public void SetUpgradePipSlots()
        {
            int activeUpgradeNum = sigil.expendedUpgradeSlots;

            int emptyUpgradeNum = sigil.GetBaseUpgradeSlots() - activeUpgradeNum;

            for (int i = displayedUpgradePips.Count - 1; i >= 0; i--)
            {
                Destroy(displayedUpgradePips[i].gameObject);
            }
            displayedUpgradePips.Clear();

            for (int i = 0; i < activeUpgradeNum; i++) //standard pips with fill stat
            {
                CardUpgradePip newPip = Instantiate(this.upgradePip_PrefabRef, upgradePipParent);
                newPip.SetState(CardUpgradePip.UpgradePipState.StandardFilled, sigil);
                displayedUpgradePips.Add(newPip);
            }
            for (int i = 0; i < emptyUpgradeNum; i++) //standard pips with no fill stat
            {
                CardUpgradePip newPip = Instantiate(this.upgradePip_PrefabRef, upgradePipParent);
                newPip.SetState(CardUpgradePip.UpgradePipState.Empty, sigil);
                displayedUpgradePips.Add(newPip);
            }
        }

        public void SetAddendums()
        {
            // Force consistency of addendumSlot font size with card
            float primeFontSize = cardPrimaryText.fontSize;
            // The addendum text may not auto-size above the primary text's current size, so both
            // texts match when the primary shrinks.
            cardAddendumText.fontSizeMax = primeFontSize;

            // Same value as the field of the same name, which this local shadows.
            string lineHeightSetting = $"<line-height={actionSlotTextPaddingScale}%>";
            string sharedString = "";

            // Uses the same marker-line format as SetActionSlots, so N addendums also give N+1
            // markers and N measured sizes.
            for (int i = 0; i < this.addendumSlotDataset.Count; i++)
            {
                var data = this.addendumSlotDataset[i];
                if (sharedString == "")
                {
                    sharedString = $"{lineHeightSetting}{this.slotBreakingChar}\n<line-height=100%>{data.data.description}";
                }
                else
                {
                    sharedString = $"{sharedString}{lineHeightSetting}\n{this.slotBreakingChar}\n<line-height=100%>{data.data.description}";
                }
            }
            // always add in an empty space to ensure we have an extra line to get size from
            sharedString = $"{sharedString}{lineHeightSetting}\n{this.slotBreakingChar}";

            // The text is set unconditionally, unlike the primary text, and no per-character reset
            // follows.
            cardAddendumTextAnimator.SetText(sharedString);

            var chars = cardAddendumText.textInfo.characterInfo;
            var lines = cardAddendumText.textInfo.lineInfo;

            float nextSlotPosition = 0f;
            if (cardAddendumText.textInfo.characterCount >= 1)
            {
                nextSlotPosition = chars[0].bottomLeft.y;
            }
            float lastLineHeight = 0f;
            if (lines.Length >= 2)
            {
                var firstLine = chars[lines[0].firstCharacterIndex].bottomLeft.y;
                var secondLine = chars[lines[1].firstCharacterIndex].bottomLeft.y;
                lastLineHeight = secondLine - firstLine;
            }


            List<float2> slotSizes = new List<float2>();
            var testIsFirstFoundSlot = true;
            foreach (var line in lines)
            {
                var firstChar = chars[line.firstCharacterIndex];
                if (firstChar.character == this.slotBreakingChar)
                {
                    if (testIsFirstFoundSlot)
                    {
                        testIsFirstFoundSlot = false;
                    } else
                    {
                        // Add the size of the slot
                        slotSizes.Add(new float2(nextSlotPosition - firstChar.bottomLeft.y, nextSlotPosition));
                        nextSlotPosition = firstChar.bottomLeft.y;
                    }
                }
            }

            // Surplus addendum elements are not removed here; UpdateVisuals trims them before this
            // method runs.
            for (int i = 0; i < this.addendumSlotDataset.Count; i++)
            {
                var data = this.addendumSlotDataset[i];
                if (this.addendumSlotElements.Count <= i)
                {
                    AddendumSlotElement element = Instantiate(VisualDefinitionManager.Instance.CardVisualDefinition.addendumSlotElementPrefab, this.addendumSlotParent);
                    this.addendumSlotElements.Add(element);
                }

                float topSlotPoint;
                float bottomSlotPoint;
                if (slotSizes.Count > i)
                {
                    topSlotPoint = slotSizes[i].x;
                    bottomSlotPoint = slotSizes[i].y;
                } else
                {
                    topSlotPoint = 0.5f;
                    bottomSlotPoint = 0f;
                    Debug.LogWarning("Using fallback size, addendum slot size list did not fully cover desired slots!");
                }

                // Slots spacing is now handled using the font itself special white space characters
                this.addendumSlotElements[i].Redraw(data.data, topSlotPoint, bottomSlotPoint, lastLineHeight, actionSlotSpacing, !cardCollider.enabled);
            }
        }


        /// <summary>
        /// A preview override pose on the sigil takes priority and always clears the selection
        /// requirement.
        /// </summary>
        private void UpdatePreview(bool requireSelectionForUpdate = false)
        {
            if (sigil.previewOverridePose.HasValue)
            {
                this.UpdatePreviewForSigil(sigil, requireSelectionForUpdate: false, overridePose: sigil.previewOverridePose);
            }
            else
            {
                this.UpdatePreviewForSigil(sigil, requireSelectionForUpdate: requireSelectionForUpdate);
            }
        }

        /// <summary>
        /// Works out a pose for the sigil and refreshes its preview state, then, when placing,
        /// builds the preview spread shape. Pose sources, in priority order: main board, board
        /// previewer, and then the live pose when this is the selected card.
        /// </summary>
        private void UpdatePreviewForSigil(SigilDefinition targetSigil, bool requireSelectionForUpdate, Pose? overridePose = null)
        {

            // Is there a selection manager?
            // If null, the card is in a manual code instance (like the art frames or visual template keeper)
            if (SelectionManager.Instance == null)
            {
                // Without a SelectionManager, only the sigil's default preview is set, and only
                // when allowDefaultPreview is true.
                if (allowDefaultPreview)
                {
                    targetSigil.SetDefaultPreview();
                }
                return;
            }

            bool manuallyUpdate = false;
            Pose? pose = overridePose;
            bool cardIsPreplaced = false;

            if(cardSupport is InHandCardSupport handSupport)
            {
                // Hand cards that are pre-placed in the board previewer show preplacement visuals
                // and the blueprint overlay.
                cardIsPreplaced = SelectionManager.Instance.SigilIsInPreview(targetSigil);
                handSupport.SetPreplacementVisuals(SelectionManager.Instance.SigilIsInPreview(targetSigil));
            }

            SetIsBlueprinted(cardIsPreplaced);

            // The board check uses the static main board but needs this card's combatManager to be
            // non-null.
            if (combatManager != null && CombatManager.mainBoard.ContainsObject(targetSigil))
            {
                pose = CombatManager.mainBoard.GetPoseOfObject(targetSigil);
            }
            else if (SelectionManager.Instance.SigilIsInPreview(targetSigil))
            {
                // Previewer poses come from CombatManager.Instance, not from this card's
                // combatManager.
                pose = CombatManager.Instance.boardManager.boardPreviewer.PoseOfSigil(targetSigil);
                // Ignore function call
                manuallyUpdate = true;
            }
            else if (SelectionManager.Instance != null)
            {
                if (SelectionManager.Instance.selectedCard?.sigil == targetSigil)
                {
                    // When the live placement has neither a grid collision nor a missing held
                    // sigil, the selection requirement is dropped and the preview is handled
                    // manually.
                    if (!SelectionManager.Instance.liveSigilPlacementResult.HasType(BoardVisualizationManager.CanPlaceHeldSigilResult.FailureType.GridCollision)
                        && !SelectionManager.Instance.liveSigilPlacementResult.HasType(BoardVisualizationManager.CanPlaceHeldSigilResult.FailureType.NoHeldSigil))
                    {
                        requireSelectionForUpdate = false;
                        manuallyUpdate = true;
                    }
                    pose = SelectionManager.Instance.liveSigilPose;
                }
            }

            // Do not update for cards that depend on other contexts (like hovering over other cards on board)
            if (requireSelectionForUpdate)
            {
                return;
            }

            AdjacencyResult<SigilDefinition> adjacencyMap;
            // A manual update passes a null adjacency and skips the neighbor spread loop below;
            // otherwise an empty result is passed in to be filled.
            if (manuallyUpdate)
            {
                adjacencyMap = null;
            }
            else
            {
                // Create a dummy value to be upadted later
                adjacencyMap = new AdjacencyResult<SigilDefinition>();
            }


            // Handle board initialized outside of CombatManager (Card Visual Headshot, Card Art Frames, etc)
            if (combatManager == null)
            {
                // The standalone path uses an empty board with self-only processing and returns
                // before any spread work, so previewSpreadShape keeps its earlier value here.
                targetSigil.UpdatePreview(new PreviewState()
                {
                    pose = pose,
                    board = new ShapeCollection<SigilDefinition>(),
                    selections = new List<SelectionTarget>(),
                    combatManager = CombatManager.Instance,
                    precalculatedAdjacency = adjacencyMap,
                }, onlySelfProcessing: true);
                return;
            }
            else
            {
                targetSigil.UpdatePreview(new PreviewState()
                {
                    pose = pose,
                    board = CombatManager.mainBoard,
                    selections = new List<SelectionTarget>(),
                    combatManager = combatManager,
                    precalculatedAdjacency = adjacencyMap,
                }, false);
            }

            // Sums the spread each neighbor gives; a -1 from any neighbor makes the total -1 and
            // stops the loop. Neighbors giving 1 and 2 with 2 Resonate stacks total (1 + 2) + (2 +
            // 4) = 9.
            int accumulatedSpreadValue = 0;
            // Handle preview updates on neighbors - since we're not directly targeting them
            if (adjacencyMap != null)
            {
                foreach (SigilDefinition targetedSigil in adjacencyMap.AdjacentObjects)
                {
                    //Spread up based on neighbor settings
                    var spreadOnAdd = targetedSigil.SpreadGiveOnAdjacent();
                    if (spreadOnAdd == -1)
                    {
                        accumulatedSpreadValue = -1; //this logic doesn't seem right but the current spread counter is a hack
                        break;
                    }
                    accumulatedSpreadValue += spreadOnAdd;
                    if (targetSigil.HasAttribute(SpecialAttribute.attributeType.Resonate, SpecialAttributeFilter.All)) //apply resonance immediately
                    {
                        accumulatedSpreadValue += spreadOnAdd * targetSigil.GetAttributeStacks(SpecialAttribute.attributeType.Resonate, true);
                    }
                }
            }

            //Get the risk/threat/expected spread change for new card
            targetSigil.previewSpreadShape = null;
            // With no pose the spread shape stays null.
            if (pose != null)
            {
                var spreadOnPlayAmount = targetSigil.SpreadOnPlay();
                var spreadOnPlay_VisualOnlyAmount = targetSigil.SpreadOnPlay_VisualOnly_IgnoreCollision();

                // Add any incoming bonus
                if (accumulatedSpreadValue == -1)
                {
                    spreadOnPlayAmount = -1;
                }
                else
                {
                    spreadOnPlayAmount += accumulatedSpreadValue;
                }

                bool willSpreadGhost = spreadOnPlayAmount == -1;

                // If the spread count is 0 and not visually doing anything, no ghosting preview needed
                if (spreadOnPlayAmount == 0 && spreadOnPlay_VisualOnlyAmount == 0)
                {
                    return;
                }

                // Only unplaced, non-ghosting cards that can be placed at the pose get a spreading shape preview
                if (willSpreadGhost
                    || CombatManager.Instance == null
                    || CombatManager.Instance.GetMainBoard_DoNotModify().ContainsObject(targetSigil)
                    || !targetSigil.CanBePlacedAt(CombatManager.Instance.GetMainBoard_DoNotModify(), pose.Value, true, true))
                {
                    return;
                }

                // Works on the default shape (through Copy), not currentShape, placed at the
                // preview pose.
                LocatedShape targetLocatedShape = new LocatedShape(targetSigil._defaultShape.shape.Copy(), pose.Value);

                Shape previewShape;
                Shape containerShape;
                // A non-zero visual-only amount takes precedence and spreads through the whole
                // container with the final flag true; otherwise the real amount spreads through
                // empty or ghost space.
                if (spreadOnPlay_VisualOnlyAmount != 0)
                {
                    containerShape = CombatManager.Instance.GetMainBoard_DoNotModify().GetContainer();
                    previewShape = ShapeCollection<int>.SpreadShape(targetLocatedShape.TransformedShape, containerShape, spreadOnPlay_VisualOnlyAmount, willSpreadGhost, true);
                } else
                {
                    containerShape = CombatManager.Instance.GetMainBoard_DoNotModify().EmptyOrGhostContainerSpace();
                    previewShape = ShapeCollection<int>.SpreadShape(targetLocatedShape.TransformedShape, containerShape, spreadOnPlayAmount, willSpreadGhost, false);
                }


                targetSigil.previewSpreadShape = new ShapeInstance();
                targetSigil.previewSpreadShape.shape = previewShape;
                // Stored in the sigil's local frame by undoing the pose transform.
                targetSigil.previewSpreadShape.shape = targetSigil.previewSpreadShape.shape.InverseTransformed(pose.Value);
            }
        }


        /// <summary>
        /// Set the card to a blueprint state, which is indicated visually by a blue overlay
        /// </summary>
        private void SetIsBlueprinted(bool isBlueprinted)
        {
            blueprintOverlay.enabled = isBlueprinted;
        }

        public void ExhaustCard()
        {
            // Notifies the support before setting the animator flag; InitializeFromPool clears the
            // flag when the card is reused.
            cardSupport?.OnExhausted();
            animator.SetBool("Exhaust", true);
        }

        public async UniTask ExhaustCardWithRealtimeDelay_UNSAFE(float seconds)
        {
            // Waits in real time, ignoring timeScale, resuming on the Update loop before
            // exhausting exactly as ExhaustCard does.
            await UniTask.WaitForSeconds(seconds, ignoreTimeScale: true, PlayerLoopTiming.Update);
            cardSupport?.OnExhausted();
            animator.SetBool("Exhaust", true);
        }

        public void UpgradeCard()
        {
            // The support is notified before the animation trigger fires.
            cardSupport?.OnUpgraded();
            animator.SetTrigger("Upgrade");
        }

        public void CreateCard()
        {
            cardSupport?.OnCreate();
            animator.SetTrigger("Create");
        }

        public void UpgradeCard_AudioCallback()
        {
            // Plays the card upgrade sound trigger; this method takes no arguments and changes no
            // card state.
            AudioManager.Trigger(AudioTrigger.TriggerType.Card_Upgrade);
        }

        public void ExhaustCard_AudioCallback()
        {
            AudioManager.Trigger(AudioTrigger.TriggerType.Card_Exhausted);
        }

        public CardSigil GetCardSigil()
        {
            // Returns the serialized card sigil that shows the shape; InitializeFromPool and
            // CleanupForPool also drive it.
            return this.cardSigil;
        }

        public override string ToString()
        {
            return "Card(" + this.sigil.name;
        }

        public void SetSelectionOverlayActive(bool active)
        {
            this.cardSelectionOverlay.enabled = active;
        }

        public void SetDetailVisuals_ForController(bool active)
        {
            // The hint shows only when it is requested and the controller input manager is in
            // non-mouse mode.
            controllerDetailHint.SetActive(active && ControllerUIInputManager.Instance.InNonMouseMode);
        }

        public void UpdateCardSelectionOutlineInHand()
        {
            // With no SelectionManager the null-conditional result differs from this, so the
            // overlay turns off.
            if (SelectionManager.Instance?.SelectionHoverCard() == this)
            {
                SetSelectionOverlayActive(true);
            }
            else
            {
                SetSelectionOverlayActive(false);
            }
        }


        /// <summary>
        /// Only hand supports recompute playability; for other supports, or none, nothing happens.
        /// </summary>
        public void ForceUpdatePlayability()
        {
            if(this.cardSupport != null)
            {
                if (this.cardSupport is InHandCardSupport handSupport)
                {
                    handSupport.UpdatePlayablity();
                }
            }
        }

        /// <summary>
        /// Returns false unless the support is a hand support.
        /// </summary>
        public bool GetAnimatorPlayability()
        {
            if (this.cardSupport != null)
            {
                if (this.cardSupport is InHandCardSupport handSupport)
                {
                    return handSupport.GetAnimatorPlayability();
                }
            }

            return false;
        }

        public void EnableTutorialHighlight(bool enable)
        {
            if (this.cardSupport != null)
            {
                if (this.cardSupport is InHandCardSupport handSupport)
                {
                    handSupport.EnableTutorialHighlight(enable);
                }
            }
        }
        /// <summary>
        /// The support only receives the call if it is a hand support, but cantPlay_tutorial is set
        /// either way.
        /// </summary>
        public void EnableTutorialUnplayable(bool enable)
        {
            if (this.cardSupport != null)
            {
                if (this.cardSupport is InHandCardSupport handSupport)
                {
                    handSupport.EnableTutorialUnplayable(enable);
                }
            }

            cantPlay_tutorial = enable;
        }

        public void SetTitleTextJustified(bool justifyLeft)
        {
            // Left when justifyLeft is true, otherwise centered, applied to both name layers so
            // they stay aligned.
            TextAlignmentOptions justification = justifyLeft ? TextAlignmentOptions.Left : TextAlignmentOptions.Center;

            cardNameText.alignment = justification;
            cardNameText_Under.alignment = justification;
        }
    }
}
