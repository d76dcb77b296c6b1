/*
 * Tests the world generation preview window. They cover drawing from a seed, identical output for
 * the same seed and different output for a new one, and steering the camera by dragging. They also
 * cover field-of-view limits, and closing via regenerate, which stops the camera and clears the
 * generator core. The Theory checks the clamped world size and that biome shares sum to about 100.
 * Centre reads the three centre coordinates from the "lines" output.
 */
using System.Linq;
using System.Text.RegularExpressions;
using RWG2;
using Xunit;

public class PreviewTests
{
	const string W = "WorldGenerationPreviewWindow/";

	/// <summary>
	/// Takes the text inside "centre (...)", splits it on ", " and parses each part with
	/// Host.Float.
	/// </summary>
	static float[] Centre(string _lines)
	{
		return Regex.Match(_lines, @"centre \((.*)\)").Groups[1].Value.Split(", ").Select(Host.Float).ToArray();
	}

	[Fact]
	public void PreviewDrawsTheMapAndIsSteered()
	{
		Host host = new Host();
		// Scrolling before any map exists produces no error. The seed defaults to MyGame, and the
		// no-map text is visible with zero lines drawn.
		Assert.DoesNotContain("error", host.Run("open WorldGenerationPreviewWindow", "scroll worldGenPreview 1"));
		Assert.Equal(W + "seedInput: MyGame", host.Run("show " + W + "seedInput"));
		Assert.DoesNotContain("hidden", host.Run("show " + W + "NoMapText1"));
		Assert.Equal("0 lines", host.Run("lines"));
		string lines = host.Run("type " + W + "seedInput alpha", "submit " + W + "seedInput", "lines");
		Assert.Matches(@"\d+ white, \d+ green, \d+ magenta", lines);
		Assert.EndsWith("(hidden)", host.Run("show " + W + "NoMapText1"));
		Assert.Matches(@"\(\w+\) \d+\.\d\d% #[0-9A-F]{6}", host.Run("show " + W + "BiomeList"));
		string map = host.Run("show RWGPreview/RWGPreviewMap");
		Assert.Contains("terrain 48x48", map);
		Assert.Matches(@"labels: (farm_house_01|barn_01|cabin_02|gas_station_01|store_hardware_01) \(", map);
		// GenerateMap with the unchanged seed reproduces identical lines and map text.
		Assert.Equal(lines, host.Run("click " + W + "GenerateMap", "lines"));
		Assert.Equal(map, host.Run("show RWGPreview/RWGPreviewMap"));
		Assert.NotEqual(lines, host.Run("type " + W + "seedInput beta", "submit " + W + "seedInput", "lines"));
		Assert.NotEqual(map, host.Run("show RWGPreview/RWGPreviewMap"));
		float[] before = Centre(host.Run("lines"));
		// A drag ending in 0 shifts the centre's x and y by the drag (10 and 5) and leaves z
		// alone; a drag ending in 1 changes z.
		float[] panned = Centre(host.Run("drag worldGenPreview 10 5 0", "lines"));
		Assert.Equal(before[0] + 10f, panned[0], 2);
		Assert.Equal(before[1] + 5f, panned[1], 2);
		Assert.Equal(before[2], panned[2], 2);
		Assert.NotEqual(panned[2], Centre(host.Run("drag worldGenPreview 40 0 1", "lines"))[2], 1);
		Assert.Contains("at (10, -27, 1000)", host.Run("show RWGPreview/RWGPreviewMap"));
		// One scroll up gives 59.5, and seventy scrolls down stop at 90.
		Assert.Equal("RWGPreview/Camera: rendering, field of view 59.5", host.Run("scroll worldGenPreview 1", "show RWGPreview/Camera"));
		for (int i = 0; i < 70; i++)
		{
			host.Run("scroll worldGenPreview -1");
		}
		Assert.EndsWith("field of view 90", host.Run("show RWGPreview/Camera"));
		// btnRegenerate returns to the title menu, closes the window, turns the camera off, leaves
		// no lines after a frame, and nulls RWGCore.Instance.
		host.Run("click " + W + "btnRegenerate");
		Assert.Equal("TitleMenu: open", host.Run("show TitleMenu"));
		Assert.Equal("WorldGenerationPreviewWindow: closed", host.Run("show WorldGenerationPreviewWindow"));
		Assert.Equal("RWGPreview/Camera: off, field of view 90", host.Run("show RWGPreview/Camera"));
		Assert.Equal("0 lines", host.Run("frame", "lines"));
		Assert.Null(RWGCore.Instance);
	}

	/// <summary>
	/// Typed 9 shows 5, and 0 shows 1. The terrain side fits 48 + 32 × (size − 1): 1 gives 48, 3
	/// gives 112 and 5 gives 176.
	/// </summary>
	[Theory]
	[InlineData("9", "5", 176)]
	[InlineData("0", "1", 48)]
	[InlineData("3", "3", 112)]
	public void SizeIsClampedAndBiomeSharesAddUpTo100(string _typed, string _size, int _side)
	{
		Host host = new Host();
		host.Run("open WorldGenerationPreviewWindow", "type " + W + "worldSizeInput " + _typed, "submit " + W + "worldSizeInput");
		Assert.Equal(W + "worldSizeInput: " + _size, host.Run("show " + W + "worldSizeInput"));
		Assert.Contains("terrain " + _side + "x" + _side, host.Run("show RWGPreview/RWGPreviewMap"));
		float sum = Regex.Matches(host.Run("show " + W + "BiomeList"), @"(\d+\.\d\d)%").Sum(m => Host.Float(m.Groups[1].Value));
		// The tolerance of 0.05 allows for each share being rounded to two decimals.
		Assert.InRange(sum, 99.95f, 100.05f);
	}
}
