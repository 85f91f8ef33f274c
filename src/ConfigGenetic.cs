using System.Collections.Generic;
using Schemas;

/// <summary>
/// The scene table of dat/SceneConfig.xml. A scene's ID equals its position in the file, and the
/// level pieces it names load from "task/" + SceneName.ToLower() + "/" + name.
/// </summary>
public class ConfigGenetic
{
	private static ConfigGenetic instance;

	private Schemas.SceneConfig sceneConfig;

	public static ConfigGenetic GetInstance()
	{
		if (instance == null)
		{
			instance = new ConfigGenetic();
		}
		return instance;
	}

	/// <summary>
	/// Reads dat/SceneConfig.xml; calling it again reloads it. The getters load it on first use too.
	/// </summary>
	public void LoadConfig()
	{
		sceneConfig = Config.loadLocalXml<Schemas.SceneConfig>("/dat/SceneConfig.xml");
	}

	public SceneConfigStyle[] GetScenes()
	{
		if (sceneConfig == null)
		{
			LoadConfig();
		}
		return sceneConfig.Style;
	}

	/// <summary>
	/// Scene names in file order, so index i names the scene with ID i.
	/// </summary>
	public string[] GetSceneNames()
	{
		SceneConfigStyle[] scenes = GetScenes();
		string[] names = new string[scenes.Length];
		for (int i = 0; i < scenes.Length; i++)
		{
			names[i] = scenes[i].SceneName;
		}
		return names;
	}

	public int GetSceneLength()
	{
		return GetScenes().Length;
	}

	/// <summary>
	/// Null when no scene has the ID.
	/// </summary>
	public SceneConfigStyle GetScene(int id)
	{
		return System.Array.Find(GetScenes(), delegate(SceneConfigStyle obj) {
			return obj.ID == id;
		});
	}

	/// <summary>
	/// Null when no scene has the name.
	/// </summary>
	public SceneConfigStyle GetScene(string sceneName)
	{
		return System.Array.Find(GetScenes(), delegate(SceneConfigStyle obj) {
			return obj.SceneName == sceneName;
		});
	}

	/// <summary>
	/// Position of the scene in the file (= its ID), or -1.
	/// </summary>
	public int GetSceneIndex(string sceneName)
	{
		return System.Array.FindIndex(GetScenes(), delegate(SceneConfigStyle obj) {
			return obj.SceneName == sceneName;
		});
	}

	/// <summary>
	/// Names of the scene's views of one SectionType (the View Type attribute); never null.
	/// </summary>
	public string[] GetViewNames(string sceneName, int type)
	{
		List<string> names = new List<string>();
		SceneConfigStyle scene = GetScene(sceneName);
		if (scene != null && scene.View != null)
		{
			foreach (SceneConfigStyleView view in scene.View)
			{
				if (view.Type == type)
				{
					names.Add(view.Name);
				}
			}
		}
		return names.ToArray();
	}

	/// <summary>
	/// Obstacle names the view takes at one SpeedLevel. { "" } when none match, which callers read
	/// as "no obstacle".
	/// </summary>
	public string[] GetObstacleNames(string sceneName, int type, string viewName, int level)
	{
		List<string> names = new List<string>();
		SceneConfigStyle scene = GetScene(sceneName);
		if (scene != null && scene.View != null)
		{
			foreach (SceneConfigStyleView view in scene.View)
			{
				if (view.Type != type || view.Name != viewName || view.Obstacle == null)
				{
					continue;
				}
				foreach (SceneConfigStyleViewObstacle obstacle in view.Obstacle)
				{
					if (obstacle.Level != level || obstacle.Section == null)
					{
						continue;
					}
					foreach (SceneConfigStyleViewObstacleSection section in obstacle.Section)
					{
						names.Add(section.Name);
					}
				}
			}
		}
		if (names.Count == 0)
		{
			names.Add(string.Empty);
		}
		return names.ToArray();
	}
}
