using System;
using System.Collections.Generic;
using Bitverse.Unity.Gui;

/// <summary>
/// A bound grid row: its values, its control and its place after sorting; row[key] is that cell's
/// control.
/// </summary>
public class GridRow
{
	public Dictionary<string, object> items;
	public BitControl control;
	public int rowIndex;

	public object data
	{
		get { return items.ContainsKey("object") ? items["object"] : null; }
	}

	public BitControl this[string key]
	{
		get { return control.FindControl(key); }
	}

	public int intValue(string key)
	{
		return Convert.ToInt32(items[key]);
	}
}
