/*
 * Turns pointer input into calls on RaycastRouter components. Each frame it finds the router under
 * the mouse and reports hovering, and the select, select-up, alternate-select and place actions go
 * to whatever router is under the mouse at that moment. Awake publishes the single Instance and
 * subscribes the handlers that OnDestroy removes, while OnEnable and OnDisable switch the actions
 * on and off. The cursor texture follows presses and queued magnifier requests, and the Validate
 * methods repeat the same router lookup for a world position instead of the mouse.
 */
using RenreDor.Audio;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Rendering;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.InputSystem;

namespace RenreDor.Interaction
{

    public class RaycastInputManager : MonoBehaviour
    {
        public static RaycastInputManager Instance { get; private set; }

        MainInput input;

        InputAction selectAction;
        InputAction selectUpAction;
        InputAction selectAltAction;
        InputAction placeAction;

        [SerializeField] Texture2D mouseTexture;
        [SerializeField] Texture2D mouseTextureClicked;
        [SerializeField] Texture2D mouseTextureMag;

        public void Awake() {
            Instance = this;
            input = ControllerUIInputManager.GetMainInput();

            selectAction = input.Combat.Select;
            selectUpAction = input.Combat.SelectUp;
            selectAltAction = input.Combat.PreviewInteractDown;
            
            // OnEnable, OnDisable and OnDestroy use the actions fetched here, which works because
            // Unity calls Awake before OnEnable.
            selectAction.performed += SelectAction;
            selectUpAction.performed += SelectUpAction;
            selectAltAction.performed += SelectAction_InHandCardsOnly;

            var str = selectAction.GetBindingDisplayString();

            placeAction = input.Combat.Place;
            placeAction.performed += PlaceAction;

            SetCursor(CursorState.Normal);
        }

        void OnDestroy() {
            selectAction.performed -= SelectAction;
            selectUpAction.performed -= SelectUpAction;
            selectAltAction.performed -= SelectAction_InHandCardsOnly;
            placeAction.performed -= PlaceAction;
        }

        void OnEnable() {
            selectAction.Enable();
            selectUpAction.Enable();
            selectAltAction.Enable();
            placeAction.Enable();
        }

        void OnDisable() {
            selectAction.Disable();
            selectUpAction.Disable();
            selectAltAction.Disable();
            placeAction.Disable();
        }

        private void SelectAction(InputAction.CallbackContext context) {
            // The pressed texture is set before the early return, so the cursor changes even when
            // the press is not routed.
            SetCursor(CursorState.ClickDown);

            if (AllowRaycasting()) {
                return;
            }
            
            var router = GetRaycastRouter();
            router?.OnSelect();

            // A press over nothing routable plays the invalid-select sound.
            if (router == null) {
                AudioManager.Trigger(AudioTrigger.TriggerType.Interaction_InvalidSelect);
            }
        }

        bool trySetCursorMagstate_ON;
        bool trySetCursorMagstate_OFF;
        /// <summary>
        /// Only records a request. UpdateCursorMagState_Internal applies it at the start of the
        /// next Update and clears it; in a frame with no request the cursor is left as it is.
        /// </summary>
        public void SetCursorMagState(bool enabled) {

            if (enabled) {
                trySetCursorMagstate_ON = true;
            } else {
                trySetCursorMagstate_OFF = true;
            }
        }

        bool isCursorMagState_ON = false;
        public void UpdateCursorMagState_Internal() {

            // In non-mouse mode the cursor is forced to normal every frame and pending requests
            // are dropped.
            if (ControllerUIInputManager.Instance.InNonMouseMode) {
                SetCursor(CursorState.Normal);

                trySetCursorMagstate_OFF = false;
                trySetCursorMagstate_ON = false;
                return;
            }

            // If both on and off were requested in the same frame, on wins.
            if (trySetCursorMagstate_ON) {
                SetCursor(CursorState.Mag);

            } else if (trySetCursorMagstate_OFF) {
                SetCursor(CursorState.Normal);

            }

            trySetCursorMagstate_OFF = false;
            trySetCursorMagstate_ON = false;
        }


        void SetCursor(CursorState state) {
            switch (state) {
                case CursorState.Normal:
                    Cursor.SetCursor(mouseTexture, Vector2.zero, CursorMode.Auto);
                    isCursorMagState_ON = false;
                    return;

                case CursorState.ClickDown:
                    Cursor.SetCursor(mouseTextureClicked, Vector2.zero, CursorMode.Auto);
                    isCursorMagState_ON = false;
                    return;

                case CursorState.Mag:
                    Cursor.SetCursor(mouseTextureMag, Vector2.zero, CursorMode.Auto);
                    isCursorMagState_ON = true;
                    return;
            }
        }


