/*
 * Describes one kind of hub: township, size ranges, road radius and material, and candidate prefab
 * spawn rules.
 */
using System.Collections.Generic;
using RWG2.MathUtils;
using UnityEngine;

namespace RWG2
{
	public class HubRule
	{
		public HubCell.TownshipType Township;

		public Vector2 WidthMinMax;

		public Vector2 HeightMinMax;

		public float PathRadius;

		public BlockValue PathMaterial;

		public List<PrefabSpawnRule> SpawnRules = new List<PrefabSpawnRule>();

		/// <summary>
		/// Seeded only by the truncated position, so the same position always yields the same rule.
		/// </summary>
		public PrefabSpawnRule GetRandomPrefabSpawnRule(Vector2 _position)
		{
			RNG random = new RNG(RNG.Hash((int)_position.x, (int)_position.y, 0));
			return SpawnRules[random.NextInt(0, SpawnRules.Count - 1)];
		}
	}
}
