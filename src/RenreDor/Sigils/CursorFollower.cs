/*
 * Moves a placement cursor for sigils over a hex-style grid, driven by the mouse or by controller
 * input actions. Input handlers and the mouse raycast update a logical pose (posePosition,
 * poseRotation), raise OnCursorPoseChanged, and Update then smooths the hover and sigil containers
 * toward that pose each frame using unscaled time. Two layouts exist: vertex mode places the pose
 * directly, while side mode offsets it one grid step along the rotation and keeps rotation parity
 * matched to the tile's point-up or point-down shape. Other systems read the pose through
 * GetPlacementPose and can snap it instantly when a card is selected.
 */
using RenreDor.Geometry;
using RenreDor.Rendering;
using RenreDor.Audio;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.SceneManagement;
using RenreDor.Shared;
using System;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Pose = RenreDor.Geometry.Pose;
using Mathematics = Unity.Mathematics;
using Helpers = RenreDor.Shared.Helpers;

namespace RenreDor.Sigils {
	public class CursorFollower : MonoBehaviour {
		/// <summary>
		/// Last instance to run Awake; other systems reach the cursor through this.
		/// </summary>
		public static CursorFollower Instance;
		/// <summary>
		/// Logical grid pose the cursor targets; the transforms only chase it visually.
		/// </summary>
		private Position posePosition;
		private int poseRotation;
		private Camera mainCamera;
		private Mouse mainMouse;
		private Plane placementPlane;
		[SerializeField] private GameObject sigilContainer;
		[SerializeField] private GameObject sigilContainerInner;
		[SerializeField] private GameObject hoverContainer;
		[Space] [SerializeField] private SpriteRenderer indicatorSpriteRenderer;
		[SerializeField] private Sprite placeableCursorSprite;
		[SerializeField] private Sprite alternatePlaceableCursorSprite;
		[SerializeField] private Sprite unplaceableCursorSprite;
		[Space] public bool AllowCursor;
		private bool vertexMode;
		private bool useAlternateCursor;
		[SerializeField] private float rotationSmoothTime;
		[SerializeField] private float rotationMaxRate;
		[SerializeField] private float positionSmoothTime;
		[SerializeField] private float positionMaxRate;
		[SerializeField] private float mouseBias = 0.1f;
		[SerializeField] private float controlerBias = 1.0f;
		private Vector2 refPositionDerivative;
		private float refRotationDerivative;
		/// <summary>
		/// Smoothed on-screen angle in degrees, eased toward the pose's rotation each frame and
		/// kept within about ten turns of zero.
		/// </summary>
		private float rotationVal;
		/// <summary>
		/// Screen-space offset added to the raw mouse position so the pointer can be treated as
		/// sitting on the container without moving it.
		/// </summary>
		private Vector3 mouseOffset;
		/// <summary>
		/// Last raw stick value; in controller mode it nudges the hover container off its grid
		/// target.
		/// </summary>
		private Vector2 moveStickLastPos;
		public UnityEvent OnCursorPoseChanged = new UnityEvent();
		public UnityEvent<Mathematics.int2> OnControllerMovementTick = new ();
		private MainInput input;
		private InputAction rotateAction;
		private InputAction autoRotateAction;
		private InputAction moveAction_4Axis;
		private InputAction moveAction_Free;
		private InputAction moveAction_Free_RAW;
		private InputAction moveAction_StickRotation;
		public bool isInStickRotate;
		/// <summary>
		/// poseRotation captured when a stick rotation gesture begins; later stick readings are
		/// added to it rather than to the live value.
		/// </summary>
		private int startingRotation;
		private bool allowTileBasedPositioning = true;
		private bool canBeRotated = true;
		