        /// <summary>
        /// Fired on each select release that gets past AllowRaycasting, after the router under the
        /// mouse has handled it; each RaycastRouter listens here to clear its press flag.
        /// </summary>
        public UnityEvent SelectUpAction_Global = new UnityEvent();

        private void SelectUpAction(InputAction.CallbackContext context) {
            if (AllowRaycasting()) {
                return;
            }

            var router = GetRaycastRouter();
            // The router's OnSelectUp must run before the global event: it reads
            // selectDownStartedOnThis to decide on a full click, and the global listener resets
            // that flag.
            router?.OnSelectUp();
            SelectUpAction_Global.Invoke();
        }

        private void SelectAction_InHandCardsOnly(InputAction.CallbackContext context) {
            if (AllowRaycasting()) {
                return;
            }

            var router = GetRaycastRouter();
            if (router != null && router.IsHandCard()) {
                router?.OnSelect();
            }
        }

        /// <summary>
        /// Unlike the select handlers, placing does not consult AllowRaycasting; it still needs a
        /// valid mouse and a hit router.
        /// </summary>
        private void PlaceAction(InputAction.CallbackContext context) {
            var router = GetRaycastRouter();
            router?.OnPlace();
        }

        private void Update() {
            UpdateCursorMagState_Internal();

            // When hover is not reported here, routers end their hover in LateUpdate because no
            // OnHovering arrived that frame.
            if (AllowRaycasting() || ControllerUIInputManager.Instance.InNonMouseMode) {
                return;
            }

            if (!Application.isFocused) {
                return;
            }

            var router = GetRaycastRouter();
            router?.OnHovering();
        }

        private static bool AllowRaycasting() {
            // True only when the app is focused, a SelectionManager exists and rejects raycast
            // selection, and the controller is not in non-mouse mode; every caller skips routing
            // when it is true.
            return Application.isFocused && SelectionManager.Instance != null && !SelectionManager.Instance.AllowRaycastSelection() && !ControllerUIInputManager.Instance.InNonMouseMode;
        }

        private RaycastRouter GetRaycastRouter(bool ignoreMouseSaftey = false) {
            var cam = CameraRig.Instance?.mainCamera;
            if (cam == null) {
                return null;
            }
            
            // ignoreMouseSaftey bypasses only the pointer check; a missing camera still yields
            // null.
            if (!IsMouseValid() && !ignoreMouseSaftey) {
                return null;
            }

            RaycastRouter returnRouter = null;
            // The 3D ray includes trigger colliders and takes the nearest hit, which counts only
            // if that object itself carries a RaycastRouter, not a parent of it.
            if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out var hit3D, float.PositiveInfinity, Physics.AllLayers, QueryTriggerInteraction.Collide) && hit3D.transform.gameObject.TryGetComponent<RaycastRouter>(out var result_3d)) {
                returnRouter = result_3d;
            }

            var hit2D = Physics2D.GetRayIntersection(cam.ScreenPointToRay(Input.mousePosition), float.PositiveInfinity, Physics2D.AllLayers);
            if (hit2D.collider != null && hit2D.transform.gameObject.TryGetComponent<RaycastRouter>(out var result_2D)) {
                // A 2D router replaces the 3D one only with a strictly higher priority2Dto3D: a 3D
                // router at 2 against a 2D router at 2 keeps the 3D one, while a 2D router at 3
                // takes over. With no 3D router, any 2D router wins.
                if (returnRouter == null || result_2D.priority2Dto3D > returnRouter.priority2Dto3D) {
                    returnRouter = result_2D;
                }
            }

