/*
 * Forwards pointer down, up, enter and exit events from the EventSystem to UnityEvents that are
 * set up in the Inspector. Each handler only invokes its matching event, and the event data is
 * dropped.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace RenreDor.UI.Utilities
{
    public class UIRaycastRouter : MonoBehaviour , IPointerDownHandler , IPointerEnterHandler , IPointerExitHandler , IPointerUpHandler {        
        
        [SerializeField] private UnityEvent OnPointerEnter = new UnityEvent();
        [SerializeField] private UnityEvent OnPointerExit = new UnityEvent();
        
        [SerializeField] private UnityEvent OnPointerUp = new UnityEvent();
        
        [SerializeField] private UnityEvent OnPointerDown = new UnityEvent();
        
        
        //-----------------------EVENT HANDLERS---------

        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            OnPointerDown.Invoke();
        }
        
        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            OnPointerEnter.Invoke();
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            OnPointerExit.Invoke();
        }

        /// <summary>
        /// The EventSystem sends pointer up only to objects that also handle pointer down, so this
        /// event depends on the down handler above.
        /// </summary>
        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            OnPointerUp.Invoke();
        }
    }
}
