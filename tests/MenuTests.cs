/*
 * Drives the menus with Scene.Click lines as a player would, then checks the shown screen, Menu2's
 * texts, grid rows and the saved tournament. Each test builds a fresh scene with no current
 * tournament and a new temp save folder, which Dispose deletes. Play writes goals and the level
 * straight into Tournament2.current and reopens the tournament screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Bitverse.Unity.Gui;
using Xunit;

// The menus share static state, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, each driven by clicks on the scene that the example loads; match results and
/// knockout matches are set on Tournament2's fields, as match play would.
/// </summary>
public class MenuTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own save folder.
	/// </summary>
	private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	public MenuTests()
	{
		// Set before Scene.Load, so the scene starts with no save in reach.
		Application.persistentDataPath = _dir;
		// current is static and would otherwise carry an earlier test's tournament.
		Tournament2.current = null;
		Scene.Load();
	}

	public void Dispose()
	{
		if(Directory.Exists(_dir))	Directory.Delete(_dir, true);
	}

	private static void Click(params string[] lines)
	{
		// The line is the failure message, so a refused click names itself.
		foreach(string line in lines)	Assert.True(Scene.Click(line), line);
	}

	private static List<string> Names(GridController grid)
	{
		return grid.rows.ConvertAll(r => r["ad"].Text);
	}

	private static List<string> SortedNames()
	{
		List<string> names = Game.allTeams.ConvertAll(t => t.ad);
		names.Sort();
		return names;
	}

	private static bool Lit(GridController grid)
	{
		// FindControl adds an empty white child when none exists, so such a grid reads as not lit.
		return !grid.control.FindControl("_rowsGroup").Color.Equals(Trans.MakeColor(255, 255, 255, 255));
	}

	// Plays the level's group matches with the given goals, two a match, and shows the screen again.
	private static void Play(EULevel level, params int[] goals)
	{
		List<EUMatch> matches = Tournament2.current.GetGroupMatches(level);
		// Two goals a match, in creation order; with no goals nothing is marked played, but the
		// level still moves and the screen is reopened.
		for(int i = 0; i < goals.Length / 2; i++)
		{
			matches[i].goal1 = goals[2 * i];
			matches[i].goal2 = goals[2 * i + 1];
			matches[i].status = 1;
		}
		Tournament2.current.level = level;
		// Leaving and continuing from the main menu rebuilds the tournament screen from current.
		Click("btn_back", "btn_continue");
	}

	// France, in Europe's group a (France, Romania, Albania, Switzerland).
	private static void StartFrance()
	{
		Click("btn_new", "btn_t1", "grids 0 0", "btn_start");
	}

	[Fact]
	public void Start_OpensMainMenu_ContinueGreyedWithoutSave()
	{
		Assert.Same(MenuMain.current, Scene.Shown);
		Assert.Equal("MAIN MENU", Menu2.current.header.Text);
		Assert.False(MenuMain.current.btn_continue.FindControl("text").Enabled);
		Assert.False(MenuMain.current.btn_continue.FindControl("image").Enabled);
	}

	[Fact]
	public void MainMenu_ButtonsOpenTheirScreens_ContinueWithoutTournamentDoesNothing()
	{
		// The button itself takes the click, so Click returns true, yet with no tournament the
		// screen stays.
		Click("btn_continue");
		Assert.Same(MenuMain.current, Scene.Shown);

		Click("btn_new");
		Assert.Equal("TOURNAMENTS", Menu2.current.header.Text);
		Click("btn_back", "btn_quick");
		Assert.Equal("QUICK MATCH", Menu2.current.header.Text);
		Click("btn_back", "btn_multiPlayer");
		Assert.Equal("MULTI PLAYER", Menu2.current.header.Text);
		Click("btn_back", "btn_settings");
		Assert.Same(Menu_Ayarlar.current, Scene.Shown);
		Assert.Equal("SETTINGS", Menu2.current.header.Text);
	}

	[Theory]
	[InlineData("btn_t1", EURegion.europa, 6)]
	[InlineData("btn_t2", EURegion.america, 4)]
	public void TournamentChoice_ShowsTheRegionsGroups(string button, EURegion region, int groups)
	{
		Click("btn_new", button);
		List<GridController> grids = MenuNewTournament.current.grids;

		for(int i = 0; i < grids.Count; i++)
		{
			// grids has one grid per EUGroup name; grids past the region's count stay hidden and
			// are not checked.
			Assert.Equal(i < groups, grids[i].control.Visible);
			if(i >= groups)	continue;

			Assert.Equal(4, grids[i].rows.Count);
			foreach(GridRow row in grids[i].rows)
			{
				EUTeam team = row.data as EUTeam;
				Assert.Equal(region, team.region);
				Assert.Equal(grids[i].name, team.group.ToString());
			}
		}

		Click("btn_back", "btn_back");
		Assert.Same(MenuMain.current, Scene.Shown);
	}

	[Fact]
	public void NewTournament_StartNeedsAPick_ThenCreatesAndSaves()
	{
		Click("btn_new", "btn_t3", "btn_start");
		Assert.Same(MenuNewTournament.current, Scene.Shown);
		Assert.Equal("SELECT YOUR TEAM", Menu2.current.info.Text);

		Click("grids 1 2", "btn_start");
		Tournament2 t = Tournament2.current;
		Assert.Same(MenuTournament.current, Scene.Shown);
		Assert.Equal(new object[] { EURegion.asia, EUGroup.b, "China", EULevel.m1, 1 }, new object[] { t.region, t.group, t.GetMyTeam().ad, t.level, t.status });
		// With the group's teams in order UZB, KSA, CHN, PRK, the pair table gives these six
		// games, two per level.
		Assert.Equal("UZB-KSA CHN-PRK UZB-CHN KSA-PRK UZB-PRK KSA-CHN", string.Join(" ", t.matches.ConvertAll(m => m.GetTeam1().ad2 + "-" + m.GetTeam2().ad2)));

		// Reloads the file that Start wrote, giving back the picked team's id.
		Tournament2.Load();
		Assert.Equal(47, Tournament2.current.teamId);
	}

	[Fact]
	public void TournamentScreen_OrdersStandings_MarksTopTwo_HighlightsMatchday()
	{
		StartFrance();
		MenuTournament m = MenuTournament.current;
		Assert.True(Lit(m.grid_m1));

		// All four end on 3 points, with goals for and against: Albania 2-1, Romania 2-2, France
		// 1-1, Switzerland 2-3.
		Play(EULevel.m1, 0, 1, 2, 0);
		Play(EULevel.m2, 1, 0, 1, 2);
		Play(EULevel.m3);

		// Albania is ahead of Romania on goal difference; Romania of France on goals for.
		Assert.Equal(new[] { "Albania", "Romania", "France *", "Switzerland" }, Names(m.grid_standing));
		Assert.Equal(new[] { true, true, false, false }, m.grid_standing.rows.ConvertAll(r => r["status"].Visible));
		Assert.Equal(new[] { "0 - 1", "2 - 0" }, m.grid_m1.rows.ConvertAll(r => r["skor"].Text));
		Assert.Equal(new[] { "V", "V" }, m.grid_m3.rows.ConvertAll(r => r["skor"].Text));
		// Lighting follows Tournament2.level, which the last Play set to m3.
		Assert.Equal(new[] { false, false, true }, new[] { Lit(m.grid_m1), Lit(m.grid_m2), Lit(m.grid_m3) });
	}

	// France second behind Switzerland goes on; France last is out.
	[Theory]
	[InlineData(new[] { 1, 0, 0, 1 }, new[] { 1, 0, 0, 1 }, new[] { 0, 1 }, EULevel.roundOf16, 1, "France *")]
	[InlineData(new[] { 0, 1 }, new[] { 0, 1 }, new[] { 0, 1 }, EULevel.m3, 0, "France *  (You Lost)")]
	public void GroupEnd_TopTwoGoOn_OthersAreOut(int[] m1, int[] m2, int[] m3, EULevel level, int status, string name)
	{
		// First case: France wins twice and loses to Switzerland, 6 points behind its 9 while the
		// others have 0; second: France loses all three, 0 points to the others' 3.
		StartFrance();
		Play(EULevel.m1, m1);
		Play(EULevel.m2, m2);
		Play(EULevel.m3, m3);

		Assert.Contains(name, Names(MenuTournament.current.grid_standing));
		Tournament2.Load();
		Assert.Equal(level, Tournament2.current.level);
		Assert.Equal(status, Tournament2.current.status);
	}

	[Fact]
	public void KnockoutTabs_ShowTheReachedLevels_AndTheEnd()
	{
		StartFrance();
		MenuTournament m = MenuTournament.current;
		Tournament2 t = Tournament2.current;
		// Round of 16 played 2-0 and quarter-final not, so three tabs show and the unplayed score
		// reads V.
		t.m_roundOf16 = new EUMatch { teamId1 = 1, teamId2 = 5, goal1 = 2, status = 1, level = EULevel.roundOf16 };
		t.m_quarterFinals = new EUMatch { teamId1 = 9, teamId2 = 1, level = EULevel.quarterFinals };
		Play(EULevel.quarterFinals);

		Assert.Equal(new[] { true, true, true, false, false }, m.tabButtons.ConvertAll(b => b.Visible));
		BitControl tab2 = m.tabbedPane.FindControl("Tab2");
		Assert.True(tab2.Visible);
		Assert.Equal("Germany France * V", tab2.FindControl("ad1").Text + " " + tab2.FindControl("ad2").Text + " " + tab2.FindControl("skor").Text);

		// Choosing tab 1 refills the same Tab2 with the round of 16 match.
		Click("tabButtons 1");
		Assert.Equal("2 - 0", tab2.FindControl("skor").Text);

		t.m_final = new EUMatch { teamId1 = 13, teamId2 = 1, goal2 = 1, status = 1, level = EULevel.final };
		t.status = 0;
		t.win = true;
		Play(EULevel.final);
		Assert.Equal("EURO 2016 CHAMPION", tab2.FindControl("match title").Text);
		Assert.False(tab2.FindControl("kupa1").Visible);
		Assert.Same(m.euCup, tab2.FindControl("kupa2").Image);

		// Same final score with win false: the title follows win, not the goals.
		t.win = false;
		Play(EULevel.final);
		Assert.Equal("FINAL  (YOU LOST)", tab2.FindControl("match title").Text);
	}

	[Fact]
	public void TournamentNext_OpensTactics_UnlessOut()
	{
		StartFrance();
		Tournament2.current.status = 0;
		Play(EULevel.m1);
		// With status 0, btn_next or a control holding it is hidden or disabled, since Click
		// refuses only then.
		Assert.False(Scene.Click("btn_next"));
		Assert.Same(MenuTournament.current, Scene.Shown);

		Tournament2.current.status = 1;
		Play(EULevel.m1);
		Click("btn_next");
		Assert.Same(Menu_Taktik.current, Scene.Shown);
	}

	[Fact]
	public void QuickMatch_PagesBothWays_KeepsPicks_NeedsBothSides()
	{
		List<string> sorted = SortedNames();
		MenuQuickMatch q = MenuQuickMatch.current;
		Click("btn_quick");
		Assert.Equal(sorted.GetRange(0, 9), Names(q.grid1));
		Assert.Equal(sorted.GetRange(0, 9), Names(q.grid2));

		Click("btn_b1");
		// 56 teams in pages of nine: six full pages hold 54, so Back from the first page wraps to
		// a last page of two.
		Assert.Equal(sorted.GetRange(54, 2), Names(q.grid1));
		// Next wraps to page one, then two, picks sorted[9], goes to page three and back; the pick
		// is still styled.
		Click("btn_n1", "btn_n1", "grid1 0", "btn_n1", "btn_b1");
		Assert.Equal("white control", q.grid1.rows[0].control.StyleName);

		Click("btn_next");
		Assert.Equal("SELECT RIVAL TEAM", Menu2.current.info.Text);

		// A new visit starts on the first page, so Next shows the second.
		Click("btn_back", "btn_quick", "btn_n1", "grid2 0", "btn_next");
		Assert.Equal(sorted[9], Names(q.grid1)[0]);
		Assert.Equal("SELECT YOUR TEAM", Menu2.current.info.Text);

		// The rival pick from this visit is kept, so picking your team is enough.
		Click("grid1 0", "btn_next");
		Assert.Same(Menu_Taktik.current, Scene.Shown);
	}

	[Fact]
	public void MultiPlayer_NextNeedsAPick_ThenSetsUserTeam()
	{
		// Each visit starts on the first page.
		Click("btn_multiPlayer", "btn_n1", "btn_back", "btn_multiPlayer", "btn_next");
		Assert.Equal("SELECT YOUR TEAM", Menu2.current.info.Text);
		Assert.Same(MenuMultiPlayer.current, Scene.Shown);

		// Back wraps to the last page, Next to the first, Next again to the second; row 2 there is
		// sorted index 9 + 2 = 11.
		Click("btn_b1", "btn_n1", "btn_n1", "grid 2", "btn_next");
		Assert.Equal(SortedNames()[11], User.team.ad);
		Assert.Same(MenuLanState.current, Scene.Shown);
	}

	[Fact]
	public void Continue_AfterRestart_OpensTheSavedTournament()
	{
		StartFrance();
		// Clears memory and rebuilds the scene as a restart would; the save stays in the test
		// folder.
		Tournament2.current = null;
		Scene.Load();

		Assert.True(MenuMain.current.btn_continue.FindControl("text").Enabled);
		Click("btn_continue");
		Assert.Same(MenuTournament.current, Scene.Shown);
		Assert.Contains("France *", Names(MenuTournament.current.grid_standing));

		// A save with no region opens as Europe, with its logo.
		Tournament2.current.region = EURegion.none;
		// SetLogo hides the logo for none, so a shown logo means none was not passed through.
		Click("btn_back", "btn_continue");
		Assert.True(Menu2.current.logo.Visible);
	}
}
