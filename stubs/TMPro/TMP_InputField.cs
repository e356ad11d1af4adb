// Stand-in for TextMesh Pro's input field (TMP_InputField): setting the text sends onValueChanged, ending the edit sends onEndEdit.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [SerializeField] string m_Text = "";
        [SerializeField] TMP_Text m_TextComponent;
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        bool m_isFocused;

        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }

        /// <summary>The text shown; a blank child text is made on first use when none was set.</summary>
        public TMP_Text textComponent
        {
            get
            {
                if (m_TextComponent == null)
                {
                    m_TextComponent = UIParts.NewChild(this, "Text").gameObject.AddComponent<TextMeshProUGUI>();
                    m_TextComponent.text = m_Text;
                }
                return m_TextComponent;
            }
            set { m_TextComponent = value; }
        }

        /// <summary>A new value is shown by the text component and sent to onValueChanged, as TMP does.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (v == m_Text) return;
                m_Text = v;
                if (m_TextComponent != null) m_TextComponent.text = v;
                m_OnValueChanged.Invoke(v);
            }
        }

        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable()) return;
            m_isFocused = true;
        }

        /// <summary>Ends the edit (what the user's Done or a click elsewhere does): onEndEdit gets the text.</summary>
        public void DeactivateInputField()
        {
            if (!m_isFocused) return;
            m_isFocused = false;
            m_OnEndEdit.Invoke(m_Text);
        }
    }
}