		private void Awake() {
			// Every handler subscribed here is removed in OnDestroy with the same delegate.
			Instance = this;

			input = ControllerUIInputManager.GetMainInput();
			rotateAction = input.Combat.Rotate;
			rotateAction.performed += RotateAction;
			autoRotateAction = input.Combat.AutoRotate;
			autoRotateAction.performed += AutoRotateAction;
			moveAction_4Axis = input.Combat.Move_Axis;
			moveAction_4Axis.performed += MoveAction_4Axis;
			moveAction_Free = input.Combat.Move_Free;
			moveAction_Free.performed += MoveAction_Free;
			moveAction_Free_RAW = input.Combat.Move_Free_RAW;
			moveAction_Free_RAW.performed += MoveAction_Free_RAW;
			// Releasing the stick resets the raw value to zero so the visual nudge disappears.
			moveAction_Free_RAW.canceled += MoveAction_Free_RAW_Clear;
			moveAction_StickRotation = input.Combat.StickRotation;
			moveAction_StickRotation.performed += StickRotation;

			SetVertexMode(false);
		}

		private void OnEnable() {
			rotateAction.Enable();
			autoRotateAction.Enable();
			moveAction_4Axis.Enable();
			moveAction_Free.Enable();
			moveAction_Free_RAW.Enable();
			moveAction_StickRotation.Enable();
		}
		
		private void OnDisable() {
			rotateAction.Disable();
			autoRotateAction.Disable();
			moveAction_Free_RAW.Disable();	
			moveAction_StickRotation.Disable();			
		}

		private void OnDestroy() {
			rotateAction.performed -= RotateAction;
			autoRotateAction.performed -= AutoRotateAction;
			moveAction_4Axis.performed -= MoveAction_4Axis;
			moveAction_Free.performed -= MoveAction_Free;
			moveAction_Free_RAW.performed -= MoveAction_Free_RAW;
			moveAction_Free_RAW.canceled -= MoveAction_Free_RAW_Clear;
			moveAction_StickRotation.performed -= StickRotation;
		}

		private void Start() {
			// Until scene bootstrapping finishes, the camera, mouse and plane are left unset, and
			// UpdateTransformFromPose checks the same flag before using them.
			if (SceneLoader.bootstrappingComplete == false) {
				return;
			}
			
			AllowCursor = true;
			mainCamera = CameraRig.Instance.mainCamera;
			mainMouse = Mouse.current;
			// Plane facing along this object's forward axis through its position; mouse rays are
			// intersected with it to get board coordinates.
			placementPlane = new Plane(transform.rotation * Vector3.forward, transform.position);
		}

		private void Update() {
			// A rotation forced by the selection system wins over mouse input for this frame; the
			// transform is still smoothed either way.
			if (SelectionManager.Instance.OverrideCursorRotation(out Rotation overridedRotation)) {
				poseRotation = overridedRotation.RotationAmount;
			} else {
				if (AllowCursor) {
					UpdatePoseFromMouse();
				}
			}
			
			UpdateTransformFromPose();
		}

