using System.Collections.Generic;

/// <summary>
/// A tournament team: a DataTeam with its region and group. teams holds the teams that the shown
/// screen works with.
/// </summary>
public class EUTeam : DataTeam
{
	public static List<EUTeam> teams = new List<EUTeam>();

	public EURegion region;
	public EUGroup group;

	/// <summary>
	/// Puts a fresh list of the region's teams, or every team for all, into teams.
	/// </summary>
	public static void LoadTeams(EURegion region)
	{
		teams = Game.allTeams.FindAll(t => region == EURegion.all || t.region == region);
	}
}
