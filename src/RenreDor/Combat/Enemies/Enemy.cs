/*
 * Drives one enemy on the combat board and keeps every live enemy in a static list shared by all
 * instances. Awake registers the enemy, Initialize applies turn and health offsets, hooks intent
 * and selection events and spawns the region indicator, and OnDestroy unhooks those events. During
 * combat the enemy logic chooses moves, GetMoves returns them (stun or split moves take over), and
 * ProcessMove plays each one by its concrete effect type, awaiting animations and the combat
 * manager's effect queue. Damage, status and death overrides keep the health bar, intent display
 * and blocked markers in step, and ProcessDeath decides when the whole wave counts as defeated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using Cysharp.Threading.Tasks;
using UnityEngine;
using MoreMountains.Tools;
using UnityEngine.Events;
using UnityEngine.Rendering;
using I2.Loc;
using RenreDor.Combat.Interface;
using RenreDor.Combat.Parameters;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Geometry;
using Rotation = RenreDor.Geometry.Rotation;
using RenreDor.Interface;
using RenreDor.Audio;
using RenreDor.Sigils.Effects; 
using Shape = RenreDor.Geometry.Shape;
using static EncounterEventRouter;
using RenreDor.GameState;
using RenreDor.Shared;
using RenreDor.Settings;
using Unity.Mathematics;
using RenreDor.Encounters.Dialog;
using RenreDor.Combat.Selection;
using RenreDor.Items;
using RenreDor.Interaction;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Encounters;
using RenreDor.Ascension;
using RenreDor.Enemies;
using RenreDor.Environments;

namespace RenreDor.Combat.Enemies {
    /// <summary>
    /// The SortingGroup requirement backs the sortingGroup field, whose layer the static highlight
    /// helper switches for each listed enemy.
    /// </summary>
    [Serializable]
    [RequireComponent(typeof(SortingGroup))]
    public class Enemy : Combatant {
        
        /// <summary>
        /// Serializable key for an enemy prefab: the lowercased internal name followed by the
        /// variant number, so "Wolf" with variant 2 becomes "wolf2". Two references are equal
        /// exactly when these strings match, and the hash uses the same string, so the struct works
        /// as a dictionary or set key.
        /// </summary>
        [Serializable]
        public struct EnemyReference {
            public string internalName;

            public EnemyReference(Enemy sourceEnemy) {
                this.internalName = sourceEnemy.internalName.ToLower() + sourceEnemy.variantNumber;
            }

            private void SetFromEnemy(Enemy enemy) {
                internalName = enemy.internalName.ToLower() + enemy.variantNumber;
            }

            /// <summary>
            /// Resolves the key through the enemy set manager; returns null when no manager
            /// instance exists, and otherwise whatever the manager's lookup returns.
            /// </summary>
            public Enemy GetEnemy() {
                if (EnemySetManager.Instance == null) return null;
                return EnemySetManager.Instance.GetEnemyByRef(this);
            }

            public override bool Equals(object obj) {
                if (obj is EnemyReference) {
                    EnemyReference otherRef = (EnemyReference)obj;
                    return internalName == otherRef.internalName;
                }
                return false;
            }

            public override int GetHashCode() {
                return HashCode.Combine(internalName);
            }

            /// <summary>
            /// Lets a reference be used wherever an Enemy is expected; the conversion runs GetEnemy
            /// on every use, so it can yield null.
            /// </summary>
            public static implicit operator Enemy(EnemyReference enemyReference) => enemyReference.GetEnemy();
        }

        /// <summary>
        /// Objects switched off in ProcessDeath, whether or not the corpse is kept.
        /// </summary>
        [SerializeField]
        List<GameObject> setInactiveOnDeath = new List<GameObject>();

        /// <summary>
        /// Appended to the lowercased internal name to form the EnemyReference key.
        /// </summary>
        [SerializeField] private int variantNumber;

        /// <summary>
        /// Every enemy that has run Awake and not yet finished ProcessDeath, in insertion order;
        /// enemies with shouldBeFirstInList go to the front. Static, so it outlives a combat until
        /// ResetStatics clears it.
        /// </summary>
        private static List<Enemy> enemies = new List<Enemy>();
        /// <summary>
        /// Raised from ProcessDeath when the last kill-required enemy dies and no pending death
        /// effect summons more enemies.
        /// </summary>
        public static UnityEvent OnAllEnemiesDefeated = new UnityEvent();
        public static UnityEvent<Enemy> OnEnemyDefeated = new UnityEvent<Enemy>();

        /// <summary>
        /// Status effects waiting to show their applied feedback; drained one at a time by
        /// DequeueStatusesCoroutine.
        /// </summary>
        private Queue<StatusEffect> statusEffectQueue = new Queue<StatusEffect>();
        
        /// <summary>
        /// Board sectors this enemy occupies; set in Initialize and replaced by region change
        /// moves. RegionShape and region-spreading sigils test positions against this set.
        /// </summary>
        [field:SerializeField]public HashSet<Rotation> currentSectors { get; private set;}
        [Space] public SortingGroup sortingGroup;
        [SerializeField]public bool isBoss;
        [SerializeField]public bool hideHealth;
        [SerializeField]public bool retainCorpse;
        [SerializeField]public bool shouldBeFirstInList;
        [SerializeField]public bool unsafe_reditermineMovesBeforeExecution;
        public EnemyRegionIndicator regionIndicator; 
        [SerializeField]private HealthBar enemyHealthbar;
        private DefinedTerm intentTerm;
        [SerializeReference] private EnemyLogic enemyLogic;
        public CombatManager combatManager;
        [SerializeField] private Transform renderTransform;

        
        /// <summary>
        /// Moves returned by GetMoves in place of the logic's moves while isStunned is set;
        /// Initialize points each one's source at this enemy.
        /// </summary>
        [SerializeReference]public List<EnemyEffect> stunnedMoves = new List<EnemyEffect>();
        /// <summary>
        /// Moves played immediately when the enemy first becomes stunned, with intent index -1.
        /// </summary>
        [SerializeReference]public List<EnemyEffect> instantStunnedMoves = new List<EnemyEffect>();

        /// <summary>
        /// Kept as fields so the exact delegates added in the Register methods can be removed again
        /// in the Deregister methods.
        /// </summary>
        private UnityAction updateIntentIfCardSelectedListener, forceUpdateIntentListener;
        private UnityAction enemySelectionStartListener, enemySelectionStopListener;
        [SerializeField]
        private RaycastRouter mainRaycastRouter;
        /// <summary>
        /// Board position given to Initialize; used to despawn and respawn the region indicator, so
        /// it must stay the key the indicator manager spawned under.
        /// </summary>
        private int cachedEnemyPosition = 0;
        /// <summary>
        /// Subtracted from the cached enemy position to give the offset passed to the indicator
        /// manager whenever an indicator is spawned.
        /// </summary>
        private int cachedRegionCenterPosition = 0;

        [SerializeField] EnemyVisuals enemyVisuals;

        public bool AttackInProgress = false;

        private TooltipGroup tooltipGroup;

        [SerializeField] EnemyStatusFeedback enemyStatusFeedbackPrefab;
        [SerializeField] EnemyHealthBarController enemyUiController;
        [SerializeField] List<FullScreenPopupManager.PopupEventKey> popupsOnDeath;
        /// <summary>
        /// Non-null while the feedback coroutine runs; StartDequeuingStatusFeedbacks checks it so
        /// only one coroutine drains the queue at a time.
        /// </summary>
        IEnumerator activeStatusEffectDequeueCoroutine = null;

        /// <summary>
        /// Last value given to SetFullyBlocked, used so the fully blocked popup appears only when
        /// the state turns on.
        /// </summary>
        bool isFullyBlocked = false;

        [SerializeField]
        public List<StatusEffect> variantPowers = new List<StatusEffect>();

        /// <summary>
        /// Set by OnStunned; while true GetMoves returns stunnedMoves.
        /// </summary>
        public bool isStunned = false;
        /// <summary>
        /// Set by OnSplitStunned; while true and not stunned, GetMoves returns the logic's on-split
        /// moves.
        /// </summary>
        public bool isTryingToSplit = false;
        /// <summary>
        /// Optional aim point for lightning; GetTransformToBeHitByLightning falls back to the
        /// enemy's own transform when unset.
        /// </summary>
        public GameObject locationToBeHitByLightning = null;

        /// <summary>
        /// Must run after Awake and before the enemy acts: it reads the static enemy list, needs
        /// the CombatManager and SelectionManager singletons for event hookup, and creates the
        /// region indicator that most later methods use.
        /// </summary>
        public void Initialize(CombatManager combatMan, HashSet<Rotation> enemySectors, int enemyCenterPosition, int turnOffset, int healthOffset, int regionCenterPosition) {
            
            // Stun moves come from serialized data, so their source is set here before any of them
            // can run.
            stunnedMoves.ForEach(move => move.source = this);
            instantStunnedMoves.ForEach(move => move.source = this);
            
            // Offsets add to the serialized values, e.g. maxHealth 80 and curHealth 80 with a
            // health offset of 10 become 90 and 90.
            enemyLogic.initialTurnCount += turnOffset;
            state.maxHealth += healthOffset;

            // Runs after the maximum is raised and before current health is raised, so it sees the
            // new maximum with the old current value.
            state.CheckHealthSaftey();

            state.curHealth += healthOffset;

            //ITEM: BERSERK ENEMIES
            if(ItemDataManager.GetCurrentItems().items.Contains(ItemKey.BerserkEnemies) && state.maxHealth < 100000) {
                ItemDataManager.ActivateItemVisuals(ItemKey.BerserkEnemies);
                state.curHealth /= 2;
            }


            combatManager = combatMan;
            currentSectors = enemySectors;

            AscensionDataManager.OnEnemyLoaded(this);

            AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_Appear);

            RegisterIntentUpdates();
            RegisterSelectionUpdates();

            if(!enemyHealthbar.SafeIsUnityNull()) {
                enemyHealthbar.SetNameText(GetLocalizedName());
                enemyHealthbar.SetHealth(state.curHealth, state.maxHealth);
                // Bleed is shown as zero while the enemy has any Impervious stacks.
                int bleed = (state.CountStacksOf(StatusEffect.Status.Impervious) > 0) ? 0 : state.CountStacksOf(StatusEffect.Status.Bleed);
                enemyHealthbar.SetBleed(bleed , state.maxHealth);

                // Threshold starts at the B4_Invincible stack count, becomes maxHealth when there
                // is no B4_InvincibleMark (except for the named alternate boss), and becomes zero
                // whenever Impervious is present, which wins over both.
                int threshold = state.CountStacksOf(StatusEffect.Status.B4_Invincible);
                //Will Alternate Boss Use a different effect
                if(state.CountStacksOf(StatusEffect.Status.B4_InvincibleMark) == 0 && internalName != "act4_boss_alternate")
                    threshold = state.maxHealth;
                if(state.CountStacksOf(StatusEffect.Status.Impervious) != 0)
                    threshold = 0;
                enemyHealthbar.SetThreshold(threshold, state.maxHealth, state.curHealth);
            }

            if(enemyVisuals != null && enemyVisuals.mainAnimator != null) {
                // A random playback speed between 0.9 and 1.1 keeps several identical enemies from
                // animating in lockstep.
                enemyVisuals.mainAnimator.speed = UnityEngine.Random.Range(.9f, 1.1f);
            }

            enemyLogic.ResetTurnCount();

            // Enemies centered at position 6 or lower are turned 180 degrees about Y; higher
            // positions keep the default facing.
            if(enemyCenterPosition <= 6) {
                renderTransform.eulerAngles = new Vector3(0, 180, 0);
            }
            else {
                renderTransform.eulerAngles = Vector3.zero;
            }

            cachedEnemyPosition = enemyCenterPosition;
            cachedRegionCenterPosition = regionCenterPosition;

            // The indicator is keyed by the center position; the same cached position is later
            // passed to DespawnIndicator, so the two must match.
            regionIndicator = combatManager.boardManager.regionIndicatorManager.SpawnIndicator(enemyCenterPosition, enemySectors.Count, currentSectors, enemyCenterPosition - regionCenterPosition, this);
            regionIndicator.sourceEnemy = this;

            // Only non-default board sizes are applied here; on a default board the freshly
            // spawned indicator is left as is.
            if(CombatManager.Instance != null && CombatManager.Instance.boardManager.currentSize != BoardVisualizationManager.HexBoardSize.Default) {
                UpdateFromBoardSize(CombatManager.Instance.boardManager.currentSize);
            }

            LoadEnemyMaterialOptions();

            // Act depth picks boss-specific indicator expansions: depth 3 expands the final-boss
            // indicator, depth 2 expands only the named boss when it is part of a multi-part
            // region and some listed enemy is a boss.
            if(SaveUtility.unsafe_cachedRunData.currentAct.actDepth == 3) {
                regionIndicator.ExpandFinalBoss();
            }
            else if (SaveUtility.unsafe_cachedRunData.currentAct.actDepth == 2) {
                if(regionCenterPosition != 0) { //this is a part of a boss, when its not appty it will always be zero
                    if(enemies.Any((enemy) => { return enemy.isBoss; })) {
                        if(internalName == "act3_boss") {
                            regionIndicator.ExpandBoss3();
                        }
                    }
                }
            }

        }
        
        private bool HasIntent(IntentParameter intent) {
            return regionIndicator.HasIntent(intent);
        }

        /// <summary>
        /// Creates the two intent listeners and subscribes them. The cursor listener refreshes
        /// intents only while a card is selected and not being cast; the forced listener refreshes
        /// after selection exits, sigil placement, sigil previews and enemy preparation.
        /// </summary>
        private void RegisterIntentUpdates() {
            updateIntentIfCardSelectedListener = () => {
                //UpdateIntent only if a card is selected (not aiming)
                if(SelectionManager.Instance.selectedCard != null && !SelectionManager.Instance.SelectedCardIsBeingCast()) UpdateIntent();
            };

            forceUpdateIntentListener = () => {
                UpdateIntent();
            };


            combatManager.boardManager.OnCursorPoseChanged.AddListener(updateIntentIfCardSelectedListener);
            SelectionManager.Instance.BeforeForceExitSelection.AddListener(forceUpdateIntentListener);
            SelectionManager.Instance.AfterForceExitedPreplacement.AddListener(forceUpdateIntentListener);
            SelectionManager.Instance.ForceIntentUpdate.AddListener(forceUpdateIntentListener);
            CombatManager.Instance.OnAfterSigilPlaced.AddListener(forceUpdateIntentListener);
            CombatManager.Instance.OnAfterEnemyPreparation.AddListener(forceUpdateIntentListener);
            CombatManager.Instance.boardManager.OnPreviewSigilPlaced.AddListener(forceUpdateIntentListener);


        }

        /// <summary>
        /// Direct access to the logic object; callers can change its state outside the methods of
        /// this class.
        /// </summary>
        public EnemyLogic GetEnemyLogic_Unsafe() {
            return enemyLogic;
        }

        /// <summary>
        /// Singletons are reached with null checks because this runs from OnDestroy, when those
        /// managers may already be gone.
        /// </summary>
        private void DeregisterIntentUpdates() {
            combatManager.boardManager.OnCursorPoseChanged.RemoveListener(updateIntentIfCardSelectedListener);
            SelectionManager.Instance?.BeforeForceExitSelection.RemoveListener(forceUpdateIntentListener);
            SelectionManager.Instance?.AfterForceExitedPreplacement.RemoveListener(forceUpdateIntentListener);
            SelectionManager.Instance?.ForceIntentUpdate.RemoveListener(forceUpdateIntentListener);
            CombatManager.Instance?.OnAfterSigilPlaced.RemoveListener(forceUpdateIntentListener);
            CombatManager.Instance?.OnAfterEnemyPreparation.RemoveListener(forceUpdateIntentListener);
            CombatManager.Instance?.boardManager.OnPreviewSigilPlaced.RemoveListener(forceUpdateIntentListener);
        }

        private void RegisterSelectionUpdates() {
            enemySelectionStartListener = () => OnEnemySelectionChanged(true);
            enemySelectionStopListener = () => OnEnemySelectionChanged(false);
            SelectionManager.Instance.OnEnemySelectionStart.AddListener(enemySelectionStartListener);
            SelectionManager.Instance.OnEnemySelectionStop.AddListener(enemySelectionStopListener);
        }

        private void DeregisterSelectionUpdates() {
            SelectionManager.Instance?.OnEnemySelectionStart.RemoveListener(enemySelectionStartListener);
            SelectionManager.Instance?.OnEnemySelectionStop.RemoveListener(enemySelectionStopListener);
        }
        /// <summary>
        /// Raises the router's 2D-to-3D priority to a high value during enemy selection and drops
        /// it to a negative one afterwards.
        /// </summary>
        private void OnEnemySelectionChanged(bool inEnemySelection) {

            //fixes 3d raycast routing for enemies
            mainRaycastRouter.priority2Dto3D = inEnemySelection ? 500 : -10;

        }

        /// <summary>
        /// Looks up "Enemies/&lt;internalName&gt;/Name" in the localization tables; when no
        /// translation exists it returns the internal name in square brackets, e.g. "[wolf]", so
        /// gaps stay visible on screen.
        /// </summary>
        public string GetLocalizedName() {

            if(!I2.Loc.LocalizationManager.TryGetTranslation("Enemies/" + internalName + "/Name", out var translation)) {
                return "[" + internalName + "]";
            }
            else {
                return translation;
            }

        }

        /// <summary>
        /// Tints the enemy's shader with colors from the current background's visual settings;
        /// returns early when there is no visuals component or main animator.
        /// </summary>
        void LoadEnemyMaterialOptions() {

            if(enemyVisuals == null || enemyVisuals.mainAnimator == null) {
                return;
            }

            // Reading Renderer.material gives this renderer its own material instance, so the
            // colors set below change only this enemy.
            Material enemyMat = enemyVisuals.mainRenderer.material;
            BackgroundType enviroment = BackgroundLoader.Instance.GetCurrentBackgroundType();

            // The dictionary indexer throws if the current background type has no visual settings
            // entry.
            var visDef = VisualDefinitionManager.Instance.environmentVisualDefinition.visualSettingsByEnviroment[enviroment];

            enemyMat.SetColor("_StarColor", visDef.enemyStarColor);
            enemyMat.SetColor("_HighlightColor", visDef.enemyHighlightColor);
            
            enemyMat.SetColor("_BaseColor", visDef.enemyBaseColor);
            enemyMat.SetColor("_AdditionalShadingColor", visDef.enemyAdditionalShadingColor);
            
            enemyVisuals.mainRenderer.material = enemyMat;


        }

        /// <summary>
        /// Editor validation hook: points the three known logic types back at this enemy and
        /// refreshes the EnemyVisuals reference from the children.
        /// </summary>
        private void OnValidate() {
            if(enemyLogic as StandardEnemyLogic != null) {
                ((StandardEnemyLogic)enemyLogic).PopulateSource(this);
            }
            if(enemyLogic as FinalBossEnemyLogic != null) {
                ((FinalBossEnemyLogic)enemyLogic).PopulateSource(this);
            }
            if (enemyLogic as FinalBossEnemyLogic_Alternate != null) {
                ((FinalBossEnemyLogic_Alternate)enemyLogic).PopulateSource(this);
            }

            enemyVisuals = GetComponentInChildren<EnemyVisuals>();
        }

        /// <summary>
        /// Spawns the fully blocked feedback only on the change from not blocked to blocked, then
        /// always forwards the flag to the indicator.
        /// </summary>
        private void SetFullyBlocked(bool fullyBlock) {
            if(fullyBlock && !isFullyBlocked) {
                var feedback = InitializeEnemyStatusFeedback();
                feedback.ShowTextAndIcon(ScriptLocalization.StatusEffects_FullyBlocked.Name);
            }
            isFullyBlocked = fullyBlock;
            regionIndicator.SetFullyBlocked(fullyBlock);
        }

        private void SetAnyBlocked(bool hasAnyBlock) {
            regionIndicator.SetHasAnyBlock(hasAnyBlock);
        }
        /// <summary>
        /// Returns a copy, so callers can iterate while enemies die and leave the static list.
        /// </summary>
        public static List<Enemy> GetEnemies() {
            return new List<Enemy>(enemies);
        }

        public HashSet<Rotation> GetCurrentSectors() {
            return currentSectors;
        }
        
        
        /// <summary>
        /// Delegates to the enemy logic, which decides the next turn's moves; GetMoves later reads
        /// the result.
        /// </summary>
        public void DetermineMove(CombatManager combatManager, CombatantState readonly_playerState) {

            enemyLogic.DetermineTurn(combatManager, this, readonly_playerState);

        }
        
        /// <summary>
        /// Stun wins over splitting: a stunned enemy returns stunnedMoves even if it is also trying
        /// to split. The logic's moves are fetched first in every case.
        /// </summary>
        public List<EnemyEffect> GetMoves() {
            var actualMoves = enemyLogic.GetEnemyMoves();
            if(isStunned) {
                return stunnedMoves;
            }
            else if(isTryingToSplit) {
                return GetOnSplitMoves(combatManager);
            }
            return actualMoves;
        }

        /// <summary>
        /// Gets this enemies one time moves on combat start
        /// </summary>
        public List<EnemyEffect> GetPreparationMoves(CombatManager combatManager, CombatantState readonly_playerState) {
            return enemyLogic.GetPreCombatMoves(combatManager, this, readonly_playerState);
        }
        public List<EnemyEffect> GetOnDeathMoves(CombatManager combatManager) {
            return enemyLogic.GetOnDeathMoves(this.combatManager, this);
        }

        public List<EnemyEffect> GetOnSplitMoves(CombatManager combatManager) {
            return enemyLogic.GetOnSplitMoves(this.combatManager, this);
        }

        private Shape regionShape = null;

        /// <summary>
        /// Cached; the first call, or any call with forceRefresh, rebuilds it from every board
        /// container position whose sector is in currentSectors. Changing currentSectors does not
        /// clear the cache, so callers after a region change need forceRefresh.
        /// </summary>
        public Geometry.Shape RegionShape(bool forceRefresh = false) {
            
            if(!forceRefresh) {
                if(regionShape != null) {
                    return regionShape;
                }
            }

            // Each kept position gets a fresh Default tile, so the shape describes area only, not
            // what currently sits on the board.
            Dictionary<Position, Tile> shapeMap = new Dictionary<Position, Tile>();

            foreach (Position pos in CombatManager.mainBoard.GetContainer().GetAllPositions()) {
                Rotation sector = Shape.GetSector(pos);
                if(currentSectors.Contains(sector)) {
                    shapeMap.Add(pos, new Tile(Tile.TileTypes.Default));
                }
            }
            regionShape = new Shape() { Tiles = shapeMap };

            return regionShape;
        }

        /// <summary>
        /// Plays one move. Branches compare the exact runtime type, so a subclass of one of these
        /// effect types matches none of them and only the before and after hooks run. intentIndex
        /// selects which indicator animates; stun moves pass -1.
        /// </summary>
        public virtual async UniTask ProcessMove(EnemyEffect effect, PlayerRepresentation player, CombatManager combatManager, int intentIndex) {

            // A destroyed Unity object compares equal to null; such an enemy stops here unless
            // called with intent index -1.
            if(this == null && intentIndex != -1) {
                return;
            }
            effect.OnBeforeProcessing();

            System.Type effType = effect.GetType();

            // Attack flow: push each parameter through the combat manager, wait, then deal the
            // first parameter's damage damageCount times, animating one intent indicator per hit.
            if(effType == typeof(EnemyAttackEffect)) {
                EnemyAttackEffect effect_converted = (EnemyAttackEffect)effect;
                List<CombatParameter> parameters = effect_converted.GetCombatParameters();
                foreach(CombatParameter cp in parameters) {
                    // LifeStealer turns every damage parameter into max health damage before it is
                    // processed.
                    if(CountStacksOf(StatusEffect.Status.LifeStealer) > 0) {
                        (cp as DamageInstance).dealMaxHealthDamage = true;
                    }
                    combatManager.ProcessEnemyCombatParameter(cp, this);
                }

                Debug.Log("BEGIN ATTACK");
                //process the delay before a hit
                await UniTask.WaitForSeconds(0.35f);

                // intentIndex advances per hit, so a three-hit attack starting at index 2
                // activates indicators 2, 3 and 4. The loop ends early if combat ends mid-attack.
                for(int i = 0; i < (parameters[0] as DamageInstance).damageCount; i++) {
                    Animator anim = enemyVisuals.rootMotionAnimator;
    
                    Debug.Log("START ANIMATIONS");
                    
                    anim.SetBool("Attacking", true);
                    
                    await regionIndicator.ActivateIntent(intentIndex);
                    Debug.Log("Attack Intent Done");
                    
                    // The enemy can be destroyed during the awaited indicator animation, so the
                    // check repeats before touching the player.
                    if(this == null && intentIndex != -1) {
                        return;
                    }

                    //DamageAnimation
                    await player.ReceiveDamage_Single(parameters[0] as DamageInstance, combatManager, isEnemy: false);

                    await ModifyStatusEffectsOnDealDamage(parameters[0] as DamageInstance);
                    await UniTask.WaitForSeconds(0.15f);
                    


                    //Wait for damage to fully resolve
                    await combatManager.WaitUntilProcessingComplete();

                    // Stops the remaining hits once the fight is over, e.g. when the player dies
                    // on the first of several hits.
                    if(!CombatManager.Instance.inCombat) {
                        break;
                    }

                    intentIndex++;  

                }

                if(this == null && intentIndex != -1) {
                    return;
                }

                // The Attacking flag set before each hit is cleared only after all hits are done.
                enemyVisuals.rootMotionAnimator.SetBool("Attacking", false);

                //process the delay after a hit
                await UniTask.WaitForSeconds(0.15f);
            }
            else if(effType == typeof(EnemyDelayEffect)) {

                EnemyDelayEffect delayEffect = (EnemyDelayEffect)effect;

                // The shake handle is kept so exactly this shake can be stopped after the delay.
                int screenShakeInt = 0;
                if(delayEffect.doScreenShake) {
                    screenShakeInt = ScreenShakeManager.Instance.Shake(delayEffect.screenshake);
                }
                if(delayEffect.doBossScream) {
                    BossScreamManager.Scream(false);
                }

                // The dialog is optional; when one is chosen, a copy is adjusted and queued.
                SpecialDialogData delaySpecialDialog = SelectDelayEffectDialog(delayEffect);
                if(delaySpecialDialog != null) {
                    SpecialDialogData delayDialogToQueue = delaySpecialDialog.Copy();
                    for(int i = 0; i < delayDialogToQueue.dialogSteps.Count; i++) {
                        // Steps flagged to delay continuation take the effect's dialog delay when
                        // it is positive; otherwise they keep the delay set when the dialog was
                        // built.
                        if(delayDialogToQueue.dialogSteps[i].delayContinuation && delayEffect.dialogDelayAmount > 0f) {
                            delayDialogToQueue.dialogSteps[i].delayAmount = delayEffect.dialogDelayAmount;
                        }
                    }
                    // Runs in the background, so the dialog plays during the delay awaited below
                    // instead of extending it.
                    StageEventManager.WaitForSpecialDialogInBackground(delayDialogToQueue);
                }

                await UniTask.WaitForSeconds(delayEffect.delayAmount, delayEffect.useUnscaledTime);

                if(delayEffect.doScreenShake) {
                    ScreenShakeManager.StopShake(screenShakeInt);
                }
            }
            else if(effType == typeof(EnemyAllyLogicEffect)) {

                //while this does nothing, it is included for future possibilities like idle animations

            }
            else if(effType == typeof(EnemySmartPlaySigilEffect)) {

                // Sigil placement: choose the sigil, optionally reshape it, then place it either
                // at the board center or by searching anchor positions.
                await regionIndicator.ActivateIntent(intentIndex);                          //activate indicator
                
                EnemySmartPlaySigilEffect smartPlayEffect = (EnemySmartPlaySigilEffect)effect;
                int expandedVariantInt = CountStacksOf(StatusEffect.Status.ExtraSigilSize);

                SigilDefinition sigilToTry;
                // Without usable expanded variants the placed sigil is the Copy() of either a
                // random entry from randomizedSigils or the fixed sigil.
                if(!smartPlayEffect.allowExpandedSigilVariants || smartPlayEffect.expandedVariantList.IsNullOrEmpty()) {
                    if(smartPlayEffect.randomizeSigil) {
                        using(var rng = CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_EnemyEffects)) {
                            sigilToTry = smartPlayEffect.randomizedSigils.GetRandom().Copy();     //pretty sure this is not degnerate copying
                        }
                    }
                    else {
                        sigilToTry = smartPlayEffect.sigil.Copy();     //pretty sure this is not degnerate copying
                    }
                }
                else {
                    // ExtraSigilSize stacks pick the variant, clamped to the last entry, e.g. 5
                    // stacks with three variants gives index 2 and 0 stacks gives index 0.
                    int clampedIndex = math.min(expandedVariantInt, smartPlayEffect.expandedVariantList.Count - 1); 
                    sigilToTry = smartPlayEffect.expandedVariantList[clampedIndex].Copy();
                }
                
                // With the extra hostile persist ascension key, a sigil that already has Persist
                // gains one more default Persist stack.
                if(sigilToTry.HasAttribute(SpecialAttribute.attributeType.Persist, SpecialAttributeFilter.All) && AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.New_ExtraHostilePersist)) {
                    sigilToTry.AddDefaultAttribute(new SpecialAttribute() { type = SpecialAttribute.attributeType.Persist, stacks = 1 });
                }

                // Centered placement first reshapes the sigil: spreadToAll uses all empty board
                // space, spreadToRegion only empty space in this enemy's sectors, and stencil
                // placement drops tiles at positions the full container space reports.
                if(smartPlayEffect.forcedCenter || smartPlayEffect.useBossMoonTiles) {

                    if(smartPlayEffect.spreadToAll) {
                        Shape fillShape = CombatManager.mainBoard.EmptyContainerSpace();

                        fillShape.ReplaceAllTilesWith(new Tile(Tile.TileTypes.Default), Tile.TileTypes.Empty);

                        sigilToTry.SetShape(fillShape);
                    }
                    else if(smartPlayEffect.spreadToRegion) {
                        Shape fillShape = CombatManager.mainBoard.EmptyContainerSpace();

                        // Keeps only the empty-space tiles whose sector belongs to this enemy.
                        var uncutTiles = fillShape.Tiles;
                        var trimmedTiles = new Dictionary<Position, Tile>();

                        foreach(var tile in uncutTiles.Keys) {
                            if(currentSectors.Contains(Shape.GetSector(tile))) {
                                trimmedTiles.Add(tile, uncutTiles[tile]);
                            }
                        }

                        fillShape.Tiles = trimmedTiles;

                        fillShape.ReplaceAllTilesWith(new Tile(Tile.TileTypes.Default), Tile.TileTypes.Empty);

                        sigilToTry.SetShape(fillShape);
                    }
                    else if(smartPlayEffect.allowStencilPlacement) {
                        Shape stencil = sigilToTry._defaultShape.shape.Copy();
                        
                        foreach(Position pos in CombatManager.mainBoard.FullContainerSpace().Tiles.Keys) {
                            stencil.RemoveTile(pos);
                        }

                        sigilToTry.SetShape(stencil);
                    }

                    // A reshape can leave no tiles, in which case nothing is placed.
                    if (sigilToTry.CountTiles() > 0) {
                        TryForceCenteredPlacement(combatManager, smartPlayEffect, sigilToTry);
                    }

                    //will behave exactly like a requiem, attempting to force this into the center, then failing, then adding
                }
                else {
                    // Search placement: positionSet is the allowed zone from the effect,
                    // positionList the order of anchors to try.
                    HashSet<Geometry.Position> positionSet = smartPlayEffect.GetPlacementPositions(this);

                    List<Geometry.Position> positionList;

                    // Without a forced position every default board position is tried in shuffled
                    // order; with one, only that position is tried and the zone check is skipped.
                    if(!smartPlayEffect.allowForcedPlacementPosition) {
                        positionList = Shape.DefaultBoardShape().Tiles.Keys.ToList();
                        using (var rng = CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_EnemyEffects)) {
                            positionList.MMShuffle();
                        }
                        
                    }
                    else {
                        positionList = new List<Geometry.Position>();
                        positionList.Add(new Geometry.Position(smartPlayEffect.forcedPlacementPosition));
                    }

                    // A failed search is retried with the whole board container as the zone when
                    // fallback is allowed, using the same anchor order.
                    if(!TrySmartPlacement(combatManager, smartPlayEffect, sigilToTry, positionSet, positionList, smartPlayEffect.allowForcedPlacementPosition)) {
                        if(smartPlayEffect.allowFallbackPlacement) {
                            TrySmartPlacement(combatManager, smartPlayEffect, sigilToTry, CombatManager.mainBoard.GetContainer().Tiles.Keys.ToHashSet(), positionList, smartPlayEffect.allowForcedPlacementPosition);
                        }
                    }

                }


                await UniTask.WaitForSeconds(.1f);


            }
            else if(effType == typeof(EnemyClearAllSigil)) {

                await regionIndicator.ActivateIntent(intentIndex);

                EnemyClearAllSigil clearEffect = (EnemyClearAllSigil)effect;

                foreach (var par in clearEffect.GetCombatParameters()) {
                    combatManager.ProcessEnemyCombatParameter(par, this);
                }

                await UniTask.WaitForSeconds(.05f);

                // Matching sigils are collected first and expired afterwards, so the board is not
                // changed while it is being walked. A null targetSigil matches every sigil.
                List<SigilDefinition> sigilList = new List<SigilDefinition>();
                foreach(SigilDefinition sd in CombatManager.mainBoard) {
                    if(clearEffect.targetSigil == null || sd._internalName == clearEffect.targetSigil._internalName) {
                        sigilList.Add(sd);
                    }
                }
                foreach(SigilDefinition sd in sigilList) {
                    // Each expiry goes through the effect buffer and is processed before the next
                    // one is queued.
                    combatManager.SigilEffectBuffer.AddLast(new ForceSigilExpireEffect() { Sigil = sd });
                    await combatManager.ProcessEffectQueue();
                }

            }
            else if(effType == typeof(EnemyHealEffect)) {

                EnemyHealEffect healEffect = (EnemyHealEffect)effect;

                await regionIndicator.ActivateIntent(intentIndex);

                // healOthers walks a copy of the enemy list and includes this enemy only when
                // healSelf is also set; damageInstead turns every heal into damage of the same
                // amount. With only healSelf set, just this enemy is affected.
                if(healEffect.healOthers) {
                    foreach(Enemy e in GetEnemies()) {
                        if(e != this || healEffect.healSelf) {

                            if(!healEffect.damageInstead) {

                                await e.ProcessHealing(healEffect.healAmount);
                                await UniTask.WaitForSeconds(.5f);
                            }
                            else {
                                await e.ProcessDamage(healEffect.healAmount);
                                await UniTask.WaitForSeconds(.5f);
                            }
                        }
                    }
                }
                else if(healEffect.healSelf) {

                    if(!healEffect.damageInstead) {

                        await ProcessHealing(healEffect.healAmount);
                        await UniTask.WaitForSeconds(.5f);
                    }
                    else {
                        await ProcessDamage(healEffect.healAmount);
                        await UniTask.WaitForSeconds(.5f);
                    }
                }

            }
            else if(effType == typeof(EnemyExhaustAllOfCardEffect)) {

                EnemyExhaustAllOfCardEffect exhaustEffect = (EnemyExhaustAllOfCardEffect)effect;

                await combatManager.ExhaustAllOfCard(exhaustEffect.sigil);

            }
            else if(effType == typeof(EnemyFleeEffect)) {
                
                EnemyFleeEffect fleeEffect = (EnemyFleeEffect)effect;

                // Marks the enemy as fled before killing it, so OnBeforeDeath skips returning
                // stolen max health.
                StatusEffect fleeingStatus = new StatusEffect();
                fleeingStatus.type = StatusEffect.Status.Enemy_Fled;
                fleeingStatus.stacks = 1;
                fleeingStatus.affectAllies = false;
                await ReceiveStatusEffect(fleeingStatus, updateVisuals: false, instantaneous: true, allowOmenConversion: true);

                //Process death normally, delaying for a second so the intent still processes visually
                await ProcessDamage(state.maxHealth, instantaneous: true);
                await UniTask.WaitForSeconds(.5f); //extra secs

            }
            else if(effType == typeof(EnemyRegionChangeEffect)) {
                
                EnemyRegionChangeEffect icchanges = (EnemyRegionChangeEffect)effect;
                
                // The old indicator is removed under the cached position and a new one spawned
                // there with the new sector count; RegionShape keeps its cached shape until
                // rebuilt with forceRefresh.
                combatManager.boardManager.regionIndicatorManager.DespawnIndicator(cachedEnemyPosition);

                currentSectors = new HashSet<Rotation>(icchanges.newSect);
                regionIndicator = combatManager.boardManager.regionIndicatorManager.SpawnIndicator(cachedEnemyPosition, currentSectors.Count, currentSectors, cachedEnemyPosition - cachedRegionCenterPosition, this);

                await UniTask.NextFrame();

            }
            else if(effType == typeof(EnemyShapeRandomizationEffect)) {

                await regionIndicator.ActivateIntent(intentIndex);

                EnemyShapeRandomizationEffect ssEffect = (EnemyShapeRandomizationEffect)effect;

                // Every card in combat gets its own random pick from these options.
                List<Shape> shapeOptions = ssEffect.GetRandomizationOptions(this);


                foreach(SigilDefinition sd in CombatManager.Instance.AllCards()) {
                    if(sd != null) {

                        Shape newShape;

                        using (var rng = CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_EnemyEffects)) {
                            newShape = shapeOptions[UnityEngine.Random.Range(0, shapeOptions.Count)].Copy();
                        }

                        //to avoid breaking stencils, add non default tiles randomly back after modifying the shape

                        foreach(Tile.TileTypes tt in Tile.NonStandardTileTypes) {
                            // Non-default tiles the card had are re-added, one per counted tile,
                            // at random Default positions of the new shape; if no Default position
                            // is found that tile is dropped.
                            int requestedStacks = sd.CountTilesOfType(tt);
                            if(requestedStacks > 0) {
                                for(int i = 0; i < requestedStacks; i++) {
                                    if(newShape.FindRandomPosition(out var foundPos, Tile.TileTypes.Default)) {
                                        newShape.AddTile(foundPos, new Tile(tt));
                                    }
                                }
                            }
                        }

                        // The change is queued and processed per card, so cards are reshaped one
                        // after another.
                        combatManager.SigilEffectBuffer.AddLast(new ForceCardChangeShapeEffect() { Sigil = sd, newShape = newShape });

                        await combatManager.ProcessEffectQueue();

                    }
                }

            }
            else if(effType == typeof(EnemySigilEffectToAllCardsEffect)) {
                await regionIndicator.ActivateIntent(intentIndex);

                EnemySigilEffectToAllCardsEffect sEffect = (EnemySigilEffectToAllCardsEffect)effect;

                foreach(SigilDefinition sd in CombatManager.Instance.AllCards()) {
                    if(sd != null) {
                        // The same effect object is reused for every card; its Sigil is reassigned
                        // only after the previous card's queue has been processed.
                        sEffect.allCardsEffect.Sigil = sd;
                        combatManager.SigilEffectBuffer.AddLast(sEffect.allCardsEffect);
                        await combatManager.ProcessEffectQueue();
                    }
                }


            }
            else if(effType == typeof(EnemyBoardChangeEffect)) {
                await regionIndicator.ActivateIntent(intentIndex);

                EnemyBoardChangeEffect boardChangeEffect = (EnemyBoardChangeEffect)effect;
                List<EnemyBoardChangeEffect.BoardEdit> addedEdits = boardChangeEffect.addedBoardEdits;
                // The static helper applies the edits in list order before any moon scaling or
                // grid resize.
                EnemyBoardEdit(combatManager, addedEdits);
                if(boardChangeEffect.scaleMoon && MoonScaleSetter.Instance != null) {
                    MoonScaleSetter.Instance.SetTargetScale(boardChangeEffect.targetMoonScale);
                }
                // Resizing the grid also shakes the screen, pulses the moon volume and waits one
                // second of unscaled time.
                if(boardChangeEffect.updateBoardGrid && CombatManager.Instance != null) {
                    ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
                    MoonGrowVolume.Pulse();
                    CombatManager.Instance.boardManager.SetBoardSizeVisuals(boardChangeEffect.boardSize);
                    await UniTask.WaitForSeconds(1f, true);
                }

                // At act depth 2 the two named alternate boss phases expand their indicator after
                // the board change.
                if(RenreDor.GameState.CardSetManager.Instance.cardRewardManager.currentAct.actDepth == 2) {
                    switch(internalName) {
                        case "act3_boss_alternate":
                            regionIndicator.ExpandBoss3_Alternate_Phase1();
                            break;
                        case "act3_boss_alternate_phase2":
                            regionIndicator.ExpandBoss3_Alternate_Phase2();
                            break;
                        default:
                            break;
                    }
                }
            }
            else if(effType == typeof(EnemyBoardSpinEffect)) {
                await regionIndicator.ActivateIntent(intentIndex);

                EnemyBoardSpinEffect spinBoardEffect = (EnemyBoardSpinEffect)effect;

                await combatManager.SpinBoard(spinBoardEffect.clockwiseSpinAmount);
                
            }
            else if(effType == typeof(EnemySummonEffect)) {

                EnemySummonEffect enemySummonEffect = (EnemySummonEffect)effect;

                List<SingleEncounterEnemy> toSummon = enemySummonEffect.toSummon;

                // -1 health and null statuses are passed on when nothing is inherited.
                int health = -1;
                List<StatusEffect> bonusStatuses = null;

                // inhertHealth gives the summons this enemy's current health.
                if(enemySummonEffect.inhertHealth) {
                    health = state.curHealth;
                }

                // Inherited statuses copy this enemy's list minus SlimeSplit and minus any type
                // named in nonInheritedEffects; without inheritance, the nonInheritedEffects list
                // itself becomes the bonus statuses.
                if(enemySummonEffect.inhertStatus){
                    bonusStatuses = new List<StatusEffect>(state.statusEffects);
                    bonusStatuses.RemoveAll(status => status.type == StatusEffect.Status.SlimeSplit);
                    if(!enemySummonEffect.nonInheritedEffects.IsNullOrEmpty()) {
                        bonusStatuses.RemoveAll(checkStatus => enemySummonEffect.nonInheritedEffects.Any(status => status.type == checkStatus.type));
                    }
                }
                else if (!enemySummonEffect.nonInheritedEffects.IsNullOrEmpty()){
                    bonusStatuses = new List<StatusEffect>(enemySummonEffect.nonInheritedEffects);
                }

                foreach(SingleEncounterEnemy singleEnc in toSummon) {
                    await CombatManager.Instance.SpawnEnemy(singleEnc.encounterEnemy, health, bonusStatuses);
                    // During the player's turn, readied summons decide their move at once; every
                    // listed enemy with the summoned internal name is updated, including ones that
                    // existed before.
                    if(enemySummonEffect.startWithIntentReadied && CombatManager.Instance.IsPlayerTurn()) {
                        foreach(Enemy e in GetEnemies()) {
                            if(e.internalName == singleEnc.encounterEnemy.enemy.GetEnemy().internalName) {
                                e.DetermineMove(CombatManager.Instance, CombatManager.Instance.playerRepresentation.state);
                                CombatManager.Instance.UpdateEnemy(e);
                            }
                        }
                    }
                }

                await UniTask.NextFrame();


            }
            else if(effType == typeof(EnemyRemoveSigilEffect)) {
                
                EnemyRemoveSigilEffect removeSigilEffect = (EnemyRemoveSigilEffect)effect;

                SigilDefinition sigilToCheck = removeSigilEffect.toRemove;

                // Matches by internal name; without removeAll only the first match on the board is
                // taken.
                List<SigilDefinition> toRemove = new List<SigilDefinition>();
                foreach(SigilDefinition sd in CombatManager.mainBoard) {
                    if(sd._internalName == sigilToCheck._internalName) {
                        toRemove.Add(sd);
                        if(!removeSigilEffect.removeAll) break;
                    }
                }
                
                foreach(SigilDefinition sd in toRemove) {
                    if(sd != null) await CombatManager.Instance.ExpireSigil(sd, false, false);
                }
                
                await UniTask.NextFrame();

            }
            else if(effType == typeof(EnemyInfuseAllCardsEffect)) {

                await regionIndicator.ActivateIntent(intentIndex);

                EnemyInfuseAllCardsEffect enemyInfuseEffect = (EnemyInfuseAllCardsEffect)effect;

                // Adds and removes the effect's attributes on cards in all piles through one
                // queued effect.
                ChangeCardGroupPropertiesEffect cardEffect = new ChangeCardGroupPropertiesEffect() { attributesToAdd = enemyInfuseEffect.attributesToAdd, attributesToRemove = enemyInfuseEffect.attributesToRemove, allPiles = true};

                combatManager.SigilEffectBuffer.AddLast(cardEffect);
                await combatManager.ProcessEffectQueue();

            }
            else if(effType == typeof(EnemySelfStatusEffect)) {

                await regionIndicator.ActivateIntent(intentIndex);

                EnemySelfStatusEffect enemyStatusEffect = (EnemySelfStatusEffect)effect;

                List<CombatParameter> toModify = enemyStatusEffect.GetCombatParameters();
                foreach(CombatParameter par in toModify) {

                    combatManager.ProcessEnemyCombatParameter(par, this);

                }

                // Later steps read the first parameter's effect, so moves without an
                // ApplyEffectInstance first stop after processing their parameters.
                if(toModify.IsNullOrEmpty() || !(toModify[0] is ApplyEffectInstance)) {
                    return;
                }

                CombatParameter firstParam = toModify[0];
                ApplyEffectInstance appliedEffect = firstParam as ApplyEffectInstance;

                await UniTask.WaitForSeconds(.3f); //extra secs

                StatusEffect statusEffect = appliedEffect.effect;

                bool skipStatusGiving = false;

                // setFixedValue sets the stack count to the target instead of adding: with a
                // target of 5 and 3 current stacks, 2 are given; a target of 0 clears the status
                // and gives nothing.
                if(enemyStatusEffect.setFixedValue) {

                    if(statusEffect.stacks == 0) {
                        skipStatusGiving = true;
                        await ClearStatusEffect(statusEffect.type, instantaneous: enemyStatusEffect.instant);
                    }
                    
                    statusEffect.stacks -= CountStacksOf(statusEffect.type, statusEffect.affectAllies);
                }

                if(!skipStatusGiving) {
                    await ReceiveStatusEffect(statusEffect, instantaneous: enemyStatusEffect.instant, allowOmenConversion: true);
                }
            }
            else if(effType == typeof(EnemyOtherGainStatus)) {

                await regionIndicator.ActivateIntent(intentIndex);

                EnemyOtherGainStatus giveStatusEffect = (EnemyOtherGainStatus)effect;
                
                List<CombatParameter> toModify = giveStatusEffect.GetCombatParameters();
                Enemy enemyToModify = null;
                // When several enemies share the target's internal name, the last one in the list
                // receives the status.
                foreach(Enemy e in enemies) {
                    if(e != null && giveStatusEffect.targetEnemy != null && e.internalName == giveStatusEffect.targetEnemy.internalName) {
                        enemyToModify = e;
                    }
                }

                if(enemyToModify != null) {
                    await enemyToModify.ReceiveStatusEffect(giveStatusEffect.effect, instantaneous: false);
                }

            }
            else if(effType == typeof(EnemyGivePlayerCardEffect)) {

                //start hand shake anim?
                int shakeRequest = ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.SmallOngoing);

                await UniTask.WaitForSeconds(.25f);

                await regionIndicator.ActivateIntent(intentIndex);
                
                // The shake runs only while the intent animates.
                ScreenShakeManager.StopShake(shakeRequest);

                EnemyGivePlayerCardEffect enemyGiveCard = (EnemyGivePlayerCardEffect)effect;

                foreach(CombatParameter cp in enemyGiveCard.GetCombatParameters()) {
                    combatManager.ProcessEnemyCombatParameter(cp, this);
                }
                
                await UniTask.WaitForSeconds(.05f);

                
                // Hand and discard targets move the new card onto its own pile after adding it;
                // other piles can be shuffled after adding.
                if(enemyGiveCard.targetPile == CombatPileType.InHand) {
                    SigilDefinition cardToMove = await combatManager.AddCard(enemyGiveCard.card, CombatPileType.InHand);
                    await combatManager.MoveCard(cardToMove, CombatPileType.InHand, CombatPileType.InHand);
                }
                else if(enemyGiveCard.targetPile == CombatPileType.DiscardPile) {
                        
                    SigilDefinition cardToMove = await combatManager.AddCard(enemyGiveCard.card, enemyGiveCard.targetPile);
                    await combatManager.MoveCard(cardToMove, CombatPileType.DiscardPile, CombatPileType.DiscardPile);

                }
                else {
                    await combatManager.AddCard(enemyGiveCard.card, enemyGiveCard.targetPile);

                    if(enemyGiveCard.shuffle) {
                        await combatManager.Shuffle(enemyGiveCard.targetPile);
                    }
                }

                await UniTask.WaitForSeconds(.2f);


            }
            else if(effType == typeof(EnemyStealPlayerCardEffect)) {
                
                //start hand shake anim?
                int shakeRequest = ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.SmallOngoing);
                await UniTask.WaitForSeconds(.25f);
                await regionIndicator.ActivateIntent(intentIndex);
                
                ScreenShakeManager.StopShake(shakeRequest);

                EnemyStealPlayerCardEffect enemyStealCard = (EnemyStealPlayerCardEffect)effect;

                foreach(CombatParameter cp in enemyStealCard.GetCombatParameters()) {
                    combatManager.ProcessEnemyCombatParameter(cp, this);
                }
                
                await UniTask.WaitForSeconds(.05f);
                
                // Nothing is destroyed or stored when the effect reports no stolen card.
                enemyStealCard.GetStolenCard(out SigilDefinition stolenCard, out CombatPileType pileLocation);

                if(stolenCard != null) {
                    await combatManager.DestroyCard(stolenCard, pileLocation);

                    await UniTask.WaitForSeconds(.2f);

                    // The card is kept on a status so it can be returned on death:
                    // TrackedStolenCard uses trackedStolenCardStacks with a minimum of 1,
                    // StolenCard always uses 1 stack.
                    StatusEffect newEffect = new StatusEffect() { type = enemyStealCard.useTrackedStolenCardStatus ? StatusEffect.Status.TrackedStolenCard : StatusEffect.Status.StolenCard, sigil = stolenCard, stacks =  enemyStealCard.useTrackedStolenCardStatus ? Mathf.Max(1, enemyStealCard.trackedStolenCardStacks) : 1};
                    await ReceiveStatusEffect(newEffect, instantaneous: false);
                }
                
                await UniTask.WaitForSeconds(.3f);
                
                
            }
            else if(effType == typeof(EnemyPopupEffect)) {
                EnemyPopupEffect popupEffect = (EnemyPopupEffect)effect;

                // The pre-popup delay, in unscaled time, applies only when at least one popup key
                // has not occurred yet.
                if(popupEffect.popupKeys.Any((key) => !FullScreenPopupManager.EventHasOccurred(key))) {
                    await UniTask.WaitForSeconds(popupEffect.prePopupDelay_Unscaled, true);
                }

                await FullScreenPopupManager.TrySetCurrentPopupsAsync(popupEffect.popupKeys);
            }
            else if(effType == typeof(EnemyClearAllStatusEffect)) {
                await ClearAllStatusEffects();
            }

            //complete normal handling

            effect.OnAfterProcessing();

        }

        /// <summary>
        /// Only the first stun per stunned period does work: it sets the stun turn count from the
        /// logic, plays every instant stun move with intent index -1, then respawns intent visuals
        /// so stunnedMoves show.
        /// </summary>
        public override async UniTask OnStunned() {
            if(isStunned) return;
            isStunned = true;
            enemyLogic.stunnedTurnsRemaining = enemyLogic.GetPostStunnedTurnCount();
            foreach(EnemyEffect playNowMove in instantStunnedMoves) {
                await ProcessMove(playNowMove, PlayerRepresentation.Instance, combatManager, -1);
            }
            ForceUpdateIntent();
            UnityEngine.Debug.Log("Enemy stunned!");
            
        }

        /// <summary>
        /// Marks the split attempt once and refreshes intents so GetMoves can return on-split
        /// moves.
        /// </summary>
        public override async UniTask OnSplitStunned() {
            if(isTryingToSplit) return;
            isTryingToSplit = true;
            UnityEngine.Debug.Log("Enemy attempting to split next turn!");
            ForceUpdateIntent();
        }

        /// <summary>
        /// Applies edits in list order. Addition translates the shape and adds it to the board;
        /// Shift and ReverseShift move a board chunk forward or back unless a moon preset takes its
        /// place.
        /// </summary>
        public static void EnemyBoardEdit(CombatManager combatManager, List<EnemyBoardChangeEffect.BoardEdit> addedEdits) {
            addedEdits.ForEach(addedEdit => {
                switch(addedEdit.editType) {
                    case (EnemyBoardChangeEffect.BoardEdit.EditType.Removal):
                        break;
                    case (EnemyBoardChangeEffect.BoardEdit.EditType.Addition):
                        Shape addShape = addedEdit.shapeData.GetShape().Translated(new Position(addedEdit.translation));
                        CombatManager.Instance.AddBoardShape(addShape);
                        break;
                    case (EnemyBoardChangeEffect.BoardEdit.EditType.Shift):
                        if(addedEdit.editPreset == EnemyBoardChangeEffect.BoardEdit.EditPreset.Moon_Expand) {
                            CombatManager.Instance.TranslateBoardChunk_Boss2Preset_Open();
                        }
                        else {
                            combatManager.TranslateBoardChunk(addedEdit.shapeData.GetShape(), new Position(addedEdit.translation), false);
                        }
                        break;
                    case (EnemyBoardChangeEffect.BoardEdit.EditType.ReverseShift):
                        if(addedEdit.editPreset == EnemyBoardChangeEffect.BoardEdit.EditPreset.Moon_Collapse) {
                            CombatManager.Instance.TranslateBoardChunk_Boss2Preset_Close();
                        }
                        else {
                            combatManager.TranslateBoardChunk(addedEdit.shapeData.GetShape(), new Position(addedEdit.translation), true);
                        }
                        break;
                    case (EnemyBoardChangeEffect.BoardEdit.EditType.Merge):
                        break;
                }
            });
        }

        /// <summary>
        /// Instantiates a status feedback to be parented to a slot
        /// </summary>
        public EnemyStatusFeedback InitializeEnemyStatusFeedback() {

            // The feedback is not a child of the enemy, so destroying the enemy's object does not
            // destroy it.
            EnemyStatusFeedback feedback = Instantiate(enemyStatusFeedbackPrefab, transform.parent);

            return feedback;

        }

        /// <summary>
        /// This is called when the enemy has died, but it has not been removed from combat yet
        /// </summary>
        public override async UniTask OnBeforeDeath(bool instantaneous = false, bool forceProcessQueue = false) {

            // Death moves are fetched before the state changes below.
            List<EnemyEffect> enemyDeathEffects = GetOnDeathMoves(combatManager);

            bool fled = CountStacksOf(StatusEffect.Status.Enemy_Fled) > 0;
            int maxHPstole = CountStacksOf(StatusEffect.Status.StolenMaxHealth);

            // Stolen max health goes back to the player only when the enemy died rather than fled.
            if(!fled && maxHPstole > 0) {
                await PlayerRepresentation.Instance.ProcessMaxHealthGain(maxHPstole, false);
            }

            // The combat manager learns of the death before stolen cards return.
            await combatManager.OnEnemyDied(this);

            // Find returns the first status of each kind, so one card returns per stolen-card
            // kind.
            if(CountStacksOf(StatusEffect.Status.StolenCard) > 0) {
                SigilDefinition sigilToReturn = state.statusEffects.Find((status) => status.type == StatusEffect.Status.StolenCard).sigil;
                if(sigilToReturn != null) {
                    await ReturnStolenCardToHand(sigilToReturn);
                }
                else {
                    UnityEngine.Debug.LogWarning("Stolen card is null when returning");
                }
            }

            if (CountStacksOf(StatusEffect.Status.TrackedStolenCard) > 0) {
                SigilDefinition sigilToReturn = state.statusEffects.Find((status) => status.type == StatusEffect.Status.TrackedStolenCard).sigil;
                if (sigilToReturn != null) {
                    await ReturnStolenCardToHand(sigilToReturn);
                }
                else {
                    UnityEngine.Debug.LogWarning("Tracked stolen card is null when returning");
                }
            }

            // A clear-all-status effect is always appended last, so statuses are cleared only
            // after the other death moves.
            enemyDeathEffects.Add(new EnemyClearAllStatusEffect() { source = this, suppressIntent = true });

            // Moves are only queued here; they run when the combat manager's queue is processed,
            // which this method forces only when forceProcessQueue is set.
            foreach(EnemyEffect deatheffect in enemyDeathEffects) {
                if(!instantaneous) await UniTask.WaitForSeconds(.05f);
                combatManager.EnqueueEnemyDeathEffect(this, deatheffect);
            }

            if(forceProcessQueue) {
                await combatManager.ProcessEffectQueue();
            }

        }

        /// <summary>
        /// Called when a tracked stolen card status goes away; the return may play the first-return
        /// dialog.
        /// </summary>
        public async UniTask OnTrackedStolenCardStatusRemoved(StatusEffect removedStatus, bool instantaneous) {
            if(removedStatus.sigil == null) {
                Debug.LogWarning("Tracked stolen card status removed without a stored card");
                return;
            }

            await ReturnStolenCardToHand(removedStatus.sigil, allowFirstTrackedDialog: true, instantaneous: instantaneous);
        }

        /// <summary>
        /// Adds the card to the hand through the combat manager, then moves it within the hand;
        /// returns quietly when the card or the combat manager is missing.
        /// </summary>
        private async UniTask ReturnStolenCardToHand(SigilDefinition stolenCard, bool allowFirstTrackedDialog = false, bool instantaneous = false) {
            if(stolenCard == null || combatManager == null) {
                return;
            }

            if(allowFirstTrackedDialog) {
                await combatManager.TryPlayAct4FirstTrackedCardReturnDialog();
            }

            SigilDefinition cardToMove = await combatManager.AddCard(stolenCard, CombatPileType.InHand, true, false);
            if(cardToMove != null) {
                await combatManager.MoveCard(cardToMove, CombatPileType.InHand, CombatPileType.InHand);
                if(!instantaneous) {
                    await UniTask.WaitForSeconds(.2f);
                }
            }
        }

        private void EnqueueStatusEffectFeedback(StatusEffect effect) {
            statusEffectQueue.Enqueue(effect);
        }
        /// <summary>
        /// Shows one queued status: spawns feedback and plays a positive or negative status sound.
        /// </summary>
        private void DequeueStatusEffectFeedback() {
            // Skips when the enemy is already destroyed, which can happen between coroutine waits.
            if(this.gameObject == null || this == null) return;

            if(statusEffectQueue.Count == 0) {
                return;
            }
            StatusEffect toDeque = statusEffectQueue.Dequeue();
            //Feedback
            var feedback = InitializeEnemyStatusFeedback();
            feedback.ShowStatusEffect(toDeque);

            if(toDeque.IsPositive()) {
                AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_ReceiveStatus_Pos);
            }
            else {
                AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_ReceiveStatus_Neg);
            }
        }
        /// <summary>
        /// Starts the coroutine only when none is running; the queue is shared, so a running
        /// coroutine also picks up statuses added later.
        /// </summary>
        private void StartDequeuingStatusFeedbacks() {
            if(this == null || this.gameObject == null) return;

            if(activeStatusEffectDequeueCoroutine != null) {
                return;
            }

            activeStatusEffectDequeueCoroutine = DequeueStatusesCoroutine();
            StartCoroutine(activeStatusEffectDequeueCoroutine);
        }


        /// <summary>
        /// Shows queued feedback every 0.5 seconds; while more than three remain after a dequeue
        /// the wait shrinks to 0.5 × 3 / remaining, e.g. 6 remaining gives 0.25 seconds. Clears the
        /// handle when empty so a later status can start a new run.
        /// </summary>
        IEnumerator DequeueStatusesCoroutine() {
            while(statusEffectQueue.Count > 0) {
                DequeueStatusEffectFeedback();
                float duration = .5f;
                if(statusEffectQueue.Count > 3) {
                    duration *= 3f/statusEffectQueue.Count;
                }
                yield return new WaitForSeconds(duration);
            }
            activeStatusEffectDequeueCoroutine = null;
        }

        /// <summary>
        /// Queues visual feedback before the base class applies the status, then recomputes the
        /// blocked markers from the enemy's current attack moves.
        /// </summary>
        public override async UniTask ReceiveStatusEffect(StatusEffect newEffect, bool updateVisuals = true, bool instantaneous = false, bool allowOmenConversion = true) {

            //Ui Feedback
            if(updateVisuals && newEffect.ShowAppliedVisuals()) {
                EnqueueStatusEffectFeedback(newEffect);
                StartDequeuingStatusFeedbacks();
            }

            await base.ReceiveStatusEffect(newEffect, updateVisuals, instantaneous, allowOmenConversion);

            if(updateVisuals) {

                // These read the strongest attack move and return -1 when there is none.
                int beforeShield = MaximumDamageAmountBeforeShield();
                int beforeTube = MaximumDamageAmountBeforeTube();
                int afterShield = MaximumDamageAmountAfterShield();
                
                int shield = state.IndexOfEffectWithProperties(StatusEffect.Status.ShieldApplied);

                // Fully blocked means the strongest attack has positive damage, processed damage
                // of zero or less, and a shield status with positive stacks; e.g. before-shield 8,
                // after-shield 0 and 12 shield stacks gives true.
                bool wouldBlock = (beforeTube > 0 || beforeShield > 0) &&
                    ((afterShield <= 0) && (shield != -1)) &&
                    state.statusEffects[shield].stacks > 0;
                
                if(!wouldBlock) {
                    // Without such a shield, an attack whose processed damage is zero or less
                    // still counts as blocked while the enemy has a weakness or wound status.
                    if(beforeTube > 0 || beforeShield > 0) { //Possible instant kill for weakness or wound
                        if(state.statusEffects.Any((effect) => 
                            effect.type == StatusEffect.Status.TempWeakness ||
                            effect.type == StatusEffect.Status.Weakness ||
                            effect.type == StatusEffect.Status.Wound ||
                            effect.type == StatusEffect.Status.GapingWound)
                            ) { 
                            wouldBlock = afterShield <= 0;
                        }
                    }
                }

                SetFullyBlocked(wouldBlock);
                SetAnyBlocked(shield != -1 && state.statusEffects[shield].stacks > 0);
            }
            // The first-stage kill status hides the health UI and plays a fake death while the
            // enemy stays in combat.
            if(newEffect.type == StatusEffect.Status.B3_KilledStage1) {
                enemyUiController.SetVisible(false);
                enemyVisuals.FakeDeath();
            }
        }

        /// <summary>
        /// Takes the attack move with the largest raw damageAmount (the first wins a tie), runs a
        /// Copy() of it with the same target through the combat manager's enemy processing, and
        /// returns the processed amount; 0 when there is no attack.
        /// </summary>
        public int MaximumDamageAmountAfterShield() {
            List<EnemyEffect> moves = GetMoves();
            DamageInstance maxDamageInstance = null;
            foreach(EnemyEffect effect in moves) {
                if(effect is EnemyAttackEffect) {

                    DamageInstance damageInstance = ((effect as EnemyAttackEffect).GetCombatParameters()[0] as DamageInstance);

                    if(maxDamageInstance == null || damageInstance.damageAmount > maxDamageInstance.damageAmount) {
                        
                        maxDamageInstance = damageInstance;
                    }
                }
            }
            if(maxDamageInstance == null) {
                return 0;
            }


            DamageInstance copiedInstance = ((DamageInstance)(maxDamageInstance.Copy()));
            copiedInstance.target = maxDamageInstance.target;

            CombatManager.Instance.ProcessEnemyCombatParameter(copiedInstance, this);

            return copiedInstance.damageAmount;
            
        }

        /// <summary>
        /// Picks the attack move whose first parameter has the largest raw damageAmount; earlier
        /// moves win ties, and null means no attacks. Only the first parameter of each attack is
        /// considered.
        /// </summary>
        DamageInstance MaximumDamageInstanceBeforeTube() {
            List<EnemyEffect> moves = GetMoves();
            DamageInstance maxDamageInstance = null;
            foreach(EnemyEffect effect in moves) {
                if(effect is EnemyAttackEffect) {

                    DamageInstance damageInstance = ((effect as EnemyAttackEffect).GetCombatParameters()[0] as DamageInstance);

                    if(maxDamageInstance == null || damageInstance.damageAmount > maxDamageInstance.damageAmount) {
                        
                        maxDamageInstance = damageInstance;
                    }
                }
            }

            return maxDamageInstance;
        }

        /// <summary>
        /// Raw strongest damage, or -1 without attacks.
        /// </summary>
        public int MaximumDamageAmountBeforeTube() {
            DamageInstance maximumDamageInstance = MaximumDamageInstanceBeforeTube();
            if(maximumDamageInstance == null) {
                return -1;
            }
            return maximumDamageInstance.damageAmount;
        }
        
        /// <summary>
        /// Like the after-shield version but passes ignoreShield false explicitly and returns -1
        /// rather than 0 when there is no attack.
        /// </summary>
        public int MaximumDamageAmountBeforeShield() {
            DamageInstance maximumDamageInstance = MaximumDamageInstanceBeforeTube();
            if(maximumDamageInstance == null) {
                return -1;
            }


            DamageInstance copiedInstance = ((DamageInstance)(maximumDamageInstance.Copy()));
            copiedInstance.target = maximumDamageInstance.target;

            CombatManager.Instance.ProcessEnemyCombatParameter(copiedInstance, this, ignoreShield: false);

            return copiedInstance.damageAmount;
        }

        /// <summary>
        /// Tries anchors in order and stops at the first successful placement. Point-down
        /// coordinates anchor one row below with rotation Twelve, others one row above with
        /// rotation Six.
        /// </summary>
        bool TrySmartPlacement(CombatManager combatManager, EnemySmartPlaySigilEffect smartPlaySigilEffect, SigilDefinition toPlaceSigil, HashSet<Geometry.Position> allowedPlacementZone, List<Geometry.Position> boardPositions, bool ignoreZone) {
            foreach(Geometry.Position pos in boardPositions) {
                Geometry.Pose pose;

                if(pos.IsPointDownCoordinate()) {
                    pose = new Geometry.Pose(pos.Translated(new Geometry.Position(0,-1)), Rotation.Twelve);
                }
                else {
                    pose = new Geometry.Pose(pos.Translated(new Geometry.Position(0,1)), Rotation.Six);
                }

                LocatedShape ls = new LocatedShape(toPlaceSigil._defaultShape.shape, pose);

                //Ensure placement zone is okay
                if(!ignoreZone) {
                    // Any transformed tile outside the allowed zone skips this anchor.
                    if(ls.TransformedShape.Tiles.Keys.Any((transformedPos) => { return !allowedPlacementZone.Contains(transformedPos); })) continue;
                }

                var placementCheck = CombatManager.mainBoard.CheckCollision(toPlaceSigil._defaultShape.shape, pose);
                // Placing on ghosts narrows the collision result by the Ghost attribute before the
                // empty check.
                if(smartPlaySigilEffect.allowPlacingOnGhost) {
                    placementCheck.FilterBy((sigil) => sigil.HasAttribute(SpecialAttribute.attributeType.Ghost, SpecialAttributeFilter.All));
                }

                if(placementCheck.CollidingShapes.Count == 0) {

                    bool couldPlace = false;

                    if(pos.IsPointDownCoordinate()) {
                        couldPlace = combatManager.TryPlaceSigil(toPlaceSigil, pose, fromHand: false); //needed to make this call because its a point down
                    }
                    else {
                        couldPlace = combatManager.TryPlaceSigil(toPlaceSigil, pose, fromHand: false); //try to call this, but its a fallback, so its fine
                    }

                    if(couldPlace) {
                        AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_PlaceSigil);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a one-step dialog from a randomly chosen localization path. Paths must start with
        /// "Dialog/" and have a key after it, e.g. "Dialog/Taunt" gives key "Taunt"; null is
        /// returned, with a warning, for a missing, blank or wrongly prefixed path or when no
        /// positive delay exists.
        /// </summary>
        private static SpecialDialogData SelectDelayEffectDialog(EnemyDelayEffect enemyDelayEffect) {
            if(enemyDelayEffect?.specialDialogLocalizationPaths == null) {
                return null;
            }

            enemyDelayEffect.specialDialogLocalizationPaths.ApplySerializedWeightsIfEmpty();

            string localizationPath = enemyDelayEffect.specialDialogLocalizationPaths.SelectRandom();
            if(string.IsNullOrWhiteSpace(localizationPath)) {
                Debug.LogWarning("EnemyDelayEffect selected an empty special dialog localization path.");
                return null;
            }

            if(!localizationPath.StartsWith("Dialog/", StringComparison.Ordinal)) {
                Debug.LogWarning("EnemyDelayEffect special dialog path must start with 'Dialog/'. Received '" + localizationPath + "'.");
                return null;
            }

            string dialogKey = localizationPath.Substring("Dialog/".Length);
            if(string.IsNullOrWhiteSpace(dialogKey)) {
                Debug.LogWarning("EnemyDelayEffect special dialog path '" + localizationPath + "' is missing a dialog localization key.");
                return null;
            }

            // The dialog's delay prefers dialogDelayAmount and falls back to the effect's
            // delayAmount, e.g. 0 and 2.5 give 2.5.
            float delayAmount = enemyDelayEffect.dialogDelayAmount > 0f ? enemyDelayEffect.dialogDelayAmount : enemyDelayEffect.delayAmount;
            if(delayAmount <= 0f) {
                Debug.LogWarning("EnemyDelayEffect special dialog path '" + localizationPath + "' has no positive delay to display for.");
                return null;
            }

            StageEventEncounterData dialogData = new StageEventEncounterData() {
                dialogSet = new DialogSet() {
                    _dialogLocKey = dialogKey,
                    useTypewritter = false,
                    responseOptions = new List<DialogSet.DialogResponse>()
                },
                visuals = new StageEventEncounterData.StageEventEncounterDataVisuals() {
                    visualType = EncounterVisualType.None
                },
                isFromSpecialDialog = true,
                delayContinuation = true,
                delayAmount = delayAmount
            };

            SpecialDialogData specialDialog = new SpecialDialogData();
            specialDialog.dialogSteps.Add(dialogData);
            return specialDialog;
        }

        /// <summary>
        /// Places at the identity pose and plays the placement sound on success.
        /// </summary>
        bool TryForceCenteredPlacement(CombatManager combatManager, EnemySmartPlaySigilEffect smartPlaySigilEffect, SigilDefinition toPlaceSigil) {

            bool couldPlace = combatManager.TryPlaceSigil(toPlaceSigil, Geometry.Pose.Identity, fromHand: false);

            if(couldPlace) {
                AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_PlaceSigil);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Plays hit feedback, kills through InstantlyDie, then refreshes the health bar.
        /// </summary>
        public async UniTask InstantKillEnemy() {
            AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_TakeDamage);
            TakeDamageScreenshake();
            await InstantlyDie(true);
            enemyHealthbar.SetHealth(state.curHealth, state.maxHealth, true);
        }

        /// <summary>
        /// Clamps the damage first, plays hit feedback and records dealt damage for the run, then
        /// applies it through the base class. The recorded amount is capped by current health
        /// before the damage lands, e.g. 30 damage at 12 health records 12.
        /// </summary>
        public override async UniTask ProcessDamage(int damage, bool reduceImpervious = false, bool instantaneous = false, bool maxHealthDamage = false) {
            if(this == null || this.gameObject == null) {
                return;
            }
            
            int adjustedDamage = ClampIncomingDamageToLeaveOneHealth(damage, maxHealthDamage);

            // The named alternate boss never gets hit sound or shake; it and zero damage fall
            // through to the impervious feedback when reduceImpervious is set.
            if (adjustedDamage > 0 && internalName != "act4_boss_alternate") {
                AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_TakeDamage);
                TakeDamageScreenshake();
                SaveUtility.unsafe_cachedRunData?.AddToStat_Run(RunSummary.StatType.DamageDealt, Math.Min(adjustedDamage, state.curHealth));
            }
            else if(reduceImpervious) {
                ScreenShakeManager.Instance?.Shake(ScreenShakeManager.ShakePresetType.Tiny);
                AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_Impervious);
            }

            await base.ProcessDamage(adjustedDamage, reduceImpervious, instantaneous, maxHealthDamage);   //await super call



            // Damage can change what the intents display, so they refresh here, before the alive
            // check below.
            UpdateIntent();

            //Confirm still alive
            if(this == null || this.gameObject == null) {
                return;
            }

            if(!enemyHealthbar.SafeIsUnityNull()) {
                enemyHealthbar.SetHealth(state.curHealth, state.maxHealth, true);
            }

            //Feedback Asynchronous
            if (adjustedDamage > 0 && CountStacksOf(StatusEffect.Status.GiveCardOnHit) > 0) {

                // GiveCardOnHit hands the stored card to the player after every damaging hit,
                // using the first such status found.
                await UniTask.WaitForSeconds(.05f);

                StatusEffect toGive = state.statusEffects.Find((status) => status.type == StatusEffect.Status.GiveCardOnHit);
                SigilDefinition cardToMove = await combatManager.AddCard(toGive.sigil, CombatPileType.InHand, true, true);
                if(cardToMove != null) {
                    await combatManager.MoveCard(cardToMove, CombatPileType.InHand, CombatPileType.InHand);
                    await UniTask.WaitForSeconds(.2f);
                }
            }

        }

        /// <summary>
        /// Returns early if the enemy is gone, before or after the base heal, then refreshes the
        /// bar.
        /// </summary>
        public override async UniTask ProcessHealing(int healing) {
            
            if(this == null || this.gameObject == null) {
                return;
            }

            await base.ProcessHealing(healing);     //await super call

            //Confirm still alive
            if(this == null || this.gameObject == null) {
                return;
            }

            if(!enemyHealthbar.SafeIsUnityNull()) {
                enemyHealthbar.SetHealth(state.curHealth, state.maxHealth, true);
            }
        }


        /// <summary>
        /// Shows the current GetMoves result on the indicator; ForceUpdateIntent below also
        /// respawns the visuals.
        /// </summary>
        public void UpdateIntent() { //called by things like enemy selection and intent positioning
            regionIndicator.UpdateIntent(GetMoves());
        }

        public void ForceUpdateIntent() {
            regionIndicator.UpdateIntent(GetMoves(), forceRespawnVisuals: true);
        }

        public void UpdateForcedStatusEffects() {
            enemyLogic.UpdateForcedStatusEffects(this);
        }

        /// <summary>
        /// With the KeepShieldBetweenTurns item, shield carries over minus 25, e.g. 40 becomes 15
        /// and 20 becomes 0; without it all shield is cleared. Shield changes happen before the
        /// base turn end.
        /// </summary>
        public override async UniTask OnTurnEnd() {
            if(gameObject == null) {
                return;
            }

            if(ItemDataManager.GetCurrentItems().items.Contains(ItemKey.KeepShieldBetweenTurns)) {
                int shieldAmount = CountStacksOf(StatusEffect.Status.ShieldApplied);
                shieldAmount -= 25;
                shieldAmount = Unity.Mathematics.math.max(shieldAmount, 0);

                if(shieldAmount > 0) {
                    ItemDataManager.ActivateItemVisuals(ItemKey.KeepShieldBetweenTurns);
                }

                // Clearing and then receiving gives the exact new amount rather than adding to the
                // old one; a zero amount is still received.
                await ClearStatusEffect(StatusEffect.Status.ShieldApplied);
                await ReceiveStatusEffect(new StatusEffect(){type = StatusEffect.Status.ShieldApplied, stacks = shieldAmount});
            }
            else {
                await ClearStatusEffect(StatusEffect.Status.ShieldApplied);
            }

            await base.OnTurnEnd();

        }

        /// <summary>
        /// The selfEnemy argument is ignored and this enemy is passed instead.
        /// </summary>
        public override async UniTask OnTurnStart(CombatManager combatManager, Enemy selfEnemy) {
            if(gameObject == null) {
                return;
            }

            await base.OnTurnStart(combatManager, this);

        }

        /// <summary>
        /// Routes enemy turn start and end triggers to the overrides; other triggers do nothing.
        /// </summary>
        public virtual async UniTask ProcessGlobalTrigger(SigilTrigger trigger) {
            if(this == null || this.gameObject == null) {
                return;
            }

            switch(trigger.type) {
                case SigilTrigger.SigilTriggerType.OnEnemyTurnStart:
                    await OnTurnStart(combatManager, this);
                    break;
                case SigilTrigger.SigilTriggerType.OnEnemyTurnEnd:
                    await OnTurnEnd();
                    break;
                default:
                        //do nothing
                    break;
            } 

        }

        public void OnSelect() {
            SelectionManager.Instance.OnClickDownEnemy(this);
        }

        /// <summary>
        /// Hover always notifies selection and hover listeners; the glow shows only in enemy
        /// targeting or player action, and the region highlight only in player action.
        /// </summary>
        public void OnHoverStart() {
            SelectionManager.Instance.OnEnemyHoverEnter(this);

            EnemyHoverListener.TriggerEnemyHoverStart(internalName);

            if(SelectionManager.Instance.selectionState == SelectionManager.SelectionState.enemyTargeting || SelectionManager.Instance.selectionState == SelectionManager.SelectionState.playerAction) {
                
                enemyVisuals?.glowAnimator?.SetBool("SelectionHover", true);

                if(SelectionManager.Instance.selectionState == SelectionManager.SelectionState.playerAction) {
                    regionIndicator.SetHighlighted(true);
                }
            }
        }

        public void OnHoverEnd() {
            SelectionManager.Instance.OnEnemyHoverExit(this);

            EnemyHoverListener.TriggerEnemyHoverEnd(internalName);

            if(!enemyVisuals.SafeIsUnityNull()) {
                enemyVisuals.glowAnimator.SetBool("SelectionHover", false);
            }

            regionIndicator.SetHighlighted(false);
        }

        /// <summary>
        /// Registers in the static list during Awake, so the enemy is listed before Initialize
        /// runs; the shouldBeFirstInList order also decides which boss GetBossEnemy finds first.
        /// </summary>
        public virtual void Awake() {

            if(shouldBeFirstInList) {
                enemies.Insert(0, this);
            }
            else {
                enemies.Add(this);
            }

            RegisterCombatant();
        }

        /// <summary>
        /// Destroys the tooltip group and unhooks the event listeners added in Initialize.
        /// </summary>
        public virtual void OnDestroy() {
            

            if(tooltipGroup != null) {
                Destroy(tooltipGroup.gameObject);
            }


            DeregisterIntentUpdates();
            DeregisterSelectionUpdates();
        }

        /// <summary>
        /// Runs once per enemy: the Contains check stops a second call after removal. Order
        /// matters: the enemy leaves the list before the wave check, so the check sees only
        /// survivors.
        /// </summary>
        protected override void ProcessDeath() {
            
            if(gameObject == null || !enemies.Contains(this)) {
                return;
            }


            EnemyHoverListener.TriggerEnemyHoverEnd(internalName);

            if(CountStacksOf(StatusEffect.Status.B2_TRIGGER) != 0) {
                combatManager.TranslateBoardChunk_Boss2Preset_Close();
            }

            combatManager.boardManager.regionIndicatorManager.DespawnIndicator(cachedEnemyPosition);

            AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_Death);
            OnEnemyDefeated.Invoke(this);
            enemies.Remove(this);
            
            // A dying enemy that is itself not required to be killed never ends the wave.
            // Otherwise the wave ends when no enemies remain or every remaining one is
            // kill-not-required, unless a queued death effect summons enemies.
            if(!KillNotRequired()) {
                if(enemies.Count == 0 || AreRemainingEnemiesKillRequired()) { //wave was defeated
                    if(!combatManager.EnemyDeathEffectsIncludeSummon()) {
                        
                        // Leftover kill-not-required enemies are killed before the defeated event
                        // fires.
                        KillRemainingEnemies();

                        OnAllEnemiesDefeated.Invoke();
                    }
                    
                }
            }
            
            // Retained corpses skip the death visual and are destroyed only when combat completes;
            // others are destroyed after 1.5 seconds.
            if(!retainCorpse && enemyVisuals != null) {
                enemyVisuals.EnemyDeath();
            }

            if(setInactiveOnDeath != null) {
                foreach(GameObject g in setInactiveOnDeath) {
                    g.SetActive(false);
                }
            }
            enemyUiController.SetVisible(false);

            statusZone.DespawnAllStatus_EnemyDestroyed();
            if(!retainCorpse) {
                Destroy(gameObject, 1.5f);
            }
            else {
                combatManager.OnCombatComplete.AddListener(RetainedCorpseExparation);
            }

            SaveUtility.unsafe_cachedRunData?.AddToStat_Run(RunSummary.StatType.EnemiesDefeated);

            combatManager.OnEnemyDeath();
        }

        /// <summary>
        /// Removes itself from the completion event before destroying the corpse, so it runs only
        /// once.
        /// </summary>
        private void RetainedCorpseExparation() {
            combatManager?.OnCombatComplete?.RemoveListener(RetainedCorpseExparation);
            Destroy(gameObject);
        }

        /// <summary>
        /// Iterates a copy so the walk is unaffected if the per-enemy death calls change the static
        /// list.
        /// </summary>
        private static void KillRemainingEnemies() {
            enemies.ToList().ForEach(delegate(Enemy enemy) { enemy.ProcessDeath_Internal(); });
        }

        /// <summary>
        /// True when every remaining enemy is kill-not-required, and true for an empty list.
        /// </summary>
        private static bool AreRemainingEnemiesKillRequired() {
            return enemies.All((enemy) => { return enemy.KillNotRequired(); });
        }

        /// <summary>
        /// Any stack of KillNotNeeded, SummonedMoon or B4_RevivingHand exempts this enemy from
        /// ending the wave.
        /// </summary>
        private bool KillNotRequired() {
            if( this.CountStacksOf(StatusEffect.Status.KillNotNeeded) != 0 || 
                this.CountStacksOf(StatusEffect.Status.SummonedMoon) != 0 || 
                this.CountStacksOf(StatusEffect.Status.B4_RevivingHand) != 0)
                return true;
            return false;
        }

        /// <summary>
        /// Clears static listeners and the enemy list, which would otherwise carry over between
        /// combats or scene loads.
        /// </summary>
        public static void ResetStatics() {
            Debug.Log("Reseting all static variables on Enemy class");
            OnAllEnemiesDefeated.RemoveAllListeners();
            OnEnemyDefeated.RemoveAllListeners();
            enemies.Clear();
        }

        //Enemy Selection Logic
        public static void AllowEnemySelection(bool allowSelection) {
            SetAllSelectable(allowSelection);
        }

        /// <summary>
        /// Moves every listed enemy to the second or first sorting layer in project order.
        /// </summary>
        private static void SendAllToHighlightedLayer(bool enable) {
            Debug.Log("SENDING ENEMIES TO HIGHLIGHTED LAYER " + enable);
            foreach(Enemy e in enemies) {
                if(enable) {
                    e.sortingGroup.sortingLayerID = SortingLayer.layers[1].id;
                }
                else {
                    e.sortingGroup.sortingLayerID = SortingLayer.layers[0].id; //should always be default but you should do this the proper way
                }
            }
        }

        
        /// <summary>
        /// Sets the glow animator's Selectable flag on every listed enemy that has visuals.
        /// </summary>
        private static void SetAllSelectable(bool selectable) {
            
            foreach(Enemy e in enemies) {
                if(e.enemyVisuals != null) {
                    e.enemyVisuals.glowAnimator.SetBool("Selectable", selectable);
                }
            }

        }

        [Serializable]
        public enum IntentParameter {
            Attack = 0, Buff = 1, Cast = 2, GiveCard = 3, Heal = 4, Summon = 5, Moon = 10, Unknown = 50, Stunned = 100
        }
        /// <summary>
        /// Reads from the indicator's current intents, not from the move list.
        /// </summary>
        public bool HasAttackIntent() {
            return HasIntent(IntentParameter.Attack);
        }

        public void TakeDamageScreenshake() {
            ScreenShakeManager.Instance?.Shake(ScreenShakeManager.ShakePresetType.Medium);
        }

        public EnemyReference GetReference() {
            return new EnemyReference(this);
        }


        /// <summary>
        /// Counts the attack intents this enemy currently shows
        /// </summary>
        public int TotalAttackEffects() {
            // Counts indicators of Attack type on the region indicator, so the result follows what
            // is displayed rather than GetMoves.
            int totalAttackIntents = 0;
            foreach(EnemyIntentIndicator eii in this.regionIndicator.intentIndicators) {
                if(eii.type == IntentParameter.Attack) {
                    totalAttackIntents++;
                }
            }
            return totalAttackIntents;
        }

        /// <summary>
        /// Finds the living enemy with the lowest or highest current health, skipping multi-hit
        /// immune enemies unless allowed. Ties keep list order: with health 30, 20, 20 and lowest,
        /// both 20s are kept and the earlier one is returned. Returns null when none qualify.
        /// </summary>
        internal static Enemy GetExtremeHealthEnemy(bool lowest = true, bool allowHittingImmuneEnemies = false) {
            List<Enemy> validEnemies = new List<Enemy>();
            int extremeHealth = lowest ? int.MaxValue : int.MinValue;
            foreach(Enemy e in enemies) {
                if(e.IsDead()) {
                    //already dead
                }
                else {
                    if(e.ImmuneToMultihit() && !allowHittingImmuneEnemies) {
                        //not allowed to hit them
                    }
                    else {
                        if((lowest && e.state.curHealth < extremeHealth) || (!lowest && e.state.curHealth > extremeHealth)) {
                            validEnemies.Clear();
                            validEnemies.Add(e);
                            extremeHealth = e.state.curHealth;
                        }
                        else if(e.state.curHealth == extremeHealth) {
                            validEnemies.Add(e);
                        }
                    }
                }
            }

            if(validEnemies.Count == 0) { //no enemies for this were found
                return null;
            }

            return validEnemies.First();
        }

        internal static Enemy GetHighestHealthEnemy() {
            return GetExtremeHealthEnemy(lowest: false);
        }

        /// <summary>
        /// First boss in list order, or null.
        /// </summary>
        public static Enemy GetBossEnemy() {
            foreach(Enemy e in enemies) {
                if(e.isBoss) {
                    return e;
                }
            }
            return null;
        }

        internal static Enemy GetLowestHealthEnemy() {
            return GetExtremeHealthEnemy();
        }

        /// <summary>
        /// Any Multihit_Immune_Hidden stack makes this enemy skipped by the health-extreme lookups
        /// unless they allow immune enemies.
        /// </summary>
        public bool ImmuneToMultihit() {

            if(CountStacksOf(StatusEffect.Status.Multihit_Immune_Hidden) > 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Large and extra large boards expand the indicator with the matching moon sprite; the
        /// default or any other size collapses it.
        /// </summary>
        public void UpdateFromBoardSize(BoardVisualizationManager.HexBoardSize size) {
            var expandVariation = EnemyRegionIndicator.ExpandedSpriteVariation.Default;

            switch(size) {
                case BoardVisualizationManager.HexBoardSize.Default:
                    break;
                case BoardVisualizationManager.HexBoardSize.Large:
                    expandVariation = EnemyRegionIndicator.ExpandedSpriteVariation.LargeMoon;
                    break;
                case BoardVisualizationManager.HexBoardSize.ExtraLarge:
                    expandVariation = EnemyRegionIndicator.ExpandedSpriteVariation.VeryLargeMoon;
                    break;
                default:
                    break;
            }
            switch(expandVariation) {
                case EnemyRegionIndicator.ExpandedSpriteVariation.VeryLargeMoon:
                case EnemyRegionIndicator.ExpandedSpriteVariation.LargeMoon:
                    this.regionIndicator.Expand(expandVariation);
                    break;
                case EnemyRegionIndicator.ExpandedSpriteVariation.Default:
                default:
                    this.regionIndicator.Collapse();
                    break;
            }
        }

        /// <summary>
        /// Lightning targets the assigned object when set, otherwise the enemy itself.
        /// </summary>
        public Transform GetTransformToBeHitByLightning() {
            if(locationToBeHitByLightning != null) {
                return locationToBeHitByLightning.transform;
            }
            return this.transform;
        }
    }

}
