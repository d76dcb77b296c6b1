/*
 * Lazily loaded singleton over archetypes.xml that returns a fresh Archetype for a name. Unknown
 * names fall back to a player profile: a template archetype is picked by the profile's IsMale flag
 * and its three colors are overwritten from the profile.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

public class Archetypes
{
	private static Archetypes instance;
	private XElement root = XElement.Load(Path.Combine(AppContext.BaseDirectory, "Data/Config/archetypes.xml"));

	public static Archetypes Instance
	{
		get { return instance ?? (instance = new Archetypes()); }
	}

	private XElement find(string _name)
	{
		// Matches the first child whose name attribute equals the argument.
		return root.Elements().FirstOrDefault(e => (string)e.Attribute("name") == _name);
	}

	public Archetype GetArchetype(string _name)
	{
		if (find(_name) != null)
		{
			return new Archetype(find(_name));
		}
		PlayerProfile profile = new ProfileSDF().GetProfile(_name);
		if (profile == null)
		{
			// Null when neither an archetype nor a profile has the name.
			return null;
		}
		Archetype archetype = new Archetype(find(profile.IsMale ? A.WO.CC(71365) : A.WO.CC(71382)));
		archetype.SkinColor = profile.SkinColor;
		archetype.HairColor = profile.HairColor;
		archetype.EyeColor = profile.EyeColor;
		return archetype;
	}
}
