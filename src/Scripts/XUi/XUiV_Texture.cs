/*
 * Texture view holding a size, a texture and its own material.
 */
using UnityEngine;

public class XUiV_Texture : XUiView
{
	public Vector2i Size { get; set; }

	public Texture Texture { get; set; }

	public Material Material { get; } = new Material(null);
}
