/// <summary>
/// The local player; MenuMultiPlayer stores the picked team here for the LAN screen.
/// </summary>
public static class User
{
	public static DataTeam team;
}
