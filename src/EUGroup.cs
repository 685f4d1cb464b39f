/// <summary>
/// Group names; ToString gives the name of the group's grid on the new-tournament screen.
/// </summary>
public enum EUGroup
{
	a,
	b,
	c,
	d,
	e,
	f
}