		private void UpdateTransformFromPose() {
			if (SceneLoader.bootstrappingComplete == false) {
				return;
			}

			// Raw cursor point in this object's local space, unscaled by the grid; it is blended
			// into the grid target below.
			Mathematics.float3 localPosition;
			if (AllowCursor) {
				if (ControllerUIInputManager.Instance.InNonMouseMode == false) {
					Ray ray = mainCamera.ScreenPointToRay(GetMousePosition());
				
					placementPlane.Raycast(ray, out float mouseRayDistance);
				
					Vector3 difference = ray.GetPoint(mouseRayDistance) - transform.position;

					// Undoes this object's rotation and scale so the hit point lines up with the
					// units ToXY(Sigil.SCALE) produces.
					localPosition = (Mathematics.float3)(Quaternion.Inverse(transform.rotation) * difference);
					localPosition /= (Mathematics.float3)transform.lossyScale;
				} else {
					localPosition = new Mathematics.float3(moveStickLastPos.x, moveStickLastPos.y, 0);
				}
			} else {
				localPosition = new Mathematics.float3(0, 0, 0);
			}
			
			Pose targetPose = GetPlacementPose();

			// Side mode adds a rotated one-step shift to the placement pose before converting it
			// to a screen position.
			if (vertexMode == false) {
				targetPose.Position = targetPose.Position.Translated(new Position(0, 1, 0)
					.Rotated(new Rotation(poseRotation)));
			}
			
			Vector2 targetWorldPosition = (Vector2)targetPose.Position.ToXY(Sigil.SCALE);

			if (ControllerUIInputManager.Instance.InNonMouseMode == false) {
				// Moves the target 10% (default mouseBias) of the way toward the raw pointer, e.g.
				// target (2,0) and pointer (3,0) give (2.1,0), so the cursor leans toward the
				// mouse while staying near the grid.
				targetWorldPosition += (new Vector2(localPosition.x, localPosition.y)
					                   - targetWorldPosition) * mouseBias;
			} else {
				// Controller mode adds the stick value directly, so a full deflection offsets the
				// target by controlerBias units.
				targetWorldPosition += new Vector2(localPosition.x, localPosition.y) * controlerBias;
			}

			// Unscaled delta time keeps the cursor moving when Time.timeScale is changed or zero.
			hoverContainer.transform.localPosition = Vector2.SmoothDamp(hoverContainer.transform.localPosition,
				targetWorldPosition, ref refPositionDerivative,
				positionSmoothTime,
				positionMaxRate,
				Time.unscaledDeltaTime);

			rotationVal = Mathf.SmoothDamp(rotationVal, (float) targetPose.Rotation.ToDegrees(),
				ref refRotationDerivative,
				rotationSmoothTime,
				rotationMaxRate,
				Time.unscaledDeltaTime);

			sigilContainer.transform.localRotation = Quaternion.Euler(0, 0, rotationVal);
			//keep rotation value within +- 3600 degrees
			if (!isInStickRotate) {
				// Each time ten turns are removed from the smoothed angle, poseRotation is lowered
				// by 60 as well, so smoothing carries on from the shifted value; this is skipped
				// during a stick gesture, which rotates from startingRotation.
				while (rotationVal > 360 * 10) {
					rotationVal -= 360 * 10;
					poseRotation -= 360 / 6;
				}
				while (rotationVal < -360 * 10) {
					rotationVal += 360 * 10;
					poseRotation += 360 / 6;
				}
			}
		}

		/// <summary>
		/// Same target calculation as UpdateTransformFromPose, without mouse blending or smoothing,
		/// so the hover container jumps straight to the pose.
		/// </summary>
		private void SnapToTargetPositionInstant() {
			Pose targetPose = GetPlacementPose();

			if (vertexMode == false) {
				targetPose.Position = targetPose.Position.Translated(new Position(0, 1, 0)
					.Rotated(new Rotation(poseRotation)));
			}
			
			Vector2 targetWorldPosition = (Vector2)targetPose.Position.ToXY(Sigil.SCALE);

			hoverContainer.transform.localPosition = targetWorldPosition;
			
		}

		/// <summary>
		/// allowUpdates suppresses the change event; overrideMousePosition replaces the real
		/// pointer; forceSnap applies the result even when the grid position did not change.
		/// </summary>
		public void UpdatePoseFromMouse(bool allowUpdates = true, Vector3? overrideMousePosition = null, bool forceSnap = false) {
			if (ControllerUIInputManager.Instance.InNonMouseMode == true) {
				return;
			}
			
			Ray ray;
			
			if (overrideMousePosition.HasValue) {
				ray = mainCamera.ScreenPointToRay(overrideMousePosition.Value);
			} else {
				ray = mainCamera.ScreenPointToRay(GetMousePosition());
			}

			placementPlane.Raycast(ray, out float mouseRayDistance);

			Vector3 difference = ray.GetPoint(mouseRayDistance) - transform.position;

			Mathematics.float3 localPosition = (Mathematics.float3) (Quaternion.Inverse(transform.rotation) * difference);

			// Unlike UpdateTransformFromPose, this also divides by Sigil.SCALE, giving grid units
			// for Position.FromXY.
			localPosition /= (Mathematics.float3) (transform.lossyScale * Sigil.SCALE);

			Position newPosition;

			// One of three FromXY flag sets is used: vertex mode, a held sigil that cannot rotate,
			// or the default side mode.
			if (vertexMode) {
				newPosition = Position.FromXY(new Mathematics.float2(localPosition.x, localPosition.y), true, false, false);
			} else if (SelectionManager.Instance != null && SelectionManager.Instance.HasSigilInHand() && !SelectionManager.Instance.CanRotateHeldSigil()){
				newPosition = Position.FromXY(new Mathematics.float2(localPosition.x, localPosition.y), false, true, true);
			} else {
				newPosition = Position.FromXY(new Mathematics.float2(localPosition.x, localPosition.y), false, true, false);
			}

			if (posePosition != newPosition || forceSnap) {
				posePosition = newPosition;

				if (vertexMode == false) {
					// A new side-mode position may need the rotation parity changed to fit its
					// tile, so this runs before the event is raised.
					SnapRotationForVertexMode(newPosition, false);
				}

				if (allowUpdates) {
					OnCursorPoseChanged.Invoke();
				}
			}
		}

