using System.Collections.Generic;
using System.Linq;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Selection;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Visuals;
using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using RenreDor.Interaction;
using RenreDor.SceneManagement;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace RenreDor.Sigils
{
	/// <summary>
	/// One shape on or over the board: draws its renderers and rune icons, tracks placement state
	/// and routes hover and select from both mouse and controller.
	/// </summary>
	public class Sigil : SmartSelectable, ISubmitHandler
	{
		public static readonly float SCALE = 6f; // increasing this scale will break projectile colliders
		public static SigilDefinition mostRecentHoveredSigil = null;
		[SerializeField] private Transform rotationBody;
		[SerializeField] private SigilVisualDefinition visualDefinition;
		[SerializeField] private SigilShapeGenerator sigilGenerator = null;
		[SerializeField] private TileIconContainer tileIconGenerator = null;
		public SigilDefinition sigil = null;
		private bool isInitialized = false;
		[SerializeField] private SortingGroup sortingGroup;
		[SerializeField] private int hoveredLayer = 0;
		[SerializeField] private int placedLayer = 0;
		private State currentState = State.Placeable;
		Pose currentPose = new Pose();
		Shape lastDrawnShape = new Shape();
		private CombatManager combatManager;
		private UnityEngine.Events.UnityAction cursorPoseListener;
		[SerializeField] private GameObject onTileDestroyVFX;
		[SerializeField] private GameObject onTileBurnVFX;
		[Space]
		[SerializeField] private GameObject attributeDisplayPositioner;
		[SerializeField] private GameObject attributeDisplayContainer;
		[SerializeField] private AttributeSlotElement sigilAttributeDisplay;
		[SerializeField] private Animator attributeSlotAnimator;
		
		[SerializeField] private SigilTextWarningParticle warningTextPrefab;
		[SerializeField] private RaycastRouter raycastRouter;
		[SerializeField] private GameObject spawnVfx;

		private bool isInteractive = true;
		[SerializeField, FoldoutGroup("controller highlight")] private Animator controllerHighlightAnimator;
		[SerializeField, FoldoutGroup("controller highlight")] private SpriteRenderer controllerHighlightSprite;

		private enum State
		{
			Placeable,
			Unplaceable,
			Placed,
			Previewed
		}

		/// <summary>
		/// Runs once; a second call only logs. Placed shapes skip the cursor listener, so only hand
		/// or hover shapes redraw when their definition changes.
		/// </summary>
		public void Initialize(SigilDefinition referencedSigil, CombatManager combatManager, bool placedOnBoard = false, bool showRedOverlay = false, bool hasInfernalInHand = false, bool isInteractive = true)
		{
			if(isInitialized)
			{
				Debug.LogWarning("Attempted to Reinitialize Sigil: " + gameObject.name + " with SigilDefinition: " + referencedSigil.name);
				return;
			}
			
			// listen to mouse mode changes
			if (SceneLoader.bootstrappingComplete                 && // if the scene is not the loading scene 
			    isInteractive)  // and this shape is interactive (not backgrounds, etc)
			{
				// Applies the current input mode right away, since the listener only fires on
				// later changes.
				OnMouseModeChanged(ControllerUIInputManager.Instance.InNonMouseMode);
				ControllerUIInputManager.Instance.OnMouseModeChanged.AddListener(OnMouseModeChanged);
			}
			
			
			this.combatManager = combatManager;
			sigil = referencedSigil;
			if (placedOnBoard)
			{
				sortingGroup.sortingOrder = placedLayer;
				SetState(State.Placed);
				
				sigilGenerator.Clear_SpreadShapes();

				DrawAttributeDisplay(true);
			}
			else
			{
				cursorPoseListener = delegate
				{
					UpdateVisuals();
				};
				referencedSigil.OnSigilUpdated.AddListener(cursorPoseListener);
				sortingGroup.sortingOrder = hoveredLayer;
			}

			sigilGenerator.Initialize(sigil, visualDefinition,
			                          placedOnBoard, hasInfernalInHand: hasInfernalInHand);
			tileIconGenerator.GenerateIconsFromShape(sigil.currentShape.shape, visualDefinition.visualsByArchetype[referencedSigil.sigilArchetype].tileIconsByType);
			
			if (!isInteractive)
			{
				raycastRouter.enabled = false; // disable interaction
				// Cached so IsInteractable and the hover handlers keep refusing input after this
				// point.
				this.isInteractive = isInteractive; // cache and prevent it from being re-enembled
				spawnVfx.SetActive(false); // disable spawn vfx
			}
			
			isInitialized = true;
		}
		
		public void ShowRenderers(bool show = true)
		{
			sigilGenerator.ShowRenderers(show);
		}
		public void BumpAttributeSlot()
		{
			attributeSlotAnimator.SetTrigger("Bump");
		}

		public IEnumerable<TileIconInfo> PositionsOfTiles(Tile.TileTypes tile)
		{
			foreach (var temp in tileIconGenerator.PositionsOfTiles(tile))
			{
				yield return temp;
			}
		}
		
		/// <summary>
		/// Runes start inactive when they sit in an enemy region; with an infernal card in hand an
		/// unplaceable shape is treated like a placeable one and follows the cursor.
		/// </summary>
		public void UpdateVisuals(bool forceUpdate = false, bool hasInfernalInHand = false, bool selfDetermineInfenal = true, bool forceRunesInactive = false)
		{
			if (selfDetermineInfenal)
			{
				hasInfernalInHand = combatManager.PriorityCardIsInHand();
			}
			
			
			SigilVisualDefinition.SigilVisualSettings overrideSettings = null;
			SigilArchetype archetypeOverride = SigilArchetype.None;
			if (IsInPreviewState())
			{
				overrideSettings = visualDefinition.visualsByArchetype[SigilArchetype.Preplaced];
				archetypeOverride = SigilArchetype.Preplaced;
			}
			
			
			sigilGenerator.UpdateShape(sigil, this,
			                           startWithRedOverlay: currentState == State.Unplaceable,
			                           overrideVisualSettings: overrideSettings, overrideArchetype: archetypeOverride,
			                           forceUpdate: forceUpdate,
			                           hasInfernalInHand: hasInfernalInHand);
			
			
			// A changed shape rebuilds every icon, so states that were already activated must be
			// read before Clear and reapplied after.
			if (!lastDrawnShape.Equals(sigil.currentShape.shape)) // if the shape DID change, always update
			{
				var unTransformedPose = currentPose;
				if (currentState == State.Placeable || (hasInfernalInHand && currentState == State.Unplaceable))
				{
					unTransformedPose = combatManager.boardManager.GetCursorPlacementPose();
				}

				// Non-short-circuit & is harmless here since both sides are plain bools.
				if (currentState == State.Placed & forceRunesInactive)
				{
					tileIconGenerator.Clear();
					tileIconGenerator.GenerateIconsFromShape(sigil.currentShape.shape, visualDefinition.visualsByArchetype[sigil.sigilArchetype].tileIconsByType);
					tileIconGenerator.ReactivateAllTiles();
				}
				else
				{
					List<TileIconInfo> previousRuneInfo = new List<TileIconInfo>();
					var tilesInEnemyRegions =
					    LocateTilesNotInAnEnemyRegion(sigil.currentShape.shape, unTransformedPose);
					
					if (currentState == State.Placed)
					{
						previousRuneInfo = new List<TileIconInfo>(tileIconGenerator.AlreadyActivatedTiles());
					}

					tileIconGenerator.Clear();
					tileIconGenerator.GenerateIconsFromShape(sigil.currentShape.shape,
					                                         visualDefinition.visualsByArchetype[sigil.sigilArchetype]
						                                                         .tileIconsByType);

					tileIconGenerator.ReactivateTiles(previousRuneInfo);
					// Runs after ReactivateTiles so positions inside enemy regions end up inactive
					// even if they were active before.
					tileIconGenerator.ForceInactiveTilesAtPosition(tilesInEnemyRegions);
				}
			}

			else if((currentState == State.Placeable) || (hasInfernalInHand && currentState == State.Unplaceable))
			{
				SetDefaultTileActiveState(combatManager.boardManager.GetCursorPlacementPose());
			}
			else if (currentState == State.Unplaceable)
			{
				tileIconGenerator.ReactivateAllTiles();
			}
			
			
			// Must run after the comparison above; setting it earlier would make every shape look
			// unchanged and skip the rebuild.
			lastDrawnShape = sigil.currentShape.shape.Copy(); // always set it last, otherwise we'll break the >> conditional states
		}
		
		/// <summary>
		/// The Runestorm attribute empties the list, so every rune is forced active regardless of
		/// enemy regions.
		/// </summary>
		public void SetDefaultTileActiveState(Pose sigilPose)
		{
			// Ok, this needs to set all tiles to inactive, EXCEPT those not in an enemy region
			// then the active state depends on storm wreath
			
			var tilesInEnemyRegions = LocateTilesNotInAnEnemyRegion(sigil.currentShape.shape, sigilPose);
			
			if(sigil.HasAttribute(SpecialAttribute.attributeType.Runestorm))
				tilesInEnemyRegions = new List<Position>();
				
			var temp = tileIconGenerator.TileInfoFromPositions(tilesInEnemyRegions);

			tileIconGenerator.ReactivateTiles(temp, refreshOthers: true);
		}


		/// <summary>
		/// Despite the variable names, returns positions outside every living enemy's sectors.
		/// During the first-turn tutorial every position is kept.
		/// </summary>
		public static List<Position> LocateTilesNotInAnEnemyRegion(Shape shape, Pose pose)
		{
			var tilesNotInRegion = new List<Position>();
			foreach (var position in shape.Tiles.Keys)
			{
				// if it's the first turn, we don't ever throw this position away.
				if (CombatManager.Instance != null && CombatManager.Instance.FirstTurnTutorial())
				{
					tilesNotInRegion.Add(position);
					continue;
				}
				
				// Sectors are in board space, so each position is moved by the pose before the
				// check.
				var tilePos = position.Transformed(pose); // apply rotation, etc. to make sure shape is on correct tiles
				bool isInsideEnemyRegion = false;
				foreach (var enemy in Enemy.GetEnemies())
				{
					if(enemy.IsDead())
						continue;
					
					// track whether the hovering position is in an enemy region, so we can prevent it from being placed there
					if(enemy.GetCurrentSectors().Contains(Shape.GetSector(tilePos)))
						isInsideEnemyRegion = true;
				}
				if (!isInsideEnemyRegion)
				{
					tilesNotInRegion.Add(position);
				}
			}

			return tilesNotInRegion;
		}
		
		public Vector3 attributeDisplayContainerPosition()
		{
			return attributeDisplayContainer.transform.position;
		}
		
		
		/// <summary>
		/// Places the badge at the shape's Jordan center, scaled to world units, and shows the
		/// first matching attribute: Eternal, then Durable, then unspent Persist.
		/// </summary>
		public void DrawAttributeDisplay(bool initialDraw = false)
		{
			Position origin = new Position(0, 0, 0);
			origin = origin.ReverseTransformed(currentPose);
			float2 originXY = origin.ToXY();

			float2 jordanCenterXY = sigil.currentShape.shape.CalculateJordanCenter();
			
			// If the center falls within half a cell of the pose origin in both axes, the badge
			// moves up one cell; e.g. origin (0,0) and center (0.3,0.2) give y 1.2 before scaling,
			// 7.2 after.
			if(math.abs(originXY.x - jordanCenterXY.x) < 0.5 && math.abs(originXY.y - jordanCenterXY.y) < 0.5)
				jordanCenterXY.y += 1f;

			jordanCenterXY *= SCALE;
			attributeDisplayPositioner.transform.localPosition = new Vector2(jordanCenterXY.x, jordanCenterXY.y);
			attributeDisplayContainer.transform.position = attributeDisplayPositioner.transform.position;
			
			
			if (sigil.HasAttribute(SpecialAttribute.attributeType.Eternal))
			{
				sigilAttributeDisplay.Redraw(sigil,
				                             new ContextualizedSpecialAttribute
				                             {
					                             specialAttribute = new (){type = SpecialAttribute.attributeType.Eternal},
					                             selfSigil = sigil
				                             },
				                             
				                             sigil.sigilArchetype);
				
				sigilAttributeDisplay.gameObject.SetActive(true);
				return;

			}
			
			if (sigil.HasAttribute(SpecialAttribute.attributeType.Durable))
			{
				sigilAttributeDisplay.Redraw(sigil,
				                             new ContextualizedSpecialAttribute
				                             {
					                             specialAttribute = new () {type = SpecialAttribute.attributeType.Durable, stacks = sigil.GetAttributeStacks(SpecialAttribute.attributeType.Durable)},
					                             selfSigil = sigil
				                             },
				                             sigil.sigilArchetype);
				
				sigilAttributeDisplay.gameObject.SetActive(true);
				return;
			}
			
			// Shown only while stacks exceed expendedPersistance; e.g. 3 stacks with 3 spent hide
			// the badge.
			if (sigil.HasAttribute(SpecialAttribute.attributeType.Persist) && sigil.GetAttributeStacks(SpecialAttribute.attributeType.Persist) - sigil.expendedPersistance > 0)
			{
				sigilAttributeDisplay.Redraw(sigil,
				                             new ContextualizedSpecialAttribute
				                             {
					                             specialAttribute = new () {type = SpecialAttribute.attributeType.Persist, stacks = sigil.GetAttributeStacks(SpecialAttribute.attributeType.Persist) - sigil.expendedPersistance},
					                             selfSigil = sigil
				                             },
				                             sigil.sigilArchetype);
				
				sigilAttributeDisplay.gameObject.SetActive(true);
				return;
			}
            
			sigilAttributeDisplay.gameObject.SetActive(false);
		}
		
		public void SetTransformFromPose(Pose pose)
		{
			float2 posXY = pose.Position.ToXY(SCALE);
			transform.localPosition = new Vector3(posXY.x, posXY.y);
			rotationBody.localRotation = pose.Rotation.ToQuaternion();
			
			
			if (currentState == State.Placed)
			{
				DrawAttributeDisplay();
			}
			
			// Set after DrawAttributeDisplay, which therefore still reads the previous pose during
			// this call.
			currentPose = pose;
		}

		public void SetPlaceable(bool placeable)
		{
			if (placeable)
			{
				SetState(State.Placeable);
			}
			else
			{
				SetState(State.Unplaceable);
			}
		}

		public void SetPreviewed(bool previewed, bool placeable = true)
		{
			if (previewed)
			{
				SetState(State.Previewed);
			}
			else if (placeable)
			{
				SetState(State.Placeable);
			}
			else
			{
				SetState(State.Unplaceable);
			}
			SetPreviewVisuals(previewed);
		}
		
		public void SetPreviewVisuals(bool previewed)
		{
			
			// regenerate/update shape
			if (previewed)
			{
				UpdateVisuals(forceUpdate: true);
			}
			else
			{
				UpdateVisuals(forceUpdate: true);
			}
		}
		
		public bool IsInPreviewState() => currentState == State.Previewed;
		public bool IsInPlaceableState() => currentState == State.Placeable;

		private void SetState(State state)
		{
			var oldState = currentState;
			currentState = state;
			OnStateChange(oldState, currentState);
		}

		/// <summary>
		/// Only the placeable and unplaceable states touch the overlay; entering Placed or
		/// Previewed leaves it as it was.
		/// </summary>
		private void OnStateChange(State oldState, State newState)
		{
			switch (newState)
			{
				case State.Placeable:
					UpdateUnplaceableOverlay();
					break;
				case State.Unplaceable:
					UpdateUnplaceableOverlay();
					break;
			}
		}

		public void UpdateUnplaceableOverlay()
		{
			sigilGenerator.EnableUnplaceableOverlay(currentState == State.Unplaceable);
		}
		
		public void SetShape(Shape shape, bool forceUpdate = false, bool forceRunesInactive = false)
		{
			if (shape == null)
			{
				shape = new Shape(); 
			}
			sigil.SetShape(shape, forceUpdate);
			UpdateVisuals(forceRunesInactive: forceRunesInactive);
			
			// any time we adjust the shape we should re-draw attributes
			if (currentState == State.Placed)
			{
				DrawAttributeDisplay();
			}
		}
		
		// when a pip activates
		public void FlashOverglow(float intensity)
		{
			sigilGenerator.FlashOverglow(intensity);
		}

		// when a pip activates
		public void SetHoldMinOverglow(float intensity)
		{
			sigilGenerator.HoldMinOverglow(intensity);
		}
		
		public void OnBurnSigil(bool vfx = true, bool sfx = true)
		{
			if(vfx)
				SpawnBurnVFX();
		}

		public void OnMajorKeywordChange(bool vfx = true, bool sfx = true)
		{
			if(sfx)
				AudioManager.Trigger(AudioTrigger.TriggerType.Sigil_Expires);
			if(vfx)
				SpawnExpireVFX();
		}

		public void OnChipSigil(bool vfx = true, bool sfx = true)
		{
			if(sfx)
				AudioManager.Trigger(AudioTrigger.TriggerType.Sigil_Expires);
			if(vfx)
				SpawnExpireVFX();
		}

		public void OnHoverStart()
		{
			if (!isInteractive)
				return;
			
			SelectionManager.Instance.OnSigilHoverEnter(this);
			var addToHovered = SelectionManager.Instance.AllowBoardSigilCardInfo();
				
			if (addToHovered)
			{
				SigilPreviewManager.Instance.GeneratePreview(sigil, combatManager, IsInPreviewState());
			}
		}

		public void OnHoverEnd()
		{
			if (!isInteractive)
				return;
			
			SelectionManager.Instance.OnSigilHoverExit(this);
			
			var previewManager = SigilPreviewManager.Instance;
			if (previewManager.SigilIsBeingPreviewed(sigil))
			{
				SigilPreviewManager.Instance.ClearPreview();
			}
		}
		
		// for mouse input
		public void OnSelectAction()
		{
			OnSelectAction(false);
		}

		public void OnSelectAction(bool isController)
		{
			if (!isInteractive)
				return;
			SelectionManager.Instance.OnSelectAction(this);
		}
		
		public void OnPlaceAction()
		{
			SelectionManager.Instance.OnPlaceAction(this);
		}
		
		
		/// <summary>
		/// Expire or burn effects play only for placed shapes; the object is destroyed in every
		/// state.
		/// </summary>
		public void PrepDestroy(bool vfx = true, bool sfx = true, bool useBurnVisuals = false)
		{
			if (currentState == State.Placed)
			{
				if (!useBurnVisuals)
				{
					// anything under here overrides the automatic expire sigil on parent destroy
					if(sfx)
						AudioManager.Trigger(AudioTrigger.TriggerType.Sigil_Expires);
					if(vfx)
						SpawnExpireVFX();
				}
				else
				{
					OnBurnSigil(vfx, sfx);
				}
			}
			
			if (!gameObject.SafeIsUnityNull())
			{
				Destroy(gameObject);
			}
		}
		
		/// <summary>
		/// Clears the preview card if it belongs to this shape, so the card does not stay on screen
		/// after the shape is gone.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			if (SigilPreviewManager.Instance.SigilIsBeingPreviewed(sigil))
			{
				SelectionManager.Instance.OnSigilHoverExit(this); // we should just assume that if theres a hovered sigil
				SigilPreviewManager.Instance.ClearPreview();		// theres a preview generated
			}

			// Only shapes not placed on the board add this listener, so only they remove it.
			if (cursorPoseListener != null)
			{
				sigil.OnSigilUpdated.RemoveListener(cursorPoseListener);
			}
		}

		private void SpawnExpireVFX()
		{
			foreach (var position in sigil.currentShape.shape.GetAllPositions())
			{	
				var tilePos = position.Transformed(currentPose); // apply rotation, etc. to make sure shape is on correct tiles
				var posXY = tilePos.ToXY();
				posXY *= SCALE; // apply scale to position
				var newDestroyVFX = Instantiate(onTileDestroyVFX, transform.parent);
				newDestroyVFX.transform.localPosition = new Vector3(posXY.x, posXY.y);
				newDestroyVFX.transform.localScale *= SCALE; // apply scale to particle
				
				// Point-down triangles get a flipped particle so it lines up with the cell.
				if (tilePos.IsPointDownCoordinate())
				{
					newDestroyVFX.transform.rotation = Rotation.Six.ToQuaternion();
				}
				else
				{
					newDestroyVFX.transform.rotation = Rotation.Twelve.ToQuaternion();
				}
			}
		}

		private void SpawnBurnVFX()
		{
			foreach (var position in sigil.currentShape.shape.GetAllPositions())
			{	
				var tilePos = position.Transformed(currentPose); // apply rotation, etc. to make sure shape is on correct tiles
				var posXY = tilePos.ToXY();
				posXY *= SCALE; // apply scale to position
				var newBurnVfx = Instantiate(onTileBurnVFX, transform.parent);
				newBurnVfx.transform.localPosition = new Vector3(posXY.x, posXY.y);
				newBurnVfx.transform.localScale *= SCALE; // apply scale to particle
				newBurnVfx.transform.rotation = Rotation.Twelve.ToQuaternion();
			}
		}
		
		public async UniTask TriggeredVisuals(bool includeDelay)
		{
			FlashOverglow(4.5f);
			if (includeDelay)
			{
				await UniTask.WaitForSeconds(0.075f);
			}
		}

		public void IsActiveVisuals(bool isActive)
		{
		}

		public void SpawnTextWarning(string text, Transform parent)
		{
			var warning = Instantiate(warningTextPrefab, parent);
			warning.SetText(text);
		}
		
		public struct TileIconInfo
		{
			public TileIcon tileIcon;
			public Position position;
			public Vector3 xy;
			public bool alreadyActivated;
		}

		public void FlashInactiveRunes()
		{
			tileIconGenerator.FlashInactiveRunes();
		}

		// better controller feedback on sigil
		private void OnMouseModeChanged(bool isNotMouse)
		{
			// if we don't have all our shit, don't do all the work.
			if (controllerHighlightAnimator == null || controllerHighlightAnimator.gameObject == null)
			{
				return;
			}
			
			controllerHighlightAnimator.gameObject.SetActive(isNotMouse);
			
		}

		private void EnableControllerHighlight(bool enabled)
		{
			if (!isInteractive)
			{
				enabled = false;
			}
			
			// if we don't have all our shit, just log an error. Don't do all the work.
			if (controllerHighlightAnimator == null || controllerHighlightAnimator.gameObject == null || controllerHighlightSprite == null)
			{
				Debug.LogError("Sigil controller highlight is broken! Agh!");
				return;
			}
			
			controllerHighlightSprite.enabled = enabled;
			controllerHighlightAnimator.enabled = enabled;
			if(enabled) controllerHighlightAnimator.SetTrigger("OnHoverStart");
		}
		
		// for controller support
		protected override void DoStateTransition(Selectable.SelectionState state, bool instant)
		{
			base.DoStateTransition(state, instant);
			// the hover over is set early in order to fire before sigil is set to placed
			// this okay as the end sigil hover is called when the sigil is destroyed
			// otherwise, if a sigil were to leave the board and respawn in a new position, OnHover wouldn't get called again
			// controller support is fun
			// stop running if the game object is inactive
			if (!gameObject.activeInHierarchy)
			{
				return;
			}

			// no vfx or calls if we aren't in controller mode
			if (!ControllerUIInputManager.Instance.InNonMouseMode)
			{
				return;
			}
			
			switch (state)
			{
				case Selectable.SelectionState.Normal:
					//useful for when there is a world space parent with a UI element trying to consume sigils ie. revealing shape see shuffle effect
					EnableControllerHighlight(false);
					OnHoverEnd();
					break;
				case Selectable.SelectionState.Selected:
					EnableControllerHighlight(true);
					OnHoverStart();
					break;
			}
		}

		public override void OnDeselect(BaseEventData eventData)
		{
			base.OnDeselect(eventData);
			EnableControllerHighlight(false);
			// no vfx or calls if we aren't in controller mode
			if (!ControllerUIInputManager.Instance.InNonMouseMode)
			{
				return;
			}
			OnHoverEnd();
		}
		
		public override void OnSelect(BaseEventData eventData)
		{
			base.OnSelect(eventData);
			// no vfx or calls if we aren't in controller mode
			if (!ControllerUIInputManager.Instance.InNonMouseMode)
			{
				return;
			}
			EnableControllerHighlight(true);
		}

		[Button]
		public void OnSubmit(BaseEventData eventData)
		{
			// no call if we aren't in controller mode
			if (!ControllerUIInputManager.Instance.InNonMouseMode)
			{
				return;
			}
			OnSelectAction(true);
		}

		/// <summary>
		/// Controller navigation skips shapes that are inactive, non-interactive, or whose
		/// selectable group the input manager currently rejects.
		/// </summary>
		public override bool IsInteractable()
		{
			// we are interactable if we are selectable and the game objects active
			bool isInteractable = this != null && 
			       !gameObject.SafeIsUnityNull() && 
			       isInteractive &&  // gotta do this, it's a bool when this needs to be an obj
			       gameObject.activeInHierarchy && 
			       selectableGroup != null && 
			       ControllerUIInputManager.Instance.CheckSelectableGroup(selectableGroup);
			
			return isInteractable;
		}

		public override void OnRequestDetail()
		{
			CardDetailViewer.Instance.OpenViewer(sigil);
		}
	}
}
