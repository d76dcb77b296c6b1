/*
 * Adds a "lines" command that summarises the lines recorded in GL.Drawn by count, colour and
 * centre. It also adds show handlers for cameras, a biome list, game objects carrying a surface or
 * text mesh labels, and XUi labels that are not visible.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PreviewScene
{
	/// <summary>
	/// Maps the ToString of standard colours to names; any other colour prints its own ToString.
	/// </summary>
	static readonly Dictionary<string, string> colors = new Dictionary<string, string>
	{
		{ Color.white.ToString(), "white" }, { Color.yellow.ToString(), "yellow" }, { Color.green.ToString(), "green" }, { Color.magenta.ToString(), "magenta" },
		{ Color.red.ToString(), "red" }, { Color.blue.ToString(), "blue" }, { Color.cyan.ToString(), "cyan" }
	};

	public static void Build(Host _host)
	{
		_host.AddCommand("lines", a => Lines());
		_host.AddShow(o => o is Camera ? (((Camera)o).enabled ? "rendering" : "off") + ", field of view " + ((Camera)o).fieldOfView : null);
		// Lists each non-empty label in the biome list with its colour as #RRGGBB.
		_host.AddShow(o => o is XUiController && ((XUiController)o).ViewComponent.id == "BiomeList" ? string.Join("; ", ((XUiController)o).Children.Select(c => (XUiV_Label)c.ViewComponent).Where(l => !string.IsNullOrEmpty(l.Text)).Select(l => l.Text + " " + Hex(l.Color))) : null);
		_host.AddShow(o => o is GameObject ? Children((GameObject)o) : null);
		_host.AddShow(o => o is XUiController && ((XUiController)o).ViewComponent is XUiV_Label && !((XUiController)o).ViewComponent.IsVisible ? ((XUiV_Label)((XUiController)o).ViewComponent).Text + " (hidden)" : null);
	}

	static string Hex(Color32 _c)
	{
		return "#" + _c.r.ToString("X2") + _c.g.ToString("X2") + _c.b.ToString("X2");
	}

	static string Children(GameObject _go)
	{
		SurfaceCreator surface = _go.GetComponent<SurfaceCreator>();
		List<string> labels = new List<string>();
		for (int i = 0; i < _go.transform.childCount; i++)
		{
			Transform child = _go.transform.GetChild(i);
			if (child.GetComponent<TextMesh>() != null)
			{
				labels.Add(child.GetComponent<TextMesh>().text + " " + child.localPosition);
			}
		}
		// Returning null for objects with neither a surface nor text mesh children lets other
		// GameObject handlers answer.
		if (surface == null && labels.Count == 0)
		{
			return null;
		}
		// A square grid is assumed: 4225 vertices print "65x65".
		string terrain = surface != null && surface.mesh.vertices != null ? ", terrain " + (int)System.Math.Sqrt(surface.mesh.vertices.Length) + "x" + (int)System.Math.Sqrt(surface.mesh.vertices.Length) : "";
		return "at " + _go.transform.localPosition + terrain + ", " + labels.Count + " labels: " + string.Join("; ", labels);
	}

	static string Lines()
	{
		Vector3 sum = Vector3.zero;
		foreach (var line in GL.Drawn)
		{
			sum += line.from + line.to;
		}
		string counts = string.Join(", ", GL.Drawn.GroupBy(l => l.color.ToString()).Select(g => g.Count() + " " + (colors.ContainsKey(g.Key) ? colors[g.Key] : g.Key)));
		// Each line adds two endpoints, so the sum is divided by 2*count: one line from (0,0,0) to
		// (2,0,0) gives centre (1,0,0). With no lines, only "0 lines" is printed and no division
		// happens.
		return GL.Drawn.Count + " lines" + (GL.Drawn.Count == 0 ? "" : ": " + counts + "; centre " + sum / (2 * GL.Drawn.Count));
	}
}
