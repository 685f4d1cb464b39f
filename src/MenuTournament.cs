/*
 * Dashboard for the saved Tournament2.current. OnShow loads the region's teams, then fills the
 * group standings, the three group matchday grids and the knockout tab buttons, and enables Next
 * only while status is 1. Standings are sorted with RowCompare. After the third group matchday,
 * that order decides through CheckTournamentContinues whether the user's team reaches roundOf16 or
 * is out. Each knockout tab carries its match in Data, and tabbtn_click draws that match into the
 * second pane with champion, lost or final styling.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

public class MenuTournament : BaseGUIMenu
{
	public static MenuTournament current;
	
	public GridController grid_standing;
	public GridController grid_m1;
	public GridController grid_m2;
	public GridController grid_m3;
	public BitControl btn_back;
	public BitControl btn_next;
	public BitTabbedPane2 tabbedPane;
	public Texture euCup;
	public Texture caCup;
	public Texture afcCup;

	public List<BitControl> tabButtons;

	private BitControl _lastBtn = null;

	protected override void OnAwake()
	{
		current = this;

		btn_back.MouseClick += Back_Click;
		btn_next.MouseClick += Next_Click;

		grid_standing.RowCompare = RowCompare;
		
		foreach(BitControl btn in tabButtons)
		{
			btn.MouseClick += tabbtn_click;
		}
	}

	protected override void OnShow()
	{
		Menu2.current.SetHeader("TOURNAMENT", string.Empty);

		// A region of none falls back to europa, which the logo, the team load and the cup image
		// then use.
		if(Tournament2.current.region == EURegion.none)
			Tournament2.current.region = EURegion.europa;

		Menu2.current.SetLogo(Tournament2.current.region);

		EUTeam.LoadTeams(Tournament2.current.region);

		// Must run before UpdateTabButtons; it can change status and level through
		// CheckTournamentContinues.
		UpdateStandingGrid();
		UpdateMatchesGrid();
		UpdateTabButtons();

		// Any status other than 0 or 1 leaves Next as it was.
		if(Tournament2.current.status == 0)
			btn_next.Enabled = false;
		else if(Tournament2.current.status == 1)
			btn_next.Enabled = true;
	}

	/// <summary>
	/// Acts only once the user's m3 group match has status 1. The team goes through when it sits in
	/// row 0 or 1 of the sorted standings, which sets status 1 and level roundOf16; otherwise
	/// status becomes 0. Either result is saved.
	/// </summary>
	private void CheckTournamentContinues()
	{
		EUTeam team = Tournament2.current.GetMyTeam();

		EUMatch match = Tournament2.current.GetGroupMatch(team, EULevel.m3);

		if(match.status == 1)	// tamamlanmış
		{
			int status = 0;
			
			foreach(GridRow row in grid_standing.rows)
			{
				EUTeam t = row.data as EUTeam;

				// rowIndex follows the sorted order because UpdateStandingGrid sorts before it
				// calls this method.
				if(row.rowIndex < 2 && t.id == team.id)
				{
					status = 1;
					break;
				}
			}
			
			if(status == 1)
			{
				Tournament2.current.level = EULevel.roundOf16;
			}

			Tournament2.current.status = status;

			Tournament2.Save();
		}
	}

	private void UpdateStandingGrid()
	{
		DataTable dt = new DataTable();

		List<EUTeam> teams = Tournament2.current.GetGroupTeams();

		foreach(EUTeam team in teams)
		{
			EUStats stats = Tournament2.current.GetGroupStats(team);

			var row = new Dictionary<string, object>();
			row["object"] = team;
			row["ad"] = team.ad;
			row["logo"] = team.logo;
			row["o"] = stats.o;
			row["g"] = stats.g;
			row["b"] = stats.b;
			row["m"] = stats.m;
			row["a"] = stats.a;
			row["y"] = stats.y;
			row["av"] = stats.av;
			row["p"] = stats.p;
			dt.AddRow(row);
		}

		grid_standing.BindTable(dt);
		// RowCompare ignores the key. The rows must be sorted before CheckTournamentContinues and
		// the rowIndex checks below read them.
		grid_standing.Sort(string.Empty, SortType.desc);

		if(Tournament2.current.status == 1 && Tournament2.current.level == EULevel.m3)
		{
			CheckTournamentContinues();
		}
		
		foreach(GridRow row in grid_standing.rows)
		{
			row["status"].Visible = row.rowIndex < 2;
			EUTeam team = row.data as EUTeam;

			if(team.id == Tournament2.current.teamId)
			{
				// The user's team gets an asterisk. When status is 0 and the team finished below
				// second, its name also gets the lost note and turns red.
				if(Tournament2.current.status == 0 && row.rowIndex > 1)
				{
					row["ad"].Text += " *  (You Lost)";
					row["ad"].SetColor(Color.red);
				}
				else
				{
					row["ad"].Text += " *";
				}
			}
		}
	}

	private void UpdateMatchesGrid()
	{
		grid_m1.BindTable(GetMatchesTable(EULevel.m1));
		grid_m2.BindTable(GetMatchesTable(EULevel.m2));
		grid_m3.BindTable(GetMatchesTable(EULevel.m3));

		Color c1 = Trans.MakeColor(200, 250, 255, 255);
		Color c2 = Trans.MakeColor(  0, 165, 205, 255);

		// After the reset, only the grid for the current level is highlighted: m3 only while
		// status is 1, and knockout levels highlight no grid.
		ResetGridColors();

		if(Tournament2.current.level == EULevel.m1)
		{
			grid_m1.control.FindControl("_rowsGroup").SetColor(c1);
			grid_m1.control.FindControl("_columnText").SetColor(c2);
		}
		else if(Tournament2.current.level == EULevel.m2)
		{
			grid_m2.control.FindControl("_rowsGroup").SetColor(c1);
			grid_m2.control.FindControl("_columnText").SetColor(c2);
		}
		else if(Tournament2.current.level == EULevel.m3 && Tournament2.current.status == 1)
		{
			grid_m3.control.FindControl("_rowsGroup").SetColor(c1);
			grid_m3.control.FindControl("_columnText").SetColor(c2);
		}
	}

	private void ResetGridColors()
	{
		Color cw  = Trans.MakeColor(255, 255, 255, 255);
		Color cd1 = Trans.MakeColor(100, 100, 100, 255);
		
		// Resets every matchday grid, so only the current one stays highlighted.
		grid_m1.control.FindControl("_rowsGroup").SetColor(cw);
		grid_m1.control.FindControl("_columnText").SetColor(cd1);
		grid_m2.control.FindControl("_rowsGroup").SetColor(cw);
		grid_m2.control.FindControl("_columnText").SetColor(cd1);
		grid_m3.control.FindControl("_rowsGroup").SetColor(cw);
		grid_m3.control.FindControl("_columnText").SetColor(cd1);
	}

	private void UpdateTabButtons()
	{
		// Index 0 is the group tab, and indexes 1 to 4 must be the round of 16, quarter-final,
		// semi-final and final buttons in that order, since each receives that match as Data.
		tabButtons[0].FindControl("text").Text = "GROUP - " + Tournament2.current.group.ToString().ToUpper();
		tabButtons[1].Data = Tournament2.current.m_roundOf16;
		tabButtons[2].Data = Tournament2.current.m_quarterFinals;
		tabButtons[3].Data = Tournament2.current.m_semiFinals;
		tabButtons[4].Data = Tournament2.current.m_final;

		// During the group stage the group tab is selected. A tab is shown once the current level
		// has reached its match's level, and the tab whose level equals the current level is
		// clicked, so the current round opens by default.
		if(Tournament2.current.level < EULevel.roundOf16)
		{
			tabbtn_click(tabButtons[0], new MouseEventArgs());
		}

		foreach(BitControl btn in tabButtons)
		{
			if(btn.Data == null) continue;
			
			EUMatch m = btn.Data as EUMatch;
			btn.Visible = m.level <= Tournament2.current.level;

			if(m.level == Tournament2.current.level)
			{
				tabbtn_click(btn, new MouseEventArgs());
			}
		}
	}

	private void tabbtn_click(object sender, MouseEventArgs e)
	{
		BitControl btn = sender as BitControl;

		// Restores the previous tab's grey text and hides its line before the new tab is
		// highlighted.
		if(_lastBtn != null)
		{
			_lastBtn.FindControl("text").Color = Trans.MakeColor(120, 120, 120, 255);
			_lastBtn.FindControl("line").Visible = false;
		}

		_lastBtn = btn;
		_lastBtn.FindControl("text").Color = Trans.MakeColor(65, 180, 250, 255);
		JQ.Fade(_lastBtn.FindControl("line"), 0, 1, 1, null);

		// Tab 0 shows the group pane; every other tab reuses pane 1 and refills it from the match
		// in its Data.
		if(btn == tabButtons[0])
		{
			tabbedPane.SelectedTabIndex = 0;
		}
		else
		{
			tabbedPane.SelectedTabIndex = 1;

			BitControl tab2 = tabbedPane.FindControl("Tab2");
			EUMatch match = btn.Data as EUMatch;
			EUTeam team1 = match.GetTeam1();
			EUTeam team2 = match.GetTeam2();

			tab2.FindControl("kupa1").Visible = false;
			tab2.FindControl("kupa2").Visible = false;

			tab2.FindControl("logo1").Image = team1.logo;
			tab2.FindControl("logo2").Image = team2.logo;
			tab2.FindControl("ad1").Text = team1.ad;
			tab2.FindControl("ad2").Text = team2.ad;

			if(team1.id == Tournament2.current.teamId)
			{
				tab2.FindControl("ad1").Text = team1.ad + " *";
			}
			else if(team2.id == Tournament2.current.teamId)
			{
				tab2.FindControl("ad2").Text = team2.ad + " *";
			}

			// A match with status 0 shows V; otherwise it shows the score, so goals 2 and 1 give 2
			// - 1.
			if(match.status == 0)
			{
				tab2.FindControl("skor").Text = "V";
			}
			else
			{
				tab2.FindControl("skor").Text = match.goal1 + " - " + match.goal2;
			}

			string cupTitle = string.Empty;
			// The title defaults to the tab's own text in blue, and the branches below override
			// the text or the colors.
			string t = btn.FindControl("text").Text;
			Color c1 = Trans.MakeColor(020, 100, 150, 255);	
			Color c2 = Trans.MakeColor(105, 160, 200, 255);

			EUTeam myTeam = Tournament2.current.GetMyTeam();
			
			// With status 0, only the tab for the level where the tournament stopped is restyled.
			// A win gives the region's champion title in green plus the cup, and a loss appends
			// the lost note in red. With status 1, only the final tab turns gold.
			if(Tournament2.current.status == 0)
			{
				if(Tournament2.current.win)
				{
					if(Tournament2.current.level == match.level)
					{
						if(Tournament2.current.region == EURegion.europa)
						{
							t = "EURO 2016 CHAMPION";
						}
						else if(Tournament2.current.region == EURegion.america)
						{
							t = "COPA AMERICA CHAMPION";
						}
						else if(Tournament2.current.region == EURegion.asia)
						{
							t = "ASIAN CUP CHAMPION";
						}

						c1 = Trans.MakeColor(000, 170, 125, 255);
						c2 = Trans.MakeColor(000, 255, 215, 255);

						// The cup goes on the user's side of the final: kupa1 when the user's team
						// is team 1, otherwise kupa2.
						if(Tournament2.current.m_final.GetTeam1().id == myTeam.id)
						{
							ShowCup(Tournament2.current.region, tab2.FindControl("kupa1"));
						}
						else
						{
							ShowCup(Tournament2.current.region, tab2.FindControl("kupa2"));
						}
					}
				}
				else if(Tournament2.current.level == match.level)
				{
					cupTitle = "  (YOU LOST)";
					c1 = Trans.MakeColor(230, 000, 000, 255);
					c2 = Trans.MakeColor(255, 000, 000, 255);
				}
			}	// turnuva elenmedi
			else if(Tournament2.current.status == 1 && match.level == EULevel.final)
			{
				c1 = Trans.MakeColor(170, 115, 000, 255);
				c2 = Trans.MakeColor(255, 215, 000, 255);
			}

			tab2.FindControl("match panel").SetColor(c2);
			tab2.FindControl("match title").SetColor(c1);
			tab2.FindControl("match title").Text = t + cupTitle;
		}
	}

	public void ShowCup(EURegion region, BitControl c)
	{
		Texture t = null;

		// A region other than the three listed leaves the image null but still makes the control
		// visible.
		switch(region)
		{
		case EURegion.europa:
			t = euCup;
			break;
		case EURegion.america:
			t = caCup;
			break;
		case EURegion.asia:
			t = afcCup;
			break;
		}

		c.Image = t;
		c.Visible = true;
	}

	private DataTable GetMatchesTable(EULevel level)
	{
		DataTable dt = new DataTable();
		List<EUMatch> matches = Tournament2.current.GetGroupMatches(level);

		foreach(EUMatch match in matches)
		{
			var row = new Dictionary<string, object>();
			
			EUTeam team1 = match.GetTeam1();
			EUTeam team2 = match.GetTeam2();

			row["object"] = match;
			row["logo1"] = team1.logo;
			row["logo2"] = team2.logo;
			row["ad1"] = team1.id == Tournament2.current.teamId ? team1.ad2 + " *" : team1.ad2;
			row["ad2"] = team2.id == Tournament2.current.teamId ? team2.ad2 + " *" : team2.ad2;
			
			if(match.status == 0)
			{
				row["skor"] = "V";
			}
			else
			{
				row["skor"] = match.goal1 + " - " + match.goal2;
			}

			dt.AddRow(row);
		}

		return dt;
	}

	public int RowCompare(string key, GridRow rowA, GridRow rowB)
	{
		// Compares p, then av, then a. Returns 1 when rowA is ahead, 0 when all three are equal
		// and -1 otherwise; two rows on 6 p with av 3 against av 1 give 1.
		if (rowA.intValue("p") > rowB.intValue("p"))
		{
			return 1;
		}
		else if (rowA.intValue("p") == rowB.intValue("p") && rowA.intValue("av") > rowB.intValue("av"))
		{
			return 1;
		}
		else if (rowA.intValue("p") == rowB.intValue("p") && rowA.intValue("av") == rowB.intValue("av") && rowA.intValue("a") > rowB.intValue("a"))
		{
			return 1;
		}
		else if(rowA.intValue("p") == rowB.intValue("p") && rowA.intValue("av") == rowB.intValue("av") && rowA.intValue("a") == rowB.intValue("a"))
		{
			return 0;
		}
		
		return -1;
	}

	/// <summary>
	/// Returns the user's match for the current level: the group match at group levels, the
	/// knockout match field for each round, or null when the level matches none of these.
	/// </summary>
	private EUMatch GetNextMatch()
	{
		EUMatch m = null;
		EULevel l = Tournament2.current.level;

		if(l < EULevel.roundOf16)
		{
			m = Tournament2.current.GetGroupMatch(Tournament2.current.GetMyTeam(), l);
		}
		else if(l == EULevel.roundOf16)
		{
			m = Tournament2.current.m_roundOf16;
		}
		else if(l == EULevel.quarterFinals)
		{
			m = Tournament2.current.m_quarterFinals;
		}
		else if(l == EULevel.semiFinals)
		{
			m = Tournament2.current.m_semiFinals;
		}
		else if(l == EULevel.final)
		{
			m = Tournament2.current.m_final;
		}

		return m;
	}

	private void Back_Click (object sender, MouseEventArgs e)
	{
		Menu2.Pass(this, MenuMain.current);
	}
	
	private void Next_Click (object sender, MouseEventArgs e)
	{
		// While status is 0 the click is ignored, in line with the disabled button set in OnShow.
		if(Tournament2.current.status == 0)
		{
			return;
		}

		Menu2.Pass(this, Menu_Taktik.current);
	}
}
