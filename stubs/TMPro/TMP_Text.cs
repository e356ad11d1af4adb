// Stand-in for TextMesh Pro's text components (TMP_Text, TextMeshProUGUI): they hold their text and colour; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>Not abstract here, so a script's TMP_Text field can be given a blank one.</summary>
    public class TMP_Text : MaskableGraphic
    {
        [SerializeField] string m_text = "";

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public void SetText(string sourceText)
        {
            text = sourceText;
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
