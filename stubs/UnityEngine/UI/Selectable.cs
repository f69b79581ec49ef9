// Stand-in for UnityEngine.UI: Selectable, a UI element that can be interactable and selected.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable { get => m_Interactable; set => m_Interactable = value; }

        /// <summary>Makes this the EventSystem's selected object (nothing happens without an EventSystem).</summary>
        public virtual void Select()
        {
            EventSystem system = EventSystem.current;
            if (system != null) system.SetSelectedGameObject(gameObject);
        }
    }
}
