/// <summary>
/// Five run states; Run is zero, so a new value is Run.
/// </summary>
public enum RunState
{
	Run,
	Buffer,
	GyroFly,
	GyroSli,
	GyroTouchMove
}
