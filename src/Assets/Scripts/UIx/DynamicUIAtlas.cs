/*
 * Atlas whose texture can be swapped at runtime, raising AtlasUpdatedEv after each change.
 */
using System;
using UnityEngine;

public class DynamicUIAtlas : UIAtlas
{
	public event Action AtlasUpdatedEv;

	public void SetTexture(Texture _texture)
	{
		// The material is created on first use and reused afterwards.
		if (spriteMaterial == null)
		{
			spriteMaterial = new Material(null);
		}
		spriteMaterial.mainTexture = _texture;
		if (AtlasUpdatedEv != null)
		{
			AtlasUpdatedEv();
		}
	}
}
