using UnityEngine;
using Bitverse.Unity.Gui;

/// <summary>
/// The frame around the menus: header, region logo and info line; Pass moves from one menu to
/// another. At Start it opens the main menu.
/// </summary>
public class Menu2 : MonoBehaviour
{
	public static Menu2 current;

	public BitControl header;
	public BitControl subHeader;
	public BitControl logo;
	public BitControl info;

	private void Awake()
	{
		current = this;
	}

	private void Start()
	{
		MenuMain.current.Show();
	}

	public static void Pass(BaseGUIMenu from, BaseGUIMenu to)
	{
		from.Close();
		to.Show();
	}

	public void SetLogo(EURegion region)
	{
		logo.Image = Resources.Load("Logos/" + region) as Texture;
		logo.Visible = region != EURegion.none;
	}

	public void SetHeader(string title, string subtitle)
	{
		header.Text = title;
		subHeader.Text = subtitle;
	}

	public void SetInfo(string text)
	{
		info.Text = text;
	}
}
