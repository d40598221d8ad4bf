// Stand-in for UnityEngine.UI: images, texts and raw images keep what the game
// sets on them; nothing draws.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        /// <summary>The scene's art: a blank sprite.</summary>
        public Sprite sprite = new Sprite();
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture = new Texture2D();
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    public class Text : MaskableGraphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }
}
