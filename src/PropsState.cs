/// <summary>
/// Nine prop states; None is zero, so it is the default.
/// </summary>
public enum PropsState
{
	None,
	Fly,
	Resist,
	Attack,
	SurperMan,
	AbsorbStars,
	DoubleStars,
	PropsEnd,
	BlinkSuperMan
}
