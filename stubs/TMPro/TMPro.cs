// Stand-in for TextMeshPro: text components that keep their text and colour; nothing draws.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public string text = string.Empty;
        public float fontSize = 14f;
    }

    public class TextMeshPro : TMP_Text { }
}
