/*
 * Two-sided team picker for a quick match. Both grids page through the same sorted list of all
 * teams, nine per page, and each grid has its own start offset, selection and wrap-around buttons
 * (n1 and b1 for grid1, n2 and b2 for grid2). Selections are tinted yellow on grid1 and cyan on
 * grid2, and they survive paging through id matching. The info line asks for whichever side is
 * still missing, and Next moves to Menu_Taktik only when both sides are chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

public class MenuQuickMatch : BaseGUIMenu
{
	public static MenuQuickMatch current;

	public GridController grid1;
	public GridController grid2;
	public BitControl btn_back;
	public BitControl btn_next;
	public BitControl btn_n1;
	public BitControl btn_b1;
	public BitControl btn_n2;
	public BitControl btn_b2;

	private int _limit = 9;
	private int _start1 = 0;
	private int _start2 = 0;
	/// <summary>
	/// Each grid keeps its own selected row, and a click in one grid never clears the other.
	/// </summary>
	private GridRow _selRow1 = null;
	private GridRow _selRow2 = null;

	protected override void OnAwake()
	{
		current = this;

		btn_back.MouseClick += Back_Click;
		btn_next.MouseClick += Next_Click;
		btn_n1.MouseClick += Btn_n1_MouseClick;
		btn_b1.MouseClick += Btn_b1_MouseClick;
		btn_n2.MouseClick += Btn_n2_MouseClick;
		btn_b2.MouseClick += Btn_b2_MouseClick;

		grid1.NewRowAdded = NewRowAdded1;
		grid2.NewRowAdded = NewRowAdded2;
		grid1.RowMouseClick = Row_MouseClick1;
		grid2.RowMouseClick = Row_MouseClick2;
	}

	protected override void OnShow()
	{
		// Every visit starts with nothing selected and both grids on their first page.
		_selRow1 = null;
		_selRow2 = null;
		_start1 = 0;
		_start2 = 0;

		Menu2.current.SetHeader("QUICK MATCH", string.Empty);
		Menu2.current.SetInfo("SELECT TEAMS");

		EUTeam.LoadTeams(EURegion.all);

		// Sorting by ad gives both grids the same paging order.
		EUTeam.teams.Sort(delegate(EUTeam x, EUTeam y)
		{
			return x.ad.CompareTo(y.ad);
		});
		
		LoadTeams(grid1, 0);
		LoadTeams(grid2, 0);
	}

	private void Btn_n1_MouseClick(object sender, MouseEventArgs e)
	{
		_start1 += _limit;

		if(_start1 >= EUTeam.teams.Count)
		{
			// An offset past the last team wraps back to 0.
			_start1 = 0;
		}
		
		LoadTeams(grid1, _start1);
	}
	
	private void Btn_b1_MouseClick(object sender, MouseEventArgs e)
	{
		_start1 -= _limit;

		if(_start1 < 0)
		{
			// Wraps to the start of the last page; with 20 teams, 19 - 19 % 9 = 18.
			_start1 = (EUTeam.teams.Count - 1) - ((EUTeam.teams.Count - 1) % _limit);
		}
		
		LoadTeams(grid1, _start1);
	}

	private void Btn_n2_MouseClick(object sender, MouseEventArgs e)
	{
		_start2 += _limit;
		
		if(_start2 >= EUTeam.teams.Count)
		{
			_start2 = 0;
		}
		
		LoadTeams(grid2, _start2);
	}
	
	private void Btn_b2_MouseClick(object sender, MouseEventArgs e)
	{
		_start2 -= _limit;
		
		if(_start2 < 0)
		{
			// Uses the same last-page wrap as Btn_b1_MouseClick, applied to grid2's offset.
			_start2 = (EUTeam.teams.Count - 1) - ((EUTeam.teams.Count - 1) % _limit);
		}
		
		LoadTeams(grid2, _start2);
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

	private void NewRowAdded1 (object sender, GridRow row)
	{
		row.control.StyleName = string.Empty;
		row.control.playSound = true;
		
		if(_selRow1 != null)
		{
			// Rows are rebuilt on each bind, so the selection is found again by id and _selRow1
			// then points at the new row.
			if(object.Equals(_selRow1.items["id"], row.items["id"]))
			{
				_selRow1 = row;
				row.control.StyleName = "white control";
				row.control.SetColor(new Color(1, 1, 0, 0.4f));
			}
		}
	}
	
	private void NewRowAdded2 (object sender, GridRow row)
	{
		row.control.StyleName = string.Empty;
		row.control.playSound = true;
		
		if(_selRow2 != null)
		{
			if(object.Equals(_selRow2.items["id"], row.items["id"]))
			{
				_selRow2 = row;
				row.control.StyleName = "white control";
				row.control.SetColor(new Color(0, 1, 1, 0.4f));
			}
		}
	}

	private void Row_MouseClick1 (object sender, MouseEventArgs e)
	{
		GridRow row = sender as GridRow;
		
		if(_selRow1 != null)		_selRow1.control.StyleName = string.Empty;
		
		_selRow1 = row;
		row.control.StyleName = "white control";
		row.control.SetColor(new Color(1, 1, 0, 0.4f));

		// The prompt names whichever side is still unselected; a team picked on grid1 with nothing
		// on grid2 gives SELECT RIVAL TEAM.
		if(_selRow2 != null)
			Menu2.current.SetInfo("READY");
		else
			Menu2.current.SetInfo("SELECT RIVAL TEAM");
	}

	private void Row_MouseClick2 (object sender, MouseEventArgs e)
	{
		GridRow row = sender as GridRow;
		
		if(_selRow2 != null)		_selRow2.control.StyleName = string.Empty;
		
		_selRow2 = row;
		row.control.StyleName = "white control";
		row.control.SetColor(new Color(0, 1, 1, 0.4f));

		if(_selRow1 != null)
			Menu2.current.SetInfo("READY");
		else
			Menu2.current.SetInfo("SELECT YOUR TEAM");
	}

	private void Back_Click (object sender, MouseEventArgs e)
	{
		Menu2.Pass(this, MenuMain.current);
	}
	
	private void Next_Click (object sender, MouseEventArgs e)
	{
		if(_selRow1 != null && _selRow2 != null)
		{
			Menu2.Pass(this, Menu_Taktik.current);
		}
		else if(_selRow1 == null)
		{
			// grid1 is checked first, so with nothing selected the prompt asks for the user's own
			// team.
			Menu2.current.SetInfo("SELECT YOUR TEAM");
		}
		else if(_selRow2 == null)
		{
			Menu2.current.SetInfo("SELECT RIVAL TEAM");
		}
	}
}
