/// <summary>
/// One match between two teams, kept by id; status 0 is still to play, 1 is played.
/// </summary>
public class EUMatch
{
	public int teamId1;
	public int teamId2;
	public int goal1;
	public int goal2;
	public int status;
	public EULevel level;

	public EUTeam GetTeam1()
	{
		return EUTeam.teams.Find(t => t.id == teamId1);
	}

	public EUTeam GetTeam2()
	{
		return EUTeam.teams.Find(t => t.id == teamId2);
	}
}