		private Vector3 GetMousePosition() {
			 return (Vector3)Input.mousePosition + mouseOffset;
		}

		public Vector2 WarpMousePositionToCursor_Command() {
			// Converts the inner container's world position to screen space, warps the hardware
			// pointer there and returns that screen point.
			var screenPosition = mainCamera.WorldToScreenPoint(ContainerTransform().position);
			mainMouse.WarpCursorPosition(screenPosition);
			return screenPosition;
		}
		
		public void SetMouseOffsetFromContainer(Vector3 additionalOffset) {
			// Stores the gap between the container's screen point and the real pointer;
			// GetMousePosition then reports the container's spot and follows later mouse motion by
			// the same offset.
			mouseOffset = mainCamera.WorldToScreenPoint(hoverContainer.transform.position + additionalOffset)
			              - Input.mousePosition;
		}
		
		public void SetMouseOffsetFromContainer() {
			// In side mode the extra offset is the inner container's displacement from the sigil
			// container, set by SetVertexMode.
			Vector3 additionalOffset = vertexMode ? new Vector3(0, 0) 
				: ContainerTransform().position - sigilContainer.gameObject.transform.position;
			
			SetMouseOffsetFromContainer(additionalOffset);
		}

		public void ClearMouseOffset() {
			mouseOffset = Vector3.zero;
		}

		private void MoveAction_4Axis(InputAction.CallbackContext context) {
			var movementInput = context.ReadValue<Vector2>();
			FourAxisMovement(movementInput);
		}

		private void FourAxisMovement(Vector2 movementInput) {
			// Ignores small deflections: squared magnitude under 0.3 means roughly under 0.55 in
			// length.
			if (movementInput.sqrMagnitude < 0.3f) {
				return;
			}

			// Rounds each axis to -1, 0 or 1 with a 0.55 threshold, e.g. x=0.6 gives
			// floor(1.05)=1, x=0.5 gives floor(0.95)=0, x=-0.6 gives ceil(-1.05)=-1.
			Mathematics.int2 moveInput = new(movementInput.x > 0 ? Mathf.FloorToInt(movementInput.x + 0.45f) : Mathf.CeilToInt(movementInput.x - 0.45f),
				movementInput.y > 0 ? Mathf.FloorToInt(movementInput.y + 0.45f) : Mathf.CeilToInt(movementInput.y - 0.45f));
			
			if (vertexMode == true) {
				// Maps the 2D step to a three-part grid offset, e.g. (1,0) becomes (-1,0,1) and
				// (0,1) becomes (1,1,0).
				posePosition = posePosition.Translated(new Position(-moveInput.x + moveInput.y, moveInput.y, moveInput.x));
			} else {
				if (canBeRotated == true) {
					// Both branches re-snap rotation parity; VerticalMoveType differs depending on
					// whether the held sigil may rotate.
					posePosition = posePosition.Moved_4Axis(moveInput.x, moveInput.y, Position.VerticalMoveType.LeftBias);
					SnapRotationForVertexMode(posePosition, true);
				} else {
					posePosition = posePosition.Moved_4Axis(moveInput.x, moveInput.y, Position.VerticalMoveType.Skip);
					SnapRotationForVertexMode(posePosition, true);
				}
			}
			
			OnCursorPoseChanged.Invoke();
			OnControllerMovementTick.Invoke(moveInput);
		}

