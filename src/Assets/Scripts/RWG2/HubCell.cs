/*
 * Per-cell container filled during world generation: the chosen hub rule, the jittered center, the
 * hub generator, caves, lots, road paths and the path-node snapshot the hub builds from them. The
 * hub generator shares the lots and Paths lists by reference, so whatever it adds appears here.
 */
using System.Collections.Generic;
using System.IO;
using RWG2.HubGenerators;
using RWG2.PathGenerators;
using UnityEngine;

namespace RWG2
{
	public class HubCell
	{
		public HubRule HubRule;

		public Vector2 CenterInWorld;

		public HGAbstract Hub;

		public HubPathNodeData HubPathNodeData = new HubPathNodeData();

		public List<CaveSystem> caves = new List<CaveSystem>();

		public List<Lot> lots = new List<Lot>();

		public List<PathAbstract> Paths = new List<PathAbstract>();

		public enum TownshipType
		{
			Rural,
			City
		}

		public enum LotType
		{
			Any,
			Residential
		}

		public enum BlockedType
		{
			None,
			OutOfBounds,
			Lot,
			Road,
			Water,
			Hub
		}

		/// <summary>
		/// A placed prefab footprint; Write and Read must keep the same field order, with Area
		/// stored as four floats through HGAbstract.
		/// </summary>
		public class Lot
		{
			public string PrefabName;

			public int RoadDirection;

			public Rect Area;

			public int Height;

			public bool FlattenGround;

			public void Write(BinaryWriter _bw)
			{
				_bw.Write(PrefabName);
				_bw.Write(RoadDirection);
				HGAbstract.WriteRect(_bw, Area);
				_bw.Write(Height);
				_bw.Write(FlattenGround);
			}

			public void Read(BinaryReader _br)
			{
				PrefabName = _br.ReadString();
				RoadDirection = _br.ReadInt32();
				Area = HGAbstract.ReadRect(_br);
				Height = _br.ReadInt32();
				FlattenGround = _br.ReadBoolean();
			}
		}

		/// <summary>
		/// An area a hub marks as blocked, with its kind and height.
		/// </summary>
		public class HubPathNode
		{
			public BlockedType BlockedType;

			public Rect Area;

			public float Height;
		}
	}
}
