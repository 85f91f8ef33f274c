using UnityEngine;

/// <summary>
/// The scene "MainScene" as Unity would load it: the root objects that the game's code finds by name.
/// The engine stand-in builds it again on every Application.LoadLevel("MainScene").
/// </summary>
public static class MainScene
{
	public const string Name = "MainScene";

	public static void Register()
	{
		Engine.RegisterScene(Name, Build);
	}

	static void Build()
	{
		var mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();

		var uiRoot = new GameObject("UI Root");
		var uiCamera = new GameObject("Camera");
		uiCamera.transform.parent = uiRoot.transform;
		uiCamera.AddComponent<Camera>().orthographic = true;
		var container = new GameObject("Container");
		container.transform.parent = uiCamera.transform;
		var ui = container.AddComponent<UIManager>();
		ui.container = container;
		ui.panels = new GameObject[0];

		new GameObject("Music").AddComponent<Music>();
		var sound = new GameObject("Sound");
		for (int i = 0; i < 4; i++)
		{
			var channel = new GameObject("Channel" + i);
			channel.transform.parent = sound.transform;
			channel.AddComponent<AudioSource>().playOnAwake = false;
		}
		sound.AddComponent<Sound>();
		new GameObject("SDK").AddComponent<SDK>();
		new GameObject("StarMgr").AddComponent<StarMgr>();

		var scene = new GameObject("Scene");
		scene.AddComponent<SceneControl>();
		scene.AddComponent<PlayerServerData>();
	}
}
