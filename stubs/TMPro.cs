// Stand-in for TextMesh Pro's label, not TextMesh Pro itself: a new text prints one line through Engine.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        private string _text;

        public string text
        {
            get => _text;
            set
            {
                if (value != _text)
                {
                    _text = value;
                    Engine.Changed(this);
                }
            }
        }

        internal override string Looks => string.IsNullOrEmpty(_text) ? null : $"\"{_text}\"";
    }
}
