/*
 * Tournament picker. Each of the three buttons stores a region in the public region field and
 * passes to MenuNewTournament, which reads that field from MenuSelectTournament.current to set its
 * logo, load its teams and create the tournament.
 */
using UnityEngine;
using Bitverse.Unity.Gui;

public class MenuSelectTournament : BaseGUIMenu
{
	public static MenuSelectTournament current;
	
	public BitControl btn_t1;
	public BitControl btn_t2;
	public BitControl btn_t3;
	public BitControl btn_back;

	/// <summary>
	/// Keeps its last value between visits; MenuNewTournament reads it on show and again when
	/// starting a tournament.
	/// </summary>
	public EURegion region;

	protected override void OnAwake()
	{
		current = this;
		
		btn_back.MouseClick += Back_Click;
		btn_t1.MouseClick += t1_Click;
		btn_t2.MouseClick += t2_Click;
		btn_t3.MouseClick += t3_Click;
	}

	protected override void OnShow()
	{
		Menu2.current.SetLogo(EURegion.none);
		Menu2.current.SetHeader("TOURNAMENTS", string.Empty);
		Menu2.current.SetInfo("SELECT TOURNAMENT");
	}

	private void Back_Click (object sender, MouseEventArgs e)
	{
		Menu2.Pass(this, MenuMain.current);
	}
	
	private void t1_Click (object sender, MouseEventArgs e)
	{
		region = EURegion.europa;
		Menu2.Pass(this, MenuNewTournament.current);
	}

	private void t2_Click (object sender, MouseEventArgs e)
	{
		region = EURegion.america;
		Menu2.Pass(this, MenuNewTournament.current);
	}

	private void t3_Click (object sender, MouseEventArgs e)
	{
		region = EURegion.asia;
		Menu2.Pass(this, MenuNewTournament.current);
	}
}
