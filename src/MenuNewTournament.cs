/*
 * Team picker for a new tournament in the region chosen on MenuSelectTournament. Teams go into
 * group grids by matching each team's group against the grid's name, and clicking a row makes it
 * the single selection. Start creates and saves a tournament from the selected team's region,
 * group and id, then passes to MenuTournament.
 */
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

public class MenuNewTournament : BaseGUIMenu
{
	public static MenuNewTournament current;

	public List<GridController> grids;
	public BitControl btn_back;
	public BitControl btn_start;

	private GridRow _selRow = null;

	protected override void OnAwake()
	{
		current = this;

		btn_back.MouseClick += Back_Click;
		btn_start.MouseClick += Start_Click;

		foreach(GridController grid in grids)
		{
			grid.NewRowAdded = NewRowAdded;
			grid.RowMouseClick = Row_MouseClick;
		}
	}

	protected override void OnShow()
	{
		// Clears the highlight left from a previous visit before the row is forgotten.
		if(_selRow != null)		_selRow.control.StyleName = string.Empty;
		_selRow = null;

		Menu2.current.SetLogo(MenuSelectTournament.current.region);
		Menu2.current.SetHeader("NEW TOURNAMENT", string.Empty);
		Menu2.current.SetInfo("SELECT YOUR TEAM");

		EUTeam.LoadTeams(MenuSelectTournament.current.region);

		LoadGrids();
	}

	private void LoadGrids()
	{
		// europa fills six group grids and every other region fills four, so grids must hold at
		// least that many entries.
		int groupCount = 4;
		if(MenuSelectTournament.current.region == EURegion.europa)
		{
			groupCount = 6;
		}

		foreach(GridController grid in grids)
		{
			// All grids are hidden first, so grids beyond groupCount stay hidden after a switch
			// from europa to a smaller region.
			grid.control.Visible = false;
		}

		for(int i = 0; i < groupCount; i++)
		{
			DataTable dt = new DataTable();

			foreach(EUTeam team in EUTeam.teams)
			{
				if(team.group.ToString() == grids[i].name)
				{
					var row = new Dictionary<string, object>();
					row["object"] = team;
					row["ad"] = team.ad;
					row["logo"] = team.logo;
					dt.AddRow(row);
				}

				// Each group grid takes at most four teams: the loop stops as soon as a fourth row
				// has been added.
				if(dt.rows.Count > 3)	break;
			}

			grids[i].control.Visible = true;
			grids[i].BindTable(dt);
		}
	}

	private void NewRowAdded (object sender, GridRow row)
	{
		row.control.StyleName = string.Empty;
		row.control.playSound = true;
	}

	private void Row_MouseClick (object sender, MouseEventArgs e)
	{
		GridRow row = sender as GridRow;

		if(_selRow != null)		_selRow.control.StyleName = string.Empty;

		_selRow = row;
		row.control.StyleName = "white control";
		row.control.SetColor(new Color(1, 1, 0, 0.4f));

		Menu2.current.SetInfo("READY");
	}

	private void Back_Click (object sender, MouseEventArgs e)
	{
		Menu2.Pass(this, MenuSelectTournament.current);
	}

	private void Start_Click (object sender, MouseEventArgs e)
	{
		if(_selRow != null)
		{
			EUTeam team = _selRow.data as EUTeam;
			
			Tournament2.Create(MenuSelectTournament.current.region, team.group, team.id);
			Tournament2.Save();
			
			Menu2.Pass(this, MenuTournament.current);
		}
		else
		{
			Menu2.current.SetInfo(Menu2.current.info.Text);
		}
	}
}
