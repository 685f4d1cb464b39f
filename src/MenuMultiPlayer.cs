/*
 * Paged team picker. OnShow loads teams from every region, sorts them by ad and binds nine at a
 * time to the grid, and the n1 and b1 buttons move forward and back with wrap-around. The selected
 * row is kept in _selRow and highlighted again by id whenever a page is rebound. Next stores the
 * selected team in User.team and passes to MenuLanState.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

public class MenuMultiPlayer : BaseGUIMenu
{
	public static MenuMultiPlayer current;

	public GridController grid;
	public BitControl btn_back;
	public BitControl btn_next;
	public BitControl btn_n1;
	public BitControl btn_b1;

	private int _limit = 9;
	private int _start = 0;
	private GridRow _selRow = null;

	protected override void OnAwake()
	{
		current = this;

		btn_back.MouseClick += Back_Click;
		btn_next.MouseClick += Next_Click;
		btn_n1.MouseClick += Btn_n1_MouseClick;
		btn_b1.MouseClick += Btn_b1_MouseClick;

		grid.NewRowAdded = NewRowAdded;
		grid.RowMouseClick = Row_MouseClick;
	}

	protected override void OnShow()
	{
		_selRow = null;
		_start = 0;

		Menu2.current.SetHeader("MULTI PLAYER", string.Empty);
		Menu2.current.SetInfo("SELECT YOUR TEAM");

		EUTeam.LoadTeams(EURegion.all);

		EUTeam.teams.Sort(delegate(EUTeam x, EUTeam y)
		{
			return x.ad.CompareTo(y.ad);
		});

		LoadTeams(grid, 0);
	}

	private void Btn_n1_MouseClick(object sender, MouseEventArgs e)
	{
		// Stepping past the end wraps to the first page; with 20 teams, start 18 + 9 = 27 is at
		// least 20, so start becomes 0.
		_start += _limit;
		
		if(_start >= EUTeam.teams.Count)
		{
			_start = 0;
		}
			
		LoadTeams(grid, _start);
	}

	private void Btn_b1_MouseClick(object sender, MouseEventArgs e)
	{
		_start -= _limit;
		
		if(_start < 0)
		{
			// Jumps to the start of the last page: 20 teams give 19 - 19 % 9 = 18. With no teams,
			// -1 - (-1 % 9) = 0, because the C# remainder takes the sign of the dividend.
			_start = (EUTeam.teams.Count - 1) - ((EUTeam.teams.Count - 1) % _limit);
		}
		
		LoadTeams(grid, _start);
	}

	private void LoadTeams(GridController grid, int start)
	{
		DataTable dt = new DataTable();

		for(int i = start; i < (start + _limit) && i < EUTeam.teams.Count; i++)
		{
			EUTeam team = EUTeam.teams[i];

			var row = new Dictionary<string, object>();
			row["team"] = team;
			row["id"] = team.id;
			row["ad"] = team.ad;
			row["logo"] = team.logo;
			dt.AddRow(row);
		}

		grid.BindTable(dt);
	}

	private void NewRowAdded (object sender, GridRow row)
	{
		row.control.StyleName = string.Empty;
		row.control.playSound = true;

		if(_selRow != null)
		{
			// Each bind builds new row objects, so the old selection is matched by id and _selRow
			// is moved to the new row.
			if(object.Equals(_selRow.items["id"], row.items["id"]))
			{
				_selRow = row;
				row.control.StyleName = "white control";
				row.control.SetColor(new Color(1, 1, 0, 0.4f));
			}
		}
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
		Menu2.Pass(this, MenuMain.current);
	}

	private void Next_Click (object sender, MouseEventArgs e)
	{
		if(_selRow != null)
		{
			User.team = _selRow.items["team"] as DataTeam;
			Menu2.Pass(this, MenuLanState.current);
		}
		else
		{
			// Without a selection, the current info text is set again unchanged.
			Menu2.current.SetInfo(Menu2.current.info.Text);
		}
	}
}
