/*
 * Singleton that lazily builds and caches hub cells by grid position. A cell's RNG is seeded from
 * the world seed and grid coordinates and is consumed in order by the center jitter, the decorator
 * and then the caves, so a cell is reproducible only while that order stays fixed.
 */
using System.Collections.Generic;
using RWG2.MathUtils;
using RWG2.Rules;
using UnityEngine;

namespace RWG2
{
	public class RWGCore
	{
		public static RWGCore Instance;

		public readonly int Seed;

		/// <summary>
		/// Captures the rules' biome dictionary when constructed; rules loaded later replace
		/// RWGRules.Instance but not this reference.
		/// </summary>
		public Dictionary<byte, BiomeDefinition> BiomeDefinitions = RWGRules.Instance.BiomeDefinitions;

		public IBiomeProvider biomeProvider;

		private readonly RWGPrefabDecorator decorator;

		private readonly bool withCaves;

		private readonly Dictionary<(int, int), HubCell> cells = new Dictionary<(int, int), HubCell>();

		public RWGCore(int _seed, RWGPrefabDecorator _decorator, bool _withCaves)
		{
			Seed = _seed;
			decorator = _decorator;
			withCaves = _withCaves;
		}

		public HubCell GetBiomeCellByGridPos(Vector2i _pos)
		{
			if (cells.TryGetValue((_pos.x, _pos.y), out HubCell cell))
			{
				return cell;
			}
			RWGRules rules = RWGRules.Instance;
			int size = rules.CellSize;
			RNG random = new RNG(RNG.Hash(Seed, _pos.x, _pos.y));
			cell = new HubCell();
			// The center lands between 3/8 and 5/8 of the cell on each axis, e.g. 192 to 320 for
			// size 512.
			cell.CenterInWorld = new Vector2(_pos.x * size + random.NextInt(size * 3 / 8, size * 5 / 8), _pos.y * size + random.NextInt(size * 3 / 8, size * 5 / 8));
			// Cached before decorating, so a lookup of the same position during decoration returns
			// this cell instead of building another.
			cells[(_pos.x, _pos.y)] = cell;
			decorator.Decorate(cell, Seed, random);
			for (int i = withCaves ? rules.CavesPerCell : 0; i > 0; i--)
			{
				cell.caves.Add(new CaveSystem(cell, Seed, random));
			}
			return cell;
		}

		public void ClearCache()
		{
			cells.Clear();
		}
	}
}
