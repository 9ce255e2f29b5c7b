using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads a data table from Resources: one row a line, its values split by spaces; empty lines and
/// lines starting with "#" are left out.
/// </summary>
public static class DataFile
{
	/// <param name="columns">The most values a row is split into; the last one keeps the rest of the line.</param>
	public static List<string[]> Rows(string path, int columns = int.MaxValue)
	{
		var rows = new List<string[]>();
		foreach (string raw in ((TextAsset)Resources.Load(path, typeof(TextAsset))).text.Split('\n'))
		{
			string line = raw.Trim();
			if (line.Length > 0 && line[0] != '#')
				rows.Add(line.Split(new[] { ' ' }, columns, StringSplitOptions.RemoveEmptyEntries));
		}
		return rows;
	}
}
