// Stand-in for UnityEngine's art and rendering types: sprites, textures, renderers, materials, the
// camera and animators. Nothing renders; each keeps the state the game sets. Blank sprites have the
// one blank size.
namespace UnityEngine
{
    public class Texture : Object
    {
        /// <summary>
        /// Width and height are always 12 here, whatever the texture, whereas Unity reports the
        /// texture's real pixel size.
        /// </summary>
        public int width { get { return 12; } }
        public int height { get { return 12; } }
    }
    public class Texture2D : Texture { }
    public class Material : Object
    {
        public Material() { }
        /// <summary>
        /// The source is ignored, so the new material starts blank, unlike Unity, which copies the
        /// source material's shader and properties.
        /// </summary>
        public Material(Material source) { }
    }
    public class Font : Object { }

    public class Sprite : Object
    {
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(Engine.BLANK_SIZE, Engine.BLANK_SIZE, 0)); } }
        public Rect rect { get { return new Rect(0, 0, Engine.BLANK_SIZE, Engine.BLANK_SIZE); } }
        /// <summary>
        /// Each read gives a new blank Texture2D, unlike Unity, which returns the one texture the
        /// sprite is cut from.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(); } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public int sortingLayerID;
        public string sortingLayerName = "Default";
        public Material material = new Material();
        public Material sharedMaterial;
        public virtual Bounds bounds
        {
            get { Vector3 s = transform.lossyScale; return new Bounds(transform.position, new Vector3(Engine.BLANK_SIZE * s.x, Engine.BLANK_SIZE * s.y, 0)); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public Color backgroundColor;

        /// <summary>Orthographic: the camera's view of orthographicSize * 2 units high fills the screen.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float h = orthographicSize * 2f, w = h * aspect;
            return new Vector3(((p.x - c.x) / w + 0.5f) * Screen.width, ((p.y - c.y) / h + 0.5f) * Screen.height, p.z - c.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        public string mCurrentState = string.Empty;
        public void Play(string stateName) { mCurrentState = stateName; }
    }
}

namespace UnityEngine.U2D
{
    /// <summary>A blank atlas holds one frame per sprite name: name_00 answers, name_01 does not.</summary>
    public class SpriteAtlas : Object
    {
        public Sprite GetSprite(string spriteName)
        {
            if (spriteName.EndsWith("_00") || !System.Text.RegularExpressions.Regex.IsMatch(spriteName, "_[0-9]+$")) return new Sprite { name = spriteName };
            return null;
        }
    }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder;
        public int sortingLayerID;
        public string sortingLayerName = "Default";
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tile : Object
    {
        public Sprite sprite;
    }
}
