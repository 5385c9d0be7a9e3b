using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A table read from a Resources text asset: one list of cells per line, split at commas.
/// The header row is kept; callers skip it, as its cells hold no digits.
/// </summary>
public class CSVData
{
	public List<List<string>> data = new List<List<string>> ();

	public CSVData () { }

	/// <summary>
	/// A missing asset leaves the table empty. Blank lines are skipped.
	/// </summary>
	public void Load (string path)
	{
		data = new List<List<string>> ();
		TextAsset csv = Resources.Load<TextAsset> (path);
		if (csv == null) {
			return;
		}
		foreach (string line in csv.text.Split ('\n')) {
			string row = line.TrimEnd ('\r');
			if (row.Length == 0) {
				continue;
			}
			data.Add (new List<string> (row.Split (',')));
		}
	}
}