		private void MoveAction_Free(InputAction.CallbackContext context) {
			Vector2 movement = context.ReadValue<Vector2>();
			// SignedAngle is counterclockwise from up, so left is 90 and right is -90.
			float targetTrigAngle = Vector2.SignedAngle(Vector2.up, movement);
			// Get the rotation that corresponds to the movement direction
			Rotation targetRotation = new Rotation(Mathf.RoundToInt((targetTrigAngle - 30) / 60)); // - 30 to align with hex edges
			Mathematics.int2 moveInput = new(movement.x > 0 ? Mathf.FloorToInt(movement.x + 0.45f) : Mathf.CeilToInt(movement.x - 0.45f),
				movement.y > 0 ? Mathf.FloorToInt(movement.y + 0.45f) : Mathf.CeilToInt(movement.y - 0.45f));
			
			if (vertexMode == true) {
				//Moves position based on the rotation that is found by movement direction
				posePosition = posePosition.Translated(new Position(1, 1, 0).Rotated(targetRotation));
				OnCursorPoseChanged.Invoke();
			} else {
				//Movement restricted to 4-Axis
				Mathematics.int2 squashedFreeInput = SquashFreeInput(movement);

				if (canBeRotated == true) {
					posePosition = posePosition.Moved_4Axis(squashedFreeInput.x, squashedFreeInput.y, Position.VerticalMoveType.LeftBias);
					SnapRotationForVertexMode(posePosition, true);
				} else {
					posePosition = posePosition.Moved_4Axis(squashedFreeInput.x, squashedFreeInput.y, Position.VerticalMoveType.Skip);
				}
			}

			// The position change above happens even for small input; only the movement tick event
			// is held back below the threshold.
			if (movement.sqrMagnitude < 0.3f) {
				return;
			}

			OnControllerMovementTick.Invoke(moveInput);
		}

		/// <summary>
		/// Converts a stick direction to one grid step, with vertical moves allowed only near
		/// straight up or down or when the current tile's point faces that way, e.g. (1,0) returns
		/// (1,0); (0.3,1) is about -16.7 degrees, outside the 8-degree cone, so it returns (1,0)
		/// unless the tile is point-down.
		/// </summary>
		private Mathematics.int2 SquashFreeInput(Vector2 input) {
			float angle = Vector2.SignedAngle(Vector2.up, input);
			float maxAngle = 8.0f;
			
			// Within 46 degrees of straight left; the next check does the same for right.
			if (Mathf.Abs(Mathf.DeltaAngle(angle, 90)) < 46) {
				return new Mathematics.int2(-1, 0);
			}
			
			if (Mathf.Abs((Mathf.DeltaAngle(angle, 270))) < 46) {
				return new Mathematics.int2(1, 0);
			}

			if (input.y > 0) {
				if (posePosition.IsPointDownCoordinate()) {
					return new Mathematics.int2(0, 1);
				}
				if (Mathf.Abs(Mathf.DeltaAngle(angle, 0)) < maxAngle) {
					return new Mathematics.int2(0, 1);
				}
				if (input.x < 0) {
					return new Mathematics.int2(-1, 0);
				}
				return new Mathematics.int2(1, 0);
			}
			if (posePosition.IsPointUpCoordinate()) {
				return new Mathematics.int2(0, -1);
			}
			if (Mathf.Abs(Mathf.DeltaAngle(angle, 180)) < maxAngle) {
				return new Mathematics.int2(0, -1);
			}
			if (input.x < 0) {
				return new Mathematics.int2(-1, 0);
			}
			return new Mathematics.int2(1, 0);

		}

