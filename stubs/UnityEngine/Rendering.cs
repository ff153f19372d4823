// Part of the stand-in for the Unity engine: art assets and renderers (state only; art is blank).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = pixels[(y + j) * width + x + i];
            return block;
        }
        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        public void Apply() { }
    }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
            new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            props = new Dictionary<string, object>(source.props);
            name = source.name;
        }
        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return Get("_MainTex_ST_offset", Vector2.zero); } set { props["_MainTex_ST_offset"] = value; } }
        public Vector2 mainTextureScale { get { return Get("_MainTex_ST_scale", Vector2.one); } set { props["_MainTex_ST_scale"] = value; } }
        public int renderQueue { get; set; } = 2000;

        public void SetColor(string name, Color value) => props[name] = value;
        public Color GetColor(string name) => Get(name, Color.white);
        public void SetFloat(string name, float value) => props[name] = value;
        public float GetFloat(string name) => Get(name, 0f);
        public void SetInt(string name, int value) => props[name] = value;
        public int GetInt(string name) => Get(name, 0);
        public void SetTexture(string name, Texture value) => props[name] = value;
        public Texture GetTexture(string name) => Get<Texture>(name, null);
        public void SetTextureOffset(string name, Vector2 value) => props[name + "_ST_offset"] = value;
        public Vector2 GetTextureOffset(string name) => Get(name + "_ST_offset", Vector2.zero);
        public bool HasProperty(string name) => props.ContainsKey(name);
        public void EnableKeyword(string keyword) => props["kw:" + keyword] = true;
        public void DisableKeyword(string keyword) => props.Remove("kw:" + keyword);

        T Get<T>(string name, T fallback) => props.TryGetValue(name, out object v) && v is T t ? t : fallback;
    }

    public class Renderer : Component
    {
        Material shared;
        Material instance;
        bool isEnabled = true;

        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public bool isVisible => isEnabled && gameObject.activeInHierarchy;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public bool receiveShadows { get; set; } = true;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;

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
        public Material[] materials { get { Material m = material; return m == null ? new Material[0] : new[] { m }; } set { material = value.Length > 0 ? value[0] : null; } }
        public Material[] sharedMaterials { get { Material m = sharedMaterial; return m == null ? new Material[0] : new[] { m }; } set { sharedMaterial = value.Length > 0 ? value[0] : null; } }

        /// World bounds: a unit box (or the sprite/mesh size) scaled by the transform.
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.Scale(LocalSize, Abs(transform.lossyScale)));
        internal virtual Vector3 LocalSize => Vector3.one;
        static Vector3 Abs(Vector3 v) => new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z));

        internal override void OnCloned(Dictionary<object, object> map)
        {
            if (instance != null) shared = instance;
            instance = null;
        }
    }

    public class MeshRenderer : Renderer
    {
        internal override Vector3 LocalSize => GetComponent<MeshFilter>()?.sharedMesh?.bounds.size ?? Vector3.one;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Vector2 size { get; set; } = Vector2.one;
        public SpriteDrawMode drawMode { get; set; }
        internal override Vector3 LocalSize => sprite != null ? sprite.bounds.size : new Vector3(size.x, size.y, 0);
    }

    public enum SpriteDrawMode { Simple, Sliced, Tiled }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public int positionCount { get { return points.Length; } set { System.Array.Resize(ref points, value); } }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
        public void SetPositions(Vector3[] positions) { points = (Vector3[])positions.Clone(); }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;

        internal override void OnCloned(Dictionary<object, object> map) { base.OnCloned(map); points = (Vector3[])points.Clone(); }
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool emitting { get; set; } = true;
        public void Clear() { }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Bounds bounds
        {
            get
            {
                if (vertices.Length == 0) return new Bounds(Vector3.zero, Vector3.one);
                var b = new Bounds(vertices[0], Vector3.zero);
                foreach (Vector3 v in vertices) b.Encapsulate(v);
                return b;
            }
        }
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; }
        public void RecalculateNormals() { }
        public void RecalculateBounds() { }
    }

    public class MeshFilter : Component
    {
        Mesh shared;
        Mesh instance;
        public Mesh sharedMesh { get { return instance ?? shared; } set { shared = value; instance = null; } }
        /// Per-filter copy of the shared mesh, made on first use.
        public Mesh mesh
        {
            get { if (instance == null && shared != null) instance = Instantiate(shared); return instance; }
            set { shared = value; instance = null; }
        }
        internal override void OnCloned(Dictionary<object, object> map)
        {
            if (instance != null) shared = instance;
            instance = null;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
