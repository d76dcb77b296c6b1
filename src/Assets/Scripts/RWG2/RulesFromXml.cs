/*
 * Parses a rules XML document into a new RWGRules and installs it as RWGRules.Instance only after
 * every section has loaded, so a failed parse keeps the previous rules; the static terrain base
 * height, though, is set partway through. Sections are read as biomes, terrain, cells, caves,
 * prefabs, spawn rules and hub rules, and hub rules refer to spawn rules by name, so those must be
 * parsed first. Cleanup resets both globals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RWG2.Rules;
using RWG2.TerrainGenerators;
using UnityEngine;

namespace RWG2
{
	public static class RulesFromXml
	{
		public static void Load(XmlFile _file)
		{
			RWGRules rules = new RWGRules();
			XElement root = _file.Root;
			foreach (XElement e in root.Element("biomes").Elements())
			{
				// Casting a missing attribute to int or uint throws, so id and color are required,
				// while a missing name becomes null; (byte) keeps the low byte, e.g. id 258
				// becomes 2.
				rules.BiomeDefinitions[(byte)(int)e.Attribute("id")] = new BiomeDefinition { m_sBiomeName = (string)e.Attribute("name"), m_uiColor = (uint)e.Attribute("color") };
			}
			XElement terrain = root.Element("terrain");
			RWGTerrainGenerator.BaseHeight = (float)terrain.Attribute("base_height");
			rules.CurrentTerrainGenerator = new RWGTerrainGenerator { HeightVariation = (float)terrain.Attribute("height_variation") };
			rules.CellSize = (int)root.Element("cells").Attribute("size");
			rules.CavesPerCell = (int)root.Element("caves").Attribute("per_cell");
			rules.CaveLength = (int)root.Element("caves").Attribute("length");
			foreach (XElement e in root.Element("prefabs").Elements())
			{
				// size is three comma-separated numbers truncated toward zero, e.g. "8.7,4,12"
				// gives 8, 4, 12.
				int[] size = numbers(e, "size").Select(f => (int)f).ToArray();
				rules.Prefabs[(string)e.Attribute("name")] = new Prefab { size = new Vector3i(size[0], size[1], size[2]), rotationToFaceNorth = (int)e.Attribute("rotationToFaceNorth") };
			}
			Dictionary<string, PrefabSpawnRule> spawnRules = new Dictionary<string, PrefabSpawnRule>();
			foreach (XElement e in root.Element("prefab_spawn_rules").Elements())
			{
				PrefabSpawnRule spawnRule = new PrefabSpawnRule();
				foreach (XElement p in e.Elements())
				{
					// Enum.Parse is case-sensitive and throws for unknown names.
					spawnRule.Prefabs.Add(new PrefabRule
					{
						Name = (string)p.Attribute("name"),
						Township = Enum.Parse<HubCell.TownshipType>((string)p.Attribute("township")),
						LotType = Enum.Parse<HubCell.LotType>((string)p.Attribute("lot")),
						Max = (int)p.Attribute("max")
					});
				}
				// A later spawn rule with the same name replaces an earlier one.
				spawnRules[(string)e.Attribute("name")] = spawnRule;
			}
			foreach (XElement e in root.Element("hub_rules").Elements())
			{
				float[] width = numbers(e, "width");
				float[] height = numbers(e, "height");
				// spawn_rules is a comma list of names looked up exactly, so an unknown name
				// throws KeyNotFoundException and "a, b" looks up " b".
				rules.HubRules.Add(new HubRule
				{
					Township = Enum.Parse<HubCell.TownshipType>((string)e.Attribute("township")),
					WidthMinMax = new Vector2(width[0], width[1]),
					HeightMinMax = new Vector2(height[0], height[1]),
					PathRadius = (float)e.Attribute("path_radius"),
					PathMaterial = new BlockValue { Name = (string)e.Attribute("path_material") },
					SpawnRules = ((string)e.Attribute("spawn_rules")).Split(',').Select(n => spawnRules[n]).ToList()
				});
			}
			RWGRules.Instance = rules;
		}

		public static void Cleanup()
		{
			// The fresh rules have CellSize 0 and empty collections.
			RWGRules.Instance = new RWGRules();
			RWGTerrainGenerator.BaseHeight = 0f;
		}

		/// <summary>
		/// Parses with the invariant culture, so decimals always use a dot.
		/// </summary>
		private static float[] numbers(XElement _e, string _name)
		{
			return ((string)_e.Attribute(_name)).Split(',').Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		}
	}
}
