/*
 * Builds generated worlds and checks their hub cells, serialization, determinism, prefab picking
 * and biome lookup. World clears and reloads the rule config, then builds a biome generator for
 * the seed, and returns the RWGCore singleton it leaves behind. Field reads private fields
 * declared on HGAbstract by reflection. FindHub scans grid row 0 for a hub of the wanted type, and
 * Bytes serializes a hub so that hubs can be compared byte for byte.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using RWG2;
using RWG2.HubGenerators;
using RWG2.Rules;
using UnityEngine;
using Xunit;

public class RwgTests
{
	static RWGCore World(int _seed)
	{
		// Rules are cleared before loading so that one test's rules cannot leak into the next
		// test's world.
		RulesFromXml.Cleanup();
		RulesFromXml.Load(new XmlFile("WorldGenerator/RWGConfig"));
		new RWGBiomeGenerator(_seed, new RWGPrefabDecorator(), true);
		return RWGCore.Instance;
	}

	static T Field<T>(object _o, string _name)
	{
		// The lookup is on HGAbstract, so it finds only fields declared there, even when the hub
		// is a subclass.
		return (T)typeof(HGAbstract).GetField(_name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_o);
	}

	static HubCell FindHub<T>(RWGCore _core)
	{
		// The loop has no upper bound, so it never returns if no cell in row 0 holds a hub of type
		// T.
		for (int x = 0; ; x++)
		{
			HubCell cell = _core.GetBiomeCellByGridPos(new Vector2i(x, 0));
			if (cell.Hub is T)
			{
				return cell;
			}
		}
	}

	static byte[] Bytes(HGAbstract _hub)
	{
		MemoryStream ms = new MemoryStream();
		_hub.Write(new BinaryWriter(ms));
		return ms.ToArray();
	}

	[Fact]
	public void RuralHubLaysStreetsLotsFlattensAndRoundTrips()
	{
		HubCell cell = FindHub<HGRural>(World(7));
		HGAbstract hub = cell.Hub;
		Assert.Equal(2, cell.Paths.Count);
		Assert.Equal(4, Field<List<Vector3>>(hub, "hubExitPoints").Count);
		Assert.Equal("(300, 240) (268, 237) (277, 212)", string.Join(" ", cell.lots.ConvertAll(l => l.Area.center)));
		// Each point of both paths gets a node, and each lot gets one node more.
		Assert.Equal(cell.Paths[0].Points.Count + cell.Paths[1].Points.Count + cell.lots.Count, cell.HubPathNodeData.HubPathNodes.Length);
		int height = Field<int>(hub, "Height");
		Assert.True(height >= RWGRules.Instance.CurrentTerrainGenerator.BaseHeight);
		float h = -3f;
		Vector2 c = cell.lots[0].Area.center;
		// h starts at -3 so the check shows that the call overwrites it with Height minus
		// BaseHeight rather than adding to it.
		hub.SetModifiedTerrainHeight(ref h, (int)c.x, (int)c.y);
		Assert.Equal(height - RWGRules.Instance.CurrentTerrainGenerator.BaseHeight, h);
		HGRural read = new HGRural();
		read.Read(new BinaryReader(new MemoryStream(Bytes(hub))));
		// Writing the read copy must give the same bytes as the source hub, which shows that Read
		// restores every field Write stores.
		Assert.Equal(Bytes(hub), Bytes(read));
		float h2 = -3f;
		read.SetModifiedTerrainHeight(ref h2, (int)c.x, (int)c.y);
		Assert.Equal(h, h2);
	}

	[Fact]
	public void SocketHubSizesFromRuleAndRecordsExits()
	{
		HubCell cell = FindHub<HGSockets>(World(7));
		Vector2 size = Field<Vector2>(cell.Hub, "hubSizeInCityBlocks");
		Assert.InRange(size.x, cell.HubRule.WidthMinMax.x, cell.HubRule.WidthMinMax.y);
		Assert.InRange(size.y, cell.HubRule.HeightMinMax.x, cell.HubRule.HeightMinMax.y);
		Assert.Equal(198f, Field<Rect>(cell.Hub, "BoundingBox").width);
		Assert.True(Field<int>(cell.Hub, "Height") >= RWGRules.Instance.CurrentTerrainGenerator.BaseHeight);
		List<Vector3> exits = Field<List<Vector3>>(cell.Hub, "hubExitPoints");
		Assert.Equal(2, exits.Count);
		Assert.Equal(exits[0].z, exits[1].z);
	}

	static string Dump(RWGCore _core)
	{
		string s = "";
		for (int x = -1; x <= 1; x++)
		{
			HubCell cell = _core.GetBiomeCellByGridPos(new Vector2i(x, 1));
			// Paths.Count and lots.Count are joined with no separator, so counts of 2 and 3 appear
			// as "23".
			s += cell.CenterInWorld + " " + _core.biomeProvider.GetBiomeId(x * 300, 77, out float d) + " " + cell.Paths.Count + cell.lots.Count + " " + System.Convert.ToBase64String(Bytes(cell.Hub));
			foreach (CaveSystem cave in cell.caves)
			{
				foreach (CaveAbstract tunnel in cave.GetCavePaths())
				{
					s += tunnel.Points[tunnel.Points.Count - 1].Point;
				}
			}
		}
		return s;
	}

	[Fact]
	public void WorldCellsAreDeterministicPerSeed()
	{
		RWGCore core = World(42);
		// Asking twice for the same grid position must return the same cached cell object.
		Assert.Same(core.GetBiomeCellByGridPos(new Vector2i(2, 3)), core.GetBiomeCellByGridPos(new Vector2i(2, 3)));
		string first = Dump(core);
		Assert.Equal(first, Dump(World(42)));
		Assert.NotEqual(first, Dump(World(43)));
	}

	[Fact]
	public void PrefabSpawnRuleCountsAndRunsOut()
	{
		PrefabSpawnRule rule = new PrefabSpawnRule();
		rule.Prefabs.Add(new PrefabRule { Name = "a", Township = HubCell.TownshipType.Rural, Max = 1 });
		rule.Prefabs.Add(new PrefabRule { Name = "b", Township = HubCell.TownshipType.Rural, LotType = HubCell.LotType.Residential, Max = 1 });
		// Both prefabs are Rural, so a City request finds nothing.
		Assert.Null(rule.GetRandomPrefab(Vector2.zero, HubCell.TownshipType.City, HubCell.LotType.Any, ""));
		Assert.Equal("b", rule.GetRandomPrefab(Vector2.zero, HubCell.TownshipType.Rural, HubCell.LotType.Residential, "").Name);
		// b already used its Max of 1, so an Any request can only get a.
		Assert.Equal("a", rule.GetRandomPrefab(Vector2.one, HubCell.TownshipType.Rural, HubCell.LotType.Any, "").Name);
		Assert.Null(rule.GetRandomPrefab(Vector2.one, HubCell.TownshipType.Rural, HubCell.LotType.Any, ""));
		rule.ResetPrefabCounters();
		// Resetting the counters makes a, used up in the step above, available again.
		Assert.Equal("a", rule.GetRandomPrefab(Vector2.one, HubCell.TownshipType.Rural, HubCell.LotType.Any, "a").Name);
	}

	[Fact]
	public void BiomeProviderAnswersNearestSite()
	{
		IBiomeProvider biomes = World(5).biomeProvider;
		byte id = biomes.GetBiomeId(100, 200, out float d);
		biomes.GetBiomeId(101, 200, out float dx);
		biomes.GetBiomeId(100, 201, out float dz);
		// With d the squared distance to the nearest site, stepping x by one gives dx = d + 2(100
		// - sx) + 1. Solving that gives sx. For a site at (97, 200): d = 9, dx = 16, and 100 - (16
		// - 9 - 1)/2 = 97. This holds only if the nearest site does not change between the probe
		// points.
		float sx = 100 - (dx - d - 1) / 2;
		float sz = 200 - (dz - d - 1) / 2;
		Assert.Equal(d, (100 - sx) * (100 - sx) + (200 - sz) * (200 - sz));
		Assert.Equal(id, biomes.GetBiomeId((int)sx, (int)sz, out float d0));
		Assert.Equal(0f, d0);
		Assert.Contains(id, RWGCore.Instance.BiomeDefinitions.Keys);
	}
}
