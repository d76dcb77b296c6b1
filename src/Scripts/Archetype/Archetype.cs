/*
 * Character template built from an XML element: a customization flag, three colors and two slot
 * lists. base elements give the slots always shown, preview elements the extra ones
 * ArchetypePreview adds when clothing is on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

public class Archetype
{
	public bool CanCustomize;
	public bool HasChanges;
	public Color SkinColor;
	public Color HairColor;
	public Color EyeColor;
	public List<ArchetypeSlot> BaseSlots;
	public List<ArchetypeSlot> PreviewSlots;

	public Archetype(XElement _e)
	{
		// customize is required; casting a missing attribute to bool throws.
		CanCustomize = (bool)_e.Attribute("customize");
		SkinColor = Utils.ParseColor32((string)_e.Attribute("skin"));
		HairColor = Utils.ParseColor32((string)_e.Attribute("hair"));
		EyeColor = Utils.ParseColor32((string)_e.Attribute("eye"));
		BaseSlots = _e.Elements("base").Select(s => new ArchetypeSlot(s)).ToList();
		PreviewSlots = _e.Elements("preview").Select(s => new ArchetypeSlot(s)).ToList();
	}
}
