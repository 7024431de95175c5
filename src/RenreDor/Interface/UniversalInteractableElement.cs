/*
 * Tracks highlight and press state from both EventSystem pointer callbacks and Unity's collider
 * mouse messages. allowHover and allowSelection gate entering each state, but exit and release
 * always clear it. Only highlight changes have a visible effect: they show or hide the
 * Tooltipable's tooltips. The selected event is raised from OnSelected.
 */
using RenreDor.Combat.Selection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace RenreDor.Interface
{
    /// <summary>
    /// This class can be attached to a mesh to allow it to listen for interaction logic.
    /// It can listen for highlights and presses, and can show tooltips while highlighted.
    /// It also isn't sealed so can be extended easily to add more complicated logic.
    /// </summary>
    public class UniversalInteractableElement : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] bool allowHover;
        [SerializeField] bool allowSelection;
        [SerializeField] bool selectOnPointerUp;
        [SerializeField] bool useTooltips;
		[HideInInspector] public UnityEvent selected = new UnityEvent();
        [SerializeField] Tooltipable tooltipable;
        [SerializeField] bool preventTooltipWhenHoldingCard;

        [Space]
        TooltipGroup tooltipGroup;

        bool _highlighted;
        bool _pressed;

        /// <summary>
        /// The setter checks for a held card before anything else. While a card is held outside
        /// casting and placement mode, entering does nothing and an existing highlight is cleared.
        /// The Tooltipable is called only when the value actually flips, so repeated enter events
        /// don't re-show tooltips.
        /// </summary>
        bool Highlighted
        {
            get => _highlighted;
            set
            {

                if (preventTooltipWhenHoldingCard && SelectionManager.Instance.selectedCard != null && !SelectionManager.Instance.SelectedCardIsBeingCast() && !SelectionManager.Instance.InPlacementMode)
                {
                    value = false;
                }
                if (value == _highlighted)
				{
					return;
				}

                if (value)
                {
                    tooltipable?.ShowTooltips(true);
                }
                else
                {
                    tooltipable?.ShowTooltips(false);
                }

				_highlighted = value;
			}
        }

        /// <summary>
        /// Only records the state; setting an unchanged value returns early.
        /// </summary>
        bool Pressed
        {
            get => _pressed;
            set
            {
                if (value == _pressed)
				{
					return;
				}

				_pressed = value;
            }
        }

        void OnSelected()
        {
            selected.Invoke();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (!allowSelection)
			{
				return;
			}

			Pressed = true;
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (!allowHover)
			{
				return;
			}

			Highlighted = true;
        }

        /// <summary>
        /// Exit is not gated by allowHover, so a highlight is cleared even if hovering was later
        /// disabled.
        /// </summary>
        public void OnPointerExit(PointerEventData eventData)
        {
            Highlighted = false;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
			Pressed = false;
		}

        /// <summary>
        /// These mouse callbacks mirror the pointer handlers above, with the same allowSelection
        /// and allowHover gates.
        /// </summary>
        public void OnMouseDown()
        {
            if (!allowSelection)
			{
				return;
			}

			Pressed = true;
        }

        public void OnMouseEnter()
        {
            if (!allowHover)
			{
				return;
			}

			Highlighted = true;
        }

        public void OnMouseExit()
        {
            Highlighted = false;
        }

        public void OnMouseUp()
        {
			Pressed = false;
		}
    }
}
