/// <summary>
/// Team regions; all matches every team, and none hides Menu2's logo.
/// </summary>
public enum EURegion
{
	none,
	all,
	europa,
	america,
	asia
}