		private void MoveAction_Free_RAW(InputAction.CallbackContext context) {
			Vector2 movement = context.ReadValue<Vector2>();
			moveStickLastPos = movement;
		}

		private void MoveAction_Free_RAW_Clear(InputAction.CallbackContext context) { moveStickLastPos = Vector2.zero;}

		private void StickRotation(InputAction.CallbackContext context)
		{
			Vector2 input = context.ReadValue<Vector2>();
			// Stick rotation only runs while y is below 0.05; any other reading ends the gesture.
			if (!(input.y < 0.05f)) { isInStickRotate = false; return; }
			// First qualifying reading only records the starting rotation; turning begins on later
			// readings.
			if (isInStickRotate == false) { isInStickRotate = true; startingRotation = poseRotation; return; }

			if (!AllowCursor || (SelectionManager.Instance.HasSigilInHand() && !SelectionManager.Instance.CanRotateHeldSigil())) { return; }
			// Converts x to whole steps from the start, e.g. x=125 gives RoundToInt(2.08)=2, so
			// poseRotation becomes startingRotation+2.
			int addedTurns = Mathf.RoundToInt(input.x / 60);
			if (poseRotation != startingRotation+addedTurns) {
				int rotationAmount = startingRotation + addedTurns;
				poseRotation = rotationAmount;
				if (vertexMode == false) {
						SnapRotationForVertexMode(posePosition, false);
					}
				OnCursorPoseChanged.Invoke();

				// Rotation stats are counted only while a combat is active.
				if (CombatManager.combatStats != null && CombatManager.Instance != null &&
				    CombatManager.Instance.inCombat) {
					CombatManager.combatStats.sigilRotations.IncrementValue(1);
				}
			}
		}

		private void RotateAction(InputAction.CallbackContext context) {
			if (AllowCursor && SelectionManager.Instance.HasSigilInHand()) {
				if (SelectionManager.Instance.CanRotateHeldSigil()) {
					AudioManager.Trigger(AudioTrigger.TriggerType.Sigil_Rotate);

					Rotate(context);

					if (CombatManager.combatStats != null && CombatManager.Instance != null &&
					    CombatManager.Instance.inCombat) {
						CombatManager.combatStats.sigilRotations.IncrementValue(1);
					}
				} else {
					FailRotate(context);
				}
			}
		}

		private void AutoRotateAction(InputAction.CallbackContext context) {
			// A value above 0.5 turns positive; side mode steps by two units and vertex mode by
			// one.
			int direction = context.ReadValue<float>() > 0.5 ? 1 : -1;
			int amount = vertexMode ? 1 : 2;

			direction *= amount;

			if (AllowCursor && SelectionManager.Instance.HasSigilInHand() && SelectionManager.Instance.CanRotateHeldSigil()) {
				AudioManager.Trigger(AudioTrigger.TriggerType.Sigil_Rotate);

				//Automatically find the first available rotation for the sigil
				//Rotate left if the sigil has available placement at that rotation

				bool isTileCentered = SelectionManager.Instance.IsHeldSigilSingleTile();
				bool placementFound = false;

				// Tries offsets direction, 2·direction and so on while under 6 in magnitude,
				// skipping odd ones for tile-centered sigils, and applies the first offset where
				// the board accepts the held sigil.
				for (int i = direction; Math.Abs(i) < 6; i += direction) {
					if (isTileCentered == true && (i % 2 != 0)) {
						continue;
					}

					Pose pose = GetPlacementPose(i);

					if (CombatManager.Instance.boardManager.CanPlaceHeldSigilCheck(true, pose).canPlace) {
						PerformRotation(i, false);
						placementFound = true;
						break;
					}
				}

				//Failsafe for wierd cases with no available rotation
				if (placementFound == false) {
					// With no accepted offset, a single plain step in the chosen direction is
					// applied.
					PerformRotation(direction, false);
				}

				if (CombatManager.combatStats != null && CombatManager.Instance != null &&
				    CombatManager.Instance.inCombat) {
					CombatManager.combatStats.sigilRotations.IncrementValue(1);
				}
			}
		}

