using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One-time start-up: reads the team data file (id, ad, ad2, region, group a line) into allTeams.
/// </summary>
public static class Game
{
	public static List<EUTeam> allTeams;

	public static void Initialize()
	{
		if(allTeams != null)	return;

		allTeams = new List<EUTeam>();
		TextAsset data = Resources.Load("teams") as TextAsset;

		foreach(string line in data.text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
		{
			string[] f = line.Split(',');

			EUTeam team = new EUTeam();
			team.id = int.Parse(f[0]);
			team.ad = f[1];
			team.ad2 = f[2];
			team.region = Enum.Parse<EURegion>(f[3]);
			team.group = Enum.Parse<EUGroup>(f[4]);
			team.logo = Resources.Load("Flags/" + team.ad2) as Texture;
			allTeams.Add(team);
		}
	}
}
