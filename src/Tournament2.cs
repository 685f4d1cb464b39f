/*
 * Holds one tournament as current. Create builds the group schedule from EUTeam.teams, results are
 * written into its public fields, and Save and Load move the whole object to and from an XML file
 * with XmlSerializer. GetMyTeam and GetGroupTeams search the static EUTeam.teams, so it must hold
 * the tournament's region before they are called.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The player's tournament: the group round robin and the knockout matches, saved under
/// Application.persistentDataPath. Status 1 means still in, 0 means out or finished.
/// </summary>
public class Tournament2
{
	public static Tournament2 current;

	public EURegion region;
	public EUGroup group;
	public int teamId;
	public EULevel level;
	public int status;
	public bool win;
	public List<EUMatch> matches = new List<EUMatch>();
	public EUMatch m_roundOf16;
	public EUMatch m_quarterFinals;
	public EUMatch m_semiFinals;
	public EUMatch m_final;

	/// <summary>
	/// One fixed file: each Save overwrites it, and Load reads whatever was saved last.
	/// </summary>
	private static string FilePath
	{
		get { return Path.Combine(Application.persistentDataPath, "tournament.xml"); }
	}

	/// <summary>
	/// Makes a new current tournament; the group's teams (EUTeam.teams must hold the region) play
	/// each other once: m1 1-2 3-4, m2 1-3 2-4, m3 1-4 2-3.
	/// </summary>
	public static void Create(EURegion region, EUGroup group, int teamId)
	{
		// Replaces current in memory only; nothing is written until Save is called.
		current = new Tournament2();
		current.region = region;
		current.group = group;
		current.teamId = teamId;
		current.level = EULevel.m1;
		current.status = 1;

		// Indexes 0 to 3 are used, so the group needs four teams in EUTeam.teams or indexing
		// throws; their list order decides the pairings.
		List<EUTeam> teams = current.GetGroupTeams();
		int[] pairs = { 0, 1, 2, 3, 0, 2, 1, 3, 0, 3, 1, 2 };

		for(int i = 0; i < pairs.Length; i += 2)
		{
			EUMatch match = new EUMatch();
			match.teamId1 = teams[pairs[i]].id;
			match.teamId2 = teams[pairs[i + 1]].id;
			// i steps by 2, so i / 4 gives two matches a level: i 0 and 2 give m1, 4 and 6 give
			// m2, 8 and 10 give m3.
			match.level = (EULevel)(i / 4);
			current.matches.Add(match);
		}
	}

	public static void Save()
	{
		Directory.CreateDirectory(Application.persistentDataPath);

		using(FileStream stream = File.Create(FilePath))
		{
			new XmlSerializer(typeof(Tournament2)).Serialize(stream, current);
		}
	}

	public static void Load()
	{
		current = null;

		if(File.Exists(FilePath))
		{
			using(FileStream stream = File.OpenRead(FilePath))
			{
				current = new XmlSerializer(typeof(Tournament2)).Deserialize(stream) as Tournament2;
			}
		}
	}

	public EUTeam GetMyTeam()
	{
		return EUTeam.teams.Find(t => t.id == teamId);
	}

	public List<EUTeam> GetGroupTeams()
	{
		return EUTeam.teams.FindAll(t => t.group == group);
	}

	public List<EUMatch> GetGroupMatches(EULevel level)
	{
		return matches.FindAll(m => m.level == level);
	}

	public EUMatch GetGroupMatch(EUTeam team, EULevel level)
	{
		return matches.Find(m => m.level == level && (m.teamId1 == team.id || m.teamId2 == team.id));
	}

	/// <summary>
	/// The team's record from its played group matches.
	/// </summary>
	public EUStats GetGroupStats(EUTeam team)
	{
		EUStats stats = new EUStats();

		foreach(EUMatch match in matches)
		{
			// Unplayed matches add nothing, so a team with none played has an empty record.
			if(match.status != 1)	continue;

			int goals, against;

			if(match.teamId1 == team.id)
			{
				goals = match.goal1;
				against = match.goal2;
			}
			else if(match.teamId2 == team.id)
			{
				goals = match.goal2;
				against = match.goal1;
			}
			else
			{
				continue;
			}

			stats.o++;
			stats.a += goals;
			stats.y += against;

			// Example: a 2-0 win and a 0-1 loss give o 2, g 1, m 1, a 2, y 1, so av 1 and p 3.
			if(goals > against)
				stats.g++;
			else if(goals == against)
				stats.b++;
			else
				stats.m++;
		}

		return stats;
	}
}
