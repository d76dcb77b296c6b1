/*
 * Item definitions are loaded once, on the first use of List, from items.xml under the app's
 * Data/Config folder, and kept for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

public class ItemClass
{
	static List<ItemClass> list;
	public int Id;
	public string Name;
	public string localizedName;
	public string MeshFile;
	public DataItem<string> CustomIcon;
	public int MaxUseTimes;
	public int[] Parts;

	public static List<ItemClass> List
	{
		get
		{
			if (list == null)
			{
				list = new List<ItemClass>();
				foreach (XElement e in XElement.Load(Path.Combine(AppContext.BaseDirectory, "Data/Config/items.xml")).Elements("item"))
				{
					// A missing maxUses becomes 0 and missing parts an empty array. Parts "3,,7"
					// gives {3, 7} because empty entries are dropped. CustomIcon stays null when
					// there is no customIcon attribute.
					list.Add(new ItemClass { Id = (int)e.Attribute("id"), Name = (string)e.Attribute("name"), localizedName = (string)e.Attribute("localizedName"), MeshFile = (string)e.Attribute("meshFile"), CustomIcon = e.Attribute("customIcon") == null ? null : new DataItem<string> { Value = (string)e.Attribute("customIcon") }, MaxUseTimes = (int?)e.Attribute("maxUses") ?? 0, Parts = Array.ConvertAll(((string)e.Attribute("parts") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries), int.Parse) });
				}
			}
			return list;
		}
	}

	public string GetIconName()
	{
		return Name;
	}

	public static ItemClass GetForId(int _id)
	{
		// Linear search that returns null when no item has the id.
		return List.Find(c => c.Id == _id);
	}
}
