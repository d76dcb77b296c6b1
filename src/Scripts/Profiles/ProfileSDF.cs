/*
 * Reads and writes player profiles in an XML file in the user data folder. The file's profiles
 * root names the current profile in its selected attribute, and each child holds one profile.
 * Every lookup reloads the file into root, so unsaved edits are lost on the next read, and Save
 * writes root back. SaveProfile and SetSelectedProfile both make their profile the selected one.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UMA;
using UnityEngine;

public class ProfileSDF
{
	private XElement root;

	private static string file
	{
		get { return Path.Combine(GamePrefs.GetString(EnumGamePrefs.UserDataFolder), "Profiles.sdf"); }
	}

	/// <summary>
	/// Replaces root on every call; when there is no file yet, it starts from an empty profiles
	/// element.
	/// </summary>
	private XElement load()
	{
		root = File.Exists(file) ? XElement.Load(file) : new XElement("profiles");
		return root;
	}

	private XElement find(string _name)
	{
		return load().Elements().FirstOrDefault(e => (string)e.Attribute("name") == _name);
	}

	public static string CurrentProfileName()
	{
		return new ProfileSDF().GetSelectedProfile();
	}

	public string GetSelectedProfile()
	{
		return (string)load().Attribute("selected") ?? string.Empty;
	}

	public void SetSelectedProfile(string _name)
	{
		load().SetAttributeValue("selected", _name);
		Save();
	}

	public void Save()
	{
		// Creates the folder first so that saving works before the folder exists.
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		(root ?? load()).Save(file);
	}

	public void DeleteProfile(string _name)
	{
		XElement profile = find(_name);
		if (profile != null)
		{
			profile.Remove();
			Save();
		}
	}

	public string[] GetProfiles()
	{
		// Names come back sorted, so list order doesn't follow file order.
		return load().Elements().Select(e => (string)e.Attribute("name")).OrderBy(n => n).ToArray();
	}

	public bool ProfileExists(string _name)
	{
		return find(_name) != null;
	}

	public void SaveProfile(string _name, Color _hairColor, Color _skinColor, Color _eyeColor, string _hairSlot, string _beardSlot, UMADnaHumanoid _dna, bool _isMale, string _archetype)
	{
		XElement old = find(_name);
		if (old != null)
		{
			old.Remove();
		}
		// root here is the tree that find just loaded, so the removal and the addition land in the
		// same tree. Colours are stored as 0-255 byte components, for example "255,0,0,255", and
		// DNA as height and head size with invariant decimals.
		root.Add(new XElement("profile", new XAttribute("name", _name), new XAttribute("hair", format(_hairColor)), new XAttribute("skin", format(_skinColor)), new XAttribute("eye", format(_eyeColor)), new XAttribute("hairSlot", _hairSlot), new XAttribute("beardSlot", _beardSlot), new XAttribute("dna", string.Format(CultureInfo.InvariantCulture, "{0},{1}", _dna.height, _dna.headSize)), new XAttribute("male", _isMale), new XAttribute("archetype", _archetype)));
		root.SetAttributeValue("selected", _name);
		Save();
	}

	public PlayerProfile GetProfile(string _name)
	{
		XElement e = find(_name);
		if (e == null)
		{
			return null;
		}
		// Expects the "height,headSize" pair that SaveProfile writes.
		float[] dna = ((string)e.Attribute("dna")).Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
		return new PlayerProfile { Archetype = (string)e.Attribute("archetype"), IsMale = (bool)e.Attribute("male"), HairColor = Utils.ParseColor32((string)e.Attribute("hair")), SkinColor = Utils.ParseColor32((string)e.Attribute("skin")), EyeColor = Utils.ParseColor32((string)e.Attribute("eye")), Dna = new UMADnaHumanoid { height = dna[0], headSize = dna[1] } };
	}

	private static string format(Color32 _c)
	{
		return string.Format("{0},{1},{2},{3}", _c.r, _c.g, _c.b, _c.a);
	}
}
