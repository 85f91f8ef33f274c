/// <summary>
/// Four values with None first, so a default-initialised field of this type holds None.
/// </summary>
public enum SpecialColState
{
	None,
	Ground,
	OverHead,
	Fall
}
