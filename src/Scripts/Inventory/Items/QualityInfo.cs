/*
 * Maps a quality number to a colour from a fixed table, one entry per hundred.
 */
using UnityEngine;

public static class QualityInfo
{
	static Color32[] colors = { new Color32(158, 158, 158, 255), new Color32(160, 82, 45, 255), new Color32(255, 140, 0, 255), new Color32(255, 215, 0, 255), new Color32(50, 205, 50, 255), new Color32(30, 144, 255, 255), new Color32(148, 0, 211, 255) };

	public static Color32 GetQualityColor(int _quality)
	{
		// A quality of 250 picks entry 2. Anything at or above 600 picks the last entry, and
		// negative values pick the first.
		return colors[Mathf.Clamp(_quality / 100, 0, colors.Length - 1)];
	}
}
