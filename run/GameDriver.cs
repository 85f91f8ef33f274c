using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Starts the game on the engine stand-in and plays it by typed commands: show, click PATH, key NAME,
/// swipe left|right|up|down, tilt X, wait SECONDS, quit. The tests drive it the same way.
/// </summary>
public class GameDriver
{
	/// <summary>Builds MainScene with the save in dataPath (GAME_DATA_PATH when null) and runs its first second.</summary>
	public static GameDriver Boot(string dataPath = null)
	{
		Engine.Reset();
		ResetStatics(typeof(UIManager).Assembly);
		ResetStatics(typeof(UIButton).Assembly);
		if (dataPath != null) Application.persistentDataPath = dataPath;
		MainScene.Register();
		Engine.LoadScene(MainScene.Name);
		var driver = new GameDriver();
		driver.Wait(1f);
		return driver;
	}

	/// <summary>
	/// A new start of the program: the game's static fields go back to their first values, as in a new process,
	/// so that one process can start the game more than once (the tests do).
	/// </summary>
	static void ResetStatics(System.Reflection.Assembly assembly)
	{
		const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
		foreach (Type type in assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition) continue;
			foreach (System.Reflection.FieldInfo f in type.GetFields(flags))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer == null) continue;
			// ConstructorInfo.Invoke no longer runs a static constructor twice; a call in a dynamic method does.
			var rerun = new System.Reflection.Emit.DynamicMethod("rerun", null, Type.EmptyTypes, type.Module, true);
			System.Reflection.Emit.ILGenerator il = rerun.GetILGenerator();
			il.Emit(System.Reflection.Emit.OpCodes.Call, type.TypeInitializer);
			il.Emit(System.Reflection.Emit.OpCodes.Ret);
			rerun.Invoke(null, null);
		}
	}

	public static Transform Container
	{
		get
		{
			GameObject go = GameObject.Find("/UI Root/Camera/Container");
			return go == null ? null : go.transform;
		}
	}

	/// <summary>Runs one command line and returns what it prints.</summary>
	public string Execute(string line)
	{
		string[] parts = line.Trim().Split(new[] { ' ' }, 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		switch (parts[0].ToLowerInvariant())
		{
			case "": return "";
			case "show": return Show();
			case "click": return Click(arg);
			case "key": return Key(arg);
			case "swipe": return Swipe(arg);
			case "tilt": Tilt(float.Parse(arg, CultureInfo.InvariantCulture)); return "";
			case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); return "";
			case "quit": return "";
			default: return "unknown command: " + parts[0] + " (show, click PATH, key NAME, swipe DIR, tilt X, wait SECONDS, quit)";
		}
	}

	public void Wait(float seconds)
	{
		Engine.RunSeconds(seconds);
	}

	/// <summary>What a tap on the object does: NGUI's OnClick (UIButton's onClick with it) and OnMouseUp.</summary>
	public string Click(string path)
	{
		GameObject go = FindObject(path);
		if (go == null) return "no active object " + path;
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled) return path + " does not take taps now";
		Engine.Step(() =>
		{
			go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			if (go) go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
		});
		return "";
	}

	public string Key(string name)
	{
		KeyCode key;
		if (!Enum.TryParse(name, true, out key)) return "unknown key " + name;
		Input.PressKey(key);
		Engine.Step();
		return "";
	}

	public string Swipe(string direction)
	{
		Vector2 d;
		switch (direction.ToLowerInvariant())
		{
			case "left": d = new Vector2(-1, 0); break;
			case "right": d = new Vector2(1, 0); break;
			case "up": d = new Vector2(0, 1); break;
			case "down": d = new Vector2(0, -1); break;
			default: return "swipe left|right|up|down";
		}
		Input.Swipe(d);
		while (Input.Pending) Engine.Step();
		Engine.Step();
		return "";
	}

	public void Tilt(float x)
	{
		Input.Tilt(x);
	}

	/// <summary>A path below the UI container ("CharacterListPanel/StartButtonSprite/StartButton"), else any path GameObject.Find takes.</summary>
	public static GameObject FindObject(string path)
	{
		Transform container = Container;
		Transform t = container == null ? null : container.Find(path);
		if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
		return GameObject.Find(path);
	}

	/// <summary>The screen as text: each active panel with its labels, sprites, sliders and buttons.</summary>
	public string Show()
	{
		var sb = new StringBuilder();
		Transform container = Container;
		if (container == null) return "(no UI)";
		foreach (Transform panel in container)
		{
			if (!panel.gameObject.activeInHierarchy) continue;
			sb.Append('[').Append(panel.name).Append("]\n");
			Describe(panel, "", sb);
		}
		return sb.ToString();
	}

	static void Describe(Transform t, string path, StringBuilder sb)
	{
		foreach (Transform child in t)
		{
			if (!child.gameObject.activeInHierarchy) continue;
			string childPath = path.Length == 0 ? child.name : path + "/" + child.name;
			string line = "";
			UILabel label = child.GetComponent<UILabel>();
			if (label != null) line += " \"" + label.text + "\"";
			UISprite sprite = child.GetComponent<UISprite>();
			if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) line += " sprite=" + sprite.spriteName;
			UISlider slider = child.GetComponent<UISlider>();
			if (slider != null) line += " slider=" + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
			if (child.GetComponent<UIButton>() != null) line += " (button)";
			if (line.Length > 0) sb.Append("  ").Append(childPath).Append(':').Append(line).Append('\n');
			Describe(child, childPath, sb);
		}
	}
}
