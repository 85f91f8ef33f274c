/// <summary>
/// Two player states; Alive is zero, so it is the default.
/// </summary>
public enum PlayerState
{
	Alive,
	Death
}
