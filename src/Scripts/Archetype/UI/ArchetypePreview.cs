/*
 * Builds an avatar under a parent transform from an archetype's slots and colors, destroying any
 * previous avatar first.
 */
using System.Linq;
using UMA;
using UnityEngine;

public class ArchetypePreview
{
	public bool ShowClothing = true;
	public UMAData Avatar;

	public void Build(Archetype _archetype, Transform _parent)
	{
		if (Avatar != null)
		{
			Object.Destroy(Avatar.gameObject);
		}
		Avatar = new GameObject("Avatar").AddComponent<UMAData>();
		Avatar.transform.parent = _parent;
		// Base slots always come first; preview slots are appended only when ShowClothing is true.
		Avatar.slots = _archetype.BaseSlots.Concat(ShowClothing ? _archetype.PreviewSlots : Enumerable.Empty<ArchetypeSlot>()).Select(s => new SlotData { slotName = s.Name }).ToList();
		Avatar.colors["HairColor"] = _archetype.HairColor;
		Avatar.colors["SkinColor"] = _archetype.SkinColor;
		Avatar.colors["EyeColor"] = _archetype.EyeColor;
		// Marked dirty only after all slots and colors are set.
		Avatar.Dirty();
	}
}
