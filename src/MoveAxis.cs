/// <summary>
/// Four movement directions, with Forword as the zero and default value.
/// </summary>
public enum MoveAxis
{
	Forword,
	Back,
	Left,
	Right
}
