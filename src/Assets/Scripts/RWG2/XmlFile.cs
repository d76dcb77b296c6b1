/*
 * Loads Data/Config/<name>.xml from the app base directory and keeps its root element.
 */
using System;
using System.IO;
using System.Xml.Linq;

public class XmlFile
{
	public XElement Root;

	public XmlFile(string _name)
	{
		Root = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Data", "Config", _name + ".xml")).Root;
	}
}