		private void Rotate(InputAction.CallbackContext context) {
			// Clockwise lowers poseRotation in PerformRotation.
			bool clockwise = context.ReadValue<float>() > 0.5;
			int amount = vertexMode ? 1 : 2;

			PerformRotation(amount, clockwise);
		}

		private void FailRotate(InputAction.CallbackContext context) { }

		private void PerformRotation(int amount, bool clockwise) {
			poseRotation += clockwise ? -amount : amount;
			
			OnCursorPoseChanged.Invoke();
		}

		private bool SnapToEveryOtherRotation(bool odd, bool clockwise) {
			// Returns false when the parity already matches: even when odd is false, 1 when odd is
			// true; otherwise turns one step and returns true.
			if ((Helpers.Mod(poseRotation, 2) == 0) && !odd) {
				return false;
			}

			if ((Helpers.Mod(poseRotation, 2) == 1) && odd) {
				return false;
			}

			PerformRotation(1, clockwise);
			return true;
		}

		public Transform ContainerTransform() {
			return sigilContainerInner.transform;
		}

		/// <summary>
		/// rotationBias lets callers test a rotated pose without changing the cursor, as
		/// AutoRotateAction does.
		/// </summary>
		public Pose GetPlacementPose(int rotationBias = 0) {
			//Vertex mode:
			if (vertexMode == true) {
				return new Pose(posePosition, new Rotation(poseRotation + rotationBias));
			}

			//Side Mode:
			Position localOffset = new Position(0, -1, 0);
			localOffset = localOffset.Rotated(new Rotation(poseRotation + rotationBias));

			return new Pose(localOffset.Translated(posePosition), new Rotation(poseRotation + rotationBias));
		}
		
		public void SetVisible(bool visible) {
			hoverContainer.SetActive(visible);
		}

		public void SnapRotation(Rotation rotation, bool sendPoseUpdate = true) {
			// Compares against the normalized current rotation so equivalent amounts do not raise
			// an event.
			bool needsUpdate = rotation != new Rotation(poseRotation).Normalize();
			poseRotation = rotation.RotationAmount;
			// Setting the smoothed angle directly skips easing, so the sigil appears rotated at
			// once.
			rotationVal = rotation.ToDegrees();
			
			sigilContainer.transform.localRotation = rotation.ToQuaternion();

			if (needsUpdate && sendPoseUpdate) {
				OnCursorPoseChanged.Invoke();
			}
		}
		
		public void SnapToTransform(Transform transform, bool sendPoseUpdate = true) {
			hoverContainer.transform.position = transform.position;
			if (vertexMode == false) {
				// Side mode moves the hover container up two grid scales along the transform's
				// rotation.
				hoverContainer.transform.localPosition += transform.rotation * new Vector3(0, (2 * Sigil.SCALE), 0);
			}
			SnapRotation(Rotation.FromQuaternion(transform.localRotation), sendPoseUpdate);

			if (sendPoseUpdate) {
				OnCursorPoseChanged.Invoke();
			}
		}

		public Transform GetHoverTransform() {
			return hoverContainer.transform;
		}
		
		/// <summary>
		/// Snap the rotation value so that odd position tiles are on an actual odd angle.
		/// </summary>
		public void SnapRotationForVertexMode(Position position, bool sendPoseUpdate = true) {
			if (vertexMode == false) {
				if (SelectionManager.Instance != null && SelectionManager.Instance.HasSigilInHand() &&
				    SelectionManager.Instance.CanRotateHeldSigil() == false) {
					return;
				}
				
				// Point-up tiles get an odd rotation via one clockwise step; other tiles get an
				// even one via one counterclockwise step.
				if (SnapToEveryOtherRotation(position.IsPointUpCoordinate(), position.IsPointUpCoordinate()) && sendPoseUpdate) {
					OnCursorPoseChanged.Invoke();
				}
			}
		}
		
