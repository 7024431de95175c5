// Stand-in for UnityEngine (engine rendering): renderers, materials, shaders, sprites and textures.
// Written from the project's callers; draws nothing, each object keeps the state the code sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] Material[] mats;
        [SerializeField] MaterialPropertyBlock block;

        [field: SerializeField] public bool enabled { get; set; } = true;

        [field: SerializeField] public Bounds localBounds { get; set; }

        // With nothing assigned the renderer holds one plain material, as an instanced one would be.
        public Material[] materials
        {
            get { return mats ??= new[] { new Material() }; }
            set { mats = value; }
        }

        public Material material
        {
            get { return materials[0]; }
            set { materials[0] = value; }
        }

        public void GetPropertyBlock(MaterialPropertyBlock properties)
        {
            properties.CopyFrom(block);
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            block ??= new MaterialPropertyBlock();
            block.CopyFrom(properties);
        }
    }

    public class SpriteRenderer : Renderer
    {
        [field: SerializeField] public Sprite sprite { get; set; }

        [field: SerializeField] public Color color { get; set; } = Color.white;

        [field: SerializeField] public Vector2 size { get; set; }
    }

    public class SpriteMask : Renderer
    {
        [field: SerializeField] public Sprite sprite { get; set; }
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] List<Vector3> positions = new List<Vector3>();

        [field: SerializeField] public Color startColor { get; set; } = Color.white;

        [field: SerializeField] public Color endColor { get; set; } = Color.white;

        /// <summary>
        /// Grows the list with zero points until index exists. Unity instead needs index below
        /// positionCount and reports an error otherwise.
        /// </summary>
        public void SetPosition(int index, Vector3 position)
        {
            while (positions.Count <= index)
            {
                positions.Add(Vector3.zero);
            }
            positions[index] = position;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Material()
        {
        }

        public Material(Material source)
        {
            if (source is not null)
            {
                name = source.name;
                foreach (KeyValuePair<string, object> v in source.values)
                {
                    values[v.Key] = v.Value;
                }
            }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetFloat(string name, float value) => values[name] = value;

        public void SetColor(string name, Color value) => values[name] = value;

        public Color GetColor(string name) => values.TryGetValue(name, out object v) && v is Color c ? c : Color.white;

        public void SetVector(string name, Vector4 value) => values[name] = value;

        public void SetTexture(string name, Texture value) => values[name] = value;
    }

    public sealed class MaterialPropertyBlock
    {
        [SerializeField] Dictionary<string, object> values = new Dictionary<string, object>();

        internal void CopyFrom(MaterialPropertyBlock other)
        {
            values.Clear();
            if (other != null)
            {
                foreach (KeyValuePair<string, object> v in other.values)
                {
                    values[v.Key] = v.Value;
                }
            }
        }

        public void SetTexture(string name, Texture value) => values[name] = value;
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Nothing is stored here. Unity sets the named global shader property for every shader.
        /// </summary>
        public static void SetGlobalFloat(string name, float value)
        {
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; set; }

        public Rect textureRect { get; set; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }

        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Always white here, whatever the coordinates. Unity returns the texture's actual pixel at
        /// x, y.
        /// </summary>
        public Color GetPixel(int x, int y) => Color.white;
    }

    public enum RenderTextureFormat
    {
        Default,
        DefaultHDR
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        public RenderTexture(int width, int height, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        // Frees the texture's GPU memory in the engine; nothing is held here.
        public void Release()
        {
        }
    }

    public class CustomRenderTexture : RenderTexture
    {
        public CustomRenderTexture(int width, int height, RenderTextureFormat format) : base(width, height, format)
        {
        }
    }

    public static class GL
    {
        /// <summary>
        /// Clears nothing here. Unity clears the active render target.
        /// </summary>
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
        {
        }
    }

    public static class Gizmos
    {
        /// <summary>
        /// Draws nothing here. Unity draws the named icon in the Scene view.
        /// </summary>
        public static void DrawIcon(Vector3 center, string name, bool allowScaling)
        {
        }
    }
}
