// The host's part, which Unity plays in the game: loads the scene (Menu2 and the menus, with a
// control for each public field), wakes and starts every object, fires typed clicks and prints
// the shown screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Bitverse.Unity.Gui;

public static class Scene
{
	public static List<MonoBehaviour> objects;
	public static List<BaseGUIMenu> menus;

	private static readonly Type[] menuTypes =
	{
		typeof(MenuMain), typeof(MenuSelectTournament), typeof(MenuNewTournament), typeof(MenuTournament),
		typeof(MenuQuickMatch), typeof(MenuMultiPlayer), typeof(Menu_Ayarlar), typeof(Menu_Taktik), typeof(MenuLanState)
	};
	private static readonly string[] tabTexts = { "GROUP", "ROUND OF 16", "QUARTER FINALS", "SEMI FINALS", "FINAL" };

	public static void Load()
	{
		objects = new List<MonoBehaviour>();
		menus = new List<BaseGUIMenu>();

		Menu2 menu2 = new Menu2 { name = "Menu2" };
		objects.Add(menu2);
		Fill(menu2, new BitControl { name = "Menu2" });

		foreach(Type type in menuTypes)
		{
			BaseGUIMenu menu = (BaseGUIMenu)Activator.CreateInstance(type);
			menu.name = type.Name;
			menu.window = new BitControl { name = type.Name, Visible = false };
			objects.Add(menu);
			menus.Add(menu);
			Fill(menu, menu.window);
		}

		foreach(MonoBehaviour o in objects)	o.SendMessage("Awake");
		foreach(MonoBehaviour o in objects)	o.SendMessage("Start");
	}

	private static void Fill(MonoBehaviour owner, BitControl window)
	{
		foreach(FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if(field.FieldType == typeof(BitControl))
			{
				field.SetValue(owner, window.FindControl(field.Name));
			}
			else if(field.FieldType == typeof(BitTabbedPane2))
			{
				BitTabbedPane2 pane = new BitTabbedPane2 { name = field.Name, parent = window };
				window.controls.Add(pane);
				pane.FindControl("Tab1");
				pane.FindControl("Tab2").Visible = false;
				field.SetValue(owner, pane);
			}
			else if(field.FieldType == typeof(GridController))
			{
				field.SetValue(owner, NewGrid(field.Name, window));
			}
			else if(field.FieldType == typeof(List<GridController>))
			{
				List<GridController> grids = new List<GridController>();
				foreach(string group in Enum.GetNames<EUGroup>())	grids.Add(NewGrid(group, window));
				field.SetValue(owner, grids);
			}
			else if(field.FieldType == typeof(List<BitControl>))
			{
				List<BitControl> tabs = new List<BitControl>();
				for(int i = 0; i < tabTexts.Length; i++)
				{
					BitControl tab = window.FindControl(field.Name + i);
					tab.FindControl("text").Text = tabTexts[i];
					tab.Visible = i == 0;
					tabs.Add(tab);
				}
				field.SetValue(owner, tabs);
			}
			else if(field.FieldType == typeof(Texture))
			{
				field.SetValue(owner, Resources.Load(field.Name));
			}
		}
	}

	private static GridController NewGrid(string name, BitControl window)
	{
		GridController grid = new GridController { name = name, control = window.FindControl(name) };
		objects.Add(grid);
		return grid;
	}

	public static BaseGUIMenu Shown
	{
		get { return menus.Find(m => m.window.Visible); }
	}

	/// <summary>
	/// Fires a click typed as a field of the shown menu: "btn_new", a grid and a row ("grid1 4"), a
	/// list of grids, a grid and a row ("grids 2 0"), or a list of controls and an index
	/// ("tabButtons 1"). False when there is no such control or it takes no click.
	/// </summary>
	public static bool Click(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		FieldInfo field = Shown.GetType().GetField(words[0], BindingFlags.Public | BindingFlags.Instance);
		object value = field == null ? null : field.GetValue(Shown);

		try
		{
			int[] n = Array.ConvertAll(words[1..], int.Parse);

			if(value is BitControl)
				return (value as BitControl).Click();
			if(value is GridController)
				return (value as GridController).rows[n[0]].control.Click();
			if(value is List<GridController>)
				return (value as List<GridController>)[n[0]].rows[n[1]].control.Click();
			if(value is List<BitControl>)
				return (value as List<BitControl>)[n[0]].Click();
		}
		catch(Exception e) when(e is FormatException || e is ArgumentOutOfRangeException || e is IndexOutOfRangeException)
		{
		}

		return false;
	}

	public static void Print()
	{
		Console.WriteLine();
		Console.WriteLine("== " + (Menu2.current.header.Text + " " + Menu2.current.subHeader.Text).Trim() + " ==" + (Menu2.current.logo.Visible ? "  " + Render(Menu2.current.logo) : ""));
		Console.WriteLine("info: " + Menu2.current.info.Text);

		foreach(FieldInfo field in Shown.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			object value = field.GetValue(Shown);

			if(value is BitControl && (value as BitControl).Visible)
				Console.WriteLine((field.Name + ": " + Render(value as BitControl)).TrimEnd(' ', ':'));
			else if(value is GridController)
				PrintGrid(field.Name, value as GridController);
			else if(value is IList list)
			{
				for(int i = 0; i < list.Count; i++)
				{
					if(list[i] is GridController)
						PrintGrid(field.Name + " " + i, list[i] as GridController);
					else if((list[i] as BitControl).Visible)
						Console.WriteLine((field.Name + " " + i + ": " + Render(list[i] as BitControl)).TrimEnd(' ', ':'));
				}
			}
		}
	}

	private static void PrintGrid(string label, GridController grid)
	{
		if(!grid.control.Visible)	return;

		// A matchday grid is highlighted by the colour of its rows.
		BitControl rowsGroup = grid.control.controls.Find(c => c.name == "_rowsGroup");
		bool lit = rowsGroup != null && !rowsGroup.Color.Equals(Trans.MakeColor(255, 255, 255, 255));
		Console.WriteLine(label + (lit ? " (highlighted)" : "") + ":");

		foreach(GridRow row in grid.rows)
		{
			Console.WriteLine("  " + row.rowIndex + ": " + Render(row.control));
		}
	}

	// A control's text or texture, its shown children and its marks; an empty child, or one with
	// marks alone, shows its name in brackets.
	private static string Render(BitControl c)
	{
		string s = c.Text != string.Empty ? c.Text : c.Image != null ? "<" + c.Image.name + ">" : string.Empty;

		foreach(BitControl child in c.controls)
		{
			string r = child.Visible && !child.name.StartsWith("_") ? Render(child) : null;
			if(r != null)	s += " " + (r == string.Empty ? "[" + child.name + "]" : r);
		}

		s = s.Trim();
		if(s == string.Empty && (!c.Enabled || c.StyleName != string.Empty))	s = "[" + c.name + "]";
		if(!c.Enabled)	s += " (disabled)";
		if(c.StyleName != string.Empty)	s += " (highlighted)";
		return s;
	}
}
