// Stand-in of the Unity engine: cameras, renderers, materials, shaders, textures, meshes, fonts (values kept; nothing drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		private float m_Aspect = -1f;

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public int cullingMask { get; set; } = -1;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture { get; set; }

		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : (pixelHeight > 0f ? pixelWidth / pixelHeight : 1f); }
			set { m_Aspect = value; }
		}

		private float TargetWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		private float TargetHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

		public Rect pixelRect
		{
			get { return new Rect(rect.x * TargetWidth, rect.y * TargetHeight, rect.width * TargetWidth, rect.height * TargetHeight); }
		}

		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled)
					{
						return c;
					}
				}
				return null;
			}
		}

		// There is no screen to draw on.
		public void Render()
		{
		}

		// ---- projections ----

		private float TanHalfFov { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Transform t = transform;
			Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
			if (orthographic)
			{
				return new Vector3(local.x / (orthographicSize * aspect) * 0.5f + 0.5f, local.y / orthographicSize * 0.5f + 0.5f, local.z);
			}
			float z = local.z;
			if (Mathf.Abs(z) < 1e-6f)
			{
				z = 1e-6f;
			}
			return new Vector3(local.x / (z * TanHalfFov * aspect) * 0.5f + 0.5f, local.y / (z * TanHalfFov) * 0.5f + 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Transform t = transform;
			float z = position.z;
			Vector3 local;
			if (orthographic)
			{
				local = new Vector3((position.x - 0.5f) * 2f * orthographicSize * aspect, (position.y - 0.5f) * 2f * orthographicSize, z);
			}
			else
			{
				local = new Vector3((position.x - 0.5f) * 2f * z * TanHalfFov * aspect, (position.y - 0.5f) * 2f * z * TanHalfFov, z);
			}
			return t.position + t.rotation * local;
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.width != 0f ? (position.x - r.x) / r.width : 0f, r.height != 0f ? (position.y - r.y) / r.height : 0f, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return ViewportToScreenPoint(WorldToViewportPoint(position));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			if (orthographic)
			{
				return new Ray(near, transform.forward);
			}
			return new Ray(near, near - transform.position);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(ScreenToViewportPoint(position));
		}
	}

	public class Renderer : Component
	{
		internal Material[] m_Materials = new Material[0];
		private bool m_Instanced;
		private MaterialPropertyBlock m_Block;

		public bool enabled { get; set; } = true;

		// The renderer of missing art (a placeholder's) has one blank material, shared or its own copy (the other
		// roles' head plates take a copy of the shared one).
		public Material sharedMaterial
		{
			get
			{
				Blank();
				return m_Materials.Length > 0 ? m_Materials[0] : null;
			}
			set
			{
				if (m_Materials.Length == 0)
				{
					m_Materials = new Material[1];
				}
				m_Materials[0] = value;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
		}

		// The first read makes the renderer's own copies of its materials, as Unity does.
		public Material material
		{
			get
			{
				Blank();
				Instance();
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				m_Instanced = true;
			}
		}

		public Material[] materials
		{
			get
			{
				Instance();
				return sharedMaterials;
			}
			set
			{
				sharedMaterials = value;
				m_Instanced = true;
			}
		}

		private void Blank()
		{
			if (m_Materials.Length == 0 && gameObject != null && gameObject.m_Placeholder)
			{
				m_Materials = new Material[] { new Material((Shader)null) };
			}
		}

		private void Instance()
		{
			if (m_Instanced)
			{
				return;
			}
			m_Instanced = true;
			for (int i = 0; i < m_Materials.Length; i++)
			{
				if (m_Materials[i] != null)
				{
					Material copy = new Material(m_Materials[i]);
					copy.name = m_Materials[i].name + " (Instance)";
					m_Materials[i] = copy;
				}
			}
		}

		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
			m_Block = properties;
		}
	}

	public sealed class MeshRenderer : Renderer
	{
	}

	public enum SkinQuality
	{
		Auto = 0,
		Bone1 = 1,
		Bone2 = 2,
		Bone4 = 4
	}

	public sealed class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public SkinQuality quality { get; set; }

		// The pose is not animated here: the baked mesh is the shared mesh as it stands.
		public void BakeMesh(Mesh mesh)
		{
			if (sharedMesh != null)
			{
				mesh.CopyFrom(sharedMesh);
			}
		}
	}

	public sealed class MaterialPropertyBlock
	{
		private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

		public void AddColor(string name, Color value)
		{
			m_Colors[name] = value;
		}
	}

	public sealed class Shader : Object
	{
		private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		private static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
		private static readonly List<string> s_IdNames = new List<string>();

		private Shader(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Every shader reports 2000, Unity's Geometry queue; in Unity the value comes from the
		/// shader's own Queue tag, so a transparent shader gives 3000.
		/// </summary>
		public int renderQueue { get { return 2000; } }

		// Any shader asked for exists (there is no shader compiler here to say otherwise).
		public static Shader Find(string name)
		{
			if (name == null)
			{
				return null;
			}
			// Unity's Shader.Find gives null for a shader it can't find; here a new one is made
			// and kept under that name.
			Shader s;
			if (!s_Shaders.TryGetValue(name, out s))
			{
				s = new Shader(name);
				s_Shaders[name] = s;
			}
			return s;
		}

		public static int PropertyToID(string name)
		{
			int id;
			if (!s_Ids.TryGetValue(name, out id))
			{
				id = s_IdNames.Count;
				s_IdNames.Add(name);
				s_Ids[name] = id;
			}
			return id;
		}

		internal static string IdName(int id)
		{
			return id >= 0 && id < s_IdNames.Count ? s_IdNames[id] : "";
		}
	}

	public class Material : Object
	{
		private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
		private int m_RenderQueue = -1;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			foreach (KeyValuePair<string, object> p in source.m_Values)
			{
				m_Values[p.Key] = p.Value;
			}
			shader = source.shader;
			m_RenderQueue = source.m_RenderQueue;
			name = source.name;
		}

		// Unity 4 made a material from shader source; here the text names the shader.
		public Material(string contents)
		{
			shader = Shader.Find(contents);
		}

		public Shader shader { get; set; }

		public int renderQueue
		{
			get { return m_RenderQueue >= 0 ? m_RenderQueue : (shader != null ? shader.renderQueue : 2000); }
			set { m_RenderQueue = value; }
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		// A shader here takes any property.
		public bool HasProperty(string propertyName)
		{
			return shader != null || m_Values.ContainsKey(propertyName);
		}

		public bool HasProperty(int nameID)
		{
			return HasProperty(Shader.IdName(nameID));
		}

		private T Get<T>(string name, T fallback)
		{
			object v;
			return m_Values.TryGetValue(name, out v) && v is T ? (T)v : fallback;
		}

		public void SetFloat(string propertyName, float value) { m_Values[propertyName] = value; }
		public void SetFloat(int nameID, float value) { SetFloat(Shader.IdName(nameID), value); }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetColor(string propertyName, Color color) { m_Values[propertyName] = color; }
		public void SetColor(int nameID, Color color) { SetColor(Shader.IdName(nameID), color); }
		public Color GetColor(string propertyName) { return Get(propertyName, new Color(0f, 0f, 0f, 0f)); }
		public void SetVector(string propertyName, Vector4 vector) { m_Values[propertyName] = vector; }
		public void SetVector(int nameID, Vector4 vector) { SetVector(Shader.IdName(nameID), vector); }
		public void SetTexture(string propertyName, Texture texture) { m_Values[propertyName] = texture; }
		public void SetTexture(int nameID, Texture texture) { SetTexture(Shader.IdName(nameID), texture); }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public Texture GetTexture(int nameID) { return GetTexture(Shader.IdName(nameID)); }

		internal override Object CloneObject()
		{
			return new Material(this);
		}
	}

	public enum FilterMode
	{
		Point = 0,
		Bilinear = 1,
		Trilinear = 2
	}

	public enum RenderTextureFormat
	{
		ARGB32 = 0,
		Depth = 1,
		ARGBHalf = 2,
		RGB565 = 4,
		ARGB4444 = 5,
		Default = 7
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public virtual int width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		public virtual int height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}

		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}

		// Reads the picture's size from a PNG or JPEG header; the pixels themselves are not kept.
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (!ImageSize(data, out w, out h))
			{
				m_Width = 8;
				m_Height = 8;
				return false;
			}
			m_Width = w;
			m_Height = h;
			return true;
		}

		private static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null)
			{
				return false;
			}
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == (byte)'P' && d[2] == (byte)'N' && d[3] == (byte)'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF)
					{
						i++;
						continue;
					}
					byte marker = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}
	}

	public sealed class Cubemap : Texture
	{
		internal Cubemap()
		{
		}
	}

	public sealed class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			m_Width = width;
			m_Height = height;
			this.depth = depth;
		}

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			m_Width = width;
			m_Height = height;
			this.depth = depth;
			this.format = format;
		}

		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }

		/// <summary>
		/// Nothing holds GPU memory here, so this frees nothing; Unity releases the texture's
		/// hardware resources.
		/// </summary>
		public void Release()
		{
		}

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
		{
			// Unity hands back a pooled texture of matching size when one is free; here each call
			// makes a new one, and ReleaseTemporary returns nothing to a pool.
			return new RenderTexture(width, height, depthBuffer);
		}

		public static void ReleaseTemporary(RenderTexture temp)
		{
			if (temp != null)
			{
				temp.Release();
			}
		}
	}

	// Drawing happens on a graphics device: there is none, so nothing is drawn.
	public sealed class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest)
		{
		}

		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
		}

		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass)
		{
		}
	}

	public sealed class Mesh : Object
	{
		private Vector3[] m_Vertices = new Vector3[0];
		private List<int[]> m_SubMeshes = new List<int[]> { new int[0] };

		public Vector3[] vertices
		{
			get { return (Vector3[])m_Vertices.Clone(); }
			set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
		}

		/// <summary>
		/// Unity lets scripts assign normals; here only RecalculateNormals and copying from another
		/// mesh set them.
		/// </summary>
		public Vector3[] normals { get; private set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		/// <summary>
		/// Unity lets bounds be assigned; here only RecalculateBounds, CombineMeshes and copying
		/// change them.
		/// </summary>
		public Bounds bounds { get; private set; }

		public int[] triangles
		{
			get
			{
				List<int> all = new List<int>();
				foreach (int[] t in m_SubMeshes)
				{
					all.AddRange(t);
				}
				return all.ToArray();
			}
			set
			{
				// Unity recalculates the bounds when triangles are assigned; here bounds keep
				// their old value until RecalculateBounds runs.
				m_SubMeshes = new List<int[]> { value != null ? (int[])value.Clone() : new int[0] };
			}
		}

		public int subMeshCount { get { return m_SubMeshes.Count; } }

		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0)
			{
				bounds = default(Bounds);
				return;
			}
			Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
			foreach (Vector3 v in m_Vertices)
			{
				b.Encapsulate(v);
			}
			bounds = b;
		}

		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[m_Vertices.Length];
			foreach (int[] tris in m_SubMeshes)
			{
				for (int i = 0; i + 2 < tris.Length; i += 3)
				{
					int a = tris[i], b = tris[i + 1], c = tris[i + 2];
					if (a >= n.Length || b >= n.Length || c >= n.Length)
					{
						continue;
					}
					Vector3 face = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
					n[a] += face;
					n[b] += face;
					n[c] += face;
				}
			}
			for (int i = 0; i < n.Length; i++)
			{
				n[i] = n[i].normalized;
			}
			normals = n;
		}

		// There is no vertex cache to order for.
		public void Optimize()
		{
		}

		// Appends the meshes one after another; with mergeSubMeshes false each instance becomes a sub-mesh.
		// The instances' matrices are not applied here: the callers pass useMatrices false.
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> verts = new List<Vector3>();
			List<Vector2> uvs = new List<Vector2>();
			List<int[]> subs = new List<int[]>();
			List<int> merged = new List<int>();
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null)
				{
					continue;
				}
				int offset = verts.Count;
				verts.AddRange(ci.mesh.m_Vertices);
				Vector2[] u = ci.mesh.uv;
				for (int i = 0; i < ci.mesh.m_Vertices.Length; i++)
				{
					uvs.Add(i < u.Length ? u[i] : Vector2.zero);
				}
				int sub = Mathf.Clamp(ci.subMeshIndex, 0, ci.mesh.subMeshCount - 1);
				int[] tris = ci.mesh.m_SubMeshes[sub];
				int[] shifted = new int[tris.Length];
				for (int i = 0; i < tris.Length; i++)
				{
					shifted[i] = tris[i] + offset;
				}
				if (mergeSubMeshes)
				{
					merged.AddRange(shifted);
				}
				else
				{
					subs.Add(shifted);
				}
			}
			m_Vertices = verts.ToArray();
			// Normals are not combined, so they keep their previous values until
			// RecalculateNormals; Unity combines the source meshes' normals along with vertices
			// and uvs.
			uv = uvs.ToArray();
			m_SubMeshes = mergeSubMeshes ? new List<int[]> { merged.ToArray() } : (subs.Count > 0 ? subs : new List<int[]> { new int[0] });
			RecalculateBounds();
		}

		internal void CopyFrom(Mesh other)
		{
			m_Vertices = (Vector3[])other.m_Vertices.Clone();
			m_SubMeshes = new List<int[]>();
			foreach (int[] t in other.m_SubMeshes)
			{
				m_SubMeshes.Add((int[])t.Clone());
			}
			normals = other.normals;
			uv = other.uv;
			bounds = other.bounds;
		}

		internal override Object CloneObject()
		{
			Mesh m = new Mesh();
			m.CopyFrom(this);
			return m;
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
	}

	public sealed class MeshFilter : Component
	{
		private Mesh m_Mesh;
		private bool m_Instanced;

		public Mesh sharedMesh
		{
			get { return m_Mesh; }
			set
			{
				m_Mesh = value;
				m_Instanced = false;
			}
		}

		// The first read makes the filter's own copy of the mesh, as Unity does.
		public Mesh mesh
		{
			get
			{
				if (!m_Instanced)
				{
					m_Instanced = true;
					Mesh copy = new Mesh();
					if (m_Mesh != null)
					{
						copy.CopyFrom(m_Mesh);
						copy.name = m_Mesh.name + " Instance";
					}
					m_Mesh = copy;
				}
				return m_Mesh;
			}
			set
			{
				m_Mesh = value;
				m_Instanced = true;
			}
		}
	}

	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}

	public sealed class Font : Object
	{
		public Material material { get; set; }
	}
}
