/*
 * Receives pointer events from RaycastInputManager and re-raises them as UnityEvents, passing each
 * one on to the nearest RaycastRouter above it when alertParentRouter is set. Hover is tracked per
 * frame: OnHovering marks the router, and LateUpdate ends the hover when a frame passes without
 * that mark. A full click fires on release only if the press began on this router and it is still
 * hovered, and every router listens for the manager's global release to reset its press flag.
 */
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.SceneManagement;
using UnityEngine;
using UnityEngine.Events;

namespace RenreDor.Interaction
{

    public class RaycastRouter : MonoBehaviour
    {

        [Space]
        public UnityEvent OnSelectEvent = new UnityEvent();
        public UnityEvent OnSelectUpEvent = new UnityEvent();
        public UnityEvent OnPlaceEvent = new UnityEvent();

        public UnityEvent OnStartHoverEvent = new UnityEvent();
        public UnityEvent OnHoverEvent = new UnityEvent();
        public UnityEvent OnEndHoverEvent = new UnityEvent();

        public UnityEvent OnFullClickEvent = new UnityEvent();
        public UnityEvent OnGlobalSelectUpActionReceived = new UnityEvent();

        public int priority2Dto3D; // The priority affects the ordering when using 2D raycasts. The higher the number, the more important it will be when there there are overlaps. 

        public bool alertParentRouter;
        public bool inhertPriortyFromParent;
        public bool selectDownStartedOnThis;
        public bool isHovering { get; private set; }
        public bool isHoveringThisFrame { get; private set; }

        RaycastRouter parentRouter;

        UnityAction Global_OnSelectUpAction;

        public void Start() {
            // Before bootstrapping finishes, the router neither finds a parent nor registers the
            // global listener, which leaves Global_OnSelectUpAction null for OnDestroy to test.
            if (!SceneLoader.bootstrappingComplete) {
                return;
            }

            if (alertParentRouter || inhertPriortyFromParent) {
                // Searching from transform.parent skips this object's own router, so the nearest
                // ancestor router is found; an inherited priority is copied once here and not kept
                // in sync.
                parentRouter = transform.parent.GetComponentInParent<RaycastRouter>();

                if (inhertPriortyFromParent && parentRouter != null) {
                    priority2Dto3D = parentRouter.priority2Dto3D;
                }
            }

            Global_OnSelectUpAction = () => {
                selectDownStartedOnThis = false;
                OnGlobalSelectUpActionReceived.Invoke();
            };

            RaycastInputManager.Instance.SelectUpAction_Global.AddListener(Global_OnSelectUpAction);
        }

        private void OnDestroy() {
            if (Global_OnSelectUpAction == null) {
                return;
            }

            RaycastInputManager.Instance?.SelectUpAction_Global?.RemoveListener(Global_OnSelectUpAction);
        }

        public void OnSelect() {
            selectDownStartedOnThis = true;
            OnSelectEvent.Invoke();

            if (alertParentRouter) {
                parentRouter?.OnSelect();
            }
        }

        public void OnSelectUp() {
            OnSelectUpEvent.Invoke();

            if (alertParentRouter) {
                parentRouter?.OnSelectUp();
            }

            // The parent has already run its own OnSelectUp by this point, so its full click is
            // fired from here only when its own press-and-hover test failed, which keeps it from
            // firing twice.
            if (selectDownStartedOnThis && isHovering) {
                OnFullClick();

                if (alertParentRouter && parentRouter != null && !(parentRouter.selectDownStartedOnThis && parentRouter.isHovering)) {
                    parentRouter.OnFullClick();
                }
            }
        }

        public void OnFullClick() {
            OnFullClickEvent.Invoke();
        }

        public void OnPlace() {
            OnPlaceEvent.Invoke();

            if (alertParentRouter) {
                parentRouter?.OnPlace();
            }
        }

        public void OnHovering() {
            if (!isHovering) {
                OnStartHover();
            }

            isHoveringThisFrame = true;
            isHovering = true;

            OnHoverEvent.Invoke();

            if (alertParentRouter) {
                parentRouter?.OnHovering();
            }
        }

        /// <summary>
        /// LateUpdate runs after every Update, so a router that got no OnHovering from the manager
        /// this frame ends its hover here; the per-frame flag is then cleared for the next frame.
        /// </summary>
        private void LateUpdate() {

            if (!isHoveringThisFrame) {
                if (isHovering) {
                    OnEndHover();
                }

                isHovering = false;
            }

            isHoveringThisFrame = false;
        }


        private void OnStartHover() {
            OnStartHoverEvent.Invoke();
        }

        private void OnEndHover() {
            OnEndHoverEvent.Invoke();
        }

        public bool IsHandCard() {
            if (TryGetComponent<InHandCardSupport>(out var support)) {
                return true;
            }

            // Walks up the alerting chain, so a child router of a hand card also counts.
            return alertParentRouter && parentRouter != null && parentRouter.IsHandCard();
        }

        public RaycastRouter GetParentRouter() {
            return parentRouter;
        }
    }

}
