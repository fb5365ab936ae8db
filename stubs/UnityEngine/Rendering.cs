// Stand-in for UnityEngine's Renderer, MeshRenderer, MeshFilter, Mesh, CombineInstance, Material, Texture, Texture2D, TextureFormat, Projector and RenderSettings: plain data holders, nothing drawn; Texture2D.LoadImage reads the image's size.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared, instance;

        public Material sharedMaterial
        {
            get { return shared; }
            set { shared = value; instance = null; }
        }

        /// <summary>This renderer's own material: the first read copies the shared one, as Unity does.</summary>
        public Material material
        {
            get
            {
                if (instance == null)
                {
                    instance = shared == null ? new Material() : new Material(shared) { name = shared.name + " (Instance)" };
                    shared = instance;
                }
                return instance;
            }
            set { shared = instance = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        Mesh own;

        /// <summary>This filter's own mesh: the first read copies the shared one, as Unity does.</summary>
        public Mesh mesh
        {
            get
            {
                if (own == null || !ReferenceEquals(own, sharedMesh))
                    sharedMesh = own = sharedMesh == null ? new Mesh() : sharedMesh.Copy();
                return own;
            }
            set { sharedMesh = own = value; }
        }
    }

    public class Mesh : Object
    {
        /// <summary>
        /// A public array field, so writing mesh.vertices[i] changes the mesh at once, whereas
        /// Unity's vertices property hands out a copy that must be assigned back.
        /// </summary>
        public Vector3[] vertices = new Vector3[0];

        internal Mesh Copy() { return new Mesh { name = name + " Instance", vertices = (Vector3[])vertices.Clone() }; }

        /// <summary>Makes this mesh the union of the given ones, each moved by its transform.</summary>
        public void CombineMeshes(CombineInstance[] combine)
        {
            // Only vertex positions are merged; Unity's CombineMeshes also merges triangles,
            // normals, UVs and the other vertex data.
            var all = new List<Vector3>();
            for (int i = 0; i < combine.Length; i++)
            {
                if (combine[i].mesh == null)
                {
                    Debug.LogError("Combine mesh instance " + i + " is null.");
                    continue;
                }
                Matrix4x4 toWorld = combine[i].transform;
                all.AddRange(combine[i].mesh.vertices.Select(v => toWorld.MultiplyPoint(v)));
            }
            vertices = all.ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        /// <summary>Where the mesh's vertices go; left unset, it is the zero matrix, as in Unity.</summary>
        public Matrix4x4 transform;
    }

    /// <summary>Shader properties by name; mainTexture is "_MainTex".</summary>
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        /// <summary>A blank material, for the host's scenes.</summary>
        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public Texture mainTexture
        {
            get { return textures.TryGetValue("_MainTex", out Texture t) ? t : null; }
            set { SetTexture("_MainTex", value); }
        }

        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }

        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : default(Color); }

        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }

        public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
    }

    public enum TextureFormat { RGBA4444 = 13, ETC_RGB4 = 34 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// format, mipmap and linear are ignored; in Unity they choose the pixel format, whether
        /// mip levels exist and the color space.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height) { }

        /// <summary>Takes a PNG or JPEG: takes its size; false (texture unchanged) for anything else.</summary>
        public bool LoadImage(byte[] data)
        {
            int w, h;
            // Only width and height change and no pixels are decoded, unlike Unity, which fills
            // the texture with the image's pixels.
            if (!ImageSize(data, out w, out h)) return false;
            width = w;
            height = h;
            return true;
        }

        /// <summary>
        /// Empty body: the bytes are dropped, whereas Unity copies them into the texture's pixels.
        /// </summary>
        public void LoadRawTextureData(byte[] data) { }

        /// <summary>
        /// Does nothing, as no pixels are kept; Unity uploads the texture's changed pixels to the
        /// GPU here.
        /// </summary>
        public void Apply() { }

        static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null) return false;
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (d.Length >= 24 && d.Take(8).SequenceEqual(png))
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            // JPEG: walk the marker segments to a start-of-frame one (C0-CF, save C4, C8, CC).
            int i = 2;
            while (i + 9 < d.Length && d[i] == 0xFF)
            {
                byte marker = d[i + 1];
                int length = (d[i + 2] << 8) | d[i + 3];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    h = (d[i + 5] << 8) | d[i + 6];
                    w = (d[i + 7] << 8) | d[i + 8];
                    return true;
                }
                i += 2 + length;
            }
            return false;
        }
    }

    public class Projector : Behaviour
    {
        public float nearClipPlane = 0.1f;
        public float farClipPlane = 100f;
    }

    public static class RenderSettings
    {
        public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
    }

    public partial class Component
    {
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
    }

    public sealed partial class GameObject
    {
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
    }
}
