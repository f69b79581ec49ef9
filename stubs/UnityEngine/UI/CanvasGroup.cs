// Stand-in for UnityEngine: CanvasGroup, interactable for everything under it.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
    }
}
