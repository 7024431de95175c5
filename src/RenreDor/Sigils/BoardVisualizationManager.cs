/*
 * Drives the on-screen board for sigils. It keeps three sets of sigil objects: the one held under
 * the cursor (SigilInHand), the board copies in Sigils, and UntrackedSigils. It also keeps one
 * hidden overlay per enemy. Player input and cursor moves recheck placement through
 * CanPlaceHeldSigilCheck, which updates the cursor, the held sigil and SelectionManager. Combat
 * sends VisualCommand objects that ProcessVisualCommand runs as coroutines: a preplacement spawns
 * the board copy and records mostRecentlyPlacedSigil, and the later placement, cancel and spread
 * commands depend on that record. The async methods find a sigil's object by definition and play
 * its trigger, particle, damage-lightning and overglow effects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Sigils.Effects;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using RenreDor.Cards;
using RenreDor.GameState;
using Cysharp.Threading.Tasks;
using RenreDor.Combat.Interface;
using RenreDor.Audio;
using RenreDor.SceneManagement;
using Sirenix.Utilities;
using Unity.Mathematics;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

namespace RenreDor.Sigils
{
    /// <summary>
    /// Every command type handled by ProcessVisualCommand must be listed in ExpectedCommands in
    /// Awake, and every type listed there needs a case in that switch.
    /// </summary>
    public class BoardVisualizationManager : VisualizationManager
    {
        [SerializeField]
        public Canvas canvas;
        
        [SerializeField]
        public CanvasScaler canvasScaler;
        
        [Space]
        [SerializeField]
        public ControllerUIInputManager.ControllerUILayout inHandLayout;

        /// <summary>
        /// Prefab instantiated for every sigil object this class creates: held, board, untracked
        /// and enemy-region sigils.
        /// </summary>
        [Space]
        [SerializeField]
        private GameObject sigilPrefab;

        [SerializeField]
        public CursorFollower cursor;

        [SerializeField]
        private Animator placementAnimator;

        [SerializeField]
        private Animator blurryHexagonAnimator;

        [SerializeField]
        public BoardPreviewer boardPreviewer;

        [SerializeField]
        private BoardContainer boardContainer;

        [SerializeField]
        private ValidTileIndicator validTileIndicator;

        /// <summary>
        /// Parent for board sigils, untracked sigils, enemy-region sigils and valid-tile
        /// indicators. Their local positions come from Position.ToXY(Sigil.SCALE), so scaling this
        /// transform scales the whole board.
        /// </summary>
        [SerializeField]
        private Transform scalerTransform;

        [SerializeField]
        private GameObject lightningPrefab;
        
        [SerializeField]
        private Transform combatParticleContainer;
        
        


        /// <summary>
        /// Board model that every placement check and shape resync reads from. It is assigned in
        /// Initialize and must be set before UpdateGlobalPlaceablityVisuals or any placement query
        /// runs.
        /// </summary>
        public ShapeCollection<SigilDefinition> ShapeCollection;
        
        private CombatManager combatManager;

        /// <summary>
        /// Definition from the last processed preplacement. ProcessPlaceSigil,
        /// ProcessPlacementCanceled and ProcessSpreadSigil compare against it, and it is not
        /// cleared after use.
        /// </summary>
        private SigilDefinition mostRecentlyPlacedSigil;
        /// <summary>
        /// Board sigil objects that visual lookups search by definition. Removing an entry here
        /// does not destroy the object; callers pair removal with PrepDestroy.
        /// </summary>
        public List<Sigil> Sigils = new List<Sigil>();
        /// <summary>
        /// Sigils spawned by SpawnUntrackedBoardSigil. They never enter Sigils, so definition
        /// lookups, shape resyncs and AllOnBoardSigils ignore them.
        /// </summary>
        public List<Sigil> UntrackedSigils = new List<Sigil>();

        /// <summary>
        /// One overlay sigil per enemy, built by UpdateEnemyRegionSigils. Their renderers stay
        /// hidden unless the held sigil has shield or damage tiles.
        /// </summary>
        public Dictionary<Enemy, Sigil> EnemyRegionSigils = new Dictionary<Enemy, Sigil>();
        public List<Transform> enemyAnchorMap = new List<Transform>();
        
        /// <summary>
        /// One indicator per board container position, rebuilt in full by
        /// UpdateGlobalPlaceablityVisuals and toggled by UpdateGlobalSigilPlaceability.
        /// </summary>
        private Dictionary<Position, ValidTileIndicator> validTileIndicatorMap = new Dictionary<Position, ValidTileIndicator>();

        public EnemyRegionIndicatorManager regionIndicatorManager;

        [SerializeField]
        private SigilDefinition enemyRegionSigilDefinition;

        [SerializeField]
        private Animator ScalingBodyAnimator;
        
        /// <summary>
        /// Sigil object parented under the cursor container while the player holds it. It is null
        /// when nothing is held, and most placement logic branches on that.
        /// </summary>
        public Sigil SigilInHand;
        
        public UnityEvent OnCursorPoseChanged;
        public UnityEvent OnPreviewSigilPlaced = new UnityEvent();
        
        private MainInput input;
        private InputAction placeSigilAction;
        /// <summary>
        /// The delegates are kept in fields so OnDestroy can unsubscribe the same instances it
        /// subscribed in Awake.
        /// </summary>
        private Action<InputAction.CallbackContext> sigilPlacedAction;
        private UnityAction sigilPlaceablityAction;
        private UnityAction cursorUpdatedAction;
        private Camera mainCamera;

        /// <summary>
        /// Sent before the model confirms a placement. It spawns the board copy at Pose and records
        /// SigilDefinition as the most recent placement.
        /// </summary>
        public class SigilPreplacementVisualEffect : VisualCommand
        {
            public Pose Pose;
            public SigilDefinition SigilDefinition;
        }

        /// <summary>
        /// Confirms a placement. If its definition differs from the one recorded at preplacement,
        /// the board resyncs shapes and the preplaced object is re-pointed at this definition.
        /// </summary>
        public class SigilPlacementVisualEffect : VisualCommand
        {
            public SigilDefinition SigilDefinition;
        }

        /// <summary>
        /// Removes the board object for sigil. useBurnVisuals is passed to PrepDestroy as its third
        /// argument.
        /// </summary>
        public class ExpireSigilVisualCommand : VisualCommand
        {
            public SigilDefinition sigil;
            public bool useBurnVisuals;
        }

        /// <summary>
        /// Carries no data; it undoes the board copy made by the last preplacement.
        /// </summary>
        public class SigilPlacementCanceledVisualCommand : VisualCommand
        {
            
        }

        /// <summary>
        /// Replaces the board object for sigil with a fresh one at pose, then resyncs other sigils'
        /// shapes.
        /// </summary>
        public class SpreadSigilVisualCommand : VisualCommand
        {
            public SigilDefinition sigil;
            public Pose pose;
        }

        /// <summary>
        /// Redraws attribute visuals on the first board object for sigil, then holds the command
        /// queue for delayTime seconds.
        /// </summary>
        public class UpdateSigilAttributeVisualCommand : VisualCommand
        {
            public SigilDefinition sigil;
            public bool showVFX;
            public float delayTime = 0.2f;
        }

        /// <summary>
        /// The early return when no main input exists skips the whole input and cursor wiring
        /// below. It also leaves normalBoardRenderer null, which turns Start's sprite registration
        /// and SetBoardSizeVisuals into no-ops.
        /// </summary>
        private void Awake()
        {
            ExpectedCommands = new HashSet<Type>()
            {
                typeof(SigilPreplacementVisualEffect),
                typeof(SigilPlacementVisualEffect),
                typeof(ExpireSigilVisualCommand),
                typeof(SigilPlacementCanceledVisualCommand),
                typeof(SpreadSigilVisualCommand),
                typeof(UpdateSigilAttributeVisualCommand)
            };
            
            input = ControllerUIInputManager.GetMainInput();

            if (input == null)
                return;

            placeSigilAction = input.Combat.Place;

            sigilPlacedAction = TryPlaceHeldSigil;
            placeSigilAction.performed += sigilPlacedAction;
            // Forwards cursor pose events through this class's own OnCursorPoseChanged, so
            // listeners added below react to cursor movement.
            cursorUpdatedAction = () => OnCursorPoseChanged.Invoke();
            cursor.OnCursorPoseChanged.AddListener(cursorUpdatedAction);

            sigilPlaceablityAction = UpdateSigilPlaceability;
            OnCursorPoseChanged.AddListener(sigilPlaceablityAction);
            mainCamera = Camera.main;
            
            normalBoardRenderer = normalBoardVisuals.GetComponent<SpriteRenderer>();
            
            
        }

        [SerializeField]
        public List<BoardSizeSpritePair> boardSizeSprites;

        [Serializable]
        public struct BoardSizeSpritePair
        {
            public HexBoardSize Size;
            public Sprite Sprite;
        }

        public enum HexBoardSize
        {
            Default,
            Large,
            ExtraLarge
        }
        
        public HexBoardSize currentSize;

        /// <summary>
        /// Replaces any serialized Default entry with the renderer's current sprite, so that
        /// SetBoardSizeVisuals(Default) later restores the sprite the board started with.
        /// </summary>
        private void Start()
        {
            if (normalBoardRenderer != null)
            {
                boardSizeSprites.RemoveAll(pair => pair.Size == HexBoardSize.Default);
                boardSizeSprites.Add(new BoardSizeSpritePair
                {
                    Sprite = normalBoardRenderer.sprite,
                    Size = HexBoardSize.Default
                });
            }

            currentSize = HexBoardSize.Default;
        }
        
        /// <summary>
        /// If several pairs share the requested size, the last one in the list wins, because the
        /// loop does not break. Every current enemy is told about the new size even when no sprite
        /// matched.
        /// </summary>
        public void SetBoardSizeVisuals(HexBoardSize size = HexBoardSize.Default)
        {
            if (normalBoardRenderer == null)
                return;

            currentSize = size;
            
            foreach(BoardSizeSpritePair pair in boardSizeSprites)
            {
                if(pair.Size == size) normalBoardRenderer.sprite = pair.Sprite;
            }
            
            foreach (var enemy in Enemy.GetEnemies())
            {
                enemy.UpdateFromBoardSize(size);
            }
        }

        private void OnEnable()
        {
            if (input == null)
                return;

            placeSigilAction.Enable();
        }

        private void OnDisable()
        {
            if (input == null)
                return;

            placeSigilAction.Disable();
        }

        public void SetScalingState(int scalingState)
        {
            ScalingBodyAnimator.SetInteger("ScalingState", scalingState);
        }

        /// <summary>
        /// Unsubscribing is skipped when bootstrapping has not completed.
        /// </summary>
        private void OnDestroy()
        {
            if (!SceneLoader.bootstrappingComplete) return;

            placeSigilAction.performed -= sigilPlacedAction;

            OnCursorPoseChanged.RemoveListener(sigilPlaceablityAction);

            if (cursor != null && cursor.OnCursorPoseChanged != null && cursorUpdatedAction != null)
                cursor.OnCursorPoseChanged.RemoveListener(cursorUpdatedAction);
        }

        public Transform GetSigilParentTransform()
        {
            return scalerTransform;
        }

        public void ShowTileSelectionShade()
        {
            blurryHexagonAnimator.SetBool("Show", true);
        }

        public void HideTileSelectionShade()
        {
            blurryHexagonAnimator.SetBool("Show", false);
        }

        /// <summary>
        /// Existing board objects are destroyed silently before the new board is assigned.
        /// Indicators and enemy overlays are then rebuilt against the new board.
        /// </summary>
        public void Initialize(ShapeCollection<SigilDefinition> mainBoard, CombatManager combatManager)
        {
            ClearSigilsOnBoard(false, false);

            ShapeCollection = mainBoard;
            
            this.combatManager = combatManager;
            
            UpdateGlobalPlaceablityVisuals();
        }

        [SerializeField]
        private GameObject normalBoardVisuals;

        [SerializeField]
        private GameObject boss2SplitVisuals;
        
        private SpriteRenderer normalBoardRenderer;

        
        
        public Transform boss2SplitPivot;
        
        /// <summary>
        /// Shows exactly one of the two board visuals: the split one when boss2Split is true, the
        /// normal one otherwise.
        /// </summary>
        public void SplitMoon(bool boss2Split)
        {
            boss2SplitVisuals.SetActive(boss2Split);
            normalBoardVisuals.SetActive(!boss2Split);
        }

        /// <summary>
        /// Runs on every cursor pose change. The first check honours the priority card and drives
        /// what the player sees on the cursor and the held sigil. The second check ignores the
        /// priority card, and only that result is published to SelectionManager as the live
        /// placement state.
        /// </summary>
        private void UpdateSigilPlaceability()
        {
            if (SigilInHand == null)
            {
                cursor.SetVisible(false);
                return;
            }

            var placementResult = CanPlaceHeldSigilCheck(false);

            // The live pose is published before the visibility check, so SelectionManager sees the
            // cursor pose even when the cursor is then hidden.
            SelectionManager.Instance.liveSigilPose = cursor.GetPlacementPose();

            if (!placementResult.canPlace && placementResult.HasType(CanPlaceHeldSigilResult.FailureType.NoHeldSigil))
            {
                cursor.SetVisible(false);
                return;
            }
        
            cursor.SetPlaceable(placementResult.canPlace);

            SigilInHand.SetPlaceable(placementResult.canPlace);
            SigilInHand.UpdateVisuals(false, false, true, false);

            var itt = CanPlaceHeldSigilCheck(true);
            
            SelectionManager.Instance.liveSigilCanPlace = itt.canPlace;
            SelectionManager.Instance.liveSigilPlacementResult = itt;
        }

        /// <summary>
        /// Shows which board positions the held sigil could occupy, computed without regard to its
        /// shape. All indicators are activated and marked valid or invalid. With no held sigil,
        /// indicators and enemy overlays are all hidden.
        /// </summary>
        public void UpdateGlobalSigilPlaceability()
        {
            HashSet<Position> validPositions = new();

            if(SigilInHand != null)
            {
                SigilInHand.sigil.CalculateValidPositionsIgnoreShape(ShapeCollection, ref validPositions);
                
                validTileIndicatorMap.ForEach(kvp =>
                {
                    kvp.Value.gameObject.SetActive(true);
                    kvp.Value.SetValid(validPositions.Contains(kvp.Key));
                });

                // Enemy region overlays only matter for sigils that affect enemies, so they are
                // shown when at least one shield or damage tile exists on the held sigil.
                bool showRenderers = SigilInHand.sigil.CountTilesOfType(Tile.TileTypes.Shield) > 0 || SigilInHand.sigil.CountTilesOfType(Tile.TileTypes.Damage) > 0;
                
                foreach (var sigil in EnemyRegionSigils.Values)
                {
                    sigil.ShowRenderers(showRenderers);
                }
            }
            else
            {
                validTileIndicatorMap.ForEach(item => item.Value.gameObject.SetActive(false));
                
                foreach (var sigil in EnemyRegionSigils.Values)
                {
                    sigil.ShowRenderers(false);
                }
            }
        }

        #region Active Sigil Movement

        public Transform GetScalerTransform()
        {
            return scalerTransform;
        }

        /// <summary>
        /// Rebuilds from scratch, so calling it after the board container changes drops indicators
        /// for vanished positions and adds new ones.
        /// </summary>
        public void UpdateGlobalPlaceablityVisuals()
        {
            // Clear existing indicators
            foreach (var indicator in validTileIndicatorMap.Values)
            {
                Destroy(indicator.gameObject);
            }

            validTileIndicatorMap.Clear();
            
            foreach (var position in ShapeCollection.GetContainer().GetAllPositions())
            {

                float2 xy = position.ToXY(Sigil.SCALE);
                Vector3 vector3Position = new Vector3(xy.x, xy.y, 0f);
                
                ValidTileIndicator tileIndicator = Instantiate(validTileIndicator, scalerTransform);

                tileIndicator.transform.SetLocalPositionAndRotation(vector3Position, Quaternion.identity);

                // Point-down triangle tiles share the same indicator sprite, so they are flipped
                // 180 degrees to match their orientation.
                if (position.IsPointDownCoordinate())
                {
                    tileIndicator.transform.rotation = Quaternion.Euler(0, 0, 180);
                }
                
                validTileIndicatorMap.Add(position, tileIndicator);
            }

            // A full rebuild, not just new enemies, so overlays always match the current enemy
            // list.
            UpdateEnemyRegionSigils(false);
        }
        
        /// <summary>
        /// Order matters here. The old held sigil is removed first, the definition leaves the
        /// previewer, the cursor takes the pose's rotation, and then the new object is created as
        /// the cursor's child. Placeability is refreshed last, once SigilInHand is set.
        /// </summary>
        public void SpawnSigilInHand(SigilDefinition sigilDefinition, Pose pose)
        {
            // Error guard
            if (SigilInHand != null)
            {
                // This happens occasionally when spawning a sigil in hand during game loss,
                // So I've turned it to a warning instead of error.
                Debug.Log("Tried to spawn sigil in hand when there already was one. Destroying old sigil.");
                RemoveSigilInHand();
            }

            // When this takes the last preview sigil off the board, SelectionManager is told the
            // preview state has ended.
            boardPreviewer.Remove(sigilDefinition);
            if (boardPreviewer.IsEmpty())
            {
                SelectionManager.Instance.OnAfterExitedPreviewState();
            }
            
            // Matches the cursor to the sigil pose
            cursor.SnapRotation(pose.Rotation);
            cursor.SetVisible(true);
            cursor.UpdateFromSigil(sigilDefinition);

            // Creates a sigil object as a child of the cursor
            var sigil = Instantiate(sigilPrefab, cursor.ContainerTransform()).GetComponent<Sigil>();

            // Sets up the sigil's parameters
            sigil
                .Initialize(sigilDefinition, combatManager, false, false, combatManager.PriorityCardIsInHand(),
                    true);

            
            // Sets the sigil transform to the chosen pose
            sigil.SetTransformFromPose(pose.WithRotation(Rotation.Twelve));

            // Sets the sigil in hand to this sigil object
            SigilInHand = sigil;
            
            ControllerUIInputManager.Instance.AddUILayout(inHandLayout,false);
            
            UpdateGlobalSigilPlaceability();
            UpdateSigilPlaceability();
        }

        /// <summary>
        /// Passing destroySigil false detaches the object without destroying it.
        /// TryPlacePreviewForHeldSigil does this after handing the object to the previewer. The
        /// in-hand UI layout is cleared and indicators are refreshed either way.
        /// </summary>
        public void RemoveSigilInHand(bool destroySigil = true)
        {
            cursor.SetVisible(false);
            // Removes the sigil if it exists
            if (SigilInHand != null)
            {
                if (destroySigil)
                {
                    SigilInHand.PrepDestroy(false, false, false);
                }

                SigilInHand = null;
            }
            ControllerUIInputManager.Instance.ClearMatchingLayouts(inHandLayout);
            UpdateGlobalSigilPlaceability();
        }

        /// <summary>
        /// Removes a sigil from the Sigils list. Does not destroy the GameObject associated with the sigil.
        /// </summary>
        /// <param name="sigilDefinition">Sigil that holds on to data. Does not have to exist in scene.</param>
        /// <returns>The sigil object that was removed. Null if not found.</returns>
        public Sigil RemoveSigilOnBoard(SigilDefinition sigilDefinition)
        {
            // Returns the first object whose definition is the same reference. Unity's implicit
            // bool check below also treats a destroyed object as not found.
            Sigil sigil = null;
            foreach (Sigil s in Sigils)
            {
                if (s.sigil == sigilDefinition)
                {
                    sigil = s;
                    break;
                }
            }
            
            if(!sigil)
            {
                return null;
            }
            
            Sigils.Remove(sigil);

            return sigil;
        }

        /// <summary>
        /// Every tracked board object is destroyed and the list emptied. Untracked and enemy-region
        /// sigils are left alone.
        /// </summary>
        public void ClearSigilsOnBoard(bool playVFX, bool playSFX)
        {
            if (Sigils == null)
                return;
            

            foreach (var sigil in Sigils)
            {
                sigil.PrepDestroy(playVFX, playSFX);
            }

            Sigils.Clear();
        }

        /// <summary>
        /// Unlike SpawnSigilOnBoard, this works outside combat and skips screen shake.
        /// </summary>
        public Sigil SpawnUntrackedBoardSigil(SigilDefinition sigilDefinition, Pose pose)
        {
            // Creates a sigil object as a child of the board
            Sigil sigil = Instantiate(sigilPrefab, scalerTransform).GetComponent<Sigil>();

            // Sets the sigil transform to the chosen pose
            sigil.SetTransformFromPose(pose);
            
            // Sets up the sigil's parameters
            sigil.Initialize(sigilDefinition, combatManager, true, false, false, false);
            
            // Initializes tile active states from the pose after Initialize, so the sigil's
            // definition is already set when they are computed.
            sigil.SetDefaultTileActiveState(pose);

            UntrackedSigils.Add(sigil);
            
            return sigil;
        }
        
        public void ClearAllUntrackedSigils(bool playVFX = true, bool playSFX = true)
        {
            if (UntrackedSigils == null)
                return;

            // Entries may already be destroyed elsewhere, so each one is checked before
            // PrepDestroy.
            foreach (var sigil in UntrackedSigils)
            {
                if (sigil != null && !sigil.IsDestroyed())
                    sigil.PrepDestroy(playVFX, playSFX);
            }

            UntrackedSigils.Clear();
        }

        /// <summary>
        /// Returns null without creating anything when combat is not active, so callers such as
        /// CompletePlaceSigil then leave no board object.
        /// </summary>
        public Sigil SpawnSigilOnBoard(SigilDefinition sigilDefinition, Pose pose)
        {
            if (!combatManager.inCombat)
                return null;
            
            // Creates a sigil object as a child of the board
            Sigil sigil = Instantiate(sigilPrefab, scalerTransform).GetComponent<Sigil>();

            // Sets the sigil transform to the chosen pose
            sigil.SetTransformFromPose(pose);
            
            // Sets up the sigil's parameters
            sigil.Initialize(sigilDefinition, combatManager, true, false, combatManager.PriorityCardIsInHand(), true);
            
            sigil.SetDefaultTileActiveState(pose);

            Sigils.Add(sigil);

            // A hostile sigil shakes the screen harder than any other sigil.
            if (sigilDefinition.HasAttribute(SpecialAttribute.attributeType.Hostile, SpecialAttributeFilter.All))
            {
                ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Medium);
            }
            else
            {
                ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Small);
            }
                
            
            return sigil;
        }

        public bool CanPlaceHeldSigil(bool ignorePriorityCard)
        {
            return CanPlaceHeldSigilCheck(ignorePriorityCard).canPlace;
        }
        
        /// <summary>
        /// canPlace starts true and is cleared whenever a failure is recorded.
        /// CanPlaceHeldSigilCheck records only NoHeldSigil or GridCollision; it never adds
        /// NotEnoughMana.
        /// </summary>
        public class CanPlaceHeldSigilResult
        {
            public bool canPlace = true;
            public HashSet<FailureType> failures = new();

            public enum FailureType
            {
                NoHeldSigil,
                NotEnoughMana,
                GridCollision
            }
            
            public bool HasType(FailureType failureType) => failures.Contains(failureType);
        }

        /// <summary>
        /// Checks the held sigil at the cursor's placement pose, or at overrideCursorPose when one
        /// is given, against the board model. Passing true for ignorePriorityCard relaxes the
        /// priority-card rule in CanBePlacedAt.
        /// </summary>
        public CanPlaceHeldSigilResult CanPlaceHeldSigilCheck(bool ignorePriorityCard,
            Pose? overrideCursorPose = default)
        {
            var result = new CanPlaceHeldSigilResult();
            result.canPlace = true;
            
            if (SigilInHand == null)
            {
                result.failures.Add(CanPlaceHeldSigilResult.FailureType.NoHeldSigil);
                result.canPlace = false;
                return result;
            }

            Pose pose;
            
            if (overrideCursorPose == null)
            {
                pose = cursor.GetPlacementPose();
            }
            else
            {
                pose = overrideCursorPose.Value;
            }
            
            if (!SigilInHand.sigil.CanBePlacedAt(ShapeCollection, pose, true, ignorePriorityCard))
            {
                result.failures.Add(CanPlaceHeldSigilResult.FailureType.GridCollision);
                result.canPlace = false;
            }

            return result;
        }


        /// <summary>
        /// With nothing held, the tutorial gate is skipped and the check below fails with
        /// NoHeldSigil, so the call does nothing. This method leaves SigilInHand in place.
        /// CompletePlaceSigil, run when a SigilPreplacementVisualEffect is processed, is where this
        /// class removes it.
        /// </summary>
        public void TryPlaceHeldSigil()
        {
            // Tutorial On Place enforcement
            if (SelectionManager.Instance != null && SigilInHand != null &&
                !SelectionManager.Instance.ShouldPlaceHeldSigilDuringTutorial(SigilInHand.sigil))
            {
                SigilInHand.SpawnTextWarning(I2.Loc.ScriptLocalization.Tutorial.RuneNotInRegionWarning,
                    cursor.GetHoverTransform());

                ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Tiny);

                SelectionManager.Instance.TutorialFailPlaceHeld();
                
                return;
            }
        
            // This check uses the priority-card rule, unlike the preview path, which ignores it.
            var placementResult = CanPlaceHeldSigilCheck(false);
            if (!placementResult.canPlace)
            {
                OnPlaceHeldSigilFailure(placementResult);
                return;
            }
        
            PlayerCharacterVisuals.SetCast();

            combatManager.CheckForHideEndTurnWarning();

            combatManager.TryPlaceSigil(SigilInHand.sigil, cursor.GetPlacementPose());
        }

        /// <summary>
        /// Input System callback subscribed in Awake; the context is ignored.
        /// </summary>
        public void TryPlaceHeldSigil(InputAction.CallbackContext context)
        {
            TryPlaceHeldSigil();
        }

        private void OnPlaceHeldSigilFailure(CanPlaceHeldSigilResult result)
        {
        }

        /// <summary>
        /// A preview is allowed even where the priority card would block a real placement. The held
        /// object is handed to the previewer rather than destroyed, which is why RemoveSigilInHand
        /// is called with false.
        /// </summary>
        public bool TryPlacePreviewForHeldSigil()
        {
            if (!BoardPreviewer.PreviewingUnlocked())
                return false;
            
            if (!CanPlaceHeldSigil(true))
                return false;
            
            boardPreviewer.Add(SigilInHand, cursor.GetPlacementPose());
            SelectionManager.Instance.ForceExitSelection();
            SelectionManager.Instance.ForceExitPreSelection();

            SigilInHand.SetPreviewed(true, true);
            
            RemoveSigilInHand(false);
            OnPreviewSigilPlaced.Invoke();
            return true;
        }

        /// <summary>
        /// Cursor vertex mode is switched on before the checks below, so it stays on even when no
        /// pickup happens. The object moves from the previewer container to the cursor container
        /// and becomes the held sigil.
        /// </summary>
        public bool TryPickUpPreviewSigil(Sigil sigil)
        {
            cursor.SetVertexMode(true);
                
            if (SigilInHand != null)
                return false;

            if (!boardPreviewer.Contains(sigil))
                return false;

            Pose sigilPose = boardPreviewer.PoseOfSigil(sigil);
            Transform previousTransform = boardPreviewer.ContainerOfSigil(sigil).transform;

            boardPreviewer.Remove(sigil, cursor.ContainerTransform());

            SigilInHand = sigil;
            
            cursor.SetVisible(true);
            cursor.UpdateFromSigil(sigil.sigil);
            SelectionManager.Instance.TrySelectCardInHandFromSigil(sigil);
           

            // Movement code
            // Try to position the cursor the same way is was positioned on the board

            if(!ControllerUIInputManager.Instance.InNonMouseMode)
            {
                cursor.SnapToTransform(previousTransform);

                cursor.UpdatePoseFromMouse();

                cursor.SetMouseOffsetFromContainer();    
            }
            else
            {
                var offsetSigilPose = new Position();
                // In controller mode the cursor snaps to the previewed pose. When the cursor is
                // not in vertex mode, that pose is shifted by Position(0,1,0) rotated into the
                // sigil's rotation; otherwise a default Position is used as the offset.
                if (!cursor.InVertexMode())
                {
                    // Open position one away from sigil pose in cursor rotation space.
                    offsetSigilPose = new Position(0, 1, 0);
                    offsetSigilPose = offsetSigilPose.Rotated(sigilPose.Rotation);
                }
                var translatedSigilPose = new Pose()
                {
                    Position = sigilPose.Position.Translated(offsetSigilPose),
                    Rotation = sigilPose.Rotation
                };
                
                // Snap cursor directly to translated sigil pose.
                cursor.SnapToPoseInstant(translatedSigilPose);
            }

            UpdateSigilPlaceability();

            // The previewed flag is cleared using the placeable state computed by
            // UpdateSigilPlaceability just above, which is why that call comes first.
            var itt = SigilInHand.IsInPlaceableState();

            SigilInHand.SetPreviewed(false, itt);
            
            ControllerUIInputManager.Instance.AddUILayout(inHandLayout,false);

            return true;
        }

        /// <summary>
        /// Always returns true; card visuals are refreshed only when there was something to clear.
        /// </summary>
        public bool TryDismissAllPreviewSigils()
        {
            if (boardPreviewer.IsEmpty())
            {
                return true;
            }
            
            boardPreviewer.Clear();
            SelectionManager.Instance.ForceUpdateAllCardVisuals();
            return true;
        }

        /// <summary>
        /// With checkBoardSource, a definition also counts as on the board when its
        /// sourceSigilFromCard is in the collection.
        /// </summary>
        public bool SigilIsOnBoard(SigilDefinition sigil, bool checkBoardSource = false)
        {
            if (ShapeCollection == null)
                return false;
            
            if (ShapeCollection.ContainsObject(sigil))
            {
                return true;
            }

            if (checkBoardSource && ShapeCollection.ContainsObject(sigil.sourceSigilFromCard))
            {
                return true;
            }
            return false;
        }

        public bool SigilIsInPreview(SigilDefinition sigil)
        {
            return boardPreviewer.Contains(sigil);
        }

        public bool NoPreviewSigilsExist()
        {
            return boardPreviewer.IsEmpty();
        }

        /// <summary>
        /// For use with button events. 
        /// Doesn't check if the mouse is hovering over a card.
        /// </summary>
        public Sigil GetCameraRaycastSigil()
        {
            // Uses a 2D physics ray through the mouse position. It returns null on no hit, and
            // also returns null when the hit object carries no Sigil component.
            RaycastHit2D hit = Physics2D.GetRayIntersection(cursor.MainCamera().ScreenPointToRay(Input.mousePosition));

            if (hit.collider != null)
                return hit.transform.gameObject.GetComponent<Sigil>();

            return null;
        }

        #endregion


        /// <summary>
        /// Dispatches on the runtime type of the command. A type without a case yields nothing and
        /// finishes at once.
        /// </summary>
        public override IEnumerator ProcessVisualCommand(VisualCommand command)
        {
            switch (command)
            {
                case SigilPreplacementVisualEffect sigilPreplacementVisualEffect:
                    yield return ProcessPreplaceSigil(command as SigilPreplacementVisualEffect);
                    break;

                case SigilPlacementVisualEffect sigilPlacementVisualEffect:
                    yield return ProcessPlaceSigil(command as SigilPlacementVisualEffect);
                    break;
                    
                case ExpireSigilVisualCommand expireSigilCommand:
                    yield return ProcessExpireSigil(expireSigilCommand);
                    break;

                case SigilPlacementCanceledVisualCommand sigilPlacementCanceledVisualCommand:
                    yield return ProcessPlacementCanceled(command as SigilPlacementCanceledVisualCommand);
                    break;
                    
                case SpreadSigilVisualCommand spreadSigilVisualCommand:
                    yield return ProcessSpreadSigil(spreadSigilVisualCommand);
                    break;

                case UpdateSigilAttributeVisualCommand updateSigilAttributeVisualCommand:
                    yield return ProcessUpdateSigilAttribute(updateSigilAttributeVisualCommand);
                    break;
                    
            }
        }

        /// <summary>
        /// The placement animation runs with the cursor disabled. The 0.2166 second wait lets the
        /// animation play before the held sigil is swapped for its board copy. The definition is
        /// recorded only after the copy exists.
        /// </summary>
        private IEnumerator ProcessPreplaceSigil(SigilPreplacementVisualEffect command)
        {
            SigilPlacementAudio(command.SigilDefinition);
            
            StartPlaceAnimation();

            yield return new WaitForSeconds(0.2166f);
            
            CompletePlaceSigil(command);

            ResetPlaceAnimation();

            mostRecentlyPlacedSigil = command.SigilDefinition;
        }

        /// <summary>
        /// The branches form a priority chain in which the first match wins. For example, a burn
        /// sigil that also has shield tiles plays the burn sound. The attack branch looks only at
        /// the first on-play effect.
        /// </summary>
        private void SigilPlacementAudio(SigilDefinition sigil)
        {
            // DURABLE & FRAGILE
            if (sigil.HasAttribute(SpecialAttribute.attributeType.Durable) || sigil.HasAttribute(SpecialAttribute.attributeType.Fragile))
            {
                if(sigil.IsPowerful())
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_Glass_Powerful);
                else
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_Glass_Normal);
            }

            // BURN
            else if (sigil.HasAttribute(SpecialAttribute.attributeType.Burn))
            {
                if(sigil.IsPowerful())
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_Burn_Powerful);
                else
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_Burn_Normal);
            }

            // HAS ADJACENCY ADDENDUM
            else if (sigil.adjacencyAddendum != null)
            {
                if(sigil.IsPowerful())
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_AdBonus);
                else
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_AdBonus);
            }

            // SIGIL HAS ATTACK
            else if ((sigil.onPlayEffects.IsValid() && sigil.onPlayEffects.effects[0] is AttackEffect))
            {
                if(sigil.IsPowerful())
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_Offensive_Normal);
                else
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_Offensive_Powerful);
            }

            // HAS SHIELD
            else if (sigil.GetDefaultHasShieldTiles())
            {
                if(sigil.IsPowerful())
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_Defensive_Powerful);
                else
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_Defensive_Normal);
            }
            else //fall back for every other card type
            {
                if(sigil.IsPowerful())
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_AnyCard);
                else
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Place_AnyCard);
            }
        }
        
        /// <summary>
        /// Sigil must be pre-updated!
        /// </summary>
        /// <param name="sigil"></param>
        /// <param name="playSFX"></param>
        /// <param name="playVFX"></param>
        public void UpdateSigilShape(SigilDefinition sigil, bool playSFX, bool playVFX, bool forceUpdate = false)
        {
            // Iterates a copy because objects may be removed from Sigils during the loop. Objects
            // whose definition is no longer in the collection are skipped entirely, without chip
            // effects.
            foreach (var boardSigil in new List<Sigil>(Sigils))
            {
                if (boardSigil.sigil != sigil || !ShapeCollection.ContainsObject(boardSigil.sigil))
                {
                    continue;
                }

                boardSigil.OnChipSigil(playVFX, playSFX);
                // The shape is re-read from the board model, which must already reflect the chip;
                // the null-conditional passes null when the collection lacks the object.
                boardSigil.SetShape(ShapeCollection.GetShapeOfObject(boardSigil.sigil)?.Shape, forceUpdate, true);

                if (!ShapeCollection.ContainsObject(boardSigil.sigil))
                {
                    // We have chipped away all the shape from a sigil
                    Sigils.Remove(boardSigil);
                    boardSigil.PrepDestroy(false, false);
                }

            }
        }


        /// <summary>
        /// The held object is destroyed and a fresh board object is spawned from the command's
        /// definition and pose; the held object itself is not moved onto the board.
        /// </summary>
        private void CompletePlaceSigil(SigilPreplacementVisualEffect command)
        {
            RemoveSigilInHand();
            SpawnSigilOnBoard(command.SigilDefinition, command.Pose);
        }

        /// <summary>
        /// Previews invalidated by the new placement are dropped and the remaining ones redrawn.
        /// </summary>
        private void OnAfterPlaceSigil()
        {
            boardPreviewer.ClearAllInvalidSigils(ShapeCollection);
            boardPreviewer.RedrawAllPreplacedSigils();
        }

        private void StartPlaceAnimation()
        {
            cursor.AllowCursor = false;
            placementAnimator.SetBool("ReadyToPlace", true);
        }

        private void ResetPlaceAnimation()
        {
            cursor.AllowCursor = true;
            placementAnimator.SetBool("ReadyToPlace", false);
        }

        /// <summary>
        /// Runs only when the confirmed definition differs from the preplaced one. For example, if
        /// preplacement spawned an object for definition A and the command carries B, the A object
        /// is re-pointed at B, and every other sigil's shape is resynced from the collection.
        /// Sigils left with no tiles are removed and destroyed, with burn visuals when B is an ash
        /// sigil.
        /// </summary>
        private IEnumerator ProcessPlaceSigil(SigilPlacementVisualEffect command)
        {
            if (mostRecentlyPlacedSigil && command.SigilDefinition != mostRecentlyPlacedSigil)
            {

                foreach (var sigil in new List<Sigil>(Sigils))
                {
                    if (sigil.sigil != mostRecentlyPlacedSigil)
                    {
                        sigil.SetShape(ShapeCollection.GetShapeOfObject(sigil.sigil)?.Shape, true, false);
                        
                        if (!ShapeCollection.ContainsObject(sigil.sigil))
                        {
                            // We have chipped away all the shape from a sigil
                            Sigils.Remove(sigil);
                            
                            // Burn cards should hide their parents on play
                            if(command.SigilDefinition.IsAshSigil())
                            {
                                sigil.PrepDestroy(true, true, true);

                                // This finds an object already re-pointed to the command's
                                // definition by the else branch below. Whether that has happened
                                // yet depends on its position in the list relative to the burned
                                // sigil.
                                IEnumerable<Sigil> burnedSigilObjects =
                                    Sigils.Where(sigil => sigil.sigil == command.SigilDefinition);

                                if (burnedSigilObjects.Count() > 0)
                                {
                                    Sigil burnedSigilObject = burnedSigilObjects.First();

                                    if (burnedSigilObject != null)
                                    {
                                        burnedSigilObject.OnBurnSigil(true, true);
                                        
                                        burnedSigilObject.FlashOverglow(15f);
                                    }
                                }
                            }
                            else
                            {
                                sigil.PrepDestroy(false, false, false);    
                            }
                        }
                    }
                    else
                    {
                        sigil.sigil = command.SigilDefinition;
                    }
                }
            }
            
            // Preview cleanup runs whether or not any resync happened.
            OnAfterPlaceSigil();
            
            yield break;
        }
        
        /// <summary>
        /// Removes and destroys, with effects, the board object spawned for the last preplacement.
        /// </summary>
        private IEnumerator ProcessPlacementCanceled(SigilPlacementCanceledVisualCommand command)
        {
            if (mostRecentlyPlacedSigil)
            {
                RemoveSigilOnBoard(mostRecentlyPlacedSigil).PrepDestroy(true, true, false);
            }
            
            yield break;
        }

        /// <summary>
        /// A direct definition match wins. Otherwise it looks for an object derived from this
        /// definition through sourceSigilFromCard whose own definition has left the board model and
        /// which is not in preview. Vector3.zero is the fallback when neither is found.
        /// </summary>
        public Vector3 FocusPointOfSigil(SigilDefinition sigil)
        {
            IEnumerable<Sigil> results = Sigils.Where(boardSigil => boardSigil.sigil == sigil);

            if (results.Count() > 0)
            {
                Sigil resultSigil = results.First();
                return resultSigil.attributeDisplayContainerPosition();
            }
            
            results = Sigils.Where(boardSigil => 
                boardSigil.sigil.sourceSigilFromCard == sigil && !ShapeCollection.ContainsObject(boardSigil.sigil) && !boardSigil.IsInPreviewState());

            if (results.Count() > 0)
            {
                Sigil resultSigil = results.First();
                return resultSigil.attributeDisplayContainerPosition();
            }

            Vector3 fallbackPosition = Vector3.zero;

            return fallbackPosition;
        }

        /// <summary>
        /// The short wait only happens when an object was found, so expiring a sigil with no object
        /// adds no delay.
        /// </summary>
        private IEnumerator ProcessExpireSigil(ExpireSigilVisualCommand command)
        {
            var foundSigil = RemoveSigilOnBoard(command.sigil);

            // Destroys the GameObject associated with that sigil
            if (foundSigil)
            {
                
                
                foundSigil.PrepDestroy(true, true, command.useBurnVisuals);
                
                yield return new WaitForSeconds(0.025f);
            }
        }
        
        /// <summary>
        /// Every sigil except mostRecentlyPlacedSigil is resynced afterwards, including the newly
        /// spawned one, and any sigil left with no tiles in the collection is removed and destroyed
        /// silently.
        /// </summary>
        private IEnumerator ProcessSpreadSigil(SpreadSigilVisualCommand command)
        {
            var foundSigil = RemoveSigilOnBoard(command.sigil);
            
            // Destroys the GameObject associated with that sigil
            if (foundSigil)
            {
                foundSigil.PrepDestroy(false, false);
            }

            SpawnSigilOnBoard(command.sigil, command.pose);
            foreach (var sigil in new List<Sigil>(Sigils))
            {
                if (sigil.sigil != mostRecentlyPlacedSigil)
                {
                    sigil.SetShape(ShapeCollection.GetShapeOfObject(sigil.sigil)?.Shape, true, true);

                    if (!ShapeCollection.ContainsObject(sigil.sigil))
                    {
                        // We have chipped away all the shape from a sigil

                        Sigils.Remove(sigil);
                        sigil.PrepDestroy(false, false);
                    }
                }
            }

            yield return null;
        }

        /// <summary>
        /// Only the first matching object is updated. The triggered-visuals task is not awaited, so
        /// the wait below overlaps with it.
        /// </summary>
        private IEnumerator ProcessUpdateSigilAttribute(UpdateSigilAttributeVisualCommand command)
        {
                Sigil sigil = Sigils.Find(sigil => sigil.sigil == command.sigil);

                if (sigil == null)
                    yield break;
                
                // Draws attribute, override exiCountdown rule - always show immediately
                sigil.DrawAttributeDisplay();
                sigil.UpdateVisuals();
                
                // Trigger card squishen
                var UniTask = sigil.TriggeredVisuals(true);
                
                UniTask.Forget();

                if (command.showVFX)
                {
                    sigil.OnMajorKeywordChange(true, true);
                }

                yield return new WaitForSeconds(command.delayTime);
        }

        public Pose GetCursorPlacementPose()
        {
            return cursor.GetPlacementPose();
        }

        /// <summary>
        /// If several objects share the definition, the last one found is used. Only one of the two
        /// loops below emits anything; the other breaks on its first tile. Tiles are filtered to
        /// those whose board position, after the sigil pose is applied, lies in enemySector.
        /// Callbacks are attached to orbs in order until they run out. The delay shrinks by 0.8
        /// each orb: 0.15, 0.12, 0.096 seconds and so on.
        /// </summary>
        public async UniTask AnimateRuneParticles(SigilDefinition sigilDefinition, Pose sigilPose, EnemyRegionIndicator regionIndicator, Rotation enemySector, Tile.TileTypes tileTypeToAnimate, List<Func<UniTask>> callbacks = null)
        {
            // Null list arguments are annoying so I use this method. Could probably be fixed using making a new type
            if(callbacks == null)
                callbacks = new List<Func<UniTask>>();
            
            // This function is called after the combat state update event... So by now, the sigil we want to animate has been destroyed

            Sigil sigilObject = null;
            
            foreach(var sigil in Sigils)
            {
                if(sigil.sigil == sigilDefinition)
                {
                    sigilObject = sigil;
                }
            }

            if(sigilObject == null)
                return;
            
            await SigilTriggeredVisuals(sigilObject, false);
            
            // We then animate the particle effects from the sigil to the enemy
            // Instantiate a number of particles equal to the number of runes in the sigil
            // Each particle is animated from the position of the sigil to the position of the enemy

            float delayAttenuation = 0.8f;
            float delay = 0.15f;
            
            foreach(var pair in sigilObject.PositionsOfTiles(Tile.TileTypes.Shield))
            {
                if (tileTypeToAnimate != Tile.TileTypes.Shield)
                    break;
                
                Position pos = pair.position;
                
                if (Shape.GetSector(pos.Transformed(sigilPose)) != enemySector)
                    continue;
                
                if (callbacks.Count > 0)
                {
                    regionIndicator.particleContainer.SpawnShieldOrbAt(pair.xy, callbacks[0]);
                    callbacks.RemoveAt(0);
                }
                else
                {
                    regionIndicator.particleContainer.SpawnShieldOrbAt(pair.xy);
                }

                pair.tileIcon.OnActivate();

                await UniTask.WaitForSeconds(delay);
                delay *= delayAttenuation;
            }
            
            foreach(var pair in sigilObject.PositionsOfTiles(Tile.TileTypes.Damage))
            {
                if (tileTypeToAnimate != Tile.TileTypes.Damage)
                    break;
                
                Position pos = pair.position;
                
                if (Shape.GetSector(pos.Transformed(sigilPose)) != enemySector)
                    continue;

                // Damage orbs need a source enemy; tiles facing an indicator without one are
                // skipped.
                if (regionIndicator.sourceEnemy == null)
                    continue;

                if (callbacks.Count > 0)
                {
                    regionIndicator.particleContainer.SpawnDamageOrbAt(pair.xy, callbacks[0]);
                    callbacks.RemoveAt(0);
                }
                else
                {
                    regionIndicator.particleContainer.SpawnDamageOrbAt(pair.xy);
                }
                
                pair.tileIcon.OnActivate();

                await UniTask.WaitForSeconds(delay);
                delay *= delayAttenuation;
            }

            // Waits for the particle container to finish the callbacks attached above.
            await regionIndicator.particleContainer.FinalizeCallbacks();
        }


        /// <summary>
        /// Plays visual animations associated with a sigil visually triggering.
        /// Plays one tile icon animation for a sigil. 1 tile = 1 animation.
        /// </summary>
        public async UniTask SigilTriggeredVisuals(SigilDefinition sigilDefinition, bool includeDelay = false)
        {
            // As in AnimateRuneParticles, the last object with this definition is used, and a
            // missing one returns without waiting.
            Sigil sigilObject = null;
            
            foreach(var sigil in Sigils)
            {
                if(sigil.sigil == sigilDefinition)
                {
                    sigilObject = sigil;
                }
            }

            if(sigilObject == null)
                return;

            await SigilTriggeredVisuals(sigilObject, includeDelay);
        }

        public async UniTask SigilTriggeredVisuals(Sigil sigil, bool includeDelay)
        {
            await sigil.TriggeredVisuals(includeDelay);
        }

        /// <summary>
        /// Refreshes if a sigil is "active" and has alpha.
        /// </summary>
        public async UniTask SigilIsActiveVisuals(SigilDefinition sigilDefinition, bool includeDelay)
        {
            // The boolean is forwarded unchanged to Sigil.IsActiveVisuals as the active state.
            Sigil sigilObject = null;
            
            foreach(var sigil in Sigils)
            {
                if(sigil.sigil == sigilDefinition)
                {
                    sigilObject = sigil;
                }
            }

            if(sigilObject == null)
                return;

            await SigilIsActiveVisuals(sigilObject, includeDelay);
        }

        /// <summary>
        /// Contains no await, so it completes synchronously.
        /// </summary>
        public async UniTask SigilIsActiveVisuals(Sigil sigil, bool isActive)
        {
            sigil.IsActiveVisuals(isActive);
        }

        /// <summary>
        /// Outside combat in act depth 3 the board UI is hidden whatever show says.
        /// </summary>
        public void ShowBoardUI(bool show = true)
        {
            // Do not show the board visuals is in Act 3 & not in combat
            if (CardSetManager.Instance.cardRewardManager.currentAct.actDepth == 3 && !CombatManager.Instance.inCombat)
            {
                // Get everything off the board
                boardContainer.ShowBoardUI(false);
                return;
            }
            boardContainer.ShowBoardUI(show);
        }

        /// <summary>
        /// Damage below 1 only waits 0.075 seconds. With no matching object, it returns with no
        /// wait. Otherwise a lightning prefab is placed at the enemy hit point, jittered within 25
        /// units, scaled to distance/6 and turned so its up axis points at the sigil. For example,
        /// a sigil at (0,60) with the enemy at the origin and no jitter gives distance 60, scale
        /// 10, atan2 90 degrees, angle 0.
        /// </summary>
        public async UniTask DealDamageVisuals(DamageInstance damageInstance, Enemy enemy, SigilDefinition source)
        {
            if(damageInstance.damageAmount < 1)
            {
                await UniTask.WaitForSeconds(0.075f);
                return;
            }
            
            Sigil sigil = null;

            foreach (var item in Sigils)
            {
                if (item.sigil == source || item.sigil.sourceSigilFromCard == source)
                {
                    sigil = item;
                    break;
                }
            }

            if(sigil == null)
            {
                return;
            }

            Vector3 point1 = FocusPointOfSigil(source);
           Vector3 point2 = enemy.GetTransformToBeHitByLightning().position;
            // Randomize point
            point2 += (Vector3)UnityEngine.Random.insideUnitCircle * 25;

            var go = Instantiate(lightningPrefab, combatParticleContainer).transform;

            go.position = point2;
            
            Vector3 relative = point1 - point2;
            float distance = relative.magnitude;

            float scale = distance / 6;

            float angle = Unity.Mathematics.math.degrees(Unity.Mathematics.math.atan2(relative.y, relative.x)) - 90;

            go.localScale = new Vector3(scale, scale, scale);
            go.eulerAngles = new Vector3(0, 0, angle);

            await UniTask.WaitForSeconds(0.1f);
        }
        /// <summary>
        /// Flashes every object with this definition, not just the first.
        /// </summary>
        public void FlashOverglowOfSigil(SigilDefinition sigil, float amount = 12)
        {
            foreach (var s in Sigils)
            {
                if (s.sigil == sigil)
                {
                    s.FlashOverglow(amount);
                }
            }
        }

        /// <summary>
        /// Lazily yields only objects whose definition is still in the board model, so objects
        /// awaiting removal are excluded.
        /// </summary>
        public IEnumerable<Sigil> AllOnBoardSigils()
        {
            foreach (var itt in Sigils)
            {
                if(!ShapeCollection.ContainsObject(itt.sigil))
                    continue;

                yield return itt;
            }
        }

        public void FlashInactiveRunes()
        {
            if (SigilInHand == null)
                return;
            
            SigilInHand.FlashInactiveRunes();
        }
        /// <summary>
        /// Destroys overlays silently and empties the map; callers must rebuild them with
        /// UpdateEnemyRegionSigils if they are needed again.
        /// </summary>
        public void ClearEnemyRegionSigils()
        {
            foreach (var sigil in EnemyRegionSigils.Values)
            {
                sigil.PrepDestroy(false, false);
            }

            EnemyRegionSigils.Clear();
        }
        
        /// <summary>
        /// With onlyNewEnemies, existing overlays are kept and only enemies not yet in the map get
        /// one; entries for enemies no longer present remain. Each overlay uses its own copy of the
        /// region definition, shaped by the enemy's region, placed at the origin with
        /// Rotation.Twelve and hidden until UpdateGlobalSigilPlaceability shows it.
        /// </summary>
        public void UpdateEnemyRegionSigils(bool onlyNewEnemies = false)
        {
            if(!onlyNewEnemies)
                ClearEnemyRegionSigils();
            
            foreach (var enemy in Enemy.GetEnemies())
            {
                if (onlyNewEnemies && EnemyRegionSigils.ContainsKey(enemy))
                {
                    continue;
                }

                var sigil = Instantiate(sigilPrefab, scalerTransform).GetComponent<Sigil>();

                var sigilDef = enemyRegionSigilDefinition.Copy(true);

                sigilDef.SetShape(enemy.RegionShape());
                
                sigil.Initialize(sigilDef, CombatManager.Instance,false, false, false, false);
                
                EnemyRegionSigils.Add(enemy, sigil);
                
                sigil.SetTransformFromPose(new Pose(new Position(0, 0, 0), Rotation.Twelve));
                
                sigil.ShowRenderers(false);
            }
        }

        /// <summary>
        /// Collects the adjacent positions of every board tile, deduplicated through the set and
        /// yielded lazily in the order first seen.
        /// </summary>
        public IEnumerable<Position> CurrentBoardVertexPositions()
        {
            HashSet<Position> found = new();
      
            foreach (Position position in ShapeCollection.GetContainer().Tiles.Keys)
            {           
                foreach (var pose in position.GetAdjacentPositions())
                {
                    if (!found.Contains(pose))
                    {
                        found.Add(pose);
                        yield return pose;
                    }
                }
            }
        }

        /// <summary>
        /// Materializes the vertices first, then orders them by distance of their XY from the
        /// origin, so placement search starts near the centre.
        /// </summary>
        public IEnumerable<Position> CurrentBoardVertexPositions_SortedByDistanceFromCenter()
        {
            var positionsList = CurrentBoardVertexPositions().ToList();
            
            foreach (var pos in positionsList.OrderBy(pos => Position.PositionDistanceFrom(pos.ToXY(), new float2(0, 0))))
            {
                yield return pos;
            }
        }

        /// <summary>
        /// In vertex mode every rotation is tried at each vertex, and the first fitting pose wins;
        /// new Pose() is returned if none fit. Otherwise each tile is tested with one rotation tied
        /// to its triangle orientation. During a boss fight the current board, sorted from the
        /// centre, replaces the default search order.
        /// </summary>
        public Pose BestStartingPositionForSigil(SigilDefinition sigil, bool vertexMode = false)
        {
            if (vertexMode)
            {
                IEnumerable<Position> positions = Position.MainBoardVertexPositions_SpiralOut();
                
                if(CombatManager.Instance != null && CombatManager.Instance.isBossfight)
                    positions = CurrentBoardVertexPositions_SortedByDistanceFromCenter();

                foreach(Position position in positions)
                {
                        foreach (var rotation in Rotation.AllRotations())
                        {
                            Pose pose = new Pose();
                            pose.Position = position;
                            pose.Rotation = rotation;
                            
                            if (sigil.CanBePlacedAt(ShapeCollection, pose, true, true))
                            {
                                return pose;
                            }
                        }
                }

                return new Pose();
            }

            IEnumerable<Position> rot12Coordinates = Shape.DefaultBoardShape().Tiles.Keys;

            if(CombatManager.Instance != null && CombatManager.Instance.isBossfight)
                rot12Coordinates = ShapeCollection.GetContainer().Tiles.Keys.OrderBy(pos => Position.PositionDistanceFrom(pos.ToXY(), new float2(0, 0)));

            foreach (Position pos in rot12Coordinates)
            {
                // Default placement to Rot12
                Pose pose = new Pose();
                pose.Position = pos;

                // Check if square
                if (pos.IsPointUpCoordinate())
                {
                    Position otherPoint = pos.Translated(new Position(0, 0, -1));

                    

                    pose.Rotation = Rotation.Two;
                    if (sigil.CanBePlacedAt(ShapeCollection, new Pose(otherPoint, Rotation.Two), true, true))
                        return pose;
                }
                else
                {
                    Position otherPoint = pos.Translated(new Position(0, -1, 0));

                    pose.Rotation = Rotation.Twelve;
                    if (sigil.CanBePlacedAt(ShapeCollection, new Pose(otherPoint, Rotation.Twelve), true, true))
                        return pose;
                }
            }

            // Doesn't Fit Anywhere
            return new Pose { Position = new Position(0, 1, 0) };
        }
        
    }
    
    
}
