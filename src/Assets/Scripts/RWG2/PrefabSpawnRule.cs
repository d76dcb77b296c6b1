/*
 * Picks prefabs from a list while enforcing per-prefab caps; the counters persist until
 * ResetPrefabCounters.
 */
using System.Collections.Generic;
using RWG2.MathUtils;
using UnityEngine;

namespace RWG2
{
	public class PrefabSpawnRule
	{
		public List<PrefabRule> Prefabs = new List<PrefabRule>();

		public void ResetPrefabCounters()
		{
			foreach (PrefabRule prefab in Prefabs)
			{
				prefab.Count = 0;
			}
		}

		/// <summary>
		/// Filters by township, lot type (Any matches all), name (null or empty matches all) and
		/// Count below Max, then picks with a position-seeded hash, so equal positions give equal
		/// choices from the same candidates. Returns null when none qualify; otherwise increments
		/// the chosen Count.
		/// </summary>
		public PrefabRule GetRandomPrefab(Vector2 _position, HubCell.TownshipType _township, HubCell.LotType _lotType, string _name)
		{
			List<PrefabRule> found = Prefabs.FindAll(p => p.Township == _township
				&& (_lotType == HubCell.LotType.Any || p.LotType == _lotType)
				&& (string.IsNullOrEmpty(_name) || p.Name == _name)
				&& p.Count < p.Max);
			if (found.Count == 0)
			{
				return null;
			}
			PrefabRule prefab = found[new RNG(RNG.Hash((int)_position.x, (int)_position.y, 1)).NextInt(0, found.Count - 1)];
			prefab.Count++;
			return prefab;
		}
	}
}
