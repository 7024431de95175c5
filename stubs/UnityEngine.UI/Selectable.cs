// Stand-in for UnityEngine.UI (uGUI) Selectable and Navigation. Written from the project's callers;
// keeps the selection state and the list of enabled selectables, and draws no transition.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        protected enum SelectionState
        {
            Normal,
            Highlighted,
            Pressed,
            Selected,
            Disabled
        }

        /// <summary>The enabled selectables, in the order they were enabled; the first s_SelectableCount are live.</summary>
        protected static Selectable[] s_Selectables = new Selectable[16];
        protected static int s_SelectableCount;

        private int m_Index = -1;
        private bool m_HasSelection;

        /// <summary>
        /// Setting this refreshes no state and deselects nothing. In Unity, the setter refreshes
        /// the state and, when set to false on the selected object, deselects it.
        /// </summary>
        public bool interactable { get; set; } = true;
        public Navigation navigation { get; set; } = new Navigation { mode = Navigation.Mode.Automatic };
        public Animator animator => GetComponent<Animator>();

        public virtual bool IsInteractable()
        {
            // Unity also requires parent CanvasGroups to allow interaction; this stub checks only
            // the flag.
            return interactable;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (s_SelectableCount == s_Selectables.Length)
            {
                System.Array.Resize(ref s_Selectables, s_Selectables.Length * 2);
            }
            m_Index = s_SelectableCount;
            s_Selectables[s_SelectableCount++] = this;
            m_HasSelection = EventSystem.current.currentSelectedGameObject == gameObject;
            Transition(true);
        }

        protected override void OnDisable()
        {
            if (m_Index >= 0)
            {
                s_SelectableCount--;
                s_Selectables[m_Index] = s_Selectables[s_SelectableCount];
                s_Selectables[m_Index].m_Index = m_Index;
                s_Selectables[s_SelectableCount] = null;
                m_Index = -1;
            }
            m_HasSelection = false;
            DoStateTransition(SelectionState.Normal, true);
            base.OnDisable();
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            m_HasSelection = true;
            Transition(false);
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            m_HasSelection = false;
            Transition(false);
        }

        private void Transition(bool instant)
        {
            SelectionState state = !IsInteractable() ? SelectionState.Disabled
                : m_HasSelection ? SelectionState.Selected : SelectionState.Normal;
            DoStateTransition(state, instant);
        }

        /// <summary>Would tint or animate to the state; nothing is drawn here.</summary>
        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
        }

        /// <summary>
        /// All four find methods always return null here; Unity picks a neighbour according to the
        /// navigation mode.
        /// </summary>
        public virtual Selectable FindSelectableOnUp()
        {
            return null;
        }

        public virtual Selectable FindSelectableOnDown()
        {
            return null;
        }

        public virtual Selectable FindSelectableOnLeft()
        {
            return null;
        }

        public virtual Selectable FindSelectableOnRight()
        {
            return null;
        }
    }

    public struct Navigation
    {
        public enum Mode
        {
            None,
            Automatic
        }

        public Mode mode { get; set; }
    }
}
