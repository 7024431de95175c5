// Stand-in for UnityEngine.EventSystems (uGUI event system): UIBehaviour, the EventSystem's selected
// object, event data and the pointer/submit handler interfaces. Written from the project's callers;
// no input module runs, so events reach handlers only when code sends them.
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public bool IsDestroyed()
        {
            return this == null;
        }
    }

    /// <summary>Keeps the selected object and tells Selectables on it when they gain or lose selection.</summary>
    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;
        private GameObject m_Selected;

        /// <summary>The enabled event system; one is made on first use when the scene has none.</summary>
        public static EventSystem current
        {
            get
            {
                if (s_Current == null)
                {
                    new GameObject("EventSystem").AddComponent<EventSystem>();
                }
                return s_Current;
            }
        }

        public GameObject currentSelectedGameObject => m_Selected;

        protected override void OnEnable()
        {
            base.OnEnable();
            s_Current = this;
        }

        protected override void OnDisable()
        {
            if (s_Current == this)
            {
                s_Current = null;
            }
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            if (selected == m_Selected)
            {
                return;
            }
            GameObject old = m_Selected;
            m_Selected = selected;
            var data = new BaseEventData(this);
            if (old != null)
            {
                foreach (Selectable s in old.GetComponents<Selectable>())
                {
                    s.OnDeselect(data);
                }
            }
            if (selected != null && m_Selected == selected)
            {
                foreach (Selectable s in selected.GetComponents<Selectable>())
                {
                    s.OnSelect(data);
                }
            }
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface ISubmitHandler
    {
        void OnSubmit(BaseEventData eventData);
    }
}
