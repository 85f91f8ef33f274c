/// <summary>
/// Four part kinds; View is zero, so it is the default.
/// </summary>
public enum PartType
{
	View,
	Obstacle,
	Start,
	NewMap
}
