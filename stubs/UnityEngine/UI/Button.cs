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

        /// <summary>Host side: the object is active, the button enabled and interactable, and no CanvasGroup blocks it.</summary>
        public bool CanBeClicked() => IsInteractable();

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
