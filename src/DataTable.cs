using System.Collections.Generic;

/// <summary>
/// Rows for GridController.BindTable: each row maps a column key to its value.
/// </summary>
public class DataTable
{
	public List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();

	public void AddRow(Dictionary<string, object> row)
	{
		rows.Add(row);
	}
}
