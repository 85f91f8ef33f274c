/// <summary>
/// Its only value is None, which is also its default.
/// </summary>
public enum ObstacleType
{
	None
}
