// Stand-in for UnityEngine.EventSystems: EventSystem, which keeps the selected UI object.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        [System.NonSerialized] private GameObject selected;

        /// <summary>The first enabled EventSystem on an active object, or null.</summary>
        public static EventSystem current
        {
            get
            {
                foreach (EventSystem e in Engine.Live<EventSystem>())
                {
                    if (e.isActiveAndEnabled) return e;
                }
                return null;
            }
        }

        /// <summary>The selected object; null once it has been destroyed.</summary>
        public GameObject currentSelectedGameObject => selected == null ? null : selected;

        public void SetSelectedGameObject(GameObject selected)
        {
            this.selected = selected;
        }
    }
}
