/*
 * Base for hub generators, which lay out lots and roads inside a HubCell. The main constructor
 * binds the generator's paths and lots to the cell's own lists, so a subclass's additions appear
 * on the cell. Subclasses implement Init to build the layout, may adjust terrain through
 * SetModifiedTerrainHeight, and can call UpdatePathNodes to publish roads and lots as blocked
 * areas. Write and Read serialize position, height, bounding box, lots and paths in one fixed
 * order.
 */
using System.Collections.Generic;
using System.IO;
using RWG2.MathUtils;
using RWG2.PathGenerators;
using RWG2.Rules;
using UnityEngine;

namespace RWG2.HubGenerators
{
	public abstract class HGAbstract
	{
		protected HubCell.TownshipType township;

		protected HubCell hubCell;

		protected Vector2 position;

		protected int seed;

		protected RNG random;

		protected Vector2 blockSize;

		protected Vector2 hubSizeInCityBlocks;

		protected float pathWidth;

		protected BlockValue pathMaterial;

		protected Rect BoundingBox;

		protected int Height;

		protected PrefabSpawnRule prefabSpawnRule;

		protected List<PathAbstract> paths = new List<PathAbstract>();

		protected List<Vector3> hubExitPoints = new List<Vector3>();

		protected Dictionary<string, int> usedPrefabs;

		protected List<HubCell.Lot> lots = new List<HubCell.Lot>();

		protected List<HubCell.Lot> blocks = new List<HubCell.Lot>();

		/// <summary>
		/// Leaves hubCell, position and random unset; lots and paths start as fresh empty lists.
		/// </summary>
		public HGAbstract()
		{
		}

		public HGAbstract(HubCell _hubCell, Vector2 _position, int _seed, RNG _random)
		{
			hubCell = _hubCell;
			position = _position;
			seed = _seed;
			random = _random;
			// Sharing instead of copying is what lets the cell see the generator's output.
			paths = _hubCell.Paths;
			lots = _hubCell.lots;
		}

		public abstract void Init();

		/// <summary>
		/// The default leaves the height unchanged; SurfaceCreator calls this for every sampled
		/// vertex.
		/// </summary>
		public virtual void SetModifiedTerrainHeight(ref float terrainHeight, int x, int z)
		{
		}

		protected float getFullHeightAt(int _x, int _z)
		{
			return RWGRules.Instance.CurrentTerrainGenerator.GetHeight(seed, _x, _z);
		}

		/// <summary>
		/// Rebuilds the node array from scratch on each call: one Road node per path point, then
		/// one Lot node per lot, replacing the cell's previous array.
		/// </summary>
		protected void UpdatePathNodes()
		{
			List<HubCell.HubPathNode> nodes = new List<HubCell.HubPathNode>();
			foreach (PathAbstract path in paths)
			{
				foreach (PathPoint point in path.Points)
				{
					// A square of side 2×Radius centered on the point, e.g. point (100, 40) with
					// Radius 3 gives Rect(97, 37, 6, 6).
					nodes.Add(new HubCell.HubPathNode { BlockedType = HubCell.BlockedType.Road, Area = new Rect(point.Point.x - path.Radius, point.Point.y - path.Radius, path.Radius * 2f, path.Radius * 2f), Height = point.Height });
				}
			}
			foreach (HubCell.Lot lot in lots)
			{
				// Lot height has the terrain base height subtracted, while path point heights are
				// stored as they are.
				nodes.Add(new HubCell.HubPathNode { BlockedType = HubCell.BlockedType.Lot, Area = lot.Area, Height = lot.Height - RWGRules.Instance.CurrentTerrainGenerator.BaseHeight });
			}
			hubCell.HubPathNodeData.HubPathNodes = nodes.ToArray();
		}

		/// <summary>
		/// Order: position x and y, Height, BoundingBox, lot count and lots, path count, then per
		/// path a PathFoot flag, Radius, BoundingBox, point count and each point's x, y and height.
		/// Read must mirror this exactly.
		/// </summary>
		public virtual void Write(BinaryWriter _bw)
		{
			_bw.Write(position.x);
			_bw.Write(position.y);
			_bw.Write(Height);
			WriteRect(_bw, BoundingBox);
			_bw.Write(lots.Count);
			foreach (HubCell.Lot lot in lots)
			{
				lot.Write(_bw);
			}
			_bw.Write(paths.Count);
			foreach (PathAbstract path in paths)
			{
				// Only foot or not is recorded, so on reading every non-foot path comes back as
				// PathHighway.
				_bw.Write(path is PathFoot);
				_bw.Write(path.Radius);
				WriteRect(_bw, path.BoundingBox);
				_bw.Write(path.Points.Count);
				foreach (PathPoint point in path.Points)
				{
					_bw.Write(point.Point.x);
					_bw.Write(point.Point.y);
					_bw.Write(point.Height);
				}
			}
		}

		public virtual void Read(BinaryReader _br)
		{
			position = new Vector2(_br.ReadSingle(), _br.ReadSingle());
			Height = _br.ReadInt32();
			BoundingBox = ReadRect(_br);
			// Clearing in place keeps the lists shared with the hub cell when one was given.
			lots.Clear();
			for (int i = _br.ReadInt32(); i > 0; i--)
			{
				HubCell.Lot lot = new HubCell.Lot();
				lot.Read(_br);
				lots.Add(lot);
			}
			paths.Clear();
			for (int i = _br.ReadInt32(); i > 0; i--)
			{
				PathAbstract path = _br.ReadBoolean() ? new PathFoot() : new PathHighway();
				path.Radius = _br.ReadSingle();
				path.BoundingBox = ReadRect(_br);
				for (int j = _br.ReadInt32(); j > 0; j--)
				{
					path.Points.Add(new PathPoint { Point = new Vector2(_br.ReadSingle(), _br.ReadSingle()), Height = _br.ReadSingle() });
				}
				paths.Add(path);
			}
		}

		/// <summary>
		/// Rect is written as x, y, width, height; ReadRect reads them back in that order.
		/// </summary>
		internal static void WriteRect(BinaryWriter _bw, Rect _rect)
		{
			_bw.Write(_rect.x);
			_bw.Write(_rect.y);
			_bw.Write(_rect.width);
			_bw.Write(_rect.height);
		}

		internal static Rect ReadRect(BinaryReader _br)
		{
			return new Rect(_br.ReadSingle(), _br.ReadSingle(), _br.ReadSingle(), _br.ReadSingle());
		}
	}
}
