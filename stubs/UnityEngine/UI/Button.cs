// Stand-in for UnityEngine.UI: Button, a Selectable whose onClick event runs when it is clicked.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get => m_OnClick;
            set => m_OnClick = value;
        }

        /// <summary>
        /// Host side: interactable, enabled on an active object, and no enabled CanvasGroup on it or
        /// a parent with interactable false.
        /// </summary>
        public bool CanBeClicked()
        {
            if (!interactable || !isActiveAndEnabled) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && !group.interactable) return false;
            }
            return true;
        }

        /// <summary>Host side: a player's click: if it can be clicked, selects it and runs onClick. Returns whether it did.</summary>
        public bool Click()
        {
            if (!CanBeClicked()) return false;
            Select();
            m_OnClick.Invoke();
            return true;
        }
    }
}
