/*
 * Label view with text, color and an optional binding name taken from braced text.
 */
using UnityEngine;

public class XUiV_Label : XUiView
{
	public string binding;

	public string Text { get; set; }

	public Color Color { get; set; }
}