		public void ResetRotation() {
			SnapRotation(Rotation.Twelve);
		}

		public void SetPlaceable(bool isPlaceable) {
			if (isPlaceable) {
				// Single-tile or non-rotatable sigils use the alternate placeable sprite, as
				// chosen in UpdateFromSigil.
				indicatorSpriteRenderer.sprite = useAlternateCursor ? alternatePlaceableCursorSprite : placeableCursorSprite;
				indicatorSpriteRenderer.color = Color.white;
			} else {
				indicatorSpriteRenderer.sprite = unplaceableCursorSprite;
				indicatorSpriteRenderer.color = Color.red;
			}
		}

		public Camera MainCamera() {
			return mainCamera;
		}

		public void SetVertexMode(bool vertexMode) {
			this.vertexMode = vertexMode;
			
			// Side mode drops the inner container one grid scale below the outer one, matching the
			// offset used by SetMouseOffsetFromContainer.
			sigilContainerInner.gameObject.transform.localPosition = vertexMode == true
				? new Vector3(0, 0)
				: new Vector3(0, -Sigil.SCALE);
		}
		
		public void UpdateFromSigil(SigilDefinition sigil) {
			canBeRotated = sigil.CanBeRotated();
			
			// Picks the cursor sprite variant and the vertex or side layout from the selected
			// sigil's shape and rotatability.
			if (sigil.currentShape.shape.CountTiles() == 1 || canBeRotated == false) {
				useAlternateCursor = true;
			} else {
				useAlternateCursor = false;
			}

			SetVertexMode(ShouldUseVertexMode(sigil));
		}

		public bool InVertexMode() {
			return vertexMode;
		}

		public bool ShouldUseVertexMode(SigilDefinition sigil) {
			// Shapes that are not tile-centered, or disabled tile positioning, use vertex mode.
			return (!sigil.currentShape.shape.TileCentered() || !allowTileBasedPositioning);
		}

		public void SnapToPoseInstant(Pose pose) {
			// Sets the pose, raises the event, then jumps the hover container and rotation so no
			// smoothing animation plays.
			posePosition = pose.Position;
			poseRotation = pose.Rotation.RotationAmount;
			
			OnCursorPoseChanged.Invoke();
			SnapToTargetPositionInstant();
			
			SnapRotation(new Rotation(poseRotation), false);
		}

		public void OnCardSelectedViaController_BeforePoseUpdates(SigilDefinition cardSigil) {
			if (ShouldUseVertexMode(cardSigil)) {
				// Resets the pose without raising events or moving the transforms, so later pose
				// updates start from the default spot.
				posePosition = Position.Identity;
			} else {
				posePosition = new Position(new Mathematics.int3(0, 1, 0));
			}

			poseRotation = 0;
		}
		
		public void OnCardSelectedViaController(SigilDefinition cardSigil, BoardVisualizationManager boardManager = null) {
			bool useVertexMode = ShouldUseVertexMode(cardSigil);

			if (useVertexMode) {
				posePosition = Position.Identity;
			} else {
				posePosition = new Position(new Mathematics.int3(0, 1, 0));
			}

			poseRotation = 0;
			

			// Without a board, the default pose is snapped to at once; otherwise the board's
			// suggested starting pose replaces it.
			if (boardManager == null) {
				OnCursorPoseChanged.Invoke();
				SnapToTargetPositionInstant();

				SnapRotation(new Rotation(poseRotation), false);
				
				return;
			}

			Pose pose = boardManager.BestStartingPositionForSigil(cardSigil, useVertexMode);
			posePosition = pose.Position;
			poseRotation = pose.Rotation.RotationAmount;

			if (useVertexMode == false) {
				// Fixes side-mode rotation parity before the single event is raised; SnapRotation
				// below passes false to avoid a second one.
				SnapRotationForVertexMode(posePosition, false);
			}

			OnCursorPoseChanged.Invoke();
			SnapToTargetPositionInstant();

			SnapRotation(new Rotation(poseRotation), false);
		}
	}
}
