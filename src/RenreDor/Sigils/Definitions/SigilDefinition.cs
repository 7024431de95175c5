/*
 * Defines a sigil card as a serialized asset holding its shape, rarity, special attributes and one
 * effect chain per trigger, and computes what combat and the card display need from it.
 * BuildEffectMap gathers the chains into an ordered map that the description, defined-term,
 * preview and classification methods all walk, so it must run (through Init, Copy, CopyInto,
 * TransformInto or CleanupFromSaveImport) before those are used. UpdatePreview takes a pose on a
 * board and fills the per-chain and per-neighbour combat parameters, the current shape, the spread
 * preview and the neighbour-granted attributes, then raises OnSigilUpdated. Attributes live in two
 * lists, the sigil's own and those granted by neighbours, whose stacks are summed on lookup. The
 * upgrade routines spend upgrade slots while they change the default shape and attributes.
 */
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection;
using RenreDor.Combat.Selection.Targets;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Items;
using RenreDor.Shared;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions.LocalizationSegments;
using RenreDor.Sigils.Effects;
using I2.Loc;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using Sirenix.Utilities;
using BrivoTro.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Events;
using static RenreDor.Sigils.Definitions.LocalizationSegments.LocalizationSegment;
using static RenreDor.Sigils.Effects.AttackEffect;
using Random = UnityEngine.Random;

namespace RenreDor.Sigils.Definitions
{

    /// <summary>
    /// Card asset for one sigil. Copy and CopyInto produce separate instances with their own
    /// shapes, attribute lists and counters, so per-card state stays off the shared asset. Odin
    /// serializes the effect chains. The ES3 attributes decide which fields are written to saves;
    /// the fields marked ES3NonSerializable are rebuilt or reset after loading rather than
    /// restored.
    /// </summary>
    [CreateAssetMenu(fileName = "SigilDefinitionFile", menuName = "Sigils/BaseDefintion", order = 6)]
    public class SigilDefinition : SerializedScriptableObject
    {
        /// <summary>
        /// When true, the name and flavor lookups use _localizeOverrideName instead of
        /// _internalName as the suffix of the localization key.
        /// </summary>
        [SerializeField] public bool useOverrideName;
        [SerializeField] public string _localizeOverrideName;
        /// <summary>
        /// When set, GetLocalizedDescriptions returns a single slot built from the translation of
        /// _localizedOverrideCardKey_NOT_SAVE_SAFE and skips all generated rune and effect text.
        /// Neither of these two fields is written to saves.
        /// </summary>
        [SerializeField] [ES3NonSerializable] public bool overrideCardText_NOT_SAVE_SAFE;
        [SerializeField] [ES3NonSerializable] public string _localizedOverrideCardKey_NOT_SAVE_SAFE;
        /// <summary>
        /// Used by the title formatting in GetRawLocalizedName and by the value factor (Uncommon
        /// adds 2, Rare adds 5). IsPowerful is true only for Rare.
        /// </summary>
        [ES3Serializable] public Rarity rarity = new Rarity() { rarityVal = Rarity.rarityType.Common };
        /// <summary>
        /// Curse and Ash archetypes get zero base upgrade slots, and StartingAttack and
        /// StartingDefense lower the value factor by one. It also chooses the visual group table in
        /// GetExtendedVisualOptions.
        /// </summary>
        public SigilArchetype sigilArchetype;
        /// <summary>
        /// Identity key of the sigil. It builds the localization keys, breaks priority ties when
        /// sorting, backs SigilReference equality and is compared to decide IsAshSigil. Because the
        /// setter is private, only this class changes it, through TransformInto, CopyInto and
        /// SetInternalName_Unsafe.
        /// </summary>
        [SerializeField] public string _internalName { get; private set; }

        [NonSerialized] [ES3NonSerializable] [OdinSerialize] public CardPackSet allowedCardPacks = new CardPackSet();
        /// <summary>
        /// When true, overrideUpgradeSlots_Value replaces the computed base slot count.
        /// ForceConsumeUpgradeSlot and the modification routines switch it on when they raise the
        /// slot count above the default.
        /// </summary>
        [ES3Serializable] public bool overrideUpgradeSlots;
        [ES3Serializable] public int overrideUpgradeSlots_Value = 2;

        [Space]
        [ES3NonSerializable] public int expendedPersistance;
        /// <summary>
        /// In this class it is read only by the SkipFirstTurnstart check in GetEffects: while it is
        /// zero, turn-start effects are withheld.
        /// </summary>
        [ES3NonSerializable] public int expendedPersistance_IncludeBypassedTicks;
        /// <summary>
        /// Upgrade slots already spent. It is subtracted from the base count to get the remaining
        /// slots and doubled in the value factor, and a nonzero value below the base makes the
        /// displayed name end with a plus sign.
        /// </summary>
        [ES3NonSerializable] public int expendedUpgradeSlots;
        /// <summary>
        /// Ordered map from effect type to effect chain, rebuilt by BuildEffectMap. Every effect
        /// type key appears once, but the OnAdjacency value is null when there is no adjacency
        /// addendum, so readers must null-check the values.
        /// </summary>
        [HideInInspector] [ES3NonSerializable] public STOrderedDictionary<SigilEffectType, SigilEffectChain> effectMap;

        [Space]
        public List<SpecialAttribute> _defaultSpecialAttributes = new List<SpecialAttribute>();
        /// <summary>
        /// Attributes granted by neighbouring sigils. CalculateAttributes rebuilds the list from
        /// scratch on each preview and ApplyPreviewToDefault folds it into the default list.
        /// HasAttribute and GetAttributeStacks read both this list and _defaultSpecialAttributes.
        /// </summary>
        [ES3NonSerializable] public List<SpecialAttribute> additionalSpecialAttributes = new List<SpecialAttribute>();
        
        /// <summary>
        /// One effect chain per trigger. GetEffects picks the chain for a trigger, BuildEffectMap
        /// orders the chains for display, and CopyInto and TransformInto copy each chain. When
        /// played, onPlayEffects gets Exhaust and Runefade effects added around it.
        /// </summary>
        [Space]
        [NonSerialized] [OdinSerialize] [ES3Serializable] public SigilEffectChain onPlayEffects = new SigilEffectChain();
        /// <summary>
        /// Board-wide modifiers this sigil applies while it is on the board.
        /// ProcessOnBoardCombatParameter walks this chain, and GetPriority_ForcedBoardEffects
        /// orders sigils by its first effect.
        /// </summary>
        [NonSerialized] [OdinSerialize] [ES3Serializable] public SigilEffectChain onBoardEffects = new SigilEffectChain();
        /// <summary>
        /// Returned for turn start only while the sigil is on the board, and not at all before the
        /// first persistence tick when the sigil has SkipFirstTurnstart.
        /// </summary>
        [NonSerialized] [OdinSerialize] [ES3Serializable] public SigilEffectChain onPlayerTurnStartEffects = new SigilEffectChain();
        /// <summary>
        /// Turn-end effects for a sigil on the board; a sigil in hand uses inPileEffects instead.
        /// </summary>
        [NonSerialized] [OdinSerialize] [ES3Serializable] public SigilEffectChain onPlayerTurnEndEffects = new SigilEffectChain();
        /// <summary>
        /// Reactions to the player taking damage; Durable appends a DurabilityTickDownEffect to
        /// them when they are fetched.
        /// </summary>
        [NonSerialized] [OdinSerialize] [ES3Serializable] public SigilEffectChain onPlayerTakeDamageEffects = new SigilEffectChain();
        /// <summary>
        /// Returned only for a move from hand to the discard pile.
        /// </summary>
        [NonSerialized] [OdinSerialize] [ES3Serializable] public SigilEffectChain onCardDiscardedEffects = new SigilEffectChain();
        [NonSerialized] [OdinSerialize] [ES3Serializable] public SigilEffectChain onExpireEffects = new SigilEffectChain();
        /// <summary>
        /// Read at turn end while the card is in hand; only its TurnEndInHandTriggerEffect wrappers
        /// yield effects, and each one yields its inner effect.
        /// </summary>
        [NonSerialized] [OdinSerialize] [ES3Serializable] public SigilEffectChain inPileEffects = new SigilEffectChain();
        [NonSerialized] [OdinSerialize] [ES3Serializable] public SigilEffectChain onSpreadEffects = new SigilEffectChain();
        /// <summary>
        /// Returned for the OnPlayed_OverAsh trigger instead of the normal play chain.
        /// AvoidShapeModification also searches it for a TransformEffect.
        /// </summary>
        [NonSerialized] [OdinSerialize] [ES3Serializable] public SigilEffectChain ashenEffects = new SigilEffectChain();
        /// <summary>
        /// Returned for OnBoardFilled while the sigil is on the board.
        /// </summary>
        [NonSerialized] [OdinSerialize] [ES3Serializable] public SigilEffectChain boardFillEffects = new SigilEffectChain();

        /// <summary>
        /// Effects and attributes this sigil gives its neighbours. Its chain fills the OnAdjacency
        /// slot of effectMap, its addedSpecialAttributes feed the neighbours' CalculateAttributes,
        /// and its spread effects feed SpreadGiveOnAdjacent.
        /// </summary>
        [Space]
        [NonSerialized] [OdinSerialize] [ES3Serializable] public Addendum adjacencyAddendum;

        // Needed for drawn ashed/transformed card sigils
        [ES3Serializable] public ShapeInstance _defaultShape;

        // Non serialized first...
        [ES3NonSerializable] public PreviewState previewState;
        [ES3NonSerializable] public Pose? previewOverridePose;
        /// <summary>
        /// Spread footprint for the current preview, in the sigil's own coordinates. It is set only
        /// when the preview has a pose, the spread is finite and nonzero, a combat manager exists,
        /// the sigil is not already on the main board and the pose is placeable; otherwise it is
        /// null.
        /// </summary>
        [NonSerialized] [ES3NonSerializable] public ShapeInstance previewSpreadShape;

        /// <summary>
        /// Shape after combat-parameter processing for the last preview. UpdatePreview,
        /// SetDefaultPreview, SetShape and the copy methods set it. Before any of them run it is
        /// null, so AllRunes, Copy and CopyInto fall back to _defaultShape.
        /// </summary>
        [ES3NonSerializable] public ShapeInstance currentShape { get; private set; }

        [Space]
        [ES3NonSerializable] public Dictionary<SigilDefinition, List<CombatParameter>> DefaultAdjacentCombatParameters = new();
        [ES3NonSerializable] public Dictionary<SigilDefinition, List<CombatParameter>> PreviewedAdjacentCombatParameters = new();

        /// <summary>
        /// Raised at the end of UpdatePreview, once all preview state for the new pose is filled
        /// in.
        /// </summary>
        [HideInInspector] [ES3NonSerializable] public UnityEvent OnSigilUpdated = new UnityEvent();

        [HideInInspector] [ES3NonSerializable] public bool isExpired;

        /// <summary>
        /// Copy and CopyInto give each copy a fresh list holding the same entries, so copies do not
        /// share the list object.
        /// </summary>
        [NonSerialized] [ES3NonSerializable] public List<SigilDefinition> rememberedTargetSigils = new List<SigilDefinition>();

        /// <summary>
        /// Starts at -1. CopyInto resets it to -1 when it clears the source and carries it over
        /// otherwise.
        /// </summary>
        [NonSerialized] [ES3NonSerializable] public int rememberedValue = -1;

        /// <summary>
        /// The card sigil this instance was copied from. Copy and CopyInto point it at the earliest
        /// ancestor (the source's own source if set, else the source itself), so a chain of copies
        /// leads back to one card. GetSourceSigilSafe returns this sigil when the link is null.
        /// </summary>
        [NonSerialized] [ES3NonSerializable] public SigilDefinition sourceSigilFromCard;

        /// <summary>
        /// Adjacency and collision results stored through the Cache methods below. This class only
        /// stores, returns and clears them; it does not compute them.
        /// </summary>
        [NonSerialized] [HideInInspector] [ES3NonSerializable] public AdjacencyResult<SigilDefinition> CachedAdjacency;
        [NonSerialized] [HideInInspector] [ES3NonSerializable] public CollisionResult<SigilDefinition> CachedCollision;

        /// <summary>
        /// Counts of tile edits keyed by operation. GetPackedAnalyticsInfo reports the user edits;
        /// the starting edits are tracked separately and are not reported.
        /// </summary>
        private Dictionary<SigilTileSelector.TileSelectorArgs.OperationType, int> userTileModifications = new();
        private Dictionary<SigilTileSelector.TileSelectorArgs.OperationType, int> startingTileModifications = new();
        /// <summary>
        /// Every placement check goes through this single DefaultPlacementRequirement, by way of
        /// GetPlacementRequirement.
        /// </summary>
        private PlacementRequirement _cachedPlacementRequirement = new DefaultPlacementRequirement();

        /// Only for effects which change the shape of the sigil instance, and do not existed as full sigil definitions.
        /// Assigns a seed to a noise function in order to generate deterministic visuals
        [HideInInspector] [ES3NonSerializable] public int visualSeed;

        /// <summary>
        /// IsSmall is true for shapes of three tiles or fewer.
        /// </summary>
        private const int SMALL_SIGIL_THRESHOLD = 3;

        /// <summary>
        /// GrabBagModification and ShieldRuneOnlyModification set it on every operation.
        /// </summary>
        public bool wasEdited = false;

        /// <summary>
        /// Copy gives the copy a new set with the same positions; TransformInto empties it.
        /// </summary>
        [NonSerialized] [ES3NonSerializable] public HashSet<Position> runeFadePositions = new();

        /// <summary>
        /// Everbound stacks the card started with, read through GetInitialEverboundStacks.
        /// AddDefaultAttribute keeps it in step when Everbound is added, and Copy resets it to the
        /// copy's Everbound stacks unless asked to keep this instance's value.
        /// </summary>
        private int initialReturningStacks = 0;

        /// <summary>
        /// Item this copy came from, carried over by Copy; ItemKey.Null when there is none.
        /// </summary>
        [NonSerialized] [ES3NonSerializable] public ItemKey sourceItem = ItemKey.Null;

        /// <summary>
        /// A sigil counts as an enemy sigil only when Hostile is among its default attributes; a
        /// Hostile attribute granted by neighbours does not count. Enemy sigils find no neighbours,
        /// and GetEffects returns no adjacency effects when the triggering sigil is an enemy.
        /// </summary>
        public bool IsEnemySigil()
        {
            return HasAttribute(SpecialAttribute.attributeType.Hostile, SpecialAttributeFilter.DefaultAny);
        }

