/*
 * Edits a list of "name=value" lines in a two-column grid. SetUpColumns must run before
 * SetPreferences, because each line is added as a Name cell and a Value cell. GetPreferences turns
 * the rows back into lines.
 */
using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// A two-column list of named defaults (the options dialog's default colours and fonts), kept as
/// "name=value" lines.
/// </summary>
public class PreferenceListGrid : DataGridView
{
	public PreferenceListGrid()
	{
		AllowUserToResizeRows = false;
		RowHeadersVisible = false;
		AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
	}

	public void SetUpColumns()
	{
		Columns.Clear();
		Columns.Add("Name", "Name");
		Columns.Add("Value", "Value");
	}

	public void SetPreferences(string[] lines)
	{
		Rows.Clear();
		foreach (string line in lines)
		{
			// Only the first '=' splits, so "a=b=c" becomes name "a" and value "b=c". A line with
			// no '=', or one that starts with '=', is skipped.
			int split = line.IndexOf('=');
			if (split > 0)
				Rows.Add(line.Substring(0, split), line.Substring(split + 1));
		}
	}

	public string[] GetPreferences()
	{
		ArrayList lines = new ArrayList();
		foreach (DataGridViewRow row in Rows)
		{
			if (row.IsNewRow)
				continue;
			string name = Convert.ToString(row.Cells[0].Value).Trim();
			if (name.Length > 0)
				lines.Add(name + "=" + Convert.ToString(row.Cells[1].Value));
		}
		return (string[])lines.ToArray(typeof(string));
	}
}
