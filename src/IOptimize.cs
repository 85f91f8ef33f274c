/// <summary>A road piece that can be switched on and off as the player nears it.</summary>
public interface IOptimize
{
	void SetActive(bool active);
}