        /// <summary>
        /// True once at least one slot of a nonzero base has been spent. Example: base 2 with 1
        /// spent leaves 1, which is below 2, so true. A sigil with base 0 is never counted as
        /// upgraded.
        /// </summary>
        private bool WasModifiedWithUpgrades()
        {
            if (GetBaseUpgradeSlots() > 0 && GetRemainingUpgradeSlots() < GetBaseUpgradeSlots())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a plus sign after the name when upgrade slots were spent, so an upgraded card shows
        /// its title followed by +.
        /// </summary>
        public string GetLocalizedName(bool format = true)
        {
            if (WasModifiedWithUpgrades())
            {
                return GetRawLocalizedName(format) + "+";
            }

            return GetRawLocalizedName(format);
        }

        /// <summary>
        /// Looks up the key made of the Sigils/ prefix and the override or internal name. A missing
        /// translation returns the name itself in square brackets, so it stays visible on the card.
        /// With format set, the result goes through the card title formatter along with the rarity;
        /// overrideLanguage is passed on to the lookup.
        /// </summary>
        public virtual string GetRawLocalizedName(bool format = true, string overrideLanguage = null)
        {
            string localized;
            if (useOverrideName)
            {
                localized = LocalizationManager.TryGetTranslation("Sigils/" + _localizeOverrideName, out string translation, overrideLanguage: overrideLanguage) ? translation : $"[{_localizeOverrideName}]";
            }
            else
            {
                localized = LocalizationManager.TryGetTranslation("Sigils/" + _internalName, out string translation, overrideLanguage: overrideLanguage) ? translation : $"[{_internalName}]";
            }
            if (format) localized = RichTextHelpers.CardTitleFormatter(localized, rarity);

            return localized;
        }

        /// <summary>
        /// One builder shared by every sigil instance. Each call clears it before writing, and
        /// ToString returns a new string, so a returned value is not changed by later calls.
        /// </summary>
        private static StringBuilder AnalyticsStringBuilder = new StringBuilder(64);

        /// <summary>
        /// Writes the internal name followed by one tag and count per user tile operation, for
        /// example the internal name then |RT2|RR1 after two added tiles and one removed tile, in
        /// dictionary order. Operation types other than the four listed add nothing, and starting
        /// modifications are not included.
        /// </summary>
        public string GetPackedAnalyticsInfo()
        {
            AnalyticsStringBuilder.Clear();
            AnalyticsStringBuilder.Append(_internalName);
            userTileModifications.ForEach(kvp =>
            {
                switch (kvp.Key)
                {
                    case SigilTileSelector.TileSelectorArgs.OperationType.AddTile:
                        AnalyticsStringBuilder.Append($"|RT{kvp.Value}");
                        break;
                    case SigilTileSelector.TileSelectorArgs.OperationType.RemoveTile:
                        AnalyticsStringBuilder.Append($"|RR{kvp.Value}");
                        break;
                    case SigilTileSelector.TileSelectorArgs.OperationType.AddShieldRune:
                        AnalyticsStringBuilder.Append($"|RS{kvp.Value}");
                        break;
                    case SigilTileSelector.TileSelectorArgs.OperationType.AddDamageRune:
                        AnalyticsStringBuilder.Append($"|RA{kvp.Value}");
                        break;
                }
            });
            return AnalyticsStringBuilder.ToString();
        }

        /// <summary>
        /// Returns the raw flavor text unchanged.
        /// </summary>
        public string GetLocalizedFlavorText()
        {
            return GetRawLocalizedFlavorText();
        }

        /// <summary>
        /// Reads the SigilFlavor/ key for the override or internal name. A missing translation
        /// returns an empty string rather than a bracketed placeholder.
        /// </summary>
        public virtual string GetRawLocalizedFlavorText()
        {
            if (useOverrideName)
            {
                bool success = LocalizationManager.TryGetTranslation("SigilFlavor/" + _localizeOverrideName, out string translation);
                if (success)
                    return translation;
            }
            else
            {
                bool success = LocalizationManager.TryGetTranslation("SigilFlavor/" + _internalName, out string translation);
                if (success)
                {
                    return translation;
                }
            }
            return "";
        }

        /// <summary>
        /// Entry point for card text. With override text on, it returns one untriggered slot
        /// holding the translation, or a slot reading LOC ERROR and the key when the lookup fails.
        /// Otherwise it builds the text through UnsafeGetLocalizedDescriptions; an exception there
        /// is logged with the asset and internal names and replaced by a single OnPlay error slot.
        /// </summary>
        public List<ActionSlotData> GetLocalizedDescriptions()
        {
            if (overrideCardText_NOT_SAVE_SAFE)
            {
                try
                {
                    bool success = LocalizationManager.TryGetTranslation(_localizedOverrideCardKey_NOT_SAVE_SAFE, out string translation);
                    if (success)
                    {
                        return new List<ActionSlotData>()
                        {
                            new ActionSlotData("", SigilEffectType.None, 1, null)
                            {
                                description = translation,
                                triggerType = SigilEffectType.None
                            }
                        };
                    }
                    else
                    {
                        return new List<ActionSlotData>() 
                        {
                            new ActionSlotData("", SigilEffectType.None, 1, null)
                            {
                                description = "LOC ERROR: " + _localizedOverrideCardKey_NOT_SAVE_SAFE,
                                triggerType = SigilEffectType.None
                            }
                        };
                    }
                }
                catch (Exception e)
                {
                    // A failure inside the override lookup gives a fixed error slot tagged OnPlay,
                    // not None.
                    Debug.LogError("LOCALIZATION ERROR: Override Card text Formating has failed for card: " + this.name + "  internalName: " + _internalName + " ---- " + e.Message + ": " + e.StackTrace);
                    return new List<ActionSlotData>()
                    {
                        new ActionSlotData("", SigilEffectType.None, 1, null)
                        {
                            description = $"LOC ERROR IN OVERRIDE CARD TEXT",
                            triggerType = SigilEffectType.OnPlay
                        }
                    };
                }
            }

            try
            {
                return UnsafeGetLocalizedDescriptions();
            }
            catch(Exception e)
            {
                Debug.LogError("LOCALIZATION ERROR: String Formating has failed for card: " + this.name + "  internalName: " + _internalName + " ---- " + e.Message + ": " + e.StackTrace);
                return new List<ActionSlotData>()
                {
                    new ActionSlotData("", SigilEffectType.None, 1, null) {
                        description = $"LOC ERROR: {GetLocalizedRawDescriptions()}",
                        triggerType = SigilEffectType.OnPlay
                    }
                };
            }
        }

        /// <summary>
        /// Virtual hook for subclasses to replace the generated text; GetLocalizedDescriptions
        /// catches any exception thrown here. The base version returns the generated descriptions.
        /// </summary>
        public virtual List<ActionSlotData> UnsafeGetLocalizedDescriptions()
        {
            return GetLocalizedRawDescriptions();
        }
        
        /// <summary>
        /// Builds card text slots in display order: a shield-rune slot, an attack-rune slot, the
        /// slots of each chain in effectMap order with the extras generated for it, and an Empty
        /// slot if nothing else was produced. Trigger text is applied here to the rune, keyword,
        /// Exhaust, Unyielding and Empty slots. When a combat manager exists, the rune values are
        /// run through it, so the numbers reflect the current pose, neighbours and enemies.
        /// </summary>
        public List<ActionSlotData> GetLocalizedRawDescriptions()
        {
            List<ActionSlotData> descriptionData = new List<ActionSlotData>();

            bool hasShieldTiles = _defaultShape.shape.HasTileType(Tile.TileTypes.Shield);
            bool hasAttackTiles = _defaultShape.shape.HasTileType(Tile.TileTypes.Damage);
            // The first-turn tutorial hides the shield-rune slot but not the attack-rune slot.
            bool tutorial = CombatManager.Instance != null && CombatManager.Instance.FirstTurnTutorial();
            
            // If statements kind of break swap ordering
            if (hasShieldTiles && !tutorial)
            {
                ShieldInstance shieldPreview = GetShieldRuneStrength();
                ShieldInstance originalPreview = GetOriginalShieldRuneStrength();

                ActionSlotData shieldRuneFormatting = new ActionSlotData(string.Format(I2.Loc.ScriptLocalization.Segments_RuneEffect.ShieldRune, RichTextHelpers.CardDefenseFormatter(originalPreview, shieldPreview, false)), SigilEffectType.ShieldRune, 1, 
                    new List<DefinedTerm>()
                    {
                        new DefinedTerm(DefinedTerm.Term.Shield)
                    });

                ApplyTriggerText(ref shieldRuneFormatting.description, this, SigilEffectType.ShieldRune);
                descriptionData.Add(shieldRuneFormatting);
            }

            if (hasAttackTiles)
            {
                // Reference attack: base rune strength, one hit, no target. It is copied before
                // any processing, so templateAttack keeps the unmodified values that the formatter
                // compares with.
                DamageInstance demoAttack = new DamageInstance()
                {
                    source = this,
                    allowProcessing = true,
                    damageAmount = Constants.GetAttackRuneStrength(),
                    damageCount = 1,
                    target = null,
                    fromRune = true
                };

                DamageInstance templateAttack = (DamageInstance)demoAttack.Copy();

                // Neighbours are looked up only while a pose is previewed for a sigil that is not
                // on the main board; once the sigil is placed, an empty result is used.
                AdjacencyResult<SigilDefinition> adjResult = new AdjacencyResult<SigilDefinition>();

                if (CombatManager.Instance != null && previewState.pose != null && CombatManager.mainBoard != null && !CombatManager.mainBoard.ContainsObject(this))
                {
                    adjResult = FindAdjacentSigils(CombatManager.mainBoard, previewState.pose.Value);
                }

                ActionSlotData attackRuneFormatting = null;
                // In combat with a pose, oldTarMod is processed without a target to get the hit
                // count. Then every enemy standing in a sector that holds at least one of this
                // sigil's damage tiles gets its own targeted copy, and the lowest and highest
                // resulting damage are kept.
                if (CombatManager.Instance != null && CombatManager.Instance.inCombat && previewState.pose != null)
                {
                    LocatedShape locShape = new LocatedShape(_defaultShape.shape, previewState.pose.Value);
                    // Maps each board sector to the number of damage tiles the placed shape has in
                    // it.
                    var enemies = locShape.CountTilesInEachSectorOfType(Tile.TileTypes.Damage);
                    DamageInstance oldTarMod = (DamageInstance)demoAttack.Copy();
                    PreviewState untargetedState = new PreviewState() { pose = previewState.pose.Value, board = CombatManager.mainBoard, combatManager = CombatManager.Instance, selections = null };
                    CombatManager.Instance.ProcessSigilCombatParameter(this, oldTarMod, untargetedState, adjResult, false);
                    int min = int.MaxValue;
                    int max = int.MinValue;

                    bool canBePlaced = CanBePlacedAt(CombatManager.mainBoard, previewState.pose.Value, true, true);
                    if (canBePlaced)
                    {
                        foreach (var enemy in Enemy.GetEnemies())
                        {
                            foreach (var sector in enemies)
                            {
                                if (enemy.GetCurrentSectors().Contains(sector.Key) && sector.Value > 0)
                                {
                                    DamageInstance tarMod = (DamageInstance)demoAttack.Copy();
                                    tarMod.target = enemy;
                                    PreviewState targetedState = new PreviewState() { pose = previewState.pose.Value, board = CombatManager.mainBoard, combatManager = CombatManager.Instance, selections = null };
                                    CombatManager.Instance.ProcessSigilCombatParameter(this, tarMod, targetedState, adjResult, false);
                                    min = Math.Min(min, tarMod.damageAmount);
                                    max = Math.Max(max, tarMod.damageAmount);
                                }
                            }
                        }
                    }

                    // If min equals max, every enemy in range takes the same damage and that
                    // single number is shown. If they differ, a range is shown, for example 4 to 6
                    // when one enemy takes 4 and another 6. With no enemy in range, or a pose that
                    // cannot be placed, min and max keep their starting sentinels, neither check
                    // passes, and the processed untargeted value is shown.
                    if (max == min && canBePlaced)
                    {
                        DamageInstance avgMod = (DamageInstance)demoAttack.Copy();
                        avgMod.damageAmount = min;
                        avgMod.damageCount = oldTarMod.damageCount;
                        attackRuneFormatting = new ActionSlotData(string.Format(I2.Loc.ScriptLocalization.Segments_RuneEffect.AttackRune, RichTextHelpers.CardDamageFormatter(templateAttack, avgMod, false, 0)), SigilEffectType.AttackRune, 1,
                            new List<DefinedTerm>()
                            {
                                new DefinedTerm(DefinedTerm.Term.DamageTile)
                            });
                    }
                    else if (max != int.MinValue && min != int.MaxValue && canBePlaced)
                    {
                        DamageInstance avgMod = (DamageInstance)demoAttack.Copy();
                        avgMod.minDamage_DisplayOnly = min;
                        avgMod.maxDamage_DisplayOnly = max;
                        avgMod.use_minMaxDamage = true;
                        avgMod.damageCount = oldTarMod.damageCount;
                        attackRuneFormatting = new ActionSlotData(string.Format(I2.Loc.ScriptLocalization.Segments_RuneEffect.AttackRune, RichTextHelpers.CardDamageFormatter(templateAttack, avgMod, false, 0)), SigilEffectType.AttackRune, 1,
                            new List<DefinedTerm>()
                            {
                                new DefinedTerm(DefinedTerm.Term.DamageTile)
                            });
                    }
                    else
                    {
                        // Fallback when no targeted value applies: demoAttack itself is processed
                        // without a target.
                        PreviewState previewState = new PreviewState() { pose = this.previewState.pose.Value, board = CombatManager.mainBoard, combatManager = CombatManager.Instance, selections = null };
                        CombatManager.Instance.ProcessSigilCombatParameter(this, demoAttack, previewState, adjResult, false);
                        attackRuneFormatting = new ActionSlotData(string.Format(I2.Loc.ScriptLocalization.Segments_RuneEffect.AttackRune, RichTextHelpers.CardDamageFormatter(templateAttack, demoAttack, false, 0)), SigilEffectType.AttackRune, 1,
                             new List<DefinedTerm>()
                            {
                                new DefinedTerm(DefinedTerm.Term.DamageTile)
                            });
                    }
                }
                else
                {
                    // Outside combat or without a pose, the attack is processed with no preview
                    // state, no adjacency and the final flag set to true; with no combat manager
                    // at all, the base value is shown.
                    if (CombatManager.Instance != null)
                    {
                        PreviewState previewState = null;
                        CombatManager.Instance.ProcessSigilCombatParameter(this, demoAttack, previewState, null, true);
                    }
                    attackRuneFormatting = new ActionSlotData(string.Format(I2.Loc.ScriptLocalization.Segments_RuneEffect.AttackRune, RichTextHelpers.CardDamageFormatter(templateAttack, demoAttack, false, 0)), SigilEffectType.AttackRune, 1,
                            new List<DefinedTerm>()
                            {
                                new DefinedTerm(DefinedTerm.Term.DamageTile)
                            });
                }

                ApplyTriggerText(ref attackRuneFormatting.description, this, SigilEffectType.AttackRune);
                descriptionData.Add(attackRuneFormatting);
            }
            // Chain slots follow effectMap order, so chains flagged priorityDisplay are described
            // first and the adjacency addendum last.
            foreach (var effect in effectMap)
            {
                SigilEffectType typeToProcess = effect.Key;
                SigilEffectChain effectChainToProcess = effect.Value;
                // A chain is described when its localization is valid, or, for the OnAdjacency
                // entry, whenever an addendum exists. The && binds before the ||.
                if (typeToProcess == SigilEffectType.OnAdjacency && adjacencyAddendum != null || (effectChainToProcess != null && effectChainToProcess.IsLocalizationValid()))
                {
                    var descriptions = new List<ActionSlotData>();
                    if (effectChainToProcess != null && effectChainToProcess.localization != null)
                        descriptions.AddRange(effectChainToProcess.localization.GetLocalizedDescriptions(this, typeToProcess, effectChainToProcess));

                    // The addendum adds its own keyword slot after the chain's descriptions, but
                    // only when GenerateKeywordSlot reports success.
                    if (typeToProcess == SigilEffectType.OnAdjacency)
                    {
                        ActionSlotData generatedData = new ActionSlotData("", SigilEffectType.None, 1, null);
                        bool success = adjacencyAddendum.GenerateKeywordSlot(this, SigilEffectType.OnAdjacency, ref generatedData);
                        if (success)
                        {
                            ApplyTriggerText(ref generatedData.description, this, generatedData.triggerType);
                            descriptions.Add(generatedData);
                        }
                    }
                    foreach (var description in descriptions)
                    {
                        descriptionData.Add(description);
                    }
                }
                // Exhaust gets its own slot under the OnPlay entry only when it is a default
                // attribute and neighbours do not also grant it (the DefaultOnly filter). This is
                // checked whenever the OnPlay key is reached, even if that chain produced no text.
                if (typeToProcess == SigilEffectType.OnPlay && HasAttribute(SpecialAttribute.attributeType.Exhaust, SpecialAttributeFilter.DefaultOnly))
                {
                    ActionSlotData exhaustData = new ActionSlotData(I2.Loc.ScriptLocalization.Segments_GeneratedEffect.Exhaust, SigilEffectType.OnPlay, 1,
                        new List<DefinedTerm>()
                        {
                            new DefinedTerm(DefinedTerm.Term.Exhaust)
                        });
                    ApplyTriggerText(ref exhaustData.description, this, SigilEffectType.OnPlay);
                    descriptionData.Add(exhaustData);
                }
                // In the same way, a default Unyielding attribute adds a cannot-be-removed slot
                // under the InPile entry.
                if (typeToProcess == SigilEffectType.InPile && HasAttribute(SpecialAttribute.attributeType.Unyielding, SpecialAttributeFilter.DefaultOnly))
                {
                    ActionSlotData noRemoveData = new ActionSlotData(I2.Loc.ScriptLocalization.Segments.CantBeRemoved, SigilEffectType.InPile, 1,
                        new List<DefinedTerm>());
                    ApplyTriggerText(ref noRemoveData.description, this, SigilEffectType.InPile);
                    descriptionData.Add(noRemoveData);
                }
            }

            // Ensures the list always holds at least one slot.
            if (descriptionData.Count == 0)
            {
                ActionSlotData emptySlot = new ActionSlotData(I2.Loc.ScriptLocalization.Segments_GeneratedEffect.Empty, SigilEffectType.None, 1, null);
                ApplyTriggerText(ref emptySlot.description, this, SigilEffectType.None);
                descriptionData.Add(emptySlot);
            }

            return descriptionData;
        }

        /// <summary>
        /// Collects glossary terms for the card: default attributes except Exhaust, Shield and
        /// DamageTile terms for rune tiles in the default shape, the terms of every effect in valid
        /// chains, Exhaust when the OnPlay chain is valid and Exhaust is a default attribute, the
        /// own addendum's terms, and last the terms from neighbours' addenda for the current
        /// preview. Only AddTerms and the neighbour step skip duplicates; the other steps add terms
        /// directly.
        /// </summary>
        public List<DefinedTerm> GetDefinedTerms()
        {
            List<DefinedTerm> definedTerms = new List<DefinedTerm>();

            foreach (SpecialAttribute attr in _defaultSpecialAttributes)
            {
                if (attr.type != SpecialAttribute.attributeType.Exhaust && attr.GetDefinedTerm() != null)
                {
                    definedTerms.Add(attr.GetDefinedTerm());
                }
            }
            if (_defaultShape.shape.Tiles.Values.Any(tile => tile.Type == Tile.TileTypes.Shield))
            {
                definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Shield));
            }
            if (_defaultShape.shape.Tiles.Values.Any(tile => tile.Type == Tile.TileTypes.Damage))
            {
                definedTerms.Add(new DefinedTerm(DefinedTerm.Term.DamageTile));
            }

            foreach (var effect in effectMap)
            {
                if (effect.Value != null && effect.Value.IsValid())
                {
                    effect.Value.effects.ForEach(effect =>
                    {
                        AddTerms(definedTerms, effect.GetDefinedTerms(this));
                    });
                    if (effect.Key == SigilEffectType.OnPlay && HasAttribute(SpecialAttribute.attributeType.Exhaust, SpecialAttributeFilter.DefaultAny))
                    {
                        definedTerms.Add(new DefinedTerm(DefinedTerm.Term.Exhaust));
                    }
                }
            }

            if (adjacencyAddendum != null)
            {
                definedTerms.AddRange(adjacencyAddendum.GetDefinedTerms(null));
            }
            GetAddendumDefinedTerms(ref definedTerms);
            return definedTerms;
        }

        /// <summary>
        /// Keeps the list free of duplicate and null terms.
        /// </summary>
        protected void AddTerms(List<DefinedTerm> receivingList, List<DefinedTerm> addingList)
        {
            foreach (var add in addingList)
            {
                if (add != null && !receivingList.Contains(add))
                {
                    receivingList.Add(add);
                }
            }
        }

        /// <summary>
        /// Pairs an addendum description slot with the neighbouring sigil it came from.
        /// </summary>
        public class LocalizedAddendum
        {
            public ActionSlotData data;
            public SigilDefinition sourceSigil;
        }

