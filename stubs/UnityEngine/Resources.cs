// Stand-in for the Unity engine's Resources and its assets. Resources.Load looks in the Resources folder copied
// beside the build: a .prefab text file gives a GameObject template, .xml/.txt a TextAsset, .png/.jpg a blank
// Texture2D, .mp3/.ogg/.wav a blank AudioClip, .mat a Material. The prefab format is one object a line:
//   Name (inactive): Component field=value, Component ...   (two spaces of indent per level)
// values: numbers, true/false, words, "quoted text", (x,y,z), a;b;c arrays, @path or @path:Component references
// inside the prefab, and @path:Component.Method for a method delegate (NGUI's onClick). layer=N and tag=T set the
// object's layer and tag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal string textField;
		public string text { get { return textField; } }
		/// <summary>
		/// The text is read with File.ReadAllText and re-encoded as UTF-8 here, so a binary .bytes
		/// file need not come back byte for byte. Unity's bytes gives the file's raw contents.
		/// </summary>
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(textField); } }
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void Apply() { }
	}

	public class Shader : Object
	{
		static readonly string[] builtIn = { "Diffuse", "Specular", "VertexLit", "Bumped Diffuse", "Transparent/Diffuse", "Unlit/Texture", "Unlit/Transparent", "Mobile/Diffuse", "Particles/Additive", "Particles/Alpha Blended" };

		/// <summary>One of the engine's built-in shaders by name, else null.</summary>
		public static Shader Find(string name) { return Array.IndexOf(builtIn, name) < 0 ? null : new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			foreach (var p in source.properties) properties[p.Key] = p.Value;
		}
		public Shader shader { get; set; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetColor(string n, Color c) { properties[n] = c; }
		public Color GetColor(string n) { object v; return properties.TryGetValue(n, out v) ? (Color)v : Color.white; }
		public void SetFloat(string n, float f) { properties[n] = f; }
		public void SetTexture(string n, Texture t) { properties[n] = t; }
		public Texture GetTexture(string n) { object v; return properties.TryGetValue(n, out v) ? (Texture)v : null; }
		internal override Object CloneAsset() { return new Material(this); }
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public static class Resources
	{
		static string root;
		static Dictionary<string, string> index;
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string[] extensions = { ".prefab", ".xml", ".txt", ".bytes", ".png", ".jpg", ".mp3", ".ogg", ".wav", ".mat" };

		/// <summary>The folder that Load reads: "Resources" beside the program, unless set.</summary>
		public static string Root
		{
			get { return root ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
			set { root = value; index = null; cache.Clear(); }
		}

		/// <summary>Every file under the folder, by its lower-case path with and without its extension.</summary>
		static Dictionary<string, string> Index()
		{
			if (index != null) return index;
			index = new Dictionary<string, string>();
			if (!Directory.Exists(Root)) return index;
			foreach (string file in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
			{
				string rel = Path.GetRelativePath(Root, file).Replace('\\', '/').ToLowerInvariant();
				string ext = Path.GetExtension(rel);
				if (Array.IndexOf(extensions, ext) < 0) continue;
				// Because the path with its extension is indexed too, Load("ui/panel.prefab")
				// finds a file here. Unity's Resources.Load takes paths without the extension and
				// finds nothing when one is given.
				index[rel] = file;
				string bare = rel.Substring(0, rel.Length - ext.Length);
				string known;
				if (!index.TryGetValue(bare, out known) || Array.IndexOf(extensions, ext) < Array.IndexOf(extensions, Path.GetExtension(known)))
					index[bare] = file;
			}
			return index;
		}

		internal static void ClearCache() { cache.Clear(); }

		public static Object Load(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string key = path.Replace('\\', '/').TrimStart('/').ToLowerInvariant();
			Object asset;
			if (cache.TryGetValue(key, out asset) && asset) return asset;
			string file;
			if (!Index().TryGetValue(key, out file)) return null;
			asset = LoadFile(file);
			asset.name = Path.GetFileNameWithoutExtension(file);
			cache[key] = asset;
			return asset;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = Load(path);
			// Only the single file chosen by the extension order in Index is checked against the
			// type. When several assets share a path, Unity returns the one of the asked type.
			return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		/// <summary>
		/// Both methods do nothing here, and loaded assets stay in the cache. In Unity, UnloadAsset
		/// frees the asset's memory and UnloadUnusedAssets frees assets that nothing references any
		/// more.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }

		public static void UnloadUnusedAssets() { }

		static Object LoadFile(string file)
		{
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".prefab": return Prefab.Parse(File.ReadAllText(file), file);
				case ".png":
				// Every image loads as a 2 by 2 texture whatever its real size, and every sound
				// loads as a clip 1 second long. In Unity, width, height and length come from the
				// files themselves.
				case ".jpg": return new Texture2D(2, 2);
				case ".mp3":
				case ".ogg":
				case ".wav": return new AudioClip { length = 1f };
				case ".mat": return new Material(Shader.Find("Diffuse"));
				default: return new TextAsset { textField = File.ReadAllText(file) };
			}
		}
	}

	/// <summary>Reads the text prefab format into a GameObject template.</summary>
	internal static class Prefab
	{
		class Pending
		{
			public object target;
			public MemberInfo member;
			public string value;
			public Type type;
		}

		public static GameObject Parse(string text, string file)
		{
			var stack = new List<GameObject>();
			var pending = new List<Pending>();
			GameObject rootObject = null;
			int lineNo = 0;
			foreach (string raw in text.Split('\n'))
			{
				lineNo++;
				string line = raw.TrimEnd('\r', ' ', '\t');
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
				int indent = 0;
				while (indent < line.Length && line[indent] == ' ') indent++;
				int depth = indent / 2;
				if (depth > stack.Count || (depth == 0 && rootObject != null))
					throw new FormatException(file + ":" + lineNo + ": bad indent");
				string body = line.Substring(indent);
				string head = body, rest = "";
				int colon = IndexOutsideQuotes(body, ':');
				if (colon >= 0) { head = body.Substring(0, colon); rest = body.Substring(colon + 1); }
				head = head.Trim();
				bool inactive = head.EndsWith("(inactive)");
				if (inactive) head = head.Substring(0, head.Length - "(inactive)".Length).Trim();
				var go = new GameObject(head, true);
				if (depth == 0) rootObject = go;
				else go.transform.SetParentRaw(stack[depth - 1].transform);
				stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(go);
				go.activeSelfField = !inactive;
				foreach (string spec in SplitOutsideQuotes(rest, ','))
				{
					List<string> tokens = SplitOutsideQuotes(spec.Trim(), ' ');
					tokens.RemoveAll(t => t.Length == 0);
					if (tokens.Count == 0) continue;
					Component comp = null;
					int first = 0;
					if (tokens[0].IndexOf('=') < 0)
					{
						Type type = Engine.FindType(tokens[0]);
						if (type == null) throw new FormatException(file + ":" + lineNo + ": no component " + tokens[0]);
						comp = go.GetComponent(type);
						if (comp == null || comp.GetType() != type) comp = go.AttachComponent(type, false);
						first = 1;
					}
					for (int i = first; i < tokens.Count; i++)
					{
						int eq = tokens[i].IndexOf('=');
						if (eq < 0) throw new FormatException(file + ":" + lineNo + ": expected field=value in " + tokens[i]);
						string field = tokens[i].Substring(0, eq), value = Unquote(tokens[i].Substring(eq + 1));
						MemberInfo member = comp == null ? null : Member(comp.GetType(), field);
						if (member == null && (comp == null || field == "layer" || field == "tag"))
						{
							if (field == "layer") go.layer = int.Parse(value, CultureInfo.InvariantCulture);
							else if (field == "tag") go.tag = value;
							else throw new FormatException(file + ":" + lineNo + ": " + field + " needs a component");
							continue;
						}
						if (member == null) throw new FormatException(file + ":" + lineNo + ": " + comp.GetType().Name + " has no " + field);
						Type memberType = member is FieldInfo ? ((FieldInfo)member).FieldType : ((PropertyInfo)member).PropertyType;
						if (value.StartsWith("@")) pending.Add(new Pending { target = comp, member = member, value = value, type = memberType });
						else SetMember(comp, member, Convert(value, memberType));
					}
				}
			}
			if (rootObject == null) throw new FormatException(file + ": empty prefab");
			foreach (Pending p in pending) SetMember(p.target, p.member, Reference(rootObject, p.value, p.type, file));
			return rootObject;
		}

		static MemberInfo Member(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				FieldInfo f = t.GetField(name, flags);
				if (f != null) return f;
				PropertyInfo p = t.GetProperty(name, flags);
				if (p != null && p.CanWrite) return p;
			}
			return null;
		}

		static void SetMember(object target, MemberInfo member, object value)
		{
			if (member is FieldInfo) ((FieldInfo)member).SetValue(target, value);
			else ((PropertyInfo)member).SetValue(target, value);
		}

		static object Reference(GameObject root, string value, Type type, string file)
		{
			Type element = Object.ElementType(type);
			if (element != null)
			{
				var items = new List<object>();
				foreach (string part in value.Split(';')) items.Add(Reference(root, part, element, file));
				return Object.MakeCollection(type, element, items);
			}
			string path = value.TrimStart('@');
			string component = null, method = null;
			int colon = path.IndexOf(':');
			if (colon >= 0)
			{
				component = path.Substring(colon + 1);
				path = path.Substring(0, colon);
				int dot = component.IndexOf('.');
				if (dot >= 0) { method = component.Substring(dot + 1); component = component.Substring(0, dot); }
			}
			Transform t = path.Length == 0 || path == "." ? root.transform : root.transform.Find(path);
			if (t == null) throw new FormatException(file + ": no object " + path + " in the prefab");
			if (method != null)
			{
				Component target = t.gameObject.GetComponent(Engine.FindType(component));
				ConstructorInfo ctor = type.GetConstructor(new[] { typeof(MonoBehaviour), typeof(string) });
				if (target == null || ctor == null) throw new FormatException(file + ": cannot make " + type.Name + " from " + value);
				return ctor.Invoke(new object[] { target, method });
			}
			if (component != null) return t.gameObject.GetComponent(Engine.FindType(component));
			if (type == typeof(GameObject) || type == typeof(Object)) return t.gameObject;
			if (type == typeof(Transform)) return t;
			return t.gameObject.GetComponent(type);
		}

		static object Convert(string value, Type type)
		{
			if (type == typeof(string)) return value;
			if (type == typeof(int)) return int.Parse(value, CultureInfo.InvariantCulture);
			if (type == typeof(float)) return float.Parse(value, CultureInfo.InvariantCulture);
			if (type == typeof(double)) return double.Parse(value, CultureInfo.InvariantCulture);
			if (type == typeof(bool)) return bool.Parse(value);
			if (type.IsEnum) return Enum.Parse(type, value, true);
			if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color) || type == typeof(Quaternion) || type == typeof(Vector4))
			{
				string[] parts = value.Trim('(', ')').Split(',');
				var f = new float[4];
				for (int i = 0; i < parts.Length && i < 4; i++) f[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
				if (type == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
				if (type == typeof(Vector2)) return new Vector2(f[0], f[1]);
				if (type == typeof(Vector4)) return new Vector4(f[0], f[1], f[2], f[3]);
				if (type == typeof(Quaternion)) return Quaternion.Euler(f[0], f[1], f[2]);
				return new Color(f[0], f[1], f[2], parts.Length > 3 ? f[3] : 1f);
			}
			Type element = Object.ElementType(type);
			if (element != null)
			{
				var items = new List<object>();
				if (value.Length > 0)
					foreach (string part in value.Split(';')) items.Add(Convert(part, element));
				return Object.MakeCollection(type, element, items);
			}
			if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(value, type);
			throw new FormatException("cannot read " + value + " as " + type.Name);
		}

		static string Unquote(string s)
		{
			return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
		}

		static int IndexOutsideQuotes(string s, char c)
		{
			bool quoted = false;
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '"') quoted = !quoted;
				else if (s[i] == c && !quoted) return i;
			}
			return -1;
		}

		static List<string> SplitOutsideQuotes(string s, char c)
		{
			var parts = new List<string>();
			var current = new StringBuilder();
			bool quoted = false;
			int depth = 0;
			foreach (char ch in s)
			{
				if (ch == '"') quoted = !quoted;
				else if (ch == '(' && !quoted) depth++;
				else if (ch == ')' && !quoted) depth--;
				if (ch == c && !quoted && depth == 0) { parts.Add(current.ToString()); current.Clear(); }
				else current.Append(ch);
			}
			parts.Add(current.ToString());
			return parts;
		}
	}
}
