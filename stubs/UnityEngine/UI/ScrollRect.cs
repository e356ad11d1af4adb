// Stand-in for Unity's UnityEngine.UI.ScrollRect: holds its content, settings and normalized scroll position; a change of position raises onValueChanged. Nothing scrolls by itself.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { Unrestricted, Elastic }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 m_Velocity;
        // Starts at the top left, where a list opens.
        Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

        /// <summary>Made on first use when unset, as a scene would have one.</summary>
        public RectTransform content
        {
            get { if (m_Content == null) m_Content = UIParts.NewChild(this, "Content"); return m_Content; }
            set { m_Content = value; }
        }
        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { SetNormalizedPosition(new Vector2(m_NormalizedPosition.x, value)); }
        }

        void SetNormalizedPosition(Vector2 value)
        {
            if (m_MovementType != MovementType.Unrestricted) value = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
            if (m_NormalizedPosition.x == value.x && m_NormalizedPosition.y == value.y) return;
            m_NormalizedPosition = value;
            m_OnValueChanged.Invoke(m_NormalizedPosition);
        }
    }
}
