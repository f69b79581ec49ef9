// Stand-in for UnityEngine.UI: Graphic and MaskableGraphic, the UI elements that draw (colour, raycastTarget).
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }

        /// <summary>
        /// Host side: whether a player would see it: enabled on an active object, under an enabled
        /// Canvas, not fully transparent, and no enabled CanvasGroup above it with alpha 0.
        /// </summary>
        public bool IsVisible()
        {
            if (!enabled || !gameObject.activeInHierarchy || color.a <= 0f) return false;
            bool onCanvas = false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && group.alpha <= 0f) return false;
                Canvas canvas = t.GetComponent<Canvas>();
                if (canvas != null && canvas.enabled) onCanvas = true;
            }
            return onCanvas;
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
