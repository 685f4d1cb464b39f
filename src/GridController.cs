using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Bitverse.Unity.Gui;

/// <summary>
/// A grid bound to a DataTable: one row control a table row, a cell a key showing its text or
/// texture.
/// </summary>
public class GridController : MonoBehaviour
{
	public BitControl control;
	public List<GridRow> rows = new List<GridRow>();

	public Action<object, GridRow> NewRowAdded;
	public EventHandler<MouseEventArgs> RowMouseClick;
	public Func<string, GridRow, GridRow, int> RowCompare;

	public void BindTable(DataTable dt)
	{
		foreach(GridRow old in rows)
		{
			control.controls.Remove(old.control);
		}

		rows = new List<GridRow>();

		foreach(Dictionary<string, object> items in dt.rows)
		{
			GridRow row = new GridRow();
			row.items = items;
			row.rowIndex = rows.Count;
			row.control = control.FindControl("row" + rows.Count);

			foreach(KeyValuePair<string, object> item in items)
			{
				// Objects that a row carries as data get no cell.
				if(item.Value is Texture)
					row[item.Key].Image = item.Value as Texture;
				else if(item.Value is IConvertible)
					row[item.Key].Text = item.Value.ToString();
			}

			// A click on a row reaches RowMouseClick with the row as sender.
			row.control.MouseClick += delegate(object sender, MouseEventArgs e)
			{
				if(RowMouseClick != null)	RowMouseClick(row, e);
			};

			rows.Add(row);

			if(NewRowAdded != null)	NewRowAdded(this, row);
		}
	}

	/// <summary>
	/// Orders the rows with RowCompare, desc putting the row that compares higher first, and
	/// renumbers rowIndex.
	/// </summary>
	public void Sort(string key, SortType type)
	{
		int sign = type == SortType.desc ? -1 : 1;

		rows = rows.OrderBy(r => r, Comparer<GridRow>.Create((x, y) => sign * RowCompare(key, x, y))).ToList();

		for(int i = 0; i < rows.Count; i++)
		{
			rows[i].rowIndex = i;
		}
	}
}
