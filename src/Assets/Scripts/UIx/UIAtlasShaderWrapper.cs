/*
 * Acts as an atlas that serves another atlas's sprites and texture through a material built from
 * its own shader, forwarding its sprite lookups to baseAtlas.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAtlasShaderWrapper : UIAtlas {
	public Shader shader;
	public UIAtlas baseAtlas;
	
	// Use this for initialization
	void Start () {
		if (baseAtlas != null) {
			if (shader != null) {
				// The material is created only when both baseAtlas and shader are set.
				spriteMaterial = new Material(shader);
				spriteMaterial.mainTexture = baseAtlas.texture;
				
				// A dynamic atlas announces texture changes, so the material is repointed at the
				// new texture; OnDestroy removes the handler.
				if (baseAtlas is DynamicUIAtlas)
					(baseAtlas as DynamicUIAtlas).AtlasUpdatedEv += AtlasUpdated;
			}
		}
	}
	
	void OnDestroy() {
		if (baseAtlas is DynamicUIAtlas)
			(baseAtlas as DynamicUIAtlas).AtlasUpdatedEv -= AtlasUpdated;
	}
	
	void AtlasUpdated() {
		spriteMaterial.mainTexture = baseAtlas.texture;
	}
		
	public override List<UISpriteData> spriteList {
		get {
			return baseAtlas.spriteList;
		}
	}
	
	public override UISpriteData GetSprite(string name)
	{
		return baseAtlas.GetSprite(name);
	}
	public override void SortAlphabetically()
	{
		baseAtlas.SortAlphabetically();
	}
	public override BetterList<string> GetListOfSprites()
	{
		return baseAtlas.GetListOfSprites();
	}
	public override BetterList<string> GetListOfSprites(string match)
	{
		return baseAtlas.GetListOfSprites(match);
	}
}