        /// <summary>
        /// Fills the caller's list with the adjacency text of each neighbour at the previewed pose,
        /// using the default and previewed parameters that UpdatePreview stored for that neighbour.
        /// Neighbours missing from either dictionary are skipped. The list is cleared first and
        /// left empty when there is no preview pose.
        /// </summary>
        public void GetLocalizedAddendums(ref List<LocalizedAddendum> localizedAddendums)
        {
            localizedAddendums.Clear();
            if (previewState == null || previewState.pose == null)
            {
                return;
            }

            AdjacencyResult<SigilDefinition> adjacency = FindAdjacentSigils(previewState.board, previewState.pose.Value);
            foreach (var adjSigil in adjacency.AdjacentObjects)
            {
                if (DefaultAdjacentCombatParameters.ContainsKey(adjSigil) && PreviewedAdjacentCombatParameters.ContainsKey(adjSigil))
                {
                    List<ActionSlotData> descriptions = adjSigil.GetLocalizedAdjacencyAddendum(DefaultAdjacentCombatParameters[adjSigil], PreviewedAdjacentCombatParameters[adjSigil], this);
                    foreach (var desc in descriptions)
                    {
                        localizedAddendums.Add(new LocalizedAddendum() { data = desc, sourceSigil = adjSigil} );
                    }
                }
            }
        }
        /// <summary>
        /// Yields the type of each tile in the current shape (or the default shape when no current
        /// shape exists yet) that is neither Empty nor Default, once per tile, so two shield tiles
        /// yield Shield twice. As an iterator, it reads the shape only when it is enumerated.
        /// </summary>
        public IEnumerable<Tile.TileTypes> AllRunes()
        {
            var shape = currentShape != null ? currentShape.shape : _defaultShape.shape;
            foreach (var tile in shape.Tiles.Values)
            {
                if (tile.Type != Tile.TileTypes.Empty && tile.Type != Tile.TileTypes.Default)
                {
                    yield return tile.Type;
                }
            }
        }

        /// <summary>
        /// Describes this sigil's adjacency effect as seen from a neighbour, by comparing the
        /// neighbour's default and previewed parameters. Returns an empty list when there is no
        /// addendum.
        /// </summary>
        public virtual List<ActionSlotData> GetLocalizedAdjacencyAddendum(List<CombatParameter> defaultParameters, List<CombatParameter> previewParameters, SigilDefinition otherSigil)
        {
            List<ActionSlotData> descriptionData = new List<ActionSlotData>();
            if (adjacencyAddendum == null)
            {
                return descriptionData;
            }

            descriptionData.AddRange(adjacencyAddendum.GetLocalizedDescriptions(this, SigilEffectType.OnAdjacency, defaultParameters, previewParameters, false));
            return descriptionData;
        }

