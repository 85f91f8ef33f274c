/// <summary>The kinds of road section; Straight is last, and (int) is View@Type in the scene config.</summary>
public enum SectionType
{
	Left,
	Right,
	Fork,
	Straight
}
