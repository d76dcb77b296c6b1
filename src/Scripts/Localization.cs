/*
 * Looks up display text by key from Localization.txt, loading the file once on first use. Unknown
 * keys return the given default.
 */
using System;
using System.Collections.Generic;
using System.IO;

public static class Localization
{
	private static Dictionary<string, string> texts;

	public static string Get(string _key, string _defaultValue)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Data", "Config", "Localization.txt")))
			{
				int comma = line.IndexOf(',');
				if (comma > 0)
				{
					// Splits at the first comma, so texts may contain commas. Lines without a
					// comma, or starting with one, are skipped, and a repeated key keeps its last
					// text.
					texts[line.Substring(0, comma)] = line.Substring(comma + 1);
				}
			}
		}
		return texts.TryGetValue(_key, out string text) ? text : _defaultValue;
	}
}
