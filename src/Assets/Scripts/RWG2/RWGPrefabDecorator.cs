/*
 * Gives a cell a random hub rule and the matching hub generator, then runs its Init.
 */
using RWG2.HubGenerators;
using RWG2.MathUtils;
using RWG2.Rules;
using UnityEngine;

namespace RWG2
{
	public class RWGPrefabDecorator
	{
		public void Decorate(HubCell _cell, int _seed, RNG _random)
		{
			RWGRules rules = RWGRules.Instance;
			// This draw comes from the cell's RNG, so it shifts every later draw in the cell.
			HubRule rule = rules.HubRules[_random.NextInt(0, rules.HubRules.Count - 1)];
			_cell.HubRule = rule;
			if (rule.Township == HubCell.TownshipType.Rural)
			{
				_cell.Hub = new HGRural(_cell, _cell.CenterInWorld, _seed, _random);
			}
			else
			{
				_cell.Hub = new HGSockets(_cell, rule.Township, rules.CellSize, _cell.CenterInWorld - new Vector2(99f, 99f), _seed, _random);
			}
			_cell.Hub.Init();
		}
	}
}
