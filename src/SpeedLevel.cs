/// <summary>The six speed levels, 0..5, that choose a section's obstacles.</summary>
public enum SpeedLevel
{
	Sp010,
	Sp011,
	Sp012,
	Sp013,
	Sp014,
	Sp020
}
