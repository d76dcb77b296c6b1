/*
 * Stores map colour arrays per chunk key. Adding a key again replaces its colours, and a missing
 * key reads as null. ResetNetworkDataAvail clears the network-data flag.
 */
using System.Collections.Generic;

public class MapChunkDatabase
{
	private readonly Dictionary<long, ushort[]> colors = new Dictionary<long, ushort[]>();
	private bool networkDataAvail;

	public void Add(long _key, ushort[] _colors)
	{
		colors[_key] = _colors;
	}

	public bool Contains(long _key)
	{
		return colors.ContainsKey(_key);
	}

	public ushort[] GetMapColors(long _key)
	{
		ushort[] found;
		colors.TryGetValue(_key, out found);
		return found;
	}

	public bool IsNetworkDataAvail()
	{
		return networkDataAvail;
	}

	public void ResetNetworkDataAvail()
	{
		networkDataAvail = false;
	}
}
