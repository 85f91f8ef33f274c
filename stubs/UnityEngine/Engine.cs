// Stand-in for the Unity engine's player loop. Not a Unity API: the start program (run/) and the tests drive the
// game through it: scenes registered by name for Application.LoadLevel, frames of 1/30 s, input fed by commands.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
		}

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly HashSet<MonoBehaviour> invoking = new HashSet<MonoBehaviour>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<float, Object>> pendingDestroy = new List<KeyValuePair<float, Object>>();
		static string pendingLevel;

		/// <summary>Errors that the game's callbacks threw; Unity logs them and goes on, and so does this loop.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>The seconds of one frame before Time.timeScale.</summary>
		public const float FrameTime = 1f / 30f;

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Builds a registered scene now, as Unity does for the first scene.</summary>
		public static void LoadScene(string name)
		{
			Action builder;
			if (!scenes.TryGetValue(name, out builder)) throw new ArgumentException("Level '" + name + "' is not registered");
			foreach (GameObject go in roots.ToArray())
				if (!go.keepOnLoad) DestroyNow(go);
			Application.loadedLevelName = name;
			builder();
		}

		internal static void RequestLevel(string name) { pendingLevel = name; }

		/// <summary>Destroys every object and starts the clock and the input afresh.</summary>
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray()) DestroyNow(go);
			roots.Clear();
			invoking.Clear();
			pendingDestroy.Clear();
			pendingLevel = null;
			Exceptions.Clear();
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			Random.InitState(1);
			Application.ResetQuit();
			Resources.ClearCache();
		}

		public static void RunSeconds(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>One frame: Start, FixedUpdate and triggers, Update, coroutines and Invoke, LateUpdate, end of frame.</summary>
		public static void Step() { Step(null); }

		/// <summary>One frame, with a tap or other input handled at the start of its Update, as NGUI's camera does.</summary>
		public static void Step(Action input)
		{
			Input.BeginFrame();
			List<MonoBehaviour> live = LiveBehaviours();
			foreach (MonoBehaviour b in live)
				if (!b.started && Runs(b)) { b.started = true; Send(b, "Start", null); }
			foreach (MonoBehaviour b in live)
				if (b.started && Runs(b)) Send(b, "FixedUpdate", null);
			Physics.Step();
			foreach (Animation a in Object.FindObjectsOfType(typeof(Animation)))
				a.Advance(Time.deltaTime);
			if (input != null) input();
			foreach (MonoBehaviour b in live)
				if (b.started && Runs(b)) Send(b, "Update", null);
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour b in LiveBehaviours())
				if (b.started && Runs(b)) Send(b, "LateUpdate", null);
			RunCoroutines(true);
			EndFrame();
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.enabledField && b.gameObjectField != null && b.gameObjectField.activeInHierarchy;
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in AllSceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					var b = c as MonoBehaviour;
					if (b != null && b.enabledField && b.awakened) list.Add(b);
				}
			}
			return list;
		}

		static void RunInvokes()
		{
			foreach (MonoBehaviour b in new List<MonoBehaviour>(invoking))
			{
				if (b.destroyed || b.invokes.Count == 0) { invoking.Remove(b); continue; }
				foreach (Invocation inv in b.invokes.ToArray())
				{
					if (Time.time + 1e-4f < inv.due || !b.invokes.Contains(inv)) continue;
					if (inv.repeat > 0f) inv.due += inv.repeat;
					else b.invokes.Remove(inv);
					// As in Unity, an Invoke still comes when the object has been deactivated meanwhile.
					if (!b.destroyed && b.gameObjectField != null) Call(b, inv.method, null, false);
				}
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (GameObject go in AllSceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					var b = c as MonoBehaviour;
					if (b == null || b.destroyed) continue;
					foreach (Coroutine co in b.coroutines.ToArray())
					{
						if (co.finished || co.atEndOfFrame != endOfFrame || co.steppedFrame == Time.frameCount || co.Waiting) continue;
						co.Step();
					}
				}
			}
		}

		static void EndFrame()
		{
			foreach (var pair in pendingDestroy.ToArray())
			{
				if (pair.Key > Time.time + 1e-4f) continue;
				pendingDestroy.Remove(pair);
				DestroyNow(pair.Value);
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
			Time.EndFrame();
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			pendingDestroy.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			var go = obj as GameObject;
			var comp = obj as Component;
			if (comp is Transform) go = comp.gameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) Deactivate(go);
				List<GameObject> tree = Tree(go);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c.awakened) Send(c, "OnDestroy", null);
				if (go.transform.parent != null) go.transform.SetParentRaw(null);
				roots.Remove(go);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components) Kill(c);
					g.OnDestroyedByEngine();
				}
				return;
			}
			if (comp != null)
			{
				var b = comp as Behaviour;
				if (b != null && b.enabledField && b.awakened && comp.gameObject.activeInHierarchy) Send(b, "OnDisable", null);
				if (comp.awakened) Send(comp, "OnDestroy", null);
				comp.gameObject.components.Remove(comp);
				Kill(comp);
				return;
			}
			obj.OnDestroyedByEngine();
		}

		static void Kill(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				mb.StopAllCoroutines();
				mb.invokes.Clear();
			}
			c.OnDestroyedByEngine();
		}

		/// <summary>The object and all its descendants, parents first.</summary>
		internal static List<GameObject> Tree(GameObject root)
		{
			var list = new List<GameObject>();
			AddTree(root.transform, list);
			return list;
		}

		static void AddTree(Transform t, List<GameObject> list)
		{
			list.Add(t.gameObject);
			foreach (Transform c in t.children.ToArray()) AddTree(c, list);
		}

		internal static List<GameObject> AllSceneObjects()
		{
			var list = new List<GameObject>();
			foreach (GameObject r in roots.ToArray())
				if (!r.destroyed) AddTree(r.transform, list);
			return list;
		}

		/// <summary>The object has just become active in the hierarchy: Awake and OnEnable down the tree.</summary>
		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) AwakeAndEnable(c);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Activate(child.gameObject);
		}

		internal static void AwakeAndEnable(Component c)
		{
			if (c.destroyed || c.gameObjectField == null || !c.gameObjectField.activeInHierarchy) return;
			if (!c.awakened)
			{
				c.awakened = true;
				c.EngineAwake();
				Send(c, "Awake", null);
			}
			var b = c as Behaviour;
			if (b != null && b.enabledField && !b.destroyed && c.gameObjectField.activeInHierarchy) Send(b, "OnEnable", null);
		}

		/// <summary>The object is about to stop being active in the hierarchy: OnDisable down the tree.</summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				var b = c as Behaviour;
				if (b != null && b.awakened && b.enabledField) Send(b, "OnDisable", null);
				var mb = c as MonoBehaviour;
				if (mb != null) mb.StopAllCoroutines();
			}
			Physics.Forget(go);
		}

		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		/// <summary>The method of that name on the most derived class, public or not, taking the argument or nothing.</summary>
		static MethodInfo FindMethod(Type type, string name, object arg)
		{
			string key = type.FullName + "." + name + (arg == null ? "" : "|" + arg.GetType().FullName);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsAbstract) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) { found = m; break; }
					if (ps.Length == 0 && found == null) found = m;
				}
			}
			methodCache[key] = found;
			return found;
		}

		/// <summary>Calls a message on one component; errors are logged, as Unity does.</summary>
		internal static object Call(Component c, string name, object arg, bool required)
		{
			MethodInfo m = FindMethod(c.GetType(), name, arg);
			if (m == null)
			{
				if (required) Debug.LogError("Method " + name + " not found on " + c.GetType().Name);
				return null;
			}
			return Invoke(c, m, arg);
		}

		static object Invoke(Component c, MethodInfo m, object arg)
		{
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static bool Send(Component c, string name, object arg)
		{
			if (!(c is MonoBehaviour)) return false;
			MethodInfo m = FindMethod(c.GetType(), name, arg);
			if (m == null) return false;
			var routine = Invoke(c, m, arg) as System.Collections.IEnumerator;
			if (routine != null && !c.destroyed) ((MonoBehaviour)c).RunCoroutine(routine, name);
			return true;
		}

		internal static bool SendToObject(GameObject go, string name, object arg)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
				if (!c.destroyed && Send(c, name, arg)) any = true;
			return any;
		}

		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

		/// <summary>A class by its name in any loaded assembly (the game's, the plug-ins', the engine's).</summary>
		public static Type FindType(string name)
		{
			Type found;
			if (typeCache.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				found = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (found != null) break;
			}
			typeCache[name] = found;
			return found;
		}
	}
}
