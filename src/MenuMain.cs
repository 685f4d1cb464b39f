/*
 * Main menu screen that sends each of its five buttons to another menu through Menu2.Pass. On
 * awake it registers itself as the shared static instance, closes itself and initializes Game.
 * Each time it is shown it tries to load a saved tournament, and it enables the continue button's
 * text and image only when a tournament exists.
 */
using UnityEngine;
using Bitverse.Unity.Gui;

public class MenuMain : BaseGUIMenu
{
	public static MenuMain current;

	public BitControl btn_new;
	public BitControl btn_continue;
	public BitControl btn_quick;
	public BitControl btn_settings;
	public BitControl btn_multiPlayer;

	protected override void OnAwake()
	{
		current = this;
		Close();

		Game.Initialize();
	}

	protected override void OnStart()
	{
		btn_new.MouseClick += new_MouseClick;
		btn_continue.MouseClick += continue_MouseClick;
		btn_quick.MouseClick += quick_MouseClick;
		btn_settings.MouseClick += settings_MouseClick;
		btn_multiPlayer.MouseClick += multiPlayer_MouseClick;
	}

	protected override void OnShow()
	{
		Menu2.current.SetLogo(EURegion.none);
		Menu2.current.SetHeader("MAIN MENU", string.Empty);

		// A load is attempted only when no tournament is in memory, so a tournament created
		// earlier this session is kept.
		if(Tournament2.current == null)
			Tournament2.Load();
		
		if(Tournament2.current == null)
		{
			btn_continue.FindControl("text").Enabled = false;
			btn_continue.FindControl("image").Enabled = false;
		}
		else
		{
			btn_continue.FindControl("text").Enabled = true;
			btn_continue.FindControl("image").Enabled = true;
		}
	}

	private void new_MouseClick (object sender, MouseEventArgs e)
	{
		Menu2.Pass(this, MenuSelectTournament.current);
	}

	private void continue_MouseClick (object sender, MouseEventArgs e)
	{
		// The tournament is checked again on click because OnShow disables only the button's text
		// and image children, not the button itself.
		if(Tournament2.current != null)
			Menu2.Pass(this, MenuTournament.current);
	}

	private void quick_MouseClick (object sender, MouseEventArgs e)
	{
		Menu2.Pass(this, MenuQuickMatch.current);
	}

	private void settings_MouseClick (object sender, MouseEventArgs e)
	{
		Menu2.Pass(this, Menu_Ayarlar.current);
	}

	private void multiPlayer_MouseClick (object sender, MouseEventArgs e)
	{
		Menu2.Pass(this, MenuMultiPlayer.current);
	}
}
