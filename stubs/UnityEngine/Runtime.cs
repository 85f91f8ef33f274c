// Stand-in for the Unity engine's Time, Input, Random, Debug, Screen, Application and SystemInfo.
// Time advances by a fixed 1/30 s scaled by timeScale; Input is fed by Engine's driver (keys, swipes, tilt).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static float timeField, realtimeField, fixedDeltaTimeField = 0.02f, timeScaleField = 1f;
		static int frameCountField;

		public static float time { get { return timeField; } }
		public static float deltaTime { get { return Engine.FrameTime * timeScaleField; } }
		public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
		public static float fixedDeltaTime { get { return fixedDeltaTimeField; } set { fixedDeltaTimeField = value; } }
		public static float realtimeSinceStartup { get { return realtimeField; } }
		public static int frameCount { get { return frameCountField; } }
		public static float timeScale { get { return timeScaleField; } set { timeScaleField = value; } }

		internal static void EndFrame()
		{
			frameCountField++;
			timeField += deltaTime;
			realtimeField += Engine.FrameTime;
		}

		internal static void Reset()
		{
			timeField = 0f;
			realtimeField = 0f;
			frameCountField = 0;
			timeScaleField = 1f;
			fixedDeltaTimeField = 0.02f;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public float deltaTime { get; internal set; }
		public int tapCount { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	/// <summary>Input as the driver feeds it: a key press lasts one frame; a swipe is a touch over three frames.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly Queue<KeyCode> queuedKeys = new Queue<KeyCode>();
		static readonly Queue<Touch> queuedTouches = new Queue<Touch>();
		static Touch? current;

		public static Vector3 acceleration { get; private set; }

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

		public static int touchCount { get { return current.HasValue ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			if (index != 0 || !current.HasValue) throw new ArgumentOutOfRangeException("index");
			return current.Value;
		}

		public static Touch[] touches { get { return current.HasValue ? new[] { current.Value } : new Touch[0]; } }

		/// <summary>Queues one key press for the next frame.</summary>
		public static void PressKey(KeyCode key) { queuedKeys.Enqueue(key); }

		/// <summary>Queues a swipe from the middle of the screen: touch down, move 150 pixels, lift.</summary>
		public static void Swipe(Vector2 direction)
		{
			Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
			Vector2 end = start + direction.normalized * 150f;
			queuedTouches.Enqueue(new Touch { position = start, phase = TouchPhase.Began, tapCount = 1, deltaTime = Engine.FrameTime });
			queuedTouches.Enqueue(new Touch { position = end, deltaPosition = end - start, phase = TouchPhase.Moved, tapCount = 1, deltaTime = Engine.FrameTime });
			queuedTouches.Enqueue(new Touch { position = end, phase = TouchPhase.Ended, tapCount = 1, deltaTime = Engine.FrameTime });
		}

		/// <summary>Holds the device tilted: the accelerometer's x stays at this value.</summary>
		public static void Tilt(float x) { acceleration = new Vector3(x, acceleration.y, acceleration.z); }

		internal static void BeginFrame()
		{
			pressed.Clear();
			if (queuedKeys.Count > 0) pressed.Add(queuedKeys.Dequeue());
			current = queuedTouches.Count > 0 ? queuedTouches.Dequeue() : (Touch?)null;
		}

		internal static void Reset()
		{
			pressed.Clear();
			queuedKeys.Clear();
			queuedTouches.Clear();
			current = null;
			acceleration = new Vector3(0f, -1f, 0f);
		}

		/// <summary>True while typed input still waits for its frames.</summary>
		public static bool Pending { get { return queuedKeys.Count > 0 || queuedTouches.Count > 0; } }
	}

	public static class Random
	{
		static System.Random rng = new System.Random(1);

		public static void InitState(int seed) { rng = new System.Random(seed); }

		/// <summary>An int from min up to but not including max.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

		public static float value { get { return (float)rng.NextDouble(); } }
	}

	public static class Debug
	{
		/// <summary>Where Debug.Log goes; null keeps it quiet. Errors always go to standard error.</summary>
		public static TextWriter LogWriter;

		public static void Log(object message) { if (LogWriter != null) LogWriter.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogWarning(object message, Object context) { Log(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }

		public static void LogException(Exception e)
		{
			Engine.Exceptions.Add(e);
			Console.Error.WriteLine("Exception: " + e);
		}
	}

	public static class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		static string persistentPath;

		/// <summary>The save folder: GAME_DATA_PATH, else a folder under the system's temporary folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (persistentPath == null)
				{
					persistentPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
					if (string.IsNullOrEmpty(persistentPath)) persistentPath = Path.Combine(Path.GetTempPath(), "game-save");
				}
				Directory.CreateDirectory(persistentPath);
				return persistentPath;
			}
			set { persistentPath = value; }
		}

		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		public static string temporaryCachePath { get { return Path.Combine(Path.GetTempPath(), "game-cache"); } }

		/// <summary>The game is built for Android, so the back key reads as Escape.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static string loadedLevelName { get; internal set; }

		/// <summary>Set once the game asks to quit; the start program then ends.</summary>
		public static bool QuitRequested { get; private set; }

		public static void Quit() { QuitRequested = true; }

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }

		/// <summary>Writes an empty placeholder picture where the screenshot would go.</summary>
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]);
		}

		internal static void ResetQuit() { QuitRequested = false; }
	}

	public static class SystemInfo
	{
		/// <summary>Fixed per machine: made from the machine's and the user's names.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string source = Environment.MachineName + "/" + Environment.UserName;
				using (var md5 = System.Security.Cryptography.MD5.Create())
					return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(source))).Replace("-", "").ToLowerInvariant();
			}
		}
	}
}
