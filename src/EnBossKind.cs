/// <summary>
/// Names the boss kinds that a boss view and its boss item are tagged with.
/// </summary>
public enum EnBossKind
{
	BossAnJieInit,
	BossAnJieBack
}
