/// <summary>
/// Chooses the lightmaps of the scene being played. Lightmaps are art, so only the name of the set in use is kept.
/// </summary>
public class LightMapManager
{
	public static LightMapManager instance = new LightMapManager();

	public string lightMapName { get; private set; }

	public void SettingLightMaps(string root, string sceneName)
	{
		lightMapName = root + "/" + sceneName.ToLower();
	}
}