            return returnRouter;
        }

        public RaycastRouter GetRaycastRouter_Unsafe() {
            return GetRaycastRouter(true);
        }

        /// <summary>
        /// Repeats the lookup at the screen point of a world position and returns true when the
        /// topmost router there is referenceRouter; a null reference with nothing hit also compares
        /// equal.
        /// </summary>
        public bool ValidateButton(RaycastRouter referenceRouter, Vector3 worldSpacePosition) {
            var cam = CameraRig.Instance?.mainCamera;
            if (cam == null) {
                return false;
            }

            RaycastRouter returnRouter = null;
            Vector2 screenPosition = cam.WorldToScreenPoint(worldSpacePosition);
            if (Physics.Raycast(cam.ScreenPointToRay(screenPosition), out var hit3D, float.PositiveInfinity, Physics.AllLayers, QueryTriggerInteraction.Collide) && hit3D.transform.gameObject.TryGetComponent<RaycastRouter>(out var result_3d)) {
                returnRouter = result_3d;
            }
            var hit2D = Physics2D.GetRayIntersection(cam.ScreenPointToRay(screenPosition), float.PositiveInfinity, Physics2D.AllLayers);
            if (hit2D.collider != null && hit2D.transform.gameObject.TryGetComponent<RaycastRouter>(out var result_2D)) {
                if (returnRouter == null || result_2D.priority2Dto3D > returnRouter.priority2Dto3D) {
                    returnRouter = result_2D;
                }
            }

            return returnRouter == referenceRouter;
        }

        /// <summary>
        /// Same lookup as ValidateButton, but it also accepts any hit router whose object has
        /// InRewardCardSupport; a miss returns false.
        /// </summary>
        public bool ValidateAnyCardInRewardBrowser(RaycastRouter referenceRouter, Vector3 worldSpacePosition)
        {
            var cam = CameraRig.Instance?.mainCamera;
            if (cam == null)
            {
                return false;
            }

            RaycastRouter returnRouter = null;
            Vector2 screenPosition = cam.WorldToScreenPoint(worldSpacePosition);
            if (Physics.Raycast(cam.ScreenPointToRay(screenPosition), out var hit3D, float.PositiveInfinity, Physics.AllLayers, QueryTriggerInteraction.Collide) && hit3D.transform.gameObject.TryGetComponent<RaycastRouter>(out var result_3d))
            {
                returnRouter = result_3d;
            }
            var hit2D = Physics2D.GetRayIntersection(cam.ScreenPointToRay(screenPosition), float.PositiveInfinity, Physics2D.AllLayers);
            if (hit2D.collider != null && hit2D.transform.gameObject.TryGetComponent<RaycastRouter>(out var result_2D))
            {
                if (returnRouter == null || result_2D.priority2Dto3D > returnRouter.priority2Dto3D)
                {
                    returnRouter = result_2D;
                }
            }

            if (returnRouter == null)
            {
                return false;
            }

            if (returnRouter == referenceRouter)
            {
                return true;
            }
            
            if (returnRouter.gameObject.TryGetComponent<InRewardCardSupport>(out var support))
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Accepts the reference router, a router that alerts it as its direct parent, or any
        /// router whose object has InHandCardSupport; only one parent level is checked.
        /// </summary>
        public bool ValidateAnyInHandCard(RaycastRouter referenceRouter, Vector3 worldSpacePosition)
        {
            var cam = CameraRig.Instance?.mainCamera;
            if (cam == null)
            {
                return false;
            }

            RaycastRouter returnRouter = null;
            Vector2 screenPosition = cam.WorldToScreenPoint(worldSpacePosition);
            if (Physics.Raycast(cam.ScreenPointToRay(screenPosition), out var hit3D, float.PositiveInfinity, Physics.AllLayers, QueryTriggerInteraction.Collide) && hit3D.transform.gameObject.TryGetComponent<RaycastRouter>(out var result_3d))
            {
                returnRouter = result_3d;
            }
            var hit2D = Physics2D.GetRayIntersection(cam.ScreenPointToRay(screenPosition), float.PositiveInfinity, Physics2D.AllLayers);
            if (hit2D.collider != null && hit2D.transform.gameObject.TryGetComponent<RaycastRouter>(out var result_2D))
            {
                if (returnRouter == null || result_2D.priority2Dto3D > returnRouter.priority2Dto3D)
                {
                    returnRouter = result_2D;
                }
            }

            if (returnRouter == null)
            {
                return false;
            }

            if (returnRouter == referenceRouter)
            {
                return true;
            }
            
            // This checks whether the router forwards to the reference router.
            if (returnRouter.alertParentRouter && returnRouter.GetParentRouter() == referenceRouter)
            {
                return true;
            }
            
            if (returnRouter.gameObject.TryGetComponent<InHandCardSupport>(out var support))
            {
                return true;
            }
            
            return false;
        }

        bool IsMouseValid() {
            var position = ((Vector2)Input.mousePosition);

            // Valid when a mouse is present and its position lies inside the screen, edges
            // included, and either no CombatManager exists or the controller is not in non-mouse
            // mode.
            if (Input.mousePresent && position.x >= 0 && position.y >= 0 && position.x <= Screen.width && position.y <= Screen.height && (CombatManager.Instance == null || !ControllerUIInputManager.Instance.InNonMouseMode)) {
                return true;
            }

            return false;
        }

        private enum CursorState
        {
            Normal,
            ClickDown,
            Mag = 10,
        }

    }

}
