/*
 * One avatar slot read from XML, with its equipment slot, layer and semicolon-separated color and
 * texture lists.
 */
using System.Collections.Generic;
using System.Xml.Linq;

public class ArchetypeSlot
{
	public string Name;
	public int EquipmentSlot;
	public int EquipmentLayer;
	public List<string> Colors;
	public List<string> Textures;

	public ArchetypeSlot(XElement _e)
	{
		Name = (string)_e.Attribute("name");
		EquipmentSlot = (int)_e.Attribute("slot");
		EquipmentLayer = (int)_e.Attribute("layer");
		// Empty entries are kept, e.g. "a;;b" gives three items.
		Colors = new List<string>(((string)_e.Attribute("colors")).Split(';'));
		Textures = new List<string>(((string)_e.Attribute("textures")).Split(';'));
	}
}
