// Part of the stand-in for the Unity engine: art assets and renderers (state only; art is blank).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; } = 1;
        public int height { get; protected set; } = 1;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = pixels[(y + j) * width + x + i];
            return block;
        }
        /// <summary>
        /// Any array length is accepted and becomes the new pixel store, while Unity rejects an
        /// array smaller than width × height.
        /// </summary>
        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        /// <summary>
        /// The pivot argument is ignored and not stored, while Unity's sprite keeps it.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public class Shader : Object
    {
        /// <summary>
        /// A new shader is made for any name, where Unity returns null if no shader of that name
        /// exists.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            color = source.color;
            mainTexture = source.mainTexture;
            name = source.name;
        }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        Material shared;
        Material instance;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        /// Per-renderer copy of the shared material, made on first use (as Unity does).
        public Material material
        {
            get
            {
                if (instance == null && shared != null) instance = new Material(shared) { name = shared.name + " (Instance)" };
                return instance;
            }
            set { shared = value; instance = null; }
        }
        public Material sharedMaterial { get { return instance ?? shared; } set { shared = value; instance = null; } }

        /// Enabled, active, and its bounds reach into the view of an active camera.
        public bool isVisible
        {
            get
            {
                if (!enabled || !gameObject.activeInHierarchy) return false;
                Vector3 p = transform.position, e = Vector3.Scale(new Vector3(0.5f, 0.5f, 0.5f), transform.lossyScale);
                foreach (Camera cam in Object.FindObjectsOfType<Camera>())
                {
                    Vector3 lo = cam.WorldToViewportPoint(p - e), hi = cam.WorldToViewportPoint(p + e), c = cam.WorldToViewportPoint(p);
                    bool inX = Mathf.Min(lo.x, hi.x) <= 1 && Mathf.Max(lo.x, hi.x) >= 0, inY = Mathf.Min(lo.y, hi.y) <= 1 && Mathf.Max(lo.y, hi.y) >= 0;
                    if (inX && inY && (cam.orthographic || c.z > 0)) return true;
                }
                return false;
            }
        }

        internal override void OnCloned(Dictionary<object, object> map)
        {
            if (instance != null) shared = instance;
            instance = null;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => points[index] = position;

        internal override void OnCloned(Dictionary<object, object> map)
        {
            base.OnCloned(map);
            points = (Vector3[])points.Clone();
        }
    }

    public class TrailRenderer : Renderer { }

    /// Blank art: meshes carry no data.
    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }
}