        /// <summary>
        /// Adds terms from the addendum of each neighbour that UpdatePreview recorded parameters
        /// for, skipping any term whose enum value is already present, so two neighbours with the
        /// same keyword add it once.
        /// </summary>
        private void GetAddendumDefinedTerms(ref List<DefinedTerm> terms)
        {
            if (previewState.pose == null) 
            { 
                return;
            }
            AdjacencyResult<SigilDefinition> adjacency = FindAdjacentSigils(previewState.board, previewState.pose.Value);
            foreach (var adjSigil in adjacency.AdjacentObjects)
            {
                if (DefaultAdjacentCombatParameters.ContainsKey(adjSigil) && PreviewedAdjacentCombatParameters.ContainsKey(adjSigil))
                {
                    if (adjSigil.adjacencyAddendum != null)
                    {
                        var addendumTerms = adjSigil.adjacencyAddendum.GetDefinedTerms(adjSigil);
                        foreach (var potentialTerm in addendumTerms)
                        {
                            if (terms.Any(t => t.term == potentialTerm.term))
                            {
                                continue;
                            }
                            terms.Add(potentialTerm);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the effects to run for a trigger. Each branch builds a new list, but the effect
        /// objects in it are the chain's own, so the Sigil and sigilPose assignments in several
        /// branches write onto the shared chain effects. Triggers that only apply on the board
        /// return nothing for other pile contexts unless allowInvalidQueries is set, as
        /// UpdatePreview does to list every effect.
        /// </summary>
        public virtual List<SigilEffect> GetEffects(SigilTrigger trigger, ShapeCollection<SigilDefinition> REMOVE_IF_POSSIBLE = null, Pose? location = null, SigilDefinition adjacencyTrigger = null, bool allowInvalidQueries = false)
        {
            if (trigger.type == SigilTrigger.SigilTriggerType.OnPlayed)
            {
                // Exhaust is appended at the end of the list and Runefade's rune removal is
                // inserted at the front. Both checks look at all attributes, including those
                // granted by neighbours.
                List<SigilEffect> effects = new List<SigilEffect>(onPlayEffects.effects);
                if (HasAttribute(SpecialAttribute.attributeType.Exhaust))
                {
                    effects.Add(new SigilExhaustEffect());
                }
                if (HasAttribute(SpecialAttribute.attributeType.Runefade))
                {
                    effects.Insert(0, new SelfCardRemoveAllRunesEffect());
                }
                return effects;
            }
            else if (trigger.type == SigilTrigger.SigilTriggerType.OnPlayed_OverAsh)
            {
                List<SigilEffect> effects = new List<SigilEffect>(ashenEffects.effects);
                return effects;
            }
            else if (trigger.type == SigilTrigger.SigilTriggerType.OnAdjacency)
            {
                // Adjacency effects come from the addendum, but none are returned when the
                // triggering neighbour is an enemy sigil; a null adjacencyTrigger skips that
                // check.
                if (adjacencyAddendum != null)
                {
                    if (adjacencyTrigger != null && adjacencyTrigger.IsEnemySigil())
                    {
                        return new List<SigilEffect>();
                    }
                    return new List<SigilEffect>(adjacencyAddendum.effectChain.effects);
                }
                return new List<SigilEffect>();
            }
            else if (trigger.type == SigilTrigger.SigilTriggerType.OnExpire)
            {
                return new List<SigilEffect>(onExpireEffects.effects);
            }
            else if (trigger.type == SigilTrigger.SigilTriggerType.OnBoardFilled)
            {
                // Board-fill effects are returned only for a sigil on the board, unless
                // allowInvalidQueries is set.
                if (trigger.context != CombatPileType.OnBoard && !allowInvalidQueries)
                {
                    return new List<SigilEffect>();
                }
                return new List<SigilEffect>(boardFillEffects.effects);
            }
            else if (trigger.type == SigilTrigger.SigilTriggerType.OnPlayerTakeDamage)
            {
                if (trigger.context != CombatPileType.OnBoard && !allowInvalidQueries)
                {
                    return new List<SigilEffect>();
                }

                List<SigilEffect> effects = new List<SigilEffect>(onPlayerTakeDamageEffects.effects);
                // Durable appends a durability tick-down to the list of damage reactions.
                if (HasAttribute(SpecialAttribute.attributeType.Durable))
                {
                    effects.Add(new DurabilityTickDownEffect());
                }

                foreach (var effect in effects)
                {
                    effect.Sigil = this;
                    if (location != null)
                        effect.sigilPose = location.Value;
                }
                return effects;
            }
            else if (trigger.type == SigilTrigger.SigilTriggerType.OnTurnStart)
            {
                if (trigger.context != CombatPileType.OnBoard && !allowInvalidQueries)
                {
                    return new List<SigilEffect>();
                }
                // SkipFirstTurnstart: while no persistence tick has been counted, the turn-start
                // list is empty; from the first tick on, the normal chain is returned.
                if (HasAttribute(SpecialAttribute.attributeType.SkipFirstTurnstart) && expendedPersistance_IncludeBypassedTicks == 0)
                {
                    return new List<SigilEffect>();
                }

                List<SigilEffect> effects = new List<SigilEffect>(onPlayerTurnStartEffects.effects);

                foreach (var effect in effects)
                {
                    effect.Sigil = this;
                    if (location != null)
                        effect.sigilPose = location.Value;
                }
                return effects;
            }
            else if (trigger.type == SigilTrigger.SigilTriggerType.OnTurnEnd)
            {
                List<SigilEffect> resolvedInPile = new List<SigilEffect>();
                // In hand, only TurnEndInHandTriggerEffect wrappers produce effects: each
                // refreshes its inner effect, and the inner effect is returned in place of the
                // wrapper. Other in-pile effects still get their Sigil and pose set but are not
                // returned.
                if (trigger.context == CombatPileType.InHand)
                {
                    foreach (var effect in inPileEffects)
                    {
                        effect.Sigil = this;
                        if (location != null)
                            effect.sigilPose = location.Value;
                        if (effect is TurnEndInHandTriggerEffect turnEndInHand)
                        {
                            turnEndInHand.UpdateInnerEffect();
                            resolvedInPile.Add(turnEndInHand.effectToTrigger);
                        }
                    }
                    return resolvedInPile;
                }

                if (trigger.context != CombatPileType.OnBoard && !allowInvalidQueries)
                {
                    return new List<SigilEffect>();
                }

                // On the board, the turn-end chain's own effects are tagged and a copy of the list
                // is returned.
                foreach (var effect in onPlayerTurnEndEffects)
                {
                    effect.Sigil = this;
                    if (location != null)
                        effect.sigilPose = location.Value;
                }
                return new List<SigilEffect>(onPlayerTurnEndEffects.effects);
            }
            else if (trigger.type == SigilTrigger.SigilTriggerType.OnPileMoved)
            {
                if (trigger.data is SigilTrigger.PileMovedData pileMoveData)
                {
                    // Only a move from hand to discard returns discard effects; any other move, or
                    // trigger data of another type, gives an empty list.
                    if (pileMoveData.fromPile == CombatPileType.InHand && pileMoveData.toPile == CombatPileType.DiscardPile)
                    {
                        foreach (var effect in onCardDiscardedEffects)
                        {
                            effect.Sigil = this;
                            if (location != null)
                                effect.sigilPose = location.Value;
                        }
                        return new List<SigilEffect>(onCardDiscardedEffects.effects);
                    }
                }
                return new List<SigilEffect>();
            }
            else if (trigger.type == SigilTrigger.SigilTriggerType.OnSpread)
            {
                var effects = new List<SigilEffect>(onSpreadEffects.effects);
                foreach (var effect in effects)
                {
                    effect.Sigil = this;
                    if (location != null)
                        effect.sigilPose = location.Value;
                }
                return effects;
            }

            // Any other trigger type gives an empty list.
            return new List<SigilEffect>();
        }

        /// <summary>
        /// Previews shield rune strength. Outside play mode, or without a combat manager and main
        /// board, the base value is returned unprocessed. In combat with a preview pose and no
        /// given target, each enemy in a sector holding one of this sigil's shield tiles gets a
        /// targeted copy, and the lowest and highest results become minShieldAmount and
        /// maxShieldAmount. The returned instance is then processed once more, with the given
        /// target or none, to set shieldAmount.
        /// </summary>
        public ShieldInstance GetShieldRuneStrength(AdjacencyResult<SigilDefinition> adjacency = null, Enemy target = null)
        {
            ShieldInstance original = GetOriginalShieldRuneStrength();
            original.target = target;
            
            if (!Application.isPlaying || CombatManager.Instance == null || CombatManager.mainBoard == null)
            {
                return GetOriginalShieldRuneStrength();
            }

            // Neighbours are looked up only for an unplaced sigil with a preview pose; a placed
            // sigil, or one without a pose, uses an empty adjacency.
            if (adjacency == null)
            {
                adjacency = new();
                if (previewState.pose != null && CombatManager.mainBoard != null && !CombatManager.mainBoard.ContainsObject(this))
                {
                    adjacency = FindAdjacentSigils(CombatManager.mainBoard, previewState.pose.Value);
                }
            }

            if (CombatManager.Instance != null && CombatManager.Instance.inCombat && previewState.pose != null && target == null)
            {
                LocatedShape locShape = new LocatedShape(_defaultShape.shape, previewState.pose.Value);
                var enemies = locShape.CountTilesInEachSectorOfType(Tile.TileTypes.Shield);
                
                int min = int.MaxValue;
                int max = int.MinValue;

                if (CanBePlacedAt(CombatManager.mainBoard, previewState.pose.Value, ignoreSelf:true, ignorePriorityCard:true))
                {
                    foreach (var enemy in Enemy.GetEnemies())
                    {
                        foreach (var sector in enemies)
                        {
                            if (enemy.GetCurrentSectors().Contains(sector.Key) && sector.Value > 0)
                            {
                                ShieldInstance targetedShieldPreview = (ShieldInstance)original.Copy();
                                targetedShieldPreview.target = enemy;
                                PreviewState targetedPreviewState = new PreviewState() { pose = previewState.pose.Value, board = CombatManager.mainBoard, combatManager = CombatManager.Instance, selections = null };
                                CombatManager.Instance.ProcessSigilCombatParameter(this, targetedShieldPreview, targetedPreviewState, adjacency, false);
                                min = Math.Min(min, targetedShieldPreview.shieldAmount);
                                max = Math.Max(max, targetedShieldPreview.shieldAmount);
                            }
                        }
                    }
                }

                // If no enemy qualified, min and max keep the base amount set by
                // GetOriginalShieldRuneStrength.
                if (min != int.MaxValue)
                {
                    original.minShieldAmount = min;
                }
                if (max != int.MinValue)
                {
                    original.maxShieldAmount = max;
                }
            }

            if (Application.isPlaying && CombatManager.Instance != null)
            {
                CombatManager.Instance.ProcessSigilCombatParameter(this, original, previewState, adjacency, false);
            }
            return original;
        }

        /// <summary>
        /// Base shield instance taken from the shared constant, with amount, min and max all equal,
        /// no target, and this sigil as source.
        /// </summary>
        public ShieldInstance GetOriginalShieldRuneStrength()
        {
            int baseAmount = Constants.GetShieldRuneStrength();
            return new ShieldInstance()
            {
                source = this,
                allowProcessing = true,
                shieldAmount = baseAmount,
                target = null,
                minShieldAmount = baseAmount,
                maxShieldAmount = baseAmount
            };
        }

        /// <summary>
        /// Base slot count, checked in order: an explicit override wins, then Hostile sigils and
        /// the Curse and Ash archetypes get zero, and everything else gets two. Because the
        /// override is checked first, a hostile sigil with overrideUpgradeSlots set still has
        /// slots.
        /// </summary>
        public int GetBaseUpgradeSlots()
        {

            if (overrideUpgradeSlots)
            {
                return overrideUpgradeSlots_Value;
            }

            if (HasAttribute(SpecialAttribute.attributeType.Hostile))
            {
                return 0;
            }
            var chosenArchetype = sigilArchetype;
            if (chosenArchetype == SigilArchetype.Curse || chosenArchetype == SigilArchetype.Ash)
            {
                return 0;
            }
            return 2;
        }

        /// <summary>
        /// Base minus spent, for example 2 − 1 = 1; CanBeUpgraded below requires a result above
        /// zero.
        /// </summary>
        public int GetRemainingUpgradeSlots()
        {
            return GetBaseUpgradeSlots() - expendedUpgradeSlots;
        }

        public bool CanBeUpgraded()
        {
            return GetRemainingUpgradeSlots() > 0;
        }

        /// <summary>
        /// Value score: the starting-deck archetypes start at −1, Uncommon adds 2, Rare adds 5, and
        /// each spent upgrade slot adds 2. Example: a Rare starting-attack card with one spent slot
        /// scores −1 + 5 + 2 = 6; a plain Common scores 0.
        /// </summary>
        public int GetValueFactor()
        {
            int newFactor = 0;
            if (sigilArchetype == SigilArchetype.StartingAttack || sigilArchetype == SigilArchetype.StartingDefense)
            {
                newFactor--;
            }
            switch (rarity.rarityVal)
            {
                case Rarity.rarityType.Uncommon:
                    newFactor += 2;
                    break;
                case Rarity.rarityType.Rare:
                    newFactor += 5;
                    break;
                default:
                    break;
            }

            newFactor += expendedUpgradeSlots * 2;

            return newFactor;
        }

        /// <summary>
        /// Rewrites a shape parameter passed in: for each TileTypeAdjacentEffect in the addendum,
        /// every tile of the required type in the ShapeInstance becomes the override type. Other
        /// parameter types, and sigils without an addendum, are left unchanged.
        /// </summary>
        public virtual void ProcessAdjacentCombatParameter(CombatParameter previewable)
        {
            if (adjacencyAddendum == null) return;
            foreach (var effect in adjacencyAddendum.effectChain)
            {
                if (previewable is ShapeInstance shape)
                {
                    if (effect is TileTypeAdjacentEffect tileTypeAdjacentEffect)
                    {
                        shape.shape.ReplaceAllTilesWith(new Tile(tileTypeAdjacentEffect.overrideTileType), tileTypeAdjacentEffect.requiredTileType);
                    }
                }
            }
        }

        /// <summary>
        /// Applies this sigil's own stacking attributes to a parameter, using the combined default
        /// and granted stacks. Damage gains Focus and loses Decay per stack, Multistrike adds hits,
        /// ShieldBoost adds shield, and StatusFocus adds stacks only to non-positive statuses.
        /// Example: damage 5 with Focus 2 and Decay 1 becomes 6.
        /// </summary>
        public virtual void ProcessSelfCombatParameter(CombatParameter parameter)
        {
            if (HasAttribute(SpecialAttribute.attributeType.Focus))
            {
                if (parameter is DamageInstance damageInstance)
                {
                    damageInstance.damageAmount += GetAttributeStacks(SpecialAttribute.attributeType.Focus);
                }
            }
            if (HasAttribute(SpecialAttribute.attributeType.StatusFocus))
            {
                if (parameter is ApplyEffectInstance applyEffectInstance)
                {
                    if (!applyEffectInstance.effect.IsPositive())
                    {
                        applyEffectInstance.effect.stacks += GetAttributeStacks(SpecialAttribute.attributeType.StatusFocus);
                    }
                }
            }
            if (HasAttribute(SpecialAttribute.attributeType.Decay))
            {
                if (parameter is DamageInstance damageInstance)
                {
                    damageInstance.damageAmount -= GetAttributeStacks(SpecialAttribute.attributeType.Decay);
                }
            }
            if (HasAttribute(SpecialAttribute.attributeType.Multistrike))
            {
                if (parameter is DamageInstance damageInstance)
                {
                    damageInstance.damageCount += GetAttributeStacks(SpecialAttribute.attributeType.Multistrike);
                }
            }
            if (HasAttribute(SpecialAttribute.attributeType.ShieldBoost))
            {
                if (parameter is ShieldInstance shieldInstance)
                {
                    shieldInstance.shieldAmount += GetAttributeStacks(SpecialAttribute.attributeType.ShieldBoost);
                }
            }
        }
        /// <summary>
        /// Applies the modifiers in this sigil's on-board chain to a parameter passing through.
        /// Damage buffs apply to the player's damage, and to enemy damage only when the effect
        /// allows it. Boss defense adds its percentage to percentDamageReduction when a player
        /// effect targets a boss. Status buffs, status conversions and shield reductions apply only
        /// to player effects. percentDamageReduction starts at zero and sums across effects, so two
        /// 25 percent boosts give 50.
        /// </summary>
        public virtual void ProcessOnBoardCombatParameter(CombatParameter previewable, bool effectFromPlayer, out int percentDamageReduction)
        {
            percentDamageReduction = 0;
            foreach (var effect in onBoardEffects)
            {
                if (previewable is DamageInstance damage)
                {
                    if (effect is BuffDamageWhileOnBoardEffect buffDamageEffect)
                    {
                        if (effectFromPlayer || buffDamageEffect.affectEnemyDamage)
                        {
                            damage.damageAmount += (int)buffDamageEffect.bonusDamage;
                            damage.damageCount += (int)buffDamageEffect.bonusHits;
                        }
                    }
                }
                if (previewable is DamageInstance)
                {
                    if (effect is BuffBossDefenseWhileOnBoardEffect buffBossDefenseWhileOnBoardEffect)
                    {
                        if (effectFromPlayer)
                        {
                            if (previewable.target is Enemy enemy)
                            {
                                if (enemy.isBoss)
                                {
                                    percentDamageReduction += (int)buffBossDefenseWhileOnBoardEffect.precentDefenseBoost;
                                }
                            }
                        }
                    }
                }
                if (previewable is ApplyEffectInstance statusEffect)
                {
                    if (effect is BuffStatusWhileOnBoardEffect buffStatusEffect)
                    {
                        if (effectFromPlayer)
                        {
                            // Negative statuses always qualify; positive ones only with
                            // affectPositiveStatus. After that, either every status type or only
                            // the listed types are buffed.
                            if (buffStatusEffect.affectPositiveStatus || !statusEffect.effect.IsPositive())
                            {
                                if (buffStatusEffect.affectAllStatus || buffStatusEffect.affectedTypes.Contains(statusEffect.effect.type))
                                {
                                    statusEffect.effect.stacks += (int)buffStatusEffect.bonusStatus;
                                }
                            }
                        }
                    }
                }
                if (previewable is ApplyEffectInstance statusEffectWhileOnBoard)
                {
                    if (effect is ConvertStatusWhileOnBoardEffect convertStatusEffect)
                    {
                        if (effectFromPlayer)
                        {
                            if (statusEffectWhileOnBoard.effect.type == convertStatusEffect.ConvertFrom)
                            {
                                statusEffectWhileOnBoard.effect.type = convertStatusEffect.ConvertTo;
                            }
                        }
                    }
                }
                if (previewable is ShieldInstance currentShield)
                {
                    if (effect is ReduceShieldWhileOnBoardEffect reduceShieldWhileOnBoardEffect)
                    {
                        if (effectFromPlayer)
                        {
                            currentShield.shieldAmount -= (int)reduceShieldWhileOnBoardEffect.reducedShield;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hook for changing parameters anywhere in combat, given the pile this sigil is in; the
        /// base class does nothing.
        /// </summary>
        public virtual void ProcessGlobalCombatParameter(CombatParameter previewable, bool effectFromPlayer, CombatPileType selfPile, CombatManager combatManager)
        {
        }

        /// <summary>
        /// Recomputes all preview data for a pose on a board, in this order: stores the state and
        /// clears old parameters, finds neighbours, works out the spread preview, recalculates the
        /// current shape, builds and processes each chain's default and previewed parameters,
        /// builds the neighbour adjacency parameters, rebuilds neighbour-granted attributes and
        /// raises OnSigilUpdated. Selections are consumed by one counter shared across chains and
        /// neighbours, so the order of effectMap decides which selection each effect gets.
        /// </summary>
        public virtual void UpdatePreview(PreviewState newPreviewState, bool onlySelfProcessing = false)
        {
            previewState = newPreviewState;
            ClearEffectChainParameters();
            DefaultAdjacentCombatParameters.Clear();
            PreviewedAdjacentCombatParameters.Clear();
            AdjacencyResult<SigilDefinition> adjacencyResult = new();

            // A precalculated adjacency passed by the caller is used as it is; otherwise
            // neighbours are found, and without a pose the empty result stays.
            if (previewState.pose != null)
            {
                if (previewState.precalculatedAdjacency != null)
                    adjacencyResult = previewState.precalculatedAdjacency;
                else
                    adjacencyResult = FindAdjacentSigils(previewState.board, previewState.pose.Value);
            }

            // Sums the spread that neighbours give; -1 from any neighbour means unlimited and ends
            // the sum. Example: neighbours giving 1 and 2 make 3, while 1 followed by -1 makes -1.
            int adjacentSpread = 0;
            if (adjacencyResult != null) 
            {
                foreach (var sigil in adjacencyResult.AdjacentObjects)
                {
                    int value = sigil.SpreadGiveOnAdjacent();
                    if (value == -1)
                    {
                        adjacentSpread = -1;
                        break;
                    }
                    else 
                    {
                        adjacentSpread += value;
                    }
                }
            }

            previewSpreadShape = null;
            if (newPreviewState.pose != null)
            {
                // Own spread plus the neighbours' spread, where -1 on either side means unlimited.
                // Range-removal effects use a separate count that ignores collision.
                int spread = SpreadOnPlay();
                int spreadIgnoreCollision = SpreadOnPlay_VisualOnly_IgnoreCollision();

                if (adjacentSpread == -1)
                {
                    spread = -1;
                }
                else
                {
                    spread += adjacentSpread;
                }

                bool infinite = spread == -1;
                
                if (spread != 0 || spreadIgnoreCollision != 0)
                {
                    // The spread shape is built only for finite spread, for a sigil not already on
                    // the main board, and at a pose where it can be placed (ignoring itself and
                    // priority cards).
                    if (!infinite && CombatManager.Instance != null && !CombatManager.Instance.GetMainBoard_DoNotModify().ContainsObject(this) 
                        && CanBePlacedAt(CombatManager.Instance.GetMainBoard_DoNotModify(), newPreviewState.pose.Value, true, true))
                    {
                        LocatedShape shape = new LocatedShape(_defaultShape.shape.Copy(), newPreviewState.pose.Value);
                        Shape container;
                        Shape sigil;
                        // Range previews grow over the whole board container using vertex
                        // adjacency and ignore occupied cells; normal spread grows only into empty
                        // or ghost-occupied space.
                        if (spreadIgnoreCollision != 0)
                        {
                            container = CombatManager.Instance.GetMainBoard_DoNotModify().GetContainer();
                            sigil = ShapeCollection<int>.SpreadShape(shape.TransformedShape, container, spreadIgnoreCollision, infinite, useVertexAdjacency: true);
                        }
                        else
                        {
                            container = CombatManager.Instance.GetMainBoard_DoNotModify().EmptyOrGhostContainerSpace();
                            sigil = ShapeCollection<int>.SpreadShape(shape.TransformedShape, container, spread, infinite);
                        }

                        previewSpreadShape = new ShapeInstance();
                        
                        previewSpreadShape.shape = sigil;
                        // The grown shape is moved back into the sigil's own coordinates by
                        // undoing the pose, the same frame in which _defaultShape is placed with a
                        // pose elsewhere.
                        previewSpreadShape.shape = previewSpreadShape.shape.InverseTransformed(newPreviewState.pose.Value);
                    }
                }
            }

            // Recomputed with the same adjacency result that the parameters below use.
            currentShape = CalculateCurrentShape(previewState.combatManager, adjacencyResult);
            int selectionCounter = 0;
            foreach (var effect in effectMap)
            {
                SigilEffectChain effectChain = effect.Value;
                SigilEffectType effectType = effect.Key;
                List<SigilEffect> sigilPlacementEffects = new List<SigilEffect>();
                // Passes allowInvalidQueries as true, so board-only chains are listed even for a
                // card that is not on the board.
                sigilPlacementEffects = GetSigilEffectsFromType(effectType, ref sigilPlacementEffects, previewState.board, previewState.pose, true);

                List<Enemy> enemies = Enemy.GetEnemies();

                for (int i = 0; i < sigilPlacementEffects.Count; i++)
                {
                    SigilEffect sigilEffect = sigilPlacementEffects[i];
                    SelectionTarget sigilSelectionTarget = null;
                    // Effects that need a target take the next user selection. When selections run
                    // out, a single-enemy effect targets the only enemy if there is exactly one,
                    // and the selection manager's pre-targeted enemy replaces that when this sigil
                    // is the selected card; each of these also advances the counter.
                    if (sigilEffect.GetSelectionRequirement() != null)
                    {
                        if (selectionCounter < previewState.selections.Count)
                        {
                            sigilSelectionTarget = previewState.selections[selectionCounter];
                            selectionCounter++;
                        }
                        else if (sigilEffect.GetSelectionRequirement() is SingleEnemyTarget)
                        {
                            if (enemies != null && enemies.Count == 1)
                            {
                                sigilSelectionTarget = new SingleEnemyTarget() { targetedEnemy = enemies.First() };
                                selectionCounter++;
                            }

                            if (enemies != null && SelectionManager.Instance.preTargetEnemy != null)
                            {
                                if (SelectionManager.Instance.selectedCard?.sigil == this)
                                {
                                    sigilSelectionTarget = new SingleEnemyTarget() { targetedEnemy = SelectionManager.Instance.preTargetEnemy };
                                    selectionCounter++;
                                }
                            }
                        }
                    }

                    // Each parameter is copied twice: the default copy stays unprocessed for
                    // comparison, and the preview copy gets its selected or automatic target
                    // before it is processed below.
                    foreach (var parameter in sigilEffect.GetCombatParameters(this))
                    {
                        CombatParameter iDefaultPara = parameter.Copy();
                        iDefaultPara.source = this;
                        effectChain.DefaultCombatParameters.Add(iDefaultPara);

                        CombatParameter cleanPreviewParameter = parameter.Copy();
                        cleanPreviewParameter.source = this;
                           
                        PreviewAutoSelectTarget(sigilEffect, sigilSelectionTarget, cleanPreviewParameter);
                  
                        effectChain.PreviewedCombatParameters.Add(cleanPreviewParameter);
                    }
                }

                // Run own effect processing
                if (effectChain != null && effectType != SigilEffectType.OnAdjacency)
                {
                    // Own chains are processed with this sigil as source and with the neighbours
                    // found above.
                    for (int i = 0; i < effectChain.PreviewedCombatParameters.Count; i++)
                    {
                        previewState.combatManager.ProcessSigilCombatParameter(this, effectChain.PreviewedCombatParameters[i], previewState, adjacencyResult, onlySelfProcessing);
                    }
                }
                else if (effectChain != null)
                {
                    // The OnAdjacency entry holds this sigil's own addendum chain; its parameters
                    // are processed with no source sigil and no adjacency.
                    for (int i = 0; i < effectChain.PreviewedCombatParameters.Count; i++)
                    {
                        previewState.combatManager.ProcessSigilCombatParameter(null, effectChain.PreviewedCombatParameters[i], previewState, null, onlySelfProcessing);
                    }
                }
            }

            // For each neighbour, collects the effects its addendum applies and stores default and
            // processed copies keyed by that neighbour, with this sigil as source. No triggering
            // sigil is passed, so the enemy check in GetEffects does not apply here.
            foreach (var adjSigil in adjacencyResult.AdjacentObjects)
            {
                List<SigilEffect> sigilPlacementEffects = adjSigil.GetEffects(new SigilTrigger()
                {
                    type = SigilTrigger.SigilTriggerType.OnAdjacency
                }, previewState.board, previewState.pose, null, false);

                // Both dictionaries were cleared at the start, so each neighbour gets one fresh
                // list.
                DefaultAdjacentCombatParameters.Add(adjSigil, new List<CombatParameter>());
                PreviewedAdjacentCombatParameters.Add(adjSigil, new List<CombatParameter>());

                for (int j = 0; j < sigilPlacementEffects.Count; j++)
                {
                    SigilEffect sigilEffect = sigilPlacementEffects[j];
                    SelectionTarget sigilSelectionTarget = null;
                    if (sigilEffect.GetSelectionRequirement() != null)
                    {
                        if (selectionCounter < previewState.selections.Count)
                        {
                            sigilSelectionTarget = previewState.selections[selectionCounter];
                            selectionCounter++;
                        }
                    }

                    foreach (var parameter in sigilEffect.GetCombatParameters(this))
                    {
                        CombatParameter iDefaultPara = parameter.Copy();
                        iDefaultPara.source = this;
                        DefaultAdjacentCombatParameters[adjSigil].Add(iDefaultPara);

                        CombatParameter iPreviewPara = parameter.Copy();
                        iPreviewPara.source = this;
                        PreviewedAdjacentCombatParameters[adjSigil].Add(iPreviewPara);
                        previewState.combatManager.ProcessSigilCombatParameter(this, iPreviewPara, previewState, adjacencyResult, onlySelfProcessing);

                        PreviewAutoSelectTarget(sigilEffect, sigilSelectionTarget, iPreviewPara);
                    }
                }
            }

            // Neighbour-granted attributes are rebuilt last, after all parameter processing for
            // this preview.
            CalculateAttributes(adjacencyResult);

            OnSigilUpdated.Invoke();
        }

        /// <summary>
        /// Chooses a preview target for a parameter: attack effects that target the lowest or
        /// highest health point at that enemy, and an explicit single-enemy selection, when
        /// present, replaces that choice.
        /// </summary>
        void PreviewAutoSelectTarget(SigilEffect sigilEffect, SelectionTarget sigilSelectionTarget, CombatParameter cleanPreviewParameter)
        {
            if (sigilEffect is AttackEffect attackEffect)
            {
                switch (attackEffect.targetingMode)
                {
                    case AttackTargetingMode.LowHealth:
                        cleanPreviewParameter.target = Enemy.GetLowestHealthEnemy();
                        break;
                    case AttackTargetingMode.HighHealth:
                        cleanPreviewParameter.target = Enemy.GetHighestHealthEnemy();
                        break;
                }
            }
            if (sigilSelectionTarget is SingleEnemyTarget)
            {
                cleanPreviewParameter.target = (sigilSelectionTarget as SingleEnemyTarget).targetedEnemy;
            }
        }

        /// <summary>
        /// Maps an effect type shown on the card to the trigger used to fetch its effects, so
        /// preview text and parameters pass through the same filters as real triggers. Types with
        /// no trigger mapping, such as OnBoard or Ashen, copy the chain's effects from effectMap or
        /// give an empty list. The ref argument is overwritten and also returned.
        /// </summary>
        private List<SigilEffect> GetSigilEffectsFromType(
            SigilEffectType effectType,
            ref List<SigilEffect> sigilPlacementEffects,
            ShapeCollection<SigilDefinition> board = null,
            Pose? location = null,
            bool allowInvalidQueries = false)
        {
            switch (effectType)
            {
                case SigilEffectType.OnPlay:
                    sigilPlacementEffects = GetEffects(new SigilTrigger { type = SigilTrigger.SigilTriggerType.OnPlayed }, board, location, null, allowInvalidQueries);
                    break;
                case SigilEffectType.OnAdjacency: // Should Not Hit
                    sigilPlacementEffects = GetEffects(new SigilTrigger { type = SigilTrigger.SigilTriggerType.OnAdjacency }, board, location: location, adjacencyTrigger: null, allowInvalidQueries);
                    break;
                case SigilEffectType.TurnStart:
                    sigilPlacementEffects = GetEffects(new SigilTrigger { type = SigilTrigger.SigilTriggerType.OnTurnStart }, board, location, null, allowInvalidQueries);
                    break;
                case SigilEffectType.TurnEnd:
                    sigilPlacementEffects = GetEffects(new SigilTrigger { type = SigilTrigger.SigilTriggerType.OnTurnEnd }, board, location, null, allowInvalidQueries);
                    break;
                case SigilEffectType.OnExpire:
                    sigilPlacementEffects = GetEffects(new SigilTrigger { type = SigilTrigger.SigilTriggerType.OnExpire }, board, location, null, allowInvalidQueries);
                    break;
                case SigilEffectType.PlayerTakeDamage:
                    sigilPlacementEffects = GetEffects(new SigilTrigger { type = SigilTrigger.SigilTriggerType.OnPlayerTakeDamage }, board, location, null, allowInvalidQueries);
                    break;
                default:
                    if (effectMap.ContainsKey(effectType) && effectMap[effectType].effects != null)
                    {
                        sigilPlacementEffects = new List<SigilEffect>(effectMap[effectType].effects);
                    }
                    else
                    {
                        sigilPlacementEffects = new List<SigilEffect>();
                    }
                    break;
            }

            return sigilPlacementEffects;
        }

        /// <summary>
        /// Empties the default and previewed parameter lists of every non-null chain before a new
        /// preview fills them.
        /// </summary>
        private void ClearEffectChainParameters()
        {
            foreach (var effect in effectMap)
            {
                SigilEffectChain effectChain = effect.Value;
                if (effectChain != null)
                {
                    effectChain.ClearCombatParameters();
                }
            }
        }

        /// <summary>
        /// Commits the current neighbour-granted attributes to the default list.
        /// </summary>
        public void ApplyPreviewToDefault()
        {
            ApplyAdditionalAttributes();
        }

        protected void ApplyAdditionalAttributes()
        {
            foreach (var attr in additionalSpecialAttributes)
                AddAttributeToDefault(attr);
        }

        /// <summary>
        /// Merges an attribute into the defaults. A new type is appended; for a type already
        /// present, a stackable attribute adds its stacks to the existing entry (Focus 2 plus Focus
        /// 2 becomes Focus 4), and a non-stackable one is ignored. SpecialAttribute is a value
        /// type, so the merged copy is written back by index. Unlike AddDefaultAttribute, this
        /// neither tracks Everbound nor clears incompatible attributes.
        /// </summary>
        public void AddAttributeToDefault(SpecialAttribute attribute)
        {
            // If we don't already have this attribute, just add it.
            int existingIndex = _defaultSpecialAttributes.FindIndex(a => a.type == attribute.type);
            if (existingIndex == -1)
            {
                _defaultSpecialAttributes.Add(attribute);
                return;
            }

            if (attribute.IsStackable())
            {
                SpecialAttribute newAttr = attribute;
                newAttr.stacks += _defaultSpecialAttributes[existingIndex].stacks;
                _defaultSpecialAttributes[existingIndex] = newAttr;
            }
        }

        /// <summary>
        /// Drops the neighbour-granted attributes until the next CalculateAttributes.
        /// </summary>
        public void ClearAdditionalAttributes()
        {
            additionalSpecialAttributes.Clear();
        }

        /// <summary>
        /// Rebuilds the neighbour-granted attributes: for each neighbour whose addendum accepts
        /// this sigil, each attribute it grants is added. Stackable grants from several neighbours
        /// sum into one entry, so two neighbours each giving Focus 1 yield Focus 2. A non-stackable
        /// grant is added only if this sigil has no attribute of that type yet. A null adjacency
        /// leaves the list empty.
        /// </summary>
        public void CalculateAttributes(AdjacencyResult<SigilDefinition> adjacentSigils)
        {
            additionalSpecialAttributes.Clear();
            if (adjacentSigils == null)
            {
                return;
            }

            foreach (var adjacentSigil in adjacentSigils.AdjacentObjects)
            {
                if (adjacentSigil.adjacencyAddendum != null)
                {
                    foreach (var additionalAttribute in adjacentSigil.adjacencyAddendum.addedSpecialAttributes)
                    {
                        // ValidateSigil is called once per granted attribute, but its argument is
                        // always this sigil.
                        if (adjacentSigil.adjacencyAddendum.ValidateSigil(this))
                        {
                            if (additionalAttribute.IsStackable())
                            {
                                int existingAttributeIndex = additionalSpecialAttributes.FindIndex(a => a.type == additionalAttribute.type);
                                if (existingAttributeIndex == -1)
                                {
                                    additionalSpecialAttributes.Add(additionalAttribute);
                                }
                                else
                                {
                                    SpecialAttribute existingAttr = additionalAttribute;
                                    existingAttr.stacks += additionalSpecialAttributes[existingAttributeIndex].stacks;
                                    additionalSpecialAttributes[existingAttributeIndex] = existingAttr;
                                }
                            }
                            if (!HasAttribute(additionalAttribute.type))
                            {
                                additionalSpecialAttributes.Add(additionalAttribute);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Preview for a card that is away from any board: every chain's parameters are copied,
        /// unprocessed and with no target set here, into both the default and previewed lists, and
        /// the current shape becomes a copy of the default shape. The neighbour dictionaries are
        /// emptied.
        /// </summary>
        public virtual void SetDefaultPreview()
        {
            ClearEffectChainParameters();
            DefaultAdjacentCombatParameters.Clear();
            PreviewedAdjacentCombatParameters.Clear();

            foreach (var effect in effectMap)
            {
                SigilEffectType typeToProcess = effect.Key;
                SigilEffectChain effectChainToProcess = effect.Value;
                List<SigilEffect> sigilPlacementEffects = new List<SigilEffect>();
                GetSigilEffectsFromType(typeToProcess, ref sigilPlacementEffects, null, null, true);
                for (int i = 0; i < sigilPlacementEffects.Count; i++)
                {
                    foreach (var parameter in sigilPlacementEffects[i].GetCombatParameters(this))
                    {
                        effectChainToProcess.DefaultCombatParameters.Add(parameter.Copy());
                        effectChainToProcess.PreviewedCombatParameters.Add(parameter.Copy());
                    }
                }
            }

            currentShape = (ShapeInstance)_defaultShape.Copy();
        }

        /// <summary>
        /// Copies the default shape and passes the copy through the combat manager with no preview
        /// state, so modifiers act on the copy; the default shape itself is not changed.
        /// </summary>
        public ShapeInstance CalculateCurrentShape(CombatManager combatManager, AdjacencyResult<SigilDefinition> adjacencyResult)
        {
            ShapeInstance returnShape = (ShapeInstance)_defaultShape.Copy();
            returnShape.source = this;
            returnShape.allowProcessing = true;
            combatManager.ProcessSigilCombatParameter(this, returnShape, null, adjacencyResult, false);
            return returnShape;
        }

        /// <summary>
        /// Must run before any method that reads effectMap.
        /// </summary>
        public void Init()
        {
            BuildEffectMap();
        }

        /// <summary>
        /// Fills effectMap in display order: chains flagged priorityDisplay first, in the fixed
        /// order below, then the remaining chains in the same order, and OnAdjacency last, holding
        /// the addendum's chain or null. Each key is added exactly once to a new map; adding an
        /// existing key would throw.
        /// </summary>
        void BuildEffectMap()
        {
            effectMap = new STOrderedDictionary<SigilEffectType, SigilEffectChain>();
            if (onPlayEffects.priorityDisplay) effectMap.Add(SigilEffectType.OnPlay, onPlayEffects);
            if (ashenEffects.priorityDisplay) effectMap.Add(SigilEffectType.Ashen, ashenEffects);
            if (onBoardEffects.priorityDisplay) effectMap.Add(SigilEffectType.OnBoard, onBoardEffects);
            if (onPlayerTurnStartEffects.priorityDisplay) effectMap.Add(SigilEffectType.TurnStart, onPlayerTurnStartEffects);
            if (onPlayerTurnEndEffects.priorityDisplay) effectMap.Add(SigilEffectType.TurnEnd, onPlayerTurnEndEffects);
            if (onPlayerTakeDamageEffects.priorityDisplay) effectMap.Add(SigilEffectType.PlayerTakeDamage, onPlayerTakeDamageEffects);
            if (onCardDiscardedEffects.priorityDisplay) effectMap.Add(SigilEffectType.CardDiscarded, onCardDiscardedEffects);
            if (onExpireEffects.priorityDisplay) effectMap.Add(SigilEffectType.OnExpire, onExpireEffects);
            if (inPileEffects.priorityDisplay) effectMap.Add(SigilEffectType.InPile, inPileEffects);
            if (onSpreadEffects.priorityDisplay) effectMap.Add(SigilEffectType.OnSpread, onSpreadEffects);
            if (boardFillEffects.priorityDisplay) effectMap.Add(SigilEffectType.BoardFill, boardFillEffects);

            if (!onPlayEffects.priorityDisplay) effectMap.Add(SigilEffectType.OnPlay, onPlayEffects);
            if (!ashenEffects.priorityDisplay) effectMap.Add(SigilEffectType.Ashen, ashenEffects);
            if (!onBoardEffects.priorityDisplay) effectMap.Add(SigilEffectType.OnBoard, onBoardEffects);
            if (!onPlayerTurnStartEffects.priorityDisplay) effectMap.Add(SigilEffectType.TurnStart, onPlayerTurnStartEffects);
            if (!onPlayerTurnEndEffects.priorityDisplay) effectMap.Add(SigilEffectType.TurnEnd, onPlayerTurnEndEffects);
            if (!onPlayerTakeDamageEffects.priorityDisplay) effectMap.Add(SigilEffectType.PlayerTakeDamage, onPlayerTakeDamageEffects);
            if (!onCardDiscardedEffects.priorityDisplay) effectMap.Add(SigilEffectType.CardDiscarded, onCardDiscardedEffects);
            if (!onExpireEffects.priorityDisplay) effectMap.Add(SigilEffectType.OnExpire, onExpireEffects);
            if (!inPileEffects.priorityDisplay) effectMap.Add(SigilEffectType.InPile, inPileEffects);
            if (!onSpreadEffects.priorityDisplay) effectMap.Add(SigilEffectType.OnSpread, onSpreadEffects);
            if (!boardFillEffects.priorityDisplay) effectMap.Add(SigilEffectType.BoardFill, boardFillEffects);

            if (adjacencyAddendum != null) effectMap.Add(SigilEffectType.OnAdjacency, adjacencyAddendum.effectChain);
            else effectMap.Add(SigilEffectType.OnAdjacency, null);
        }



        /// <summary>
        /// Orders sigils by the priority of their first effect for the trigger; sigils without such
        /// effects get −10, which places them before any effect with a higher priority value. Equal
        /// priorities fall back to internal name, giving the same order every run. The list is
        /// replaced, not sorted in place.
        /// </summary>
        public static void SortByPriority(ref List<SigilDefinition> toOrder, SigilTrigger trigger)
        {
            toOrder = toOrder.OrderBy(sigil => sigil.GetPriority(trigger)).ThenBy(sigil => sigil._internalName).ToList();
        }

        /// <summary>
        /// Same ordering, but by the first on-board effect, without any trigger filtering.
        /// </summary>
        public static void SortByPriority_ForcedBoardEffects(ref List<SigilDefinition> toOrder)
        {
            toOrder = toOrder.OrderBy(sigil => sigil.GetPriority_ForcedBoardEffects()).ThenBy(sigil => sigil._internalName).ToList();
        }

        public bool GetDefaultHasShieldTiles()
        {
            return _defaultShape.shape.HasTileType(Tile.TileTypes.Shield);
        }

        /// <summary>
        /// True whenever there are any Persist stacks, default or granted.
        /// </summary>
        public bool HasNonStandardPersistance()
        {
            return GetAttributeStacks(SpecialAttribute.attributeType.Persist) > 0;
        }

        /// <summary>
        /// Persistence left to show; for example Persist 3 with 1 spent shows 2. It can reach zero
        /// or below.
        /// </summary>
        public int GetDisplayPeristAmount()
        {
            return GetAttributeStacks(SpecialAttribute.attributeType.Persist) - expendedPersistance;
        }

        /// <summary>
        /// Makes a separate runtime copy: Unity clones the asset, then the copy gets a new random
        /// visual seed, its own shapes and attribute lists, reset persistence counters, a new
        /// effectMap, and new remembered-target and rune-fade collections. The source link points
        /// at the earliest card sigil unless clearSigilSource is set. Everbound starting stacks are
        /// read again from the copy's attributes, or taken from this instance when
        /// copyBaseHiddenValues is set.
        /// </summary>
        public SigilDefinition Copy(bool clearSigilSource = false, bool copyBaseHiddenValues = false)
        {
            SigilDefinition sigil = UnityEngine.Object.Instantiate(this);
            sigil.visualSeed = Random.Range(int.MinValue, int.MaxValue);

            sigil.sourceSigilFromCard = sourceSigilFromCard != null ? sourceSigilFromCard : this;
            sigil._defaultShape = (ShapeInstance)_defaultShape.Copy();
            sigil.previewSpreadShape = previewSpreadShape == null ? null : (ShapeInstance)previewSpreadShape.Copy();

            if (currentShape == null)
            {
                sigil.currentShape = (ShapeInstance)_defaultShape.Copy();
            }
            else
            {
                sigil.currentShape = (ShapeInstance)currentShape.Copy();
            }

            sigil.expendedPersistance = 0;
            sigil.expendedPersistance_IncludeBypassedTicks = 0;
            // Have to reference the new List not the old one, as this will be changed on hexite patent usage
            sigil.additionalSpecialAttributes = new System.Collections.Generic.List<SpecialAttribute>(additionalSpecialAttributes);
            sigil._defaultSpecialAttributes = new System.Collections.Generic.List<SpecialAttribute>(_defaultSpecialAttributes);
            sigil.BuildEffectMap();
            if (clearSigilSource)
            {
                sigil.sourceSigilFromCard = null;
            }

            sigil.rememberedTargetSigils = new(rememberedTargetSigils);
            sigil.rememberedValue = rememberedValue;

            sigil.initialReturningStacks = sigil.GetAttributeStacks(SpecialAttribute.attributeType.Everbound);
            if (copyBaseHiddenValues)
            {
                sigil.initialReturningStacks = initialReturningStacks;
            }

            sigil.runeFadePositions = runeFadePositions == null ? new() : new HashSet<Position>(runeFadePositions);
            sigil.sourceItem = sourceItem;

            return sigil;
        }

        /// <summary>
        /// Overwrites an existing sigil with this one's identity, shapes, attributes and copied
        /// effect chains, then rebuilds its effectMap. Persistence counters are reset and a new
        /// visual seed is drawn. With clearSigilSource the target loses its source link and
        /// remembered value; otherwise it takes both from this sigil.
        /// </summary>
        public void CopyInto(SigilDefinition other, bool clearSigilSource = true)
        {
            other.sigilArchetype = sigilArchetype;
            other._internalName = _internalName;
            other.useOverrideName = useOverrideName;
            other._localizeOverrideName = _localizeOverrideName;
            other.rarity = rarity;
            other.visualSeed = Random.Range(int.MinValue, int.MaxValue);
            
            other.sourceSigilFromCard = sourceSigilFromCard != null ? sourceSigilFromCard : this;
            other._defaultShape = (ShapeInstance)_defaultShape.Copy();
            other.initialReturningStacks = initialReturningStacks;

            if (currentShape == null)
            {
                other.currentShape = (ShapeInstance)_defaultShape.Copy();
            }
            else
            {
                other.currentShape = (ShapeInstance)currentShape.Copy();
            }

            other.expendedPersistance = 0;
            other.expendedPersistance_IncludeBypassedTicks = 0;
            // Have to reference the new List not the old one, as this will be changed on hexite patent usage
            other.additionalSpecialAttributes = new List<SpecialAttribute>(additionalSpecialAttributes);
            other._defaultSpecialAttributes = new List<SpecialAttribute>(_defaultSpecialAttributes);

            other.onPlayEffects = onPlayEffects.Copy();
            other.onBoardEffects = onBoardEffects.Copy();
            other.onCardDiscardedEffects = onCardDiscardedEffects.Copy();
            other.onExpireEffects = onExpireEffects.Copy();
            other.onPlayerTakeDamageEffects = onPlayerTakeDamageEffects.Copy();
            other.onPlayerTurnEndEffects = onPlayerTurnEndEffects.Copy();
            other.onPlayerTurnStartEffects = onPlayerTurnStartEffects.Copy();
            other.inPileEffects = inPileEffects.Copy();
            other.onSpreadEffects = onSpreadEffects.Copy();
            other.ashenEffects = ashenEffects.Copy();
            other.boardFillEffects = boardFillEffects.Copy();

            if (adjacencyAddendum != null)
            {
                other.adjacencyAddendum = adjacencyAddendum.Copy();
            }
            else
            {
                other.adjacencyAddendum = null;
            }

            other.BuildEffectMap();
            if (clearSigilSource)
            {
                other.sourceSigilFromCard = null;
                other.rememberedValue = -1;
            }
            else
            {
                other.sourceSigilFromCard = sourceSigilFromCard;
                other.rememberedValue = rememberedValue;
            }

            other.rememberedTargetSigils = new(rememberedTargetSigils);
        }

        /// <summary>
        /// Marks this sigil as a card source by dropping its link to any earlier source.
        /// </summary>
        internal void SetAsCardSource()
        {
            sourceSigilFromCard = null;
        }

        /// <summary>
        /// Returns the linked card sigil, or this sigil when there is no link.
        /// </summary>
        public SigilDefinition GetSourceSigilSafe()
        {
            if (sourceSigilFromCard != null)
            {
                return sourceSigilFromCard;
            }
            return this;
        }

        /// <summary>
        /// Finds neighbours at a pose. Sigils touching the edge count only if they do not treat
        /// overlap as adjacency, while sigils that do (Ghost) count when this shape overlaps them,
        /// so a ghost underneath counts as a neighbour. A null board or an enemy sigil gives an
        /// empty result. The merged result is sorted before it is returned.
        /// </summary>
        public virtual AdjacencyResult<SigilDefinition> FindAdjacentSigils(ShapeCollection<SigilDefinition> board, Pose location)
        {
            if (board == null || IsEnemySigil())
            {
                return new();
            }
            AdjacencyResult<SigilDefinition> adjacency = board.CheckAdjacency(_defaultShape.shape, location, false);
            adjacency.FilterBy(sigil => !sigil.TreatOverlapAsAdjacency());

            CollisionResult<SigilDefinition> appendedOverlap = board.CheckCollision(_defaultShape.shape, location, false);
            appendedOverlap.FilterBy(sigil => sigil.TreatOverlapAsAdjacency());

            adjacency.MergeWith(appendedOverlap);
            adjacency.SortBySigilDefintion();

            return adjacency;
        }

        /// <summary>
        /// Delegates to the shared placement requirement, passing this sigil as the source.
        /// </summary>
        public bool CanBePlacedAt(ShapeCollection<SigilDefinition> board, Pose location, bool ignoreSelf = false, bool ignorePriorityCard = false)
        {
            return GetPlacementRequirement().CanBePlacedAt(board, location, ignoreSelf, this, ignorePriorityCard);
        }

        /// <summary>
        /// Adds to the caller's set every board position that is empty or held by a sigil that
        /// allows this one on top. The set is not cleared first, so it accumulates across calls.
        /// </summary>
        public void CalculateValidPositionsIgnoreShape(ShapeCollection<SigilDefinition> board, ref HashSet<Position> validPositions)
        {
            SigilDefinition outSource = null;
            foreach (Position pos in board.GetContainer().GetAllPositions())
            {
                if (!board.ObjectAtPosition(pos, ref outSource))
                {
                    validPositions.Add(pos);
                    continue;
                }
                if (outSource.AllowsPlacingOver(this))
                {
                    validPositions.Add(pos);
                }
            }
        }

        /// <summary>
        /// Lists every vertex and rotation where the placement requirement passes, with Locked
        /// sigils limited to the Twelve rotation, then fills validPositions with every cell the
        /// default shape covers at those poses. Both collections are created when null and cleared
        /// before filling, so callers can reuse them.
        /// </summary>
        public void CalculateValidPoses(ShapeCollection<SigilDefinition> board, ref List<Pose> validPoses, ref HashSet<Position> validPositions, bool ignorePriorityCard)
        {
            if (validPoses == null)
            {
                validPoses = new List<Pose>(32);
            }

            validPoses.Clear();
            PlacementRequirement placementRequirement = GetPlacementRequirement();
            Span<Position> allVertices = board.GetContainer().GetAllVertices_SYNCHRONOUS_ONLY();
            for (int i = 0; i < allVertices.Length; i++)
            {
                Position pos = allVertices[i];
                foreach (Rotation r in Rotation.AllRotations())
                {
                    if (!CanBeRotated() && r != Rotation.Twelve)
                    {
                        continue;
                    }
                    Pose pose = new Pose(pos, r);
                    if (placementRequirement.CanBePlacedAt(board, pose, ignoreSelf:false, sourceSigil: this, ignorePriorityCard))
                    {
                        validPoses.Add(pose);
                    }
                }
            }

            if (validPositions == null)
            {
                validPositions = new HashSet<Position>(32);
            }
            validPositions.Clear();

            foreach (Pose v in validPoses)
            {
                foreach (Position pos2 in _defaultShape.shape.Tiles.Keys)
                {
                    Position pos3 = pos2.Transformed(v);
                    validPositions.Add(pos3);
                }
            }
        }

        /// <summary>
        /// Ashen sigils are the ones that use overlapping sigils.
        /// </summary>
        public bool UseOverlappingSigils()
        {
            return HasAttribute(SpecialAttribute.attributeType.Ashen);
        }

        /// <summary>
        /// Returns at the first pose that passes placement. With mustUseRunes, a pose also needs at
        /// least one shield tile in a sector where some enemy currently stands; otherwise that pose
        /// is skipped. allowedRotations defaults to every rotation, and unlike CalculateValidPoses
        /// this method does not apply the Locked restriction itself.
        /// </summary>
        public bool HasAnyValidPoses(ShapeCollection<SigilDefinition> board, bool ignorePriorityCard = false, IEnumerable<Rotation> allowedRotations = null, bool mustUseRunes = false)
        {
            if (allowedRotations == null)
            {
                allowedRotations = Rotation.AllRotations();
            }

            PlacementRequirement placementRequirement = GetPlacementRequirement();
            Span<Position> allVertices = board.GetContainer().GetAllVertices_SYNCHRONOUS_ONLY();
            for (int i = 0; i < allVertices.Length; i++)
            {
                Position pos = allVertices[i];
                foreach (Rotation r in allowedRotations)
                {
                    Pose pose = new Pose(pos, r);
                    if (placementRequirement.CanBePlacedAt(board, pose, ignoreSelf:false, sourceSigil: this, ignorePriorityCard))
                    {
                        if (mustUseRunes)
                        {
                            LocatedShape contained = new LocatedShape(_defaultShape.shape, pose);
                            var enemies = contained.CountTilesInEachSectorOfType(Tile.TileTypes.Shield);
                            bool hasValid = false;
                            foreach (var enemy in Enemy.GetEnemies())
                            {
                                foreach (var sector in enemies)
                                {
                                    if (enemy.GetCurrentSectors().Contains(sector.Key) && sector.Value > 0)
                                    {
                                        hasValid = true;
                                        break;
                                    }
                                }

                                if (hasValid)
                                {
                                    break;
                                }
                            }

                            if (!hasValid)
                            {
                                continue;
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the one cached DefaultPlacementRequirement.
        /// </summary>
        private PlacementRequirement GetPlacementRequirement()
        {
            return _cachedPlacementRequirement;
        }

        /// <summary>
        /// Priority of the first effect the trigger returns, or −10 when there is none; GetEffects
        /// is called with no location or board.
        /// </summary>
        public int GetPriority(SigilTrigger trigger)
        {
            List<SigilEffect> sigilEffects = GetEffects(trigger);
            if (sigilEffects.Count == 0)
                return -10;
            return sigilEffects[0].GetPriorityOrder();
        }

        public int GetPriority_ForcedBoardEffects()
        {
            List<SigilEffect> sigilEffects = onBoardEffects.effects;
            if (sigilEffects.Count == 0)
                return -10;
            return sigilEffects[0].GetPriorityOrder();
        }

        /// <summary>
        /// A Ghost sigil lets any sigil be placed over it, and the ash sigil lets Ashen sigils onto
        /// it; anything else blocks placement.
        /// </summary>
        public virtual bool AllowsPlacingOver(SigilDefinition other)
        {
            if (HasAttribute(SpecialAttribute.attributeType.Ghost))
            {
                return true;
            }

            if (IsAshSigil() && other.HasAttribute(SpecialAttribute.attributeType.Ashen))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares internal names with the card set's ash sigil. With no CardSetManager the
        /// null-conditional makes the left side null, so any sigil with a name is not the ash
        /// sigil.
        /// </summary>
        public bool IsAshSigil()
        {
            return CardSetManager.Instance?.GetAshSigil()._internalName == _internalName;
        }

        // Just calls out overlapped items when they would not be adjacent
        public virtual bool TreatOverlapAsAdjacency()
        {
            if (HasAttribute(SpecialAttribute.attributeType.Ghost))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Expires once spent persistence exceeds the Persist stacks: Persist 2 expires at 3 spent,
        /// not at 2. Without Persist, any spent persistence makes it expire.
        /// </summary>
        public virtual bool ShouldExpire()
        {
            return GetAttributeStacks(SpecialAttribute.attributeType.Persist) < expendedPersistance;
        }

        /// <summary>
        /// Looks the type up in effectMap, so BuildEffectMap must have run.
        /// </summary>
        public bool HasEffectType(SigilEffectType effectType)
        {
            return effectMap[effectType].IsValid();
        }

        /// <summary>
        /// The filter picks which lists count: All accepts either list, DefaultAny and AddedAny
        /// each check one list, and DefaultOnly and AddedOnly require the attribute in one list and
        /// absent from the other. Example: Focus both built in and granted is true for All,
        /// DefaultAny and AddedAny, but false for DefaultOnly and AddedOnly.
        /// </summary>
        public bool HasAttribute(SpecialAttribute.attributeType attributeType, SpecialAttributeFilter filter = SpecialAttributeFilter.All)
        {
            switch (filter)
            {
                case SpecialAttributeFilter.All:
                    return ContainsAttribute(_defaultSpecialAttributes, attributeType) || ContainsAttribute(additionalSpecialAttributes, attributeType);
                case SpecialAttributeFilter.DefaultOnly:
                    return ContainsAttribute(_defaultSpecialAttributes, attributeType) && !ContainsAttribute(additionalSpecialAttributes, attributeType);
                case SpecialAttributeFilter.AddedOnly:
                    return !ContainsAttribute(_defaultSpecialAttributes, attributeType) && ContainsAttribute(additionalSpecialAttributes, attributeType);
                case SpecialAttributeFilter.DefaultAny:
                    return ContainsAttribute(_defaultSpecialAttributes, attributeType);
                case SpecialAttributeFilter.AddedAny:
                    return ContainsAttribute(additionalSpecialAttributes, attributeType);
                default:
                    return false;
            }
        }
        /// <summary>
        /// Linear scan by type; stacks are ignored, so an entry with zero stacks still counts.
        /// </summary>
        private static bool ContainsAttribute(IList<SpecialAttribute> attributes, SpecialAttribute.attributeType attributeType)
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                if (attributes[i].type == attributeType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Clears the output, then fills it with the attributes the sigil has by default, followed
        /// by those granted only by neighbours, each group in the fixed display order.
        /// </summary>
        public void GetSortedAttributes(ref List<ContextualizedSpecialAttribute> outputSortedAttributes)
        {
            outputSortedAttributes.Clear();
            GenerateSortedAttributes(ref outputSortedAttributes, onlyCheckAdded: false);
            GenerateSortedAttributes(ref outputSortedAttributes, onlyCheckAdded: true);
        }

        /// <summary>
        /// Display order for attribute badges; a type not listed here, such as Exhaust, is never
        /// added.
        /// </summary>
        private void GenerateSortedAttributes(ref List<ContextualizedSpecialAttribute> attributeList, bool onlyCheckAdded)
        {
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Hostile, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Eternal, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Durable, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Fragile, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Persist, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Burn, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Inherent, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Overprepared, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Eager, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Overeager, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Exalted, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Depleted, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Retain, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Everbound, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Locked, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Priority, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Ashen, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Ghost, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Mutating, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Focus, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Decay, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.ShieldBoost, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Multistrike, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.StatusFocus, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Runestorm, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Resonate, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Immutable, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Cursed, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Runefade, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.Steadfast, ref attributeList, onlyCheckAdded);
            AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType.NoRemoval, ref attributeList, onlyCheckAdded);
        }

        /// <summary>
        /// Adds one display entry. The default pass takes default attributes and marks them as
        /// added when neighbours also grant the type; the added pass takes types only neighbours
        /// grant. Stacks combine both lists. Persist is hidden when Eternal is present and
        /// otherwise shows the remaining persistence, and the entry is dropped at zero or below, so
        /// Persist 3 with 3 spent disappears.
        /// </summary>
        private void AddContextualizedAttributeToDisplayList(SpecialAttribute.attributeType attributeType, ref List<ContextualizedSpecialAttribute> attributeList, bool onlyCheckAdded)
        {
            if (attributeType == SpecialAttribute.attributeType.Persist && HasAttribute(SpecialAttribute.attributeType.Eternal))
            {
                return;
            }
            if (!onlyCheckAdded)
            {
                if (!HasAttribute(attributeType, SpecialAttributeFilter.DefaultAny))
                {
                    return;
                }
                attributeList.Add(new ContextualizedSpecialAttribute()
                {
                    specialAttribute = new SpecialAttribute()
                    {
                        type = attributeType,
                        stacks = GetAttributeStacks(attributeType)
                    },
                    wasAdded = HasAttribute(attributeType, SpecialAttributeFilter.AddedAny),
                    selfSigil = this
                });
            }
            else
            {
                if (!HasAttribute(attributeType, SpecialAttributeFilter.AddedOnly))
                {
                    return;
                }
                attributeList.Add(new ContextualizedSpecialAttribute()
                {
                    specialAttribute = new SpecialAttribute()
                    {
                        type = attributeType,
                        stacks = GetAttributeStacks(attributeType)
                    },
                    wasAdded = true,
                    selfSigil = this
                });
            }
            if (attributeType == SpecialAttribute.attributeType.Persist)
            {
                // The entry just added is a value copy, so the change is written back by index.
                var modified = attributeList[attributeList.Count - 1];
                modified.specialAttribute.stacks = GetDisplayPeristAmount();
                if (modified.specialAttribute.stacks <= 0)
                {
                    attributeList.RemoveAt(attributeList.Count - 1);
                }
                else
                {
                    attributeList[attributeList.Count - 1] = modified;
                }
            }
        }

        /// <summary>
        /// Sums the stacks of the first matching entry in each list. List.Find returns the default
        /// value when nothing matches, so a missing attribute adds zero stacks. Example: Focus 2
        /// built in and 1 granted gives 3, or 2 when useAdditionalAttributes is false.
        /// </summary>
        public int GetAttributeStacks(SpecialAttribute.attributeType attributeType, bool useAdditionalAttributes = true)
        {
            int totalHere = 0;
            if (useAdditionalAttributes)
            {
                SpecialAttribute foundAdditional = additionalSpecialAttributes.Find(a => a.type == attributeType);
                totalHere += foundAdditional.stacks;
            }

            SpecialAttribute foundDefault = _defaultSpecialAttributes.Find(a => a.type == attributeType);
            totalHere += foundDefault.stacks;
            return totalHere;
        }

        /// <summary>
        /// Two sigils match when they hold the same total number of attribute entries and every
        /// attribute of the other sigil is present here, with equal combined stacks for stackable
        /// ones. Non-stackable attributes are compared by presence only.
        /// </summary>
        public bool MatchesAttributes(SigilDefinition otherSigil)
        {
            if (_defaultSpecialAttributes.Count + additionalSpecialAttributes.Count != otherSigil._defaultSpecialAttributes.Count + otherSigil.additionalSpecialAttributes.Count)
                return false;

            foreach (var attr in otherSigil._defaultSpecialAttributes.ToList())
            {
                if (!HasAttribute(attr.type))
                {
                    return false;
                }

                if (attr.IsStackable() && GetAttributeStacks(attr.type) != otherSigil.GetAttributeStacks(attr.type))
                {
                    return false;
                }
            }
            foreach (var attr in otherSigil.additionalSpecialAttributes.ToList())
            {
                if (!HasAttribute(attr.type))
                {
                    return false;
                }

                if (attr.IsStackable() && GetAttributeStacks(attr.type) != otherSigil.GetAttributeStacks(attr.type))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sets an attribute's stacks outright: a new type is appended, an existing stackable entry
        /// is overwritten (Focus 4 replaced by Focus 1 becomes 1), and an existing non-stackable
        /// entry is left as it is.
        /// </summary>
        public void ReplaceDefaultAttribute(SpecialAttribute attribute)
        {
            int existingIndex = _defaultSpecialAttributes.FindIndex(a => a.type == attribute.type);
            if (existingIndex == -1)
            {
                _defaultSpecialAttributes.Add(attribute);
                return;
            }
            if (attribute.IsStackable())
            {
                _defaultSpecialAttributes[existingIndex] = attribute;
            }
        }

        /// <summary>
        /// Adds to the default attributes and returns whether anything changed. New types are
        /// appended, stackable types add stacks, and a non-stackable type already present returns
        /// false. Everbound additions also raise the starting Everbound count. After each change,
        /// one attribute that the new type overrides is removed.
        /// </summary>
        public bool AddDefaultAttribute(SpecialAttribute attribute)
        {
            int existingIndex = _defaultSpecialAttributes.FindIndex(a => a.type == attribute.type);
            if (existingIndex == -1)
            {
                if (attribute.type == SpecialAttribute.attributeType.Everbound)
                {
                    initialReturningStacks = attribute.stacks;
                }
                _defaultSpecialAttributes.Add(attribute);
                ClearIncompatibleDefaultAttributes(attribute.type);
                return true;
            }

            if (attribute.IsStackable())
            {
                SpecialAttribute newAttr = attribute;
                newAttr.stacks += _defaultSpecialAttributes[existingIndex].stacks;
                // Only the newly added stacks raise the starting count: Everbound 1 plus 2 raises
                // it by 2.
                if (attribute.type == SpecialAttribute.attributeType.Everbound)
                {
                    initialReturningStacks += attribute.stacks;
                }
                _defaultSpecialAttributes[existingIndex] = newAttr;
                ClearIncompatibleDefaultAttributes(attribute.type);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes every entry of the type before adding, so the result has exactly the given
        /// stacks instead of a sum.
        /// </summary>
        public void SetDefaultAttribute(SpecialAttribute attribute)
        {
            RemoveDefaultAttribute(attribute);
            AddDefaultAttribute(attribute);
        }

        /// <summary>
        /// Removes the first default attribute that the new type overrides and returns true; at
        /// most one attribute is removed per call. It loops over a snapshot so the removal does not
        /// disturb the iteration.
        /// </summary>
        public bool ClearIncompatibleDefaultAttributes(SpecialAttribute.attributeType attributeTypeToAdd)
        {
            foreach (var existing in new List<SpecialAttribute>(_defaultSpecialAttributes))
            {
                if (SpecialAttribute.AttributeOverridesOther(attributeTypeToAdd, existing.type))
                {
                    RemoveDefaultAttribute(existing);
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Removes stacks from a default attribute. A missing type is ignored and a non-stackable
        /// type is removed. If the stacks would reach zero or below and the attribute cannot hold
        /// zero stacks, it is removed; otherwise the difference is kept, clamped at zero. Example:
        /// Persist 3 minus 1 leaves 2; minus 3 removes it, unless it can hold zero stacks, in which
        /// case it stays at 0.
        /// </summary>
        public void SubtractDefaultAttribute(SpecialAttribute attribute)
        {
            int index = _defaultSpecialAttributes.FindIndex(a => a.type == attribute.type);
            if (index == -1)
            {
                return;
            }
            if (!attribute.IsStackable())
            {
                RemoveDefaultAttribute(attribute);
                return;
            }
            // FindIndex above has already shown that a matching entry exists.
            SpecialAttribute existing = _defaultSpecialAttributes.First(existingAttribute => existingAttribute.type == attribute.type);

            if (existing.stacks <= attribute.stacks && !existing.CanHaveZeroStacks())
            {
                RemoveDefaultAttribute(attribute);
                return;
            }

            SpecialAttribute newExisting = existing;
            newExisting.stacks -= attribute.stacks;
            if (newExisting.stacks < 0 && newExisting.CanHaveZeroStacks())
            {
                newExisting.stacks = 0;
            }
            _defaultSpecialAttributes[index] = newExisting;
        }

        /// <summary>
        /// Turns this sigil into another one in place: identity, rarity, shape and effect chains
        /// come from the target, its addendum is copied, rune-fade positions are reset and Exhaust
        /// is matched to the target. Other attributes, upgrade counters and remembered values are
        /// kept. effectMap is rebuilt at the end because the chains were replaced.
        /// </summary>
        public void TransformInto(SigilDefinition transformIntoSigil)
        {
            _defaultShape = transformIntoSigil._defaultShape;
            _internalName = transformIntoSigil._internalName;
            _localizeOverrideName = transformIntoSigil._localizeOverrideName;
            useOverrideName = transformIntoSigil.useOverrideName;
            sigilArchetype = transformIntoSigil.sigilArchetype;
            rarity = transformIntoSigil.rarity;

            onPlayEffects = transformIntoSigil.onPlayEffects.Copy();
            onBoardEffects = transformIntoSigil.onBoardEffects.Copy();
            onCardDiscardedEffects = transformIntoSigil.onCardDiscardedEffects.Copy();
            onExpireEffects = transformIntoSigil.onExpireEffects.Copy();
            onPlayerTakeDamageEffects = transformIntoSigil.onPlayerTakeDamageEffects.Copy();
            onPlayerTurnEndEffects = transformIntoSigil.onPlayerTurnEndEffects.Copy();
            onPlayerTurnStartEffects = transformIntoSigil.onPlayerTurnStartEffects.Copy();
            inPileEffects = transformIntoSigil.inPileEffects.Copy();
            onSpreadEffects = transformIntoSigil.onSpreadEffects.Copy();
            ashenEffects = transformIntoSigil.ashenEffects.Copy();
            boardFillEffects = transformIntoSigil.boardFillEffects.Copy();

            runeFadePositions = new();

            if (transformIntoSigil.adjacencyAddendum != null)
            {
                adjacencyAddendum = transformIntoSigil.adjacencyAddendum.Copy();
            }
            else
            {
                adjacencyAddendum = null;
            }

            if (transformIntoSigil.HasAttribute(SpecialAttribute.attributeType.Exhaust))
            {
                AddDefaultAttribute(new SpecialAttribute() { type = SpecialAttribute.attributeType.Exhaust });
            }
            else
            {
                RemoveDefaultAttribute(new SpecialAttribute() { type = SpecialAttribute.attributeType.Exhaust });
            }

            BuildEffectMap();
        }

        /// <summary>
        /// True for sigils made only of shield tiles, and for Persist or Eternal sigils other than
        /// the one whose internal name is mettle; GrabBagModification then skips its Shield rune
        /// swap.
        /// </summary>
        public bool ShouldAvoidUpgradingWithShieldRune()
        {
            if (IsEntirely(Tile.TileTypes.Shield))
            {
                return true;
            }
            if (HasAttribute(SpecialAttribute.attributeType.Persist) || HasAttribute(SpecialAttribute.attributeType.Eternal))
            {
                if (_internalName != "mettle")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies random upgrades, one per operation, trying options in a fixed order until one
        /// applies: the rare attribute grants, then tile swaps or removal, then ShieldBoost 2, then
        /// Focus 2 for damaging sigils, then last-resort tile changes, and when nothing applies it
        /// grants two more slots, up to the maximum. Each upgrade spends one slot through
        /// ForceConsumeUpgradeSlot. The random rolls are drawn again for every operation.
        /// </summary>
        public void GrabBagModification(int numberOfOperations)
        {
            bool avoidShapeModify = AvoidShapeModification();
            bool avoidSizeReduce = AvoidSizeReduction();
            bool avoidRunes = AvoidRunes();

            for (int i = 0; i < numberOfOperations; i++)
            {
                wasEdited = true;
                // Independent rolls of about 52.5, 5, 5, 2, 30 and 65 percent, in the order
                // declared; the last is off when shield runes should be avoided.
                bool tryAddTile = Random.value < 0.525f;
                bool tryGetGhost = Random.value < 0.05f;
                bool tryGetRunestorm = Random.value < 0.05f;
                bool tryGetEternal = Random.value < 0.02f;
                bool tryReplaceDefaultTileWithShield = Random.value < 0.3f;
                bool tryReplaceDefaultTileWithAttack = Random.value < 0.65f && !ShouldAvoidUpgradingWithShieldRune();

                // Ghost, Runestorm and Eternal each use up two operations (the extra i++) but
                // spend a single slot, and are tried only while a second operation remains. Ghost
                // is skipped for sigils that already have it.
                if (tryGetGhost && !HasAttribute(SpecialAttribute.attributeType.Ghost) && i < numberOfOperations - 1)
                {
                    AddAttributeToDefault(new SpecialAttribute()
                    {
                        type = SpecialAttribute.attributeType.Ghost,
                        stacks = 1
                    });
                    ForceConsumeUpgradeSlot();
                    i++;
                    continue;
                }

                // Runestorm needs at least one shield or damage tile.
                if (tryGetRunestorm && !HasAttribute(SpecialAttribute.attributeType.Runestorm))
                {
                    if (_defaultShape.shape.CountTilesOfType(Tile.TileTypes.Shield) > 0 || _defaultShape.shape.CountTilesOfType(Tile.TileTypes.Damage) > 0)
                    {
                        if (i < numberOfOperations - 1)
                        {
                            AddAttributeToDefault(new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.Runestorm,
                                stacks = 1
                            });
                            ForceConsumeUpgradeSlot();
                            i++;
                            continue;
                        }
                    }
                }

                // Eternal is added only to a sigil that already has Persist.
                if (tryGetEternal && HasAttribute(SpecialAttribute.attributeType.Persist) && !HasAttribute(SpecialAttribute.attributeType.Eternal) && i < numberOfOperations - 1)
                {
                    AddAttributeToDefault(new SpecialAttribute()
                    {
                        type = SpecialAttribute.attributeType.Eternal,
                        stacks = 1
                    });
                    ForceConsumeUpgradeSlot();
                    i++;
                    continue;
                }

                // The 65 percent roll turns a random Default tile into a Shield rune and reorients
                // the shape; the change is forced, so Immutable does not block it.
                if (tryReplaceDefaultTileWithAttack && !avoidShapeModify && !avoidRunes && _defaultShape.shape.CountTilesOfType(Tile.TileTypes.Default) > 0)
                {
                    _defaultShape.shape.TrySwapRandomTile(Tile.TileTypes.Default, Tile.TileTypes.Shield);
                    SetShape(_defaultShape.shape.ReorientedAfterShapeChange(), forceChange: true);
                    ForceConsumeUpgradeSlot();
                    continue;
                }

                // The 52.5 percent roll removes a tile that is neither load-bearing nor a rune,
                // only while more than one Default tile remains and the sigil is not Ghost, so
                // this step never removes the last plain tile.
                if (tryAddTile && !avoidShapeModify && !avoidSizeReduce && _defaultShape.shape.CountTilesOfType(Tile.TileTypes.Default) > 1)
                {
                    RemoveRandomTile(avoidLoadBearing: true, avoidRunes: true, reorient: true);
                    ForceConsumeUpgradeSlot();
                    continue;
                }

                // The 30 percent roll turns a Default tile into a Damage rune, for sigils without
                // Persist or Eternal.
                if (tryReplaceDefaultTileWithShield && !avoidShapeModify && !avoidRunes && _defaultShape.shape.CountTilesOfType(Tile.TileTypes.Default) > 0
                    && !HasAttribute(SpecialAttribute.attributeType.Persist) && !HasAttribute(SpecialAttribute.attributeType.Eternal))
                {
                    // Current avoidRunes implies no Persist/Returning, so that part is redundant
                    _defaultShape.shape.TrySwapRandomTile(Tile.TileTypes.Default, Tile.TileTypes.Damage);
                    SetShape(_defaultShape.shape.ReorientedAfterShapeChange(), forceChange: true);
                    ForceConsumeUpgradeSlot();
                    continue;
                }

                // Fallbacks start here: a sigil with any shield tile gets ShieldBoost 2.
                if (_defaultShape.shape.CountTilesOfType(Tile.TileTypes.Shield) > 0)
                {
                    AddAttributeToDefault(new SpecialAttribute()
                    {
                        type = SpecialAttribute.attributeType.ShieldBoost,
                        stacks = 2
                    });
                    ForceConsumeUpgradeSlot();
                    continue;
                }

                // Otherwise Focus 2, for sigils that have a damaging effect.
                if (!AvoidFocusInfusion())
                {
                    AddAttributeToDefault(new SpecialAttribute()
                    {
                        type = SpecialAttribute.attributeType.Focus,
                        stacks = 2
                    });
                    ForceConsumeUpgradeSlot();
                    continue;
                }

                // Next, with more than one Default tile, one of them becomes Empty, shrinking the
                // sigil.
                if (_defaultShape.shape.CountTilesOfType(Tile.TileTypes.Default) > 1)
                {
                    _defaultShape.shape.TrySwapRandomTile(Tile.TileTypes.Default, Tile.TileTypes.Empty);
                    SetShape(_defaultShape.shape.ReorientedAfterShapeChange(), forceChange: true);
                    ForceConsumeUpgradeSlot();
                    continue;
                }

                // Last tile option: the single remaining Default tile becomes a Shield rune,
                // unless runes are avoided.
                if (_defaultShape.shape.CountTilesOfType(Tile.TileTypes.Default) > 0 && !avoidRunes)
                {
                    _defaultShape.shape.TrySwapRandomTile(Tile.TileTypes.Default, Tile.TileTypes.Shield);
                    SetShape(_defaultShape.shape.ReorientedAfterShapeChange(), forceChange: true);
                    ForceConsumeUpgradeSlot();
                    continue;
                }
                
                // Possibly could have undesirable negative consequences where you pay more credits to upgrade less.
                // If, eventually, a sigil has hundreds of upgrade slots by default for whatever reason, you'll want to cap this at Constants.GetMaxUpgradeSlotCount().
                
                if (!overrideUpgradeSlots)
                {
                    // No upgrade applied, so the slot count itself grows. The first time, the
                    // computed base is stored as the override; then it rises by 2, capped at the
                    // maximum, so base 2 becomes 4.
                    overrideUpgradeSlots_Value = GetBaseUpgradeSlots();
                    overrideUpgradeSlots = true;
                }
                overrideUpgradeSlots_Value += 2;
                overrideUpgradeSlots_Value = math.min(Constants.GetMaxUpgradeSlotCount(), overrideUpgradeSlots_Value);
            }
        }

        /// <summary>
        /// Each operation turns one random Default tile into a Shield rune while any remain,
        /// spending a slot, and always raises the slot count by one, up to the maximum. Example:
        /// base 2 with one operation spends 1 and ends with 3 slots, so 2 remain. When no Default
        /// tile is left, no slot is spent but the count still rises.
        /// </summary>
        public void ShieldRuneOnlyModification(int numberOfOperations)
        {
            for (int i = 0; i < numberOfOperations; i++)
            {
                wasEdited = true;
                if (_defaultShape.shape.CountTilesOfType(Tile.TileTypes.Default) > 0)
                {
                    _defaultShape.shape.TrySwapRandomTile(Tile.TileTypes.Default, Tile.TileTypes.Shield);
                    SetShape(_defaultShape.shape.ReorientedAfterShapeChange(), forceChange: true);
                    ForceConsumeUpgradeSlot();
                }

                if (!overrideUpgradeSlots)
                {
                    overrideUpgradeSlots_Value = GetBaseUpgradeSlots();
                    overrideUpgradeSlots = true;
                }
                overrideUpgradeSlots_Value++;
                overrideUpgradeSlots_Value = math.min(Constants.GetMaxUpgradeSlotCount(), overrideUpgradeSlots_Value);
            }
        }

        /// <summary>
        /// Persist or Eternal sigils avoid rune upgrades.
        /// </summary>
        private bool AvoidRunes()
        {
            return HasAttribute(SpecialAttribute.attributeType.Persist) || HasAttribute(SpecialAttribute.attributeType.Eternal);
        }

        /// <summary>
        /// Ghost sigils avoid size reduction.
        /// </summary>
        public bool AvoidSizeReduction()
        {
            return HasAttribute(SpecialAttribute.attributeType.Ghost);
        }

        /// <summary>
        /// Focus is only added to sigils that deal damage.
        /// </summary>
        private bool AvoidFocusInfusion() 
        {
            return !HasDamagingEffect();
        }

        /// <summary>
        /// Spends one slot even when none remain; if spending goes above the base count, the base
        /// is overridden to match, so the remaining count does not drop below zero. Example: base 2
        /// with 2 spent becomes 3 spent and base 3, leaving 0.
        /// </summary>
        public void ForceConsumeUpgradeSlot()
        {
            expendedUpgradeSlots += 1;

            if (expendedUpgradeSlots > GetBaseUpgradeSlots())
            {
                overrideUpgradeSlots_Value = expendedUpgradeSlots;
                overrideUpgradeSlots = true;
            }
        }

        /// <summary>
        /// Shape edits are avoided when the play or ashen chain contains a TransformEffect.
        /// </summary>
        public bool AvoidShapeModification()
        {
            if (onPlayEffects != null)
                foreach (var effect in onPlayEffects)
                    if (effect is TransformEffect)
                        return true;
            if (ashenEffects != null)
                foreach (var effect in ashenEffects)
                    if (effect is TransformEffect)
                        return true;
            return false;
        }

        /// <summary>
        /// Removes all entries of the type and returns whether any existed; the stacks in the
        /// argument are ignored.
        /// </summary>
        public bool RemoveDefaultAttribute(SpecialAttribute attribute)
        {
            bool retn = false;
            if (ContainsAttribute(_defaultSpecialAttributes, attribute.type))
            {
                _defaultSpecialAttributes.RemoveAll(existingAttribute => existingAttribute.type == attribute.type);
                retn = true;
            }
            return retn;
        }

        /// <summary>
        /// Replaces one attribute type with another only when the old type was present; the new
        /// attribute then follows the AddDefaultAttribute rules.
        /// </summary>
        public bool TryReplaceDefaultAttribute(SpecialAttribute.attributeType toReplaceType, SpecialAttribute newAttribute)
        {
            if (RemoveDefaultAttribute(new SpecialAttribute() { type = toReplaceType }))
            {
                AddDefaultAttribute(newAttribute);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the default shape from a copy of the given shape and resets the current shape to
        /// match it. Immutable sigils ignore the call unless forceChange is set.
        /// </summary>
        public void SetShape(Shape shape, bool forceChange = false)
        {
            if (!forceChange && HasAttribute(SpecialAttribute.attributeType.Immutable))
            {
                return;
            }
            _defaultShape = new ShapeInstance()
            {
                shape = shape.Copy()
            };
            currentShape = (ShapeInstance)_defaultShape.Copy();
        }

        /// <summary>
        /// Changes the identity key directly; localization, effects and effectMap are not updated.
        /// </summary>
        public void SetInternalName_Unsafe(string newInternalName)
        {
            _internalName = newInternalName;
        }

        /// <summary>
        /// After a save is loaded, replaces any null chain with an empty one and a missing
        /// attribute list with an empty list, then rebuilds effectMap, which is not stored in
        /// saves.
        /// </summary>
        public void CleanupFromSaveImport()
        {
            if (onPlayEffects == null) 
                onPlayEffects = new SigilEffectChain();
            if (onBoardEffects == null)
                onBoardEffects = new SigilEffectChain();
            if (onPlayerTurnStartEffects == null)
                onPlayerTurnStartEffects = new SigilEffectChain();
            if (onPlayerTurnEndEffects == null)
                onPlayerTurnEndEffects = new SigilEffectChain();
            if (onPlayerTakeDamageEffects == null)
                onPlayerTakeDamageEffects = new SigilEffectChain();
            if (onCardDiscardedEffects == null)
                onCardDiscardedEffects = new SigilEffectChain();
            if (onExpireEffects == null)
                onExpireEffects = new SigilEffectChain();
            if (inPileEffects == null)
                inPileEffects = new SigilEffectChain();
            if (onSpreadEffects == null)
                onSpreadEffects = new SigilEffectChain();
            if (ashenEffects == null)
                ashenEffects = new SigilEffectChain();
            if (boardFillEffects == null)
                boardFillEffects = new SigilEffectChain();
            if (_defaultSpecialAttributes == null)
                _defaultSpecialAttributes = new List<SpecialAttribute>();
            BuildEffectMap();
        }

        public enum TileModificationType
        {
            None,
            RemovedTile,
            AddedShield,
            AddedAttackRune
        }

        /// <summary>
        /// Adds to the user or starting edit count for an operation, creating the entry with the
        /// given count the first time. Example: two user AddTile calls of 1 each give 2.
        /// </summary>
        public void AddTileModification(SigilTileSelector.TileSelectorArgs.OperationType tileModificationType, bool fromUser, int modificationCount = 1)
        {
            var dictionaryToAddTo = fromUser ? userTileModifications : startingTileModifications;
            if (!dictionaryToAddTo.TryAdd(tileModificationType, modificationCount))
            {
                dictionaryToAddTo[tileModificationType] += modificationCount;
            }
        }

        /// <summary>
        /// Stores an adjacency result computed elsewhere; GetCachedAdjacency returns it until
        /// ClearCachedAdjacency is called.
        /// </summary>
        public void CacheAdjacency(AdjacencyResult<SigilDefinition> adjacency)
        {
            CachedAdjacency = adjacency;
        }

        public void CacheOverlap(CollisionResult<SigilDefinition> collision)
        {
            CachedCollision = collision;
        }

        public AdjacencyResult<SigilDefinition> GetCachedAdjacency()
        {
            return CachedAdjacency;
        }

        public CollisionResult<SigilDefinition> GetCachedCollision()
        {
            return CachedCollision;
        }

        public void ClearCachedAdjacency()
        {
            CachedAdjacency = null;
        }

        public void ClearCachedCollision()
        {
            CachedCollision = null;
        }

        /// <summary>
        /// True when any colliding sigil is the ash sigil; a null collision gives false.
        /// </summary>
        public bool FullyOverlappedAshSigil(CollisionResult<SigilDefinition> collision)
        {
            if (collision == null)
            {
                return false;
            }
            foreach (var sigil in collision.CollidingObjects)
            {
                if (sigil.IsAshSigil())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts the tiles of the default shape, not the current one.
        /// </summary>
        public int CountTiles() => _defaultShape.shape.CountTiles();

        /// <summary>
        /// Whether this sigil has a small or short shape and can be fit into one hex of a larger shape, which should be considered when optimizing board space.
        /// </summary>
        public bool IsSmall() => CountTiles() <= SMALL_SIGIL_THRESHOLD;

        public int CountTilesOfType(Tile.TileTypes tileType) => _defaultShape.shape.CountTilesOfType(tileType);

        /// <summary>
        /// Reads the default shape, as the counting helpers above do.
        /// </summary>
        public bool IsEntirely(Tile.TileTypes tileType) => _defaultShape.shape.IsEntirely(tileType);

        /// <summary>
        /// Only Rare counts as powerful.
        /// </summary>
        public bool IsPowerful() => rarity.rarityVal == Rarity.rarityType.Rare;

        /// <summary>
        /// Splits the current shape between two new copies that have no source link. SetShape is
        /// not forced, so the halves of an Immutable sigil keep the full shape.
        /// </summary>
        public (SigilDefinition, SigilDefinition) Halve()
        {
            SigilDefinition one = Copy(true);
            SigilDefinition two = Copy(true);
            (Shape, Shape) halved = currentShape.shape.Halve();
            one.SetShape(halved.Item1);
            two.SetShape(halved.Item2);
            return (one, two);
        }

        /// <summary>
        /// Removes one random tile from the current shape, optionally sparing load-bearing tiles
        /// and runes, reorients it and sets it as the default shape. Because SetShape is not
        /// forced, this changes nothing on an Immutable sigil.
        /// </summary>
        public void RemoveRandomTile(bool avoidLoadBearing = false, bool avoidRunes = false, bool reorient = true)
        {
            Shape revisedShape = currentShape.WithRandomTileRemoved(avoidLoadBearing, avoidRunes);
            if (reorient)
            {
                revisedShape = revisedShape.ReorientedAfterShapeChange();
            }
            SetShape(revisedShape);
        }

        /// <summary>
        /// Serializable rarity wrapper; its default value is Common, the first enum member.
        /// </summary>
        [Serializable]
        public struct Rarity
        {
            public rarityType rarityVal;
            public enum rarityType
            {
                Common,
                Uncommon,
                Rare,
            }
        }

        /// <summary>
        /// Locked sigils are limited to the Twelve rotation.
        /// </summary>
        public bool CanBeRotated()
        {
            return !HasAttribute(SpecialAttribute.attributeType.Locked);
        }

        public SigilReference GetReference()
        {
            return new SigilReference(_internalName);
        }

        /// <summary>
        /// Serializable reference that identifies a sigil only by internal name. Equality and
        /// hashing use the name, and converting it to SigilDefinition looks the sigil up through
        /// CardSetManager, giving null when there is no manager.
        /// </summary>
        [Serializable]
        public struct SigilReference
        {
            public string internalName;

            public SigilReference(string internalName)
            {
                this.internalName = internalName;
            }

            void SetFromSigil(SigilDefinition sigil)
            {
                if (sigil == null)
                {
                    return;
                }
                this.internalName = sigil._internalName;
            }

            public SigilDefinition GetSigilDefinition()
            {
                if (CardSetManager.Instance == null)
                {
                    return null;
                }
                return CardSetManager.Instance.GetSigilByRef(this);
            }

            /// <summary>
            /// Two references with the same internal name are equal; any other object is not.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is SigilReference)
                {
                    SigilReference objRef = (SigilReference)obj;
                    return (internalName == objRef.internalName);
                }
                return false;
            }

            public override int GetHashCode()
            {
                return System.HashCode.Combine(internalName);
            }

            public static implicit operator SigilDefinition(SigilReference sigilReference)
            {
                return sigilReference.GetSigilDefinition();
            }
        }

        /// <summary>
        /// Damage rune tiles count first; otherwise it checks each valid chain, skipping
        /// OnAdjacency unless allowed. OnBoardTriggerEffect and TurnEndInHandTriggerEffect wrappers
        /// are unwrapped one level before the test. An attack that deals damage, or a
        /// DamageFromShieldEffect, makes the result true.
        /// </summary>
        public bool HasDamagingEffect(bool allowAdjacency = false)
        {
            if (CountTilesOfType(Tile.TileTypes.Damage) > 0)
            {
                return true;
            }
            foreach (var effectChain in effectMap)
            {
                SigilEffectChain chain = effectChain.Value;
                if (chain != null && chain.IsValid())
                {
                    if (!allowAdjacency && effectChain.Key == SigilEffectType.OnAdjacency)
                    {
                        continue;
                    }

                    foreach (var effect in chain.effects)
                    {
                        SigilEffect trueEffect = effect;
                        if (effect is OnBoardTriggerEffect onBoardTriggerEffect)
                        {
                            trueEffect = onBoardTriggerEffect.effectToTrigger;
                        }
                        if (effect is TurnEndInHandTriggerEffect turnEndTriggerInHandEffect)
                        {
                            trueEffect = turnEndTriggerInHandEffect.effectToTrigger;
                        }

                        if (trueEffect is AttackEffect attackEffect)
                        {
                            if (attackEffect.dealDamage == true)
                            {
                                return true;
                            }
                        }
                        if (trueEffect is DamageFromShieldEffect)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan, looking for attacks whose on-hit status is set, is not None and is not
        /// positive; in-pile trigger wrappers are unwrapped here too.
        /// </summary>
        public bool AppliesNegativeStatusEffect(bool allowAdjacency = false)
        {
            foreach (var effectChain in effectMap)
            {
                SigilEffectChain chain = effectChain.Value;
                if (chain != null && chain.IsValid())
                {
                    if (!allowAdjacency && effectChain.Key == SigilEffectType.OnAdjacency)
                    {
                        continue;
                    }

                    foreach (var effect in chain.effects)
                    {
                        SigilEffect trueEffect = effect;
                        if (effect is OnBoardTriggerEffect onBoardTriggerEffect)
                        {
                            trueEffect = onBoardTriggerEffect.effectToTrigger;
                        }
                        if (effect is TurnEndInHandTriggerEffect turnEndTriggerInHandEffect)
                        {
                            trueEffect = turnEndTriggerInHandEffect.effectToTrigger;
                        }
                        if (effect is InPileTriggerEffect inPileTriggerEffect)
                        {
                            trueEffect = inPileTriggerEffect.effectToTrigger;
                        }

                        if (trueEffect is AttackEffect attackEffect)
                        {
                            StatusEffect statusEffect = attackEffect.GetOnHitStatusEffect();
                            if (attackEffect.applyStatusEffect == true && statusEffect.type != StatusEffect.Status.None && !statusEffect.IsPositive())
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True for infusing and property-changing effects, for tutor or draw effects that add
        /// attributes, and, when adjacency is allowed, for an addendum that grants attributes. The
        /// type test is exact, so a subclass of a listed effect does not count.
        /// </summary>
        public bool HasBuffingEffect(bool allowAdjacency = false)
        {
            if (allowAdjacency && adjacencyAddendum != null && adjacencyAddendum.addedSpecialAttributes != null && adjacencyAddendum.addedSpecialAttributes.Count > 0)
            {
                return true;
            }

            foreach (var effectChain in effectMap)
            {
                SigilEffectChain chain = effectChain.Value;
                if (chain != null && chain.IsValid())
                {
                    if (!allowAdjacency && effectChain.Key == SigilEffectType.OnAdjacency)
                    {
                        continue;
                    }

                    foreach (var effect in chain.effects)
                    {
                        SigilEffect trueEffect = effect;
                        if (effect is OnBoardTriggerEffect onBoardTriggerEffect)
                        {
                            trueEffect = onBoardTriggerEffect.effectToTrigger;
                        }
                        if (effect is TurnEndInHandTriggerEffect turnEndTriggerInHandEffect)
                        {
                            trueEffect = turnEndTriggerInHandEffect.effectToTrigger;
                        }

                        Type t = trueEffect.GetType();
                        if (t == typeof(InfuseAllCardsWithKeywordConditionEffect) || t == typeof(InfuseAllCardsWithNameEffect) ||
                            t == typeof(InfuseAllCardsWithRuneEffect) || t == typeof(InfuseAllCardsWithShapeEffect) ||
                            t == typeof(ChangeTargetedCardPropertiesEffect) || t == typeof(ChangeCardGroupPropertiesEffect))
                        {
                            return true;
                        }

                        if (trueEffect is TutorEffect tutorEffect && tutorEffect.attributesToAdd != null && tutorEffect.attributesToAdd.Count > 0)
                        {
                            return true;
                        }
                        if (trueEffect is DrawCardEffect drawCardEffect && drawCardEffect.attributesToAdd != null && drawCardEffect.attributesToAdd.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True for any attack effect set to apply a status, whether positive or negative.
        /// </summary>
        public bool HasStatusGivingEffect(bool allowAdjacency = false)
        {
            foreach (var effectChain in effectMap)
            {
                SigilEffectChain chain = effectChain.Value;
                if (chain != null && chain.IsValid())
                {
                    if (!allowAdjacency && effectChain.Key == SigilEffectType.OnAdjacency)
                    {
                        continue;
                    }

                    foreach (var effect in chain.effects)
                    {
                        SigilEffect trueEffect = effect;
                        if (effect is OnBoardTriggerEffect onBoardTriggerEffect)
                        {
                            trueEffect = onBoardTriggerEffect.effectToTrigger;
                        }
                        if (effect is TurnEndInHandTriggerEffect turnEndTriggerInHandEffect)
                        {
                            trueEffect = turnEndTriggerInHandEffect.effectToTrigger;
                        }

                        if (trueEffect is AttackEffect attackEffect)
                        {
                            if (attackEffect.applyStatusEffect == true)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True for rune-adding effects and for draws that infuse a rune, using the same exact type
        /// match.
        /// </summary>
        public bool HasRuneInfusingEffect(bool allowAdjacency = false)
        {
            foreach (var effectChain in effectMap)
            {
                SigilEffectChain chain = effectChain.Value;
                if (chain != null && chain.IsValid())
                {
                    if (!allowAdjacency && effectChain.Key == SigilEffectType.OnAdjacency)
                    {
                        continue;
                    }

                    foreach (var effect in chain.effects)
                    {
                        SigilEffect trueEffect = effect;
                        if (effect is OnBoardTriggerEffect onBoardTriggerEffect)
                        {
                            trueEffect = onBoardTriggerEffect.effectToTrigger;
                        }
                        if (effect is TurnEndInHandTriggerEffect turnEndTriggerInHandEffect)
                        {
                            trueEffect = turnEndTriggerInHandEffect.effectToTrigger;
                        }

                        Type t = trueEffect.GetType();
                        if (t == typeof(CardPileAddRunesEffect) || t == typeof(SelfCardAddRunesEffect)
                            || t == typeof(TargetedCardAddRunesEffect) || t == typeof(TileTypeAdjacentEffect))
                        {
                            return true;
                        }

                        if (trueEffect is DrawCardEffect drawCardEffect && drawCardEffect.infuseWithRune == true)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Collects the exact types of all effects in valid chains, skipping OnAdjacency unless it
        /// is included, for the visual classification below.
        /// </summary>
        public HashSet<Type> GetTypesInMainChains(bool includeAdjacency = false)
        {
            HashSet<Type> types = new HashSet<Type>(4);
            foreach (var effect in effectMap)
            {
                if (!includeAdjacency && effect.Key == SigilEffectType.OnAdjacency)
                {
                    continue;
                }
                if (effect.Value.IsValid())
                {
                    foreach (var chainEffect in effect.Value.effects)
                    {
                        types.Add(chainEffect.GetType());
                    }
                }
            }
            return types;
        }

        /// <summary>
        /// Picks visual options for the archetype (this sigil's own when None is passed) and for
        /// the sigil's visual group; a missing manager, archetype or group returns
        /// SigilExtendedVisualOptions.Fallback.
        /// </summary>
        public SigilExtendedVisualOptions GetExtendedVisualOptions(SigilArchetype overrideArchetype = SigilArchetype.None)
        {
            if (overrideArchetype == SigilArchetype.None)
            {
                overrideArchetype = sigilArchetype;
            }
            if (VisualDefinitionManager.Instance == null || !VisualDefinitionManager.Instance.CardVisualDefinition.visualGroups.TryGetValue(overrideArchetype, out var archetypeVisuals))
            {
                return SigilExtendedVisualOptions.Fallback;
            }
            if (!archetypeVisuals.TryGetValue(GetVisualGroupType(), out var visualGroupOptions))
            {
                return SigilExtendedVisualOptions.Fallback;
            }
            return visualGroupOptions;
        }

        /// <summary>
        /// Classifies by the first matching rule: board clearing, card creation, shape or rune
        /// manipulation, buffing, status effects, card draw, shield tiles, damage, then Useless
        /// when the main chains hold no effects, and None otherwise. Order matters: a shield sigil
        /// whose only effect is a DrawCardEffect that adds no attributes or runes is Engine,
        /// because draw is checked before Defense.
        /// </summary>
        public SigilVisualGroupType GetVisualGroupType()
        {
            HashSet<Type> typesInMainEffects = GetTypesInMainChains();
            if (typesInMainEffects.Contains(typeof(SigilTargetedRemoveEffect)) // vanisher
                || typesInMainEffects.Contains(typeof(RemoveAllSigilsWithKeywordEffect)) // sweep
                || typesInMainEffects.Contains(typeof(RemoveAllSigilsWithRuneEffect)) // purgeline
                || typesInMainEffects.Contains(typeof(SigilTargetedBurnEffect))) // death god's toll
            {
                return SigilVisualGroupType.BoardClear;
            }

            if (typesInMainEffects.Contains(typeof(CreateCardEffect))) // write_curse
            {
                return SigilVisualGroupType.CardGeneration;
            }

            if (typesInMainEffects.Contains(typeof(ChangeTargetedCardShapeEffect)) || HasRuneInfusingEffect(true))
            {
                return SigilVisualGroupType.ShapeManipulation;
            }

            if (HasBuffingEffect(true))
            {
                return SigilVisualGroupType.Buff;
            }
            
            if (typesInMainEffects.Contains(typeof(ConvertStatusWhileOnBoardEffect))
                || typesInMainEffects.Contains(typeof(BuffStatusWhileOnBoardEffect))
                || HasStatusGivingEffect(true))
            {
                return SigilVisualGroupType.Attack_OnlyStatus;
            }

            if (typesInMainEffects.Contains(typeof(DrawCardEffect))
                || typesInMainEffects.Contains(typeof(DrawCardUntilThresholdEffect))
                || typesInMainEffects.Contains(typeof(TutorEffect))
                || typesInMainEffects.Contains(typeof(TutorThisCardEffect))
                || typesInMainEffects.Contains(typeof(TutorThisCardOnEventEffect))
                || typesInMainEffects.Contains(typeof(DiscardAllCardsThenDrawEffect)))
            {
                return SigilVisualGroupType.Engine;
            }

            if (GetDefaultHasShieldTiles())
            {
                return SigilVisualGroupType.Defense;
            }

            if (HasDamagingEffect(true))
            {
                return SigilVisualGroupType.Attack;
            }

            if (typesInMainEffects.Count == 0)
            {
                return SigilVisualGroupType.Useless;
            }

            return SigilVisualGroupType.None;
        }

        /// <summary>
        /// Everbound stacks recorded when the card was created, plus any added since through
        /// AddDefaultAttribute.
        /// </summary>
        public int GetInitialEverboundStacks() => initialReturningStacks;

        /// <summary>
        /// True only for internal names containing start_attack and for start_turtle2.
        /// </summary>
        public bool CanTriggerCardsRemainingMessage()
        {
            if (_internalName.Contains("start_attack"))
            {
                return true;
            }
            if (_internalName == "start_turtle2")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sums the non-targeted spread in the play chain; any spreadMax effect returns −1 at once,
        /// meaning unlimited. Resonate multiplies each spread: spread 1 with Resonate 2 adds 1 + 2
        /// × 1 = 3.
        /// </summary>
        public int SpreadOnPlay()
        {
            int returnVal = 0;
            foreach (var effect in onPlayEffects)
            {
                SigilSpreadEffect spreadEffect = effect as SigilSpreadEffect;
                if (spreadEffect != null && !spreadEffect.isTargeted)
                {
                    if (spreadEffect.spreadMax)
                    {
                        return -1;
                    }
                    returnVal += spreadEffect.spreadAmount;
                    if (HasAttribute(SpecialAttribute.attributeType.Resonate))
                    {
                        returnVal += GetAttributeStacks(SpecialAttribute.attributeType.Resonate) * spreadEffect.spreadAmount;
                    }
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Sums the ranges of range-removal play effects; UpdatePreview draws this area over the
        /// whole board, ignoring occupied cells.
        /// </summary>
        public int SpreadOnPlay_VisualOnly_IgnoreCollision() // Fear no tech debt
        {
            int returnVal = 0;
            foreach (var effect in onPlayEffects)
            {
                RemoveSigilsWithinRangeEffect rangeRemoveEffect = effect as RemoveSigilsWithinRangeEffect;
                if (rangeRemoveEffect != null)
                {
                    returnVal += rangeRemoveEffect.range;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Spread this sigil gives its neighbours through its addendum. Non-targeted spread effects
        /// count, except those whose spread target resolves to a sigil in the card set, and a
        /// spreadMax effect returns −1 for unlimited.
        /// </summary>
        public int SpreadGiveOnAdjacent()
        {
            int returnVal = 0;
            if (adjacencyAddendum != null && adjacencyAddendum.effectChain != null)
            {
                foreach (var effect in adjacencyAddendum.effectChain)
                {
                    SigilSpreadEffect spreadEffect = effect as SigilSpreadEffect;
                    if (spreadEffect != null && !spreadEffect.isTargeted)
                    {
                        if (CardSetManager.Instance.GetUnsafeSigilByRef(spreadEffect.spreadTarget) != null)
                        {
                            continue;
                        }
                        if (spreadEffect.spreadMax)
                        {
                            return -1;
                        }
                        returnVal += spreadEffect.spreadAmount;
                    }
                }
            }
            return returnVal;
        }
    }
}
