/// <summary>
/// Tournament stages in play order; MenuTournament compares them with < and <=.
/// </summary>
public enum EULevel
{
	m1,
	m2,
	m3,
	roundOf16,
	quarterFinals,
	semiFinals,
	final
}
