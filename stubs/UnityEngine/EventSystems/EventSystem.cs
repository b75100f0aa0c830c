// Stand-in for Unity's UnityEngine.EventSystems (not the real engine): the host says which UI object is
// under the pointer (EventSystem.pointerTarget) while it performs a UI click.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        // Host side: the UI object under the pointer during a host UI click, else null.
        public static GameObject pointerTarget;

        private GameObject m_CurrentSelected;

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            m_CurrentSelected = selected;
        }

        public bool IsPointerOverGameObject()
        {
            return pointerTarget != null;
        }

        // One pointer here, whichever mouse or finger id is asked for.
        public bool IsPointerOverGameObject(int pointerId)
        {
            return IsPointerOverGameObject();
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (pointerTarget != null)
            {
                raycastResults.Add(new RaycastResult { gameObject = pointerTarget });
            }
        }

        protected void OnEnable()
        {
            current = this;
        }

        protected void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }
    }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
