/*
 * Drives one enemy's region on the hex board. It shows an arc and a center sprite sized by how
 * many sectors the enemy covers, a shield readout with current and potential shield, and a fanned
 * row of intent indicators. Spawn sets up the sprites and layout. UpdateIntent turns the enemy's
 * pending effects into a set of intent kinds plus counts, then either rebuilds the indicator
 * objects when that set changes or relabels the existing ones. ActivateIntent plays one indicator
 * at a time and awaits flags that the public Callback_ methods set, so those callbacks must be
 * invoked from outside or the await never completes. The shared triggeringIntents flag blocks both
 * relabeling and a second activation while one is running.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Combat.Enemies;
using UnityEngine;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection;
using RenreDor.Shared;
using RenreDor.Shared.RichText;
using RenreDor.Sigils;
using AillieoUtils.UI;
using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using Sirenix.Utilities;
using BrivoTro.Utilities;
using TMPro;
using Pose = RenreDor.Geometry.Pose;

namespace RenreDor.Combat.Interface
{
    public class EnemyRegionIndicator : MonoBehaviour
    {
        [SerializeField] private float perIntentDelay = 0.175f;

        /// <summary>
        /// Kinds of intent currently shown. Because this is a set, each kind appears at most once;
        /// several attacks, casts or given cards are carried by counts (damageCount, sigilCount,
        /// giveCardCount), not by duplicate entries.
        /// </summary>
        private HashSet<Enemy.IntentParameter> intentParameters = new HashSet<Enemy.IntentParameter>();
        /// <summary>
        /// Snapshot of the previous intentParameters, taken at the start of the intent pass in
        /// UpdateIntent so SetEquals can tell whether the kinds of intent changed.
        /// </summary>
        private HashSet<Enemy.IntentParameter> lastIntentParameters = new HashSet<Enemy.IntentParameter>();
        /// <summary>
        /// Spawned indicators in a fixed order: attacks, buff, casts, given cards, heal, summon,
        /// moon, unknown, stunned. ActivateIntent takes an index into this list, so what an index
        /// means depends on that creation order.
        /// </summary>
        public List<EnemyIntentIndicator> intentIndicators = new List<EnemyIntentIndicator>();

        /// <summary>
        /// Damage taken from the first parameter of the last attack effect seen in UpdateIntent; if
        /// several attack effects exist, the later one overwrites the earlier. Display code works
        /// on Copy() results rather than on this field.
        /// </summary>
        private DamageInstance intentDamage = new DamageInstance();

        public Enemy sourceEnemy;
        [SerializeField] private SpriteRenderer arcSpriteRenderer;
        [SerializeField] private SpriteRenderer centerSpriteRenderer;
        /// <summary>
        /// Center sprite chosen by Expand or Collapse; UpdateVisualsFromCurrentSprite pushes it to
        /// the renderer. If Spawn runs in the same frame the object is created, Start runs
        /// afterwards and seeds this with the sprite Spawn assigned.
        /// </summary>
        private Sprite currentCenterSprite;
        /// <summary>
        /// Number of sectors the region spans, used as a 1-based index into every sprite array:
        /// width 1 selects element 0, width 3 selects element 2. Each array therefore needs at
        /// least sectorWidth entries.
        /// </summary>
        private int sectorWidth;
        [SerializeField] private Sprite[] arcSprites;
        [SerializeField] private Sprite[] centerSprites;
        [SerializeField] private Sprite[] centerSpritesExpanded1;
        [SerializeField] private Sprite[] centerSpritesExpanded2;
        [SerializeField] private Sprite[] centerSpriteLargeMoon;
        [SerializeField] private Sprite[] centerSpriteVeryLargeMoon;
        [SerializeField] private ShieldDisplay shieldDisplay;
        [SerializeField] private GameObject shieldDisplayVisuals;
        [SerializeField] private Transform intentParent;

        /// <summary>
        /// Local Y offsets applied to intentParent. Spawn, Expand, the Boss3 variants,
        /// ExpandFinalBoss and Collapse each pick one of these.
        /// </summary>
        [SerializeField] private float normalIntentDistance;
        [SerializeField] private float boss2IntentDistance;
        [SerializeField] private float boss3IntentDistance_AltPhase1;
        [SerializeField] private float boss3IntentDistance_AltPhase2;
        [SerializeField] private float boss3IntentDistance;
        [SerializeField] private float boss4IntentDistance;
        [Space]
        [SerializeField] private EnemyIntentIndicator intentIndicator_PrefabRef;
        [SerializeField] private GameObject onShieldHitVFX;
        /// <summary>
        /// Sampled with the total number of indicators, so four indicators all get Evaluate(4) as
        /// their animation speed.
        /// </summary>
        [SerializeField] private AnimationCurve animationSpeedByCount;

        [SerializeField] public ParticleContainer particleContainer;
        
        [SerializeField] private Animator showHideRegionAnimator;

        [SerializeField] private Transform shieldPivot;
        [SerializeField] private RadialLayoutGroup radialLayoutGroup;

        /// <summary>
        /// Sectors this region covers, set by Spawn. Potential-shield counting only adds shield
        /// tiles that fall in one of these sectors.
        /// </summary>
        public HashSet<Rotation> currentSectors { get; private set; }

        private void Start()
        {
            this.currentCenterSprite = this.centerSpriteRenderer.sprite;
        }

        /// <summary>
        /// Sets sprites, intent placement, layout direction and shield rotation for a region
        /// spanning sectorWidth sectors. It does not create intent indicators; those appear on the
        /// first UpdateIntent.
        /// </summary>
        public void Spawn(int sectorWidth, HashSet<Rotation> sectors, int enemySectorOffset, bool isRightSide, Enemy spawningEnemy = null)
        {
            // A width of zero or less returns before anything is set, which also keeps the sprite
            // index sectorWidth - 1 from going negative. currentSectors then stays unset.
            if (sectorWidth <= 0)
            {
                return;
            }
            
            // For a boss when the current act depth is 3, the shield visuals are turned off;
            // nothing else in Spawn turns them back on.
            if (spawningEnemy != null && spawningEnemy.isBoss && CardSetManager.Instance.cardRewardManager.currentAct.actDepth == 3)
            {
                this.shieldDisplayVisuals.SetActive(false);
            }
            // The default distance is set first, then board size may override it with fixed
            // values: Large moves it to 3.85 and ExtraLarge to 5. Any other size keeps
            // normalIntentDistance.
            intentParent.transform.localPosition = new Vector3(0, normalIntentDistance, 0);
            
            switch (CombatManager.Instance.boardManager.currentSize)
            {
                case BoardVisualizationManager.HexBoardSize.Large:
                    intentParent.transform.localPosition = new Vector3(0, 3.85f, 0);
                    break;
                case BoardVisualizationManager.HexBoardSize.ExtraLarge:
                    intentParent.transform.localPosition = new Vector3(0, 5, 0);
                    break;
            }

            // Indicators fan out 32 degrees apart, and the sign is flipped on the right side so
            // the two sides mirror each other.
            if (isRightSide)
            {
                this.radialLayoutGroup.AngleDelta = -32;
            }
            else
            {
                this.radialLayoutGroup.AngleDelta = 32;
            }
            
            
            
            // The caller's set object itself is kept, since HashSet is a reference type, so later
            // changes the caller makes to it show up in shield counting.
            this.currentSectors = sectors;
            this.sectorWidth = sectorWidth;
            this.arcSpriteRenderer.sprite = this.arcSprites[sectorWidth - 1];
            this.centerSpriteRenderer.sprite = this.centerSprites[sectorWidth - 1];
            // The shield readouts are zeroed and redrawn so no value from the prefab shows before
            // the first UpdateIntent.
            this.shieldDisplay.ShieldAmount = 0;
            this.shieldDisplay.ShieldPotentialAmount = 0;
            this.shieldDisplay.ForceRedraw();
            
            // Per-sector angle for the shield pivot: widths 1 and 2 use 30, widths 3 and 4 use
            // 17.5, and width 5 or more goes back to 30.
            float degreeOffset = 30f;
            
            if(sectorWidth > 2)
                degreeOffset = 17.5f;
            
            if(sectorWidth >= 5)
                degreeOffset = 30f;

            // Rotation about Z is the enemy's sector offset times that angle. For example, offset
            // 2 at width 3 gives 2 × 17.5 = 35 degrees.
            this.shieldPivot.localRotation = Quaternion.Euler(0,0, enemySectorOffset * degreeOffset);
        }

        public void ForceShieldDisplayRedraw()
        {
            this.shieldDisplay.ForceRedraw();
        }

        /// <summary>
        /// Hides the region through the animator and starts each indicator's animated despawn
        /// without awaiting it. The region object is then destroyed after 0.5 seconds, which leaves
        /// time for those animations.
        /// </summary>
        public void Despawn()
        {
            this.showHideRegionAnimator?.SetBool("Visible", false);
            this.intentIndicators.ForEach(intent =>
            {
                intent.Despawn_Animated().Forget();
            });
            Destroy(this.gameObject, 0.5f);
        }

        public void SetHighlighted(bool isHighlighted)
        {
            if (this.showHideRegionAnimator != null)
            {
                this.showHideRegionAnimator.SetBool("Highlighted", isHighlighted);
            }
        }

        /// <summary>
        /// Forwards the fully-blocked state to every current indicator. Indicators created later by
        /// a respawn do not receive it from here.
        /// </summary>
        public void SetFullyBlocked(bool fullyBlocked)
        {
            foreach (var intent in intentIndicators)
            {
                intent.SetFullyBlocked(fullyBlocked);
            }
        }
        
        public void SetHasAnyBlock(bool hasAnyBlock)
        {
            foreach (var intent in this.intentIndicators)
            {
                intent.hasAnyBlock = hasAnyBlock;
            }
        }

        /// <summary>
        /// Answers from the set built by the most recent UpdateIntent, not from the enemy's live
        /// effects.
        /// </summary>
        public bool HasIntent(Enemy.IntentParameter intent)
        {
            return intentParameters.Contains(intent);
        }

        /// <summary>
        /// Runs in three stages: current shield from the enemy's status effects, potential shield
        /// from the sigil being placed and the sigils in preview, then intent kinds from
        /// enemyEffects. The shield display is updated on every call; the intent indicators are
        /// either rebuilt or relabeled.
        /// </summary>
        public void UpdateIntent(List<EnemyEffect> enemyEffects, bool forceRespawnVisuals = false)
        {
            // Without a source enemy nothing is updated, not even the shield readout.
            if (this.sourceEnemy == null)
            {
                return;
            }

            //Handle Displayed Shield
            StatusEffect shield = this.sourceEnemy.state.statusEffects.Find((StatusEffect a) => a.type == StatusEffect.Status.ShieldApplied);

            // Shield shown is the stack count of the enemy's ShieldApplied status.
            int shieldAmount = shield.stacks;

            shieldDisplay.ShieldAmount = shieldAmount;
            ///////////////////////
            
            // Handle Potential Shield
            ///////////////////////
            int potentialShields = 0;
            int predictionCount = 1;
            // Prediction from the live placement only happens when the selected sigil can be
            // placed, a card is selected, and either the selection state is playerAction or
            // cancelling is allowed.
            if (predictionCount > 0 && SelectionManager.Instance.liveSigilCanPlace &&
                (SelectionManager.Instance.selectionState == SelectionManager.SelectionState.playerAction ||
                 SelectionManager.Instance.cancelAllowed) && SelectionManager.Instance.selectedCard != null)
            {
                Pose sigilPose;

                // A preview override pose on the sigil takes precedence over the pose the player
                // is currently hovering.
                if (SelectionManager.Instance.selectedCard.sigil.previewOverridePose != null)
                {
                    sigilPose = SelectionManager.Instance.selectedCard.sigil.previewOverridePose.Value;
                }
                else
                {
                    sigilPose = SelectionManager.Instance.liveSigilPose;
                }
                
                SigilDefinition sigilDef = SelectionManager.Instance.selectedCard.sigil;

                // Adjacency is computed against the main board at that pose and fed into the shape
                // calculation, so the shape and the shield strength can both depend on
                // neighbouring sigils.
                AdjacencyResult<SigilDefinition> adjacents = sigilDef.FindAdjacentSigils(CombatManager.mainBoard, sigilPose);

                LocatedShape locatedShape =
                    new LocatedShape(sigilDef.CalculateCurrentShape(CombatManager.Instance, adjacents).shape, sigilPose);
                
                var shieldTilesPerSector
                    = new Dictionary<Rotation, int>();
                int extraShieldTilesIgnoringSector = 0;
                // An off-board pose leaves both the per-sector counts and the extra count empty,
                // so this pass adds nothing.
                if (sigilPose == Pose.OffBoardPose)
                {
                    shieldTilesPerSector = new Dictionary<Rotation, int>();
                }
                    //Special Attribute: Runestorm means placement at any rotation will produce the same result
                else if (sigilDef.HasAttribute(SpecialAttribute.attributeType.Runestorm,
                             SpecialAttributeFilter.All))
                {
                    //Only need to count sigil once
                    var nilJoinedShieldSigilCount
                        = locatedShape.Shape.CountTilesOfType(Tile.TileTypes.Shield);

                    shieldTilesPerSector = new();
                    // For Runestorm, every shield tile in the shape is counted once, whatever its
                    // sector, and is added to this region regardless of which sectors it covers.
                    // For example, 3 shield tiles at strength 2 add 6.
                    extraShieldTilesIgnoringSector += nilJoinedShieldSigilCount;
                }
                    //Default behavior
                else
                {
                    // In the default case tiles are counted per sector, and only sectors in
                    // currentSectors count toward this region.
                    shieldTilesPerSector = locatedShape.CountTilesInEachSectorOfType(
                        Tile.TileTypes.Shield);
                }

                // Shield rune strength is looked up lazily, at most once per sigil, and only when
                // a matching sector actually holds shield tiles.
                int calculatedShieldRuneStrength = 0;
                bool shieldRuneCalculated = false;

                foreach (var kvp in shieldTilesPerSector)
                {
                    if (currentSectors.Contains(kvp.Key) && kvp.Value > 0)
                    {
                        if (!shieldRuneCalculated)
                        {
                            calculatedShieldRuneStrength = sigilDef.GetShieldRuneStrength(adjacents, sourceEnemy).shieldAmount;
                            shieldRuneCalculated = true;
                        }
                        
                        // Each counted tile contributes one strength's worth. For example, two
                        // covered sectors holding 2 and 1 shield tiles at strength 3 give (2 + 1)
                        // × 3 = 9.
                        potentialShields += kvp.Value * calculatedShieldRuneStrength;
                    }
                }

                // On the Runestorm path the per-sector dictionary is empty, so strength has not
                // been computed yet; it is fetched here when extra tiles exist.
                if (!shieldRuneCalculated && extraShieldTilesIgnoringSector > 0)
                {
                    calculatedShieldRuneStrength = sigilDef.GetShieldRuneStrength(adjacents, sourceEnemy).shieldAmount;
                }

                // Adds nothing when there are no extra tiles, because
                // extraShieldTilesIgnoringSector is then 0.
                potentialShields += extraShieldTilesIgnoringSector * calculatedShieldRuneStrength;
            }

            //Handle Stored Potential shields from these sigils
            BoardPreviewer boardPreviewer = CombatManager.Instance.boardManager.boardPreviewer;
            // The second pass covers sigils already placed on the board previewer that
            // SelectionManager reports as in preview. Their shield potential is summed in the same
            // way, using each one's stored pose.
            foreach (Sigil previewSigil in boardPreviewer.sigils)
            {
                var pose = boardPreviewer.sigilToPose[previewSigil];
                SigilDefinition sigilDef = previewSigil.sigil;

                if (SelectionManager.Instance.SigilIsInPreview(sigilDef))
                {
                    AdjacencyResult<SigilDefinition> adjacents = sigilDef.FindAdjacentSigils(CombatManager.mainBoard, pose);

                    LocatedShape locatedShape =
                        new LocatedShape(sigilDef.CalculateCurrentShape(CombatManager.Instance, adjacents).shape, pose);

                    var shieldTilesPerSector
                        = new Dictionary<Rotation, int>();
                    int extraShieldTilesIgnoringSector = 0;
                    //Special Attribute: Runestorm means placement at any rotation will produce the same result
                    if (sigilDef.HasAttribute(SpecialAttribute.attributeType.Runestorm,
                            SpecialAttributeFilter.All))
                    {
                        //Only need to count sigil once
                        var nilJoinedShieldSigilCount
                            = locatedShape.Shape.CountTilesOfType(Tile.TileTypes.Shield);

                        shieldTilesPerSector = new();
                        extraShieldTilesIgnoringSector += nilJoinedShieldSigilCount;
                    }
                    //Default behavior
                    else
                    {
                        shieldTilesPerSector = locatedShape.CountTilesInEachSectorOfType(
                            Tile.TileTypes.Shield);
                    }

                    int calculatedShieldRuneStrength = 0;
                    bool shieldRuneCalculated = false;

                    foreach (var kvp in shieldTilesPerSector)
                    {
                        // Unlike the live pass, a sector with a zero count still passes this test
                        // and triggers the strength lookup, but it contributes 0.
                        if (currentSectors.Contains(kvp.Key))
                        {
                            if (!shieldRuneCalculated)
                            {
                                calculatedShieldRuneStrength = sigilDef.GetShieldRuneStrength(adjacents, sourceEnemy).shieldAmount;
                                shieldRuneCalculated = true;
                            }

                            potentialShields += kvp.Value * calculatedShieldRuneStrength;
                        }
                    }

                    if (!shieldRuneCalculated && extraShieldTilesIgnoringSector > 0)
                    {
                        calculatedShieldRuneStrength = sigilDef.GetShieldRuneStrength(adjacents, sourceEnemy).shieldAmount;
                    }

                    potentialShields += extraShieldTilesIgnoringSector * calculatedShieldRuneStrength;
                }
            }

            // The potential shown is the sum of the live-placement pass and every preview sigil.
            shieldDisplay.ShieldPotentialAmount = potentialShields;
            ///////////////////////
            
            //Handle Intent Visuals
            this.lastIntentParameters = new HashSet<Enemy.IntentParameter>(this.intentParameters);
            this.intentParameters.Clear();
            this.sigilCount = 0;
            this.giveCardCount = 0;

            foreach (var effect in enemyEffects)
            {
                List<CombatParameter> parameters = effect.GetCombatParameters();

                // Suppressed effects add no intent kind and no counts.
                if (effect.suppressIntent)
                {
                    continue;
                }
                
                // cards are given
                if (effect is EnemyGivePlayerCardEffect enemyGiveEffect)
                {
                    this.intentParameters.Add(Enemy.IntentParameter.GiveCard);
                    // Given-card counts add up across effects: effects giving 2 and 1 cards
                    // produce 3 give-card indicators.
                    this.giveCardCount += enemyGiveEffect.cardCount;
                }
                // cards are stolen
                else if (effect is EnemyStealPlayerCardEffect)
                {
                    // Stealing a card is shown with the Unknown intent kind.
                    this.intentParameters.Add(Enemy.IntentParameter.Unknown);
                }
                // target healed
                else if (effect is EnemyHealEffect)
                {
                    this.intentParameters.Add(Enemy.IntentParameter.Heal);
                }
                // target summoned
                else if (effect is EnemySummonEffect)
                {
                    this.intentParameters.Add(Enemy.IntentParameter.Summon);
                }
                // board changed
                else if (effect is EnemyBoardChangeEffect)
                {
                    if (!this.intentParameters.Contains(Enemy.IntentParameter.Moon))
                    {
                        this.intentParameters.Add(Enemy.IntentParameter.Moon);
                    }
                }

                else if (effect is EnemyShapeRandomizationEffect || effect is EnemySigilEffectToAllCardsEffect)
                {
                    if (!this.intentParameters.Contains(Enemy.IntentParameter.Unknown))
                    {
                        this.intentParameters.Add(Enemy.IntentParameter.Unknown);
                    }
                }

                else if (effect is EnemyStunnedEffect)
                {
                    if (!this.intentParameters.Contains(Enemy.IntentParameter.Stunned))
                    {
                        this.intentParameters.Add(Enemy.IntentParameter.Stunned);
                    }
                }
                
                
                else if (parameters.Count > 0)
                {
                    // Only the first combat parameter decides the kind: DamageInstance gives
                    // Attack and stores the damage, ApplyEffectInstance gives Buff, and
                    // ShapeInstance gives Cast.
                    switch (parameters[0])
                    {
                        case DamageInstance damageInstance:
                            this.intentParameters.Add(Enemy.IntentParameter.Attack);
                            this.intentDamage = damageInstance;
                            break;
                        case ApplyEffectInstance:
                            this.intentParameters.Add(Enemy.IntentParameter.Buff);
                            break;
                        case ShapeInstance:
                            this.intentParameters.Add(Enemy.IntentParameter.Cast);
                            
                            // Only EnemySmartPlaySigilEffect adds to sigilCount. A Cast from any
                            // other effect sets the kind with sigilCount possibly 0, and then no
                            // cast indicators are created.
                            if (effect is EnemySmartPlaySigilEffect smartPlaySigilEffect)
                            {
                                this.sigilCount += smartPlaySigilEffect.GetPlacementCount();
                            }
                            break;
                    }
                }
            }

            // If the set of intents changed, respawn the intent UI...
            if (lastIntentParameters.SetEquals(intentParameters) == false || forceRespawnVisuals)
            {
                RespawnIntentVisuals();
                return;
            }
            
            // otherwise update the existing intent UI
            UpdateIntentVisuals();
        }

        public void ForceRespawnIntentVisuals()
        {
            this.RespawnIntentVisuals();
        }

        /// <summary>
        /// Destroys all current indicators and creates new ones in the fixed kind order, then
        /// labels them through UpdateIntentVisuals.
        /// </summary>
        private void RespawnIntentVisuals()
        {
            // Iterating over a snapshot keeps the loop valid even if Despawn touches
            // intentIndicators; indicators already destroyed are skipped.
            foreach (var intent in new List<EnemyIntentIndicator>(this.intentIndicators))
            {
                if (intent.SafeIsUnityNull() == false)
                {
                    intent.Despawn();
                }
            }

            this.intentIndicators.Clear();
            // The list is cleared before this check, so a region without an intent parent ends
            // with no indicators at all.
            if (this.intentParent == null)
            {
                return;
            }

            int count = 0;

            if (intentParameters.Contains(Enemy.IntentParameter.Attack))
            {
                // The number of attack indicators is damageCount after processing a copy of
                // intentDamage aimed at the player with the preview flag set. For example,
                // damageCount 3 produces 3 indicators.
                DamageInstance temporaryInstanceForVisuals = (DamageInstance)this.intentDamage.Copy();
                temporaryInstanceForVisuals.target = PlayerRepresentation.Instance;

                CombatManager.Instance.ProcessEnemyCombatParameter(temporaryInstanceForVisuals,
                    this.sourceEnemy, true);

                int damageInstance = temporaryInstanceForVisuals.damageCount;
                
                for (int i = 0; i < damageInstance; ++i)
                {
                    EnemyIntentIndicator indicator =
                        Instantiate(this.intentIndicator_PrefabRef, this.intentParent);
                    indicator.Initialize(sourceEnemy, this);
                    this.intentIndicators.Add(indicator);

                    count++;
                }
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Buff))
            {
                EnemyIntentIndicator indicator =
                    Instantiate(this.intentIndicator_PrefabRef, this.intentParent);
                indicator.Initialize(sourceEnemy, this);
                this.intentIndicators.Add(indicator);
                count++;
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Cast))
            {
                for (int i = 0; i < this.sigilCount; ++i)
                {
                    EnemyIntentIndicator indicator =
                        Instantiate(this.intentIndicator_PrefabRef, this.intentParent);
                    indicator.Initialize(sourceEnemy, this);
                    this.intentIndicators.Add(indicator);
                    count++;
                }
            }

            if (intentParameters.Contains(Enemy.IntentParameter.GiveCard))
            {
                for (int i = 0; i < this.giveCardCount; ++i)
                {
                    EnemyIntentIndicator indicator =
                        Instantiate(this.intentIndicator_PrefabRef, this.intentParent);
                    indicator.Initialize(sourceEnemy, this);
                    this.intentIndicators.Add(indicator);
                    count++;
                }
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Heal))
            {
                EnemyIntentIndicator indicator =
                    Instantiate(this.intentIndicator_PrefabRef, this.intentParent);
                indicator.Initialize(sourceEnemy, this);
                this.intentIndicators.Add(indicator);
                count++;
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Summon))
            {
                EnemyIntentIndicator indicator =
                    Instantiate(this.intentIndicator_PrefabRef, this.intentParent);
                indicator.Initialize(sourceEnemy, this);
                this.intentIndicators.Add(indicator);
                count++;
            }
            
            if (intentParameters.Contains(Enemy.IntentParameter.Moon))
            {
                EnemyIntentIndicator indicator =
                    Instantiate(this.intentIndicator_PrefabRef, this.intentParent);
                indicator.Initialize(sourceEnemy, this);
                this.intentIndicators.Add(indicator);
                count++;
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Unknown))
            {
                EnemyIntentIndicator indicator =
                    Instantiate(this.intentIndicator_PrefabRef, this.intentParent);
                indicator.Initialize(sourceEnemy, this);
                this.intentIndicators.Add(indicator);
                count++;
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Stunned))
            {
                EnemyIntentIndicator indicator =
                    Instantiate(this.intentIndicator_PrefabRef, this.intentParent);
                indicator.Initialize(sourceEnemy, this);
                this.intentIndicators.Add(indicator);
                count++;
            }

            foreach (var intentIndicator in this.intentIndicators)
            {
                // Every indicator gets the same speed, taken from the curve at the final total
                // count.
                intentIndicator.SetAnimationSpeed(this.animationSpeedByCount.Evaluate(this.intentIndicators.Count));                
            }

            this.UpdateIntentVisuals();
        }

        /// <summary>
        /// Walks the kinds in the same order RespawnIntentVisuals created them, advancing a shared
        /// index i so each kind's slots line up with its indicators. If the list runs short at any
        /// slot, it logs and respawns, and that respawn calls back in here.
        /// </summary>
        private void UpdateIntentVisuals()
        {
            // While an activation is running, no relabeling happens, so indicator types and text
            // stay as they were until triggeringIntents clears.
            if (this.triggeringIntents)
            {
                return;
            }

            int i = 0;

            if (intentParameters.Contains(Enemy.IntentParameter.Attack))
            {
                // A fresh copy is processed on every call, so the damage text reflects whatever
                // ProcessEnemyCombatParameter computes at this moment.
                DamageInstance temporaryInstanceForVisuals = (DamageInstance)this.intentDamage.Copy();
                temporaryInstanceForVisuals.target = PlayerRepresentation.Instance;

                CombatManager.Instance.ProcessEnemyCombatParameter(temporaryInstanceForVisuals,
                    this.sourceEnemy, true);

                int damageInstance = temporaryInstanceForVisuals.damageCount;
                for (int j = 0; j < damageInstance; ++j)
                {
                    if (this.intentIndicators.Count <= i)
                    {
                        Debug.Log("Out of date indicators detected in intent update");
                        this.RespawnIntentVisuals();
                        return;
                    }

                    this.intentIndicators[i].SetType(Enemy.IntentParameter.Attack);

                    // A null result from the formatter is shown as empty text.
                    this.intentIndicators[i].SetText(RichTextHelpers.EnemyDamageFormatter(temporaryInstanceForVisuals) ?? "");
                    // The indicator keeps the unprocessed damage; ActivateIntent later copies and
                    // processes it again with the preview flag off.
                    this.intentIndicators[i].unsafeDamageInstance = intentDamage;
                    i++;
                }
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Buff))
            {
                if (this.intentIndicators.Count <= i)
                {
                    Debug.Log("Out of date indicators detected in intent update");
                    this.RespawnIntentVisuals();
                    return;
                }

                this.intentIndicators[i].SetType(Enemy.IntentParameter.Buff);
                i++;
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Cast))
            {
                for (int j = 0; j < this.sigilCount; ++j)
                {
                    if (this.intentIndicators.Count <= i)
                    {
                        Debug.Log("Out of date indicators detected in intent update");
                        this.RespawnIntentVisuals();
                        return;
                    }

                    this.intentIndicators[i].SetType(Enemy.IntentParameter.Cast);
                    i++;
                }
            }
            
            if (intentParameters.Contains(Enemy.IntentParameter.GiveCard))
            {
                for (int j = 0; j < this.giveCardCount; ++j)
                {
                    if (this.intentIndicators.Count <= i)
                    {
                        Debug.Log("Out of date indicators detected in intent update");
                        this.RespawnIntentVisuals();
                        return;
                    }

                    this.intentIndicators[i].SetType(Enemy.IntentParameter.GiveCard);
                    i++;
                }
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Heal))
            {
                if (this.intentIndicators.Count <= i)
                {
                    Debug.Log("Out of date indicators detected in intent update");
                    this.RespawnIntentVisuals();
                    return;
                }

                this.intentIndicators[i].SetType(Enemy.IntentParameter.Heal);
                i++;
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Summon))
            {
                if (this.intentIndicators.Count <= i)
                {
                    Debug.Log("Out of date indicators detected in intent update");
                    this.RespawnIntentVisuals();
                    return;
                }

                this.intentIndicators[i].SetType(Enemy.IntentParameter.Summon);
                i++;
            }
            
            if (intentParameters.Contains(Enemy.IntentParameter.Moon))
            {
                if (this.intentIndicators.Count <= i)
                {
                    Debug.Log("Out of date indicators detected in intent update");
                    this.RespawnIntentVisuals();
                    return;
                }

                this.intentIndicators[i].SetType(Enemy.IntentParameter.Moon);
                i++;
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Unknown))
            {
                if (this.intentIndicators.Count <= i)
                {
                    Debug.Log("Out of date indicators detected in intent update");
                    this.RespawnIntentVisuals();
                    return;
                }

                this.intentIndicators[i].SetType(Enemy.IntentParameter.Unknown);
                i++;
            }

            if (intentParameters.Contains(Enemy.IntentParameter.Stunned))
            {
                if (this.intentIndicators.Count <= i)
                {
                    Debug.Log("Out of date indicators detected in intent update");
                    this.RespawnIntentVisuals();
                    return;
                }

                this.intentIndicators[i].SetType(Enemy.IntentParameter.Stunned);
                i++;
            }
        }
        
        /// <summary>
        /// Used inside the attack waits so they stop when the enemy is removed or dies
        /// mid-animation.
        /// </summary>
        private bool SourceEnemyNullOrDead()
        {
            if (this.sourceEnemy == null)
                return true;
            
            return this.sourceEnemy.IsDead();
        }

        /// <summary>
        /// True while ActivateIntent is running. It blocks a second activation and skips relabeling
        /// in UpdateIntentVisuals.
        /// </summary>
        private bool triggeringIntents = false;
        
        /// <summary>
        /// Plays the indicator at intentIndex and completes only when the matching Callback_ method
        /// has set its flag. For attacks, the wait ends on hitShield, then on hitMoon or broken, or
        /// early if the enemy is gone.
        /// </summary>
        public async UniTask ActivateIntent(int intentIndex)
        {
            // An index of -1, or one past the end of the list, returns at once without setting
            // triggeringIntents.
            if (intentIndex == -1)
            {
                return;
            }

            if (this.intentIndicators.Count <= intentIndex)
            {
                return;
            }

            // Concurrent calls are refused with a warning rather than queued.
            if (triggeringIntents)
            {
                Debug.LogWarning("Attempted to activate an intent while another is already activating! Skipped!");
                return;
            }

            EnemyIntentIndicator intentIndicator = this.intentIndicators[intentIndex];

            if (intentIndicator == null || intentIndicator!.gameObject == null)
            {
                return;
            }
            
            this.triggeringIntents = true;

            if (intentIndicator.type == Enemy.IntentParameter.Attack)
            {
                // The three attack flags are cleared before the animation starts, so flags left
                // over from an earlier attack cannot end the waits early.
                this.hitMoon = false;
                this.broken = false;
                this.hitShield = false;
                
                intentIndicator.TriggerActivationAnimation();
                
                // Wait until the logic callback has triggered if this attack hits the shield
                // first
                await STasync.WaitUntil(() =>
                {
                    // hitShield is set by Callback_AttackHitShield, including when the shield is
                    // skipped.
                    return this.hitShield || SourceEnemyNullOrDead();
                });
                
                if (SourceEnemyNullOrDead())
                {
                    Debug.Log("Attack intent dismissed because enemy is dead");
                    return;
                }
                
                Debug.Log("Attack Intent hit Shield");
                //Calculate and process damage
                DamageInstance temporaryInstanceForEffect = (DamageInstance)intentIndicator.unsafeDamageInstance.Copy();
                temporaryInstanceForEffect.target = PlayerRepresentation.Instance;

                CombatManager.Instance.ProcessEnemyCombatParameter(temporaryInstanceForEffect,
                    this.sourceEnemy, false);

                intentIndicator.SetText(RichTextHelpers.EnemyDamageFormatter(temporaryInstanceForEffect.damageAmount));
                
                // There is a fixed-duration animation that tells the indicator
                // to spin to face the moon
                StartCoroutine(intentIndicator.SpinToFaceMoon());

                // Wait until the logic callback has been triggered that tells us this
                // attack hit the moon OR this attack broke through the shield
                await UniTask.WaitUntil(() => this.hitMoon || this.broken || SourceEnemyNullOrDead());
                
                if (SourceEnemyNullOrDead())
                {
                    Debug.Log("Attack intent dismissed because enemy is dead");
                    return;
                }

                Debug.Log("Attack Intent hit Moon");
                // Once the attack has reached the moon or broken through, the indicator is hidden.
                intentIndicator.SetVisible(false);
            }
            else if (intentIndicator.type == Enemy.IntentParameter.Buff)
            {
                intentIndicator.TriggerActivationAnimation();
                
                // The flag is cleared, then the method waits for Callback_BuffTriggered. Each
                // non-attack branch below follows this pattern with its own flag.
                this.buffAnimTriggered = false;

                await UniTask.WaitUntil(() => this.buffAnimTriggered);
            }
            else if (intentIndicator.type == Enemy.IntentParameter.Cast)
            {
                intentIndicator.TriggerActivationAnimation();

                this.castAnimTriggered = false;
                await UniTask.WaitUntil(() => this.castAnimTriggered);
            }
            else if (intentIndicator.type == Enemy.IntentParameter.GiveCard)
            {
                intentIndicator.TriggerActivationAnimation();

                this.giveCardAnimTriggered = false;
                await UniTask.WaitUntil(() => this.giveCardAnimTriggered);
            }
            else if (intentIndicator.type == Enemy.IntentParameter.Heal)
            {
                // Heal, summon, moon, unknown and stunned play the non-attack sound before their
                // animation; buff, cast and give-card do not.
                AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_NonAttackActivated, false);
                intentIndicator.TriggerActivationAnimation();

                this.healAnimTriggered = false;
                await UniTask.WaitUntil(() => this.healAnimTriggered);
            }
            else if (intentIndicator.type == Enemy.IntentParameter.Summon)
            {
                AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_NonAttackActivated, false);
                intentIndicator.TriggerActivationAnimation();

                this.summonAnimTriggered = false;
                await UniTask.WaitUntil(() => this.summonAnimTriggered);
            }
            else if (intentIndicator.type == Enemy.IntentParameter.Moon)
            {
                AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_NonAttackActivated, false);
                intentIndicator.TriggerActivationAnimation();

                this.moonAnimTriggered = false;
                await UniTask.WaitUntil(() => this.moonAnimTriggered);
                // The moon intent adds a massive screen shake once its callback fires.
                ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
            }
            else if (intentIndicator.type == Enemy.IntentParameter.Unknown)
            {
                AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_NonAttackActivated, false);
                intentIndicator.TriggerActivationAnimation();

                this.unknownAnimTriggered = false;
                await UniTask.WaitUntil(() => this.unknownAnimTriggered);
            }
            else if (intentIndicator.type == Enemy.IntentParameter.Stunned)
            {
                AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_NonAttackActivated, false);
                intentIndicator.TriggerActivationAnimation();

                this.stunnedAnimTriggered = false;
                await UniTask.WaitUntil(() => this.stunnedAnimTriggered);
            }

            // Clearing the flag lets the next activation and relabeling proceed.
            this.triggeringIntents = false;
        }

        /// <summary>
        /// The hit effect is parented under the shield display, so it appears at the shield's
        /// position.
        /// </summary>
        public void ShowShieldVFX()
        {            
            Instantiate(this.onShieldHitVFX, shieldDisplay.transform);
        }

        /// <summary>
        /// Flags raised by the Callback_ methods and awaited by ActivateIntent. Each one is cleared
        /// by ActivateIntent before or around its own wait.
        /// </summary>
        private bool hitMoon = false;
        private bool broken = false;
        private bool hitShield = false;
        private bool castAnimTriggered = false;
        private bool buffAnimTriggered = false;
        private bool giveCardAnimTriggered = false;
        private bool healAnimTriggered = false;
        private bool summonAnimTriggered = false;
        private bool moonAnimTriggered = false;
        private bool unknownAnimTriggered = false;
        private bool stunnedAnimTriggered = false;

        /// <summary>
        /// Counts gathered in UpdateIntent that decide how many cast and give-card indicators
        /// RespawnIntentVisuals creates and UpdateIntentVisuals relabels.
        /// </summary>
        private int sigilCount;
        private int giveCardCount;

        /// <summary>
        /// Always lets the attack move on to its second stage. Passing skippedShield as true only
        /// suppresses the block sound and the shield VFX.
        /// </summary>
        public void Callback_AttackHitShield(bool skippedShield = false)
        {
            this.hitShield = true;
            if (skippedShield == false)
            {
                AudioManager.Trigger(AudioTrigger.TriggerType.Player_BlockDamage, false);
                ShowShieldVFX();
            }
        }

        public void ShowEnemyRegion(bool show)
        {
            showHideRegionAnimator.SetBool("Visible", show);
        }

        /// <summary>
        /// Reads the animator's Visible parameter, so it reflects the last value set rather than
        /// the current animation state.
        /// </summary>
        public bool IsShowing()
        {
            return this.showHideRegionAnimator.GetBool("Visible");
        }

        public void Callback_AttackHitMoon()
        {
            this.hitMoon = true;
        }

        /// <summary>
        /// Sets broken, which ends the second attack wait just as hitting the moon does.
        /// </summary>
        public void Callback_AttackHitShieldFullyBlocked()
        {
            this.broken = true;
        }

        public void Callback_CastTriggered()
        {
            this.castAnimTriggered = true;
        }

        public void Callback_BuffTriggered()
        {
            this.buffAnimTriggered = true;
        }
        
        public void Callback_GiveCardTriggered()
        {
            this.giveCardAnimTriggered = true;
        }
        
        public void Callback_HealTriggered()
        {
            this.healAnimTriggered = true;
        }

        public void Callback_SummonTriggered()
        {
            this.summonAnimTriggered = true;
        }
        
        public void Callback_MoonTriggered()
        {
            this.moonAnimTriggered = true;
        }
        
        public void Callback_UnknownTriggered()
        {
            this.unknownAnimTriggered = true;
        }

        public void Callback_StunnedTriggered()
        {
            this.stunnedAnimTriggered = true;
        }

        /// <summary>
        /// FadeOutBeforeSpin and FadeInAfterSpin toggle the SpinFade animator parameter; they are
        /// meant to be called as a pair.
        /// </summary>
        public void FadeOutBeforeSpin()
        {
            this.showHideRegionAnimator?.SetBool("SpinFade", true);
        }
        
        public void FadeInAfterSpin()
        {
            this.showHideRegionAnimator?.SetBool("SpinFade", false);
        }

        /// <summary>
        /// Default has no branch of its own in Expand and falls through to the Even case.
        /// </summary>
        public enum ExpandedSpriteVariation
        {
            Even,
            Odd,
            LargeMoon,
            VeryLargeMoon,
            
            Default
        }
        
        /// <summary>
        /// Moves the intent row to the boss2 distance unless told not to, then picks a center
        /// sprite set and sets the animator parameters for it. LargeMoon and VeryLargeMoon set
        /// their own two mutually exclusive parameters without touching Expanded; Odd and Even set
        /// Expanded.
        /// </summary>
        public void Expand(ExpandedSpriteVariation variation, bool setBoss2IntentDistance = true)
        {
            if (setBoss2IntentDistance)
            {
                intentParent.transform.localPosition = new Vector3(0, this.boss2IntentDistance, 0);
            }

        
            Sprite[] spriteSelection;

            switch (variation)
            {
                case ExpandedSpriteVariation.LargeMoon:
                    spriteSelection = centerSpriteLargeMoon;
                    showHideRegionAnimator.SetBool("Expanded_LargeMoon",true);
                    showHideRegionAnimator.SetBool("Expanded_VeryLargeMoon",false);
                    break;
                
                case ExpandedSpriteVariation.VeryLargeMoon:
                    spriteSelection = centerSpriteVeryLargeMoon;
                    showHideRegionAnimator.SetBool("Expanded_LargeMoon",false);
                    showHideRegionAnimator.SetBool("Expanded_VeryLargeMoon",true);
                    break;

                case ExpandedSpriteVariation.Odd:
                    spriteSelection = centerSpritesExpanded1;
                    showHideRegionAnimator.SetBool("Expanded",true);
                    break;

                default:
                case ExpandedSpriteVariation.Even:
                    spriteSelection = centerSpritesExpanded2;
                    showHideRegionAnimator.SetBool("Expanded",true);
                    break;
            }
            // Uses the same 1-based index as Spawn: width 2 takes element 1 of the chosen set.
            this.currentCenterSprite = spriteSelection[this.sectorWidth - 1];
            this.UpdateVisualsFromCurrentSprite();
        }

        //Alternate for student placable
        public void ExpandBoss3_Alternate_Phase1()
        {
            // These two variants only move the intent row and return quietly when the parent is
            // missing; neither changes sprites or animator parameters.
            if(intentParent.SafeIsUnityNull())
                return;
            
            intentParent.transform.localPosition = new Vector3(0, this.boss3IntentDistance_AltPhase1, 0);
        }
        
        //Alternate for student placable
        public void ExpandBoss3_Alternate_Phase2()
        {
            if(intentParent.SafeIsUnityNull())
                return;
            
            intentParent.transform.localPosition = new Vector3(0, this.boss3IntentDistance_AltPhase2, 0);
        }

        /// <summary>
        /// Moves the intent row and sets the Expanded_Boss3 parameter; the center sprite is
        /// unchanged.
        /// </summary>
        public void ExpandBoss3()
        {
            intentParent.transform.localPosition = new Vector3(0, this.boss3IntentDistance, 0);
            showHideRegionAnimator.SetBool("Expanded_Boss3",true);
        }
        
        public void ExpandFinalBoss()
        {
            intentParent.transform.localPosition = new Vector3(0, this.boss4IntentDistance, 0);
            showHideRegionAnimator.SetBool("Expanded_FinalBoss",true);
        }

        /// <summary>
        /// Restores the normal distance and the base center sprite for this width. Only the
        /// Expanded parameter is cleared; the moon, Boss3 and final-boss parameters keep their
        /// values.
        /// </summary>
        public void Collapse()
        {
            intentParent.transform.localPosition = new Vector3(0, this.normalIntentDistance, 0);
            showHideRegionAnimator.SetBool("Expanded",false);
            
            this.currentCenterSprite = centerSprites[sectorWidth - 1];
            this.UpdateVisualsFromCurrentSprite();
        }

        /// <summary>
        /// Sets the sprite and also writes its texture into _MainTex through a
        /// MaterialPropertyBlock. Reading the existing block first keeps any other per-renderer
        /// properties already set on it.
        /// </summary>
        public void UpdateVisualsFromCurrentSprite()
        {
            this.centerSpriteRenderer.sprite = this.currentCenterSprite;
            
            MaterialPropertyBlock propblock = new MaterialPropertyBlock();
            centerSpriteRenderer.GetPropertyBlock(propblock);
            propblock.SetTexture("_MainTex", this.centerSpriteRenderer.sprite.texture);
            centerSpriteRenderer.SetPropertyBlock(propblock);
        }
        
        public void Flash()
        {
            // Flash is an animator trigger, so each call queues one flash until the animator
            // consumes it.
            this.showHideRegionAnimator.SetTrigger("Flash");
        }
    }
}
