// Stand-in for NGUI's UIAtlas (the project's copy with virtual lookups): sprites and the material that draws them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	List<UISpriteData> sprites = new List<UISpriteData>();

	public Material spriteMaterial { get; set; }

	public Texture texture
	{
		get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; }
	}

	public virtual List<UISpriteData> spriteList
	{
		get { return sprites; }
	}

	public virtual UISpriteData GetSprite(string _name)
	{
		return spriteList.Find(s => s.name == _name);
	}

	public virtual void SortAlphabetically()
	{
		spriteList.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
	}

	public virtual BetterList<string> GetListOfSprites()
	{
		return GetListOfSprites("");
	}

	public virtual BetterList<string> GetListOfSprites(string _match)
	{
		BetterList<string> names = new BetterList<string>();
		foreach (UISpriteData s in spriteList)
		{
			if (s.name.IndexOf(_match, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				names.Add(s.name);
			}
		}
		return names;
	}
}
