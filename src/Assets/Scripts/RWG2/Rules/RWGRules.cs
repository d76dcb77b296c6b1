/*
 * Global generation settings filled by RulesFromXml: terrain generator, biomes, prefabs, hub
 * rules, cell size and cave parameters. Instance is replaced as a whole on load and cleanup.
 */
using System.Collections.Generic;

namespace RWG2.Rules
{
	public class RWGRules
	{
		public static RWGRules Instance = new RWGRules();

		public TerrainGeneratorAbstract CurrentTerrainGenerator;

		public Dictionary<byte, BiomeDefinition> BiomeDefinitions = new Dictionary<byte, BiomeDefinition>();

		public Dictionary<string, Prefab> Prefabs = new Dictionary<string, Prefab>();

		public List<HubRule> HubRules = new List<HubRule>();

		public int CellSize;

		public int CavesPerCell;

		public int CaveLength;

		/// <summary>
		/// Throws KeyNotFoundException for an unknown name.
		/// </summary>
		public Prefab GetPrefab(string _name)
		{
			return Prefabs[_name];
		}
	}
}
