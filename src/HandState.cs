/// <summary>Which swipe axes the player may use.</summary>
public enum HandState
{
	None,
	Horizontal,
	Vertical,
	All
}
