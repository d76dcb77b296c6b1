/*
 * Generates one to three random-walk tunnels from a start near a hub cell's center. Each tunnel
 * has CaveLength points spaced 8 units apart, turns by up to 30 degrees per step and sits 5 to 20
 * units below the terrain surface, measured relative to base height. All randomness is drawn from
 * the passed RNG, so the caller's order of calls fixes the result.
 */
using System;
using System.Collections.Generic;
using RWG2.MathUtils;
using RWG2.Rules;
using UnityEngine;

namespace RWG2
{
	public class CaveSystem
	{
		private readonly List<CaveAbstract> tunnels = new List<CaveAbstract>();

		public CaveSystem(HubCell _cell, int _seed, RNG _random)
		{
			RWGRules rules = RWGRules.Instance;
			TerrainGeneratorAbstract terrain = rules.CurrentTerrainGenerator;
			int half = rules.CellSize / 2;
			// Start is within half a cell of the center on each axis, e.g. CellSize 512 gives
			// offsets in [-256, 256], both bounds inclusive.
			Vector2 start = _cell.CenterInWorld + new Vector2(_random.NextInt(-half, half), _random.NextInt(-half, half));
			for (int t = _random.NextInt(1, 3); t > 0; t--)
			{
				CaveAbstract tunnel = new CaveAbstract();
				float x = start.x;
				float z = start.y;
				float angle = _random.NextInt(0, 359) * MathF.PI / 180f;
				for (int i = 0; i < rules.CaveLength; i++)
				{
					// Height is sampled at the truncated integer position before the step moves
					// on.
					float y = terrain.GetHeight(_seed, (int)x, (int)z) - terrain.BaseHeight - _random.NextInt(5, 20);
					tunnel.Points.Add(new CavePoint { Point = new Vector3(x, y, z) });
					angle += _random.NextInt(-30, 30) * MathF.PI / 180f;
					x += 8f * MathF.Cos(angle);
					z += 8f * MathF.Sin(angle);
				}
				tunnels.Add(tunnel);
			}
		}

		public IEnumerable<CaveAbstract> GetCavePaths()
		{
			return tunnels;
		}
	}
}
