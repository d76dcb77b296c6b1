/*
 * Samples terrain and biomes over a square of cells centered on the origin into mesh vertices and
 * colors for an editor preview, counting samples per biome name. Each sample also fetches its hub
 * cell from RWGCore, which builds and caches cells as a side effect, and the hub may adjust the
 * height.
 */
using System.Collections.Generic;
using RWG2;
using RWG2.Rules;
using UnityEngine;

public class SurfaceCreator : MonoBehaviour
{
	public Dictionary<string, int> BiomeCounts = new Dictionary<string, int>();
	public Mesh mesh = new Mesh();

	public void CreateGrid(int _worldSize)
	{
		RWGCore core = RWGCore.Instance;
		TerrainGeneratorAbstract terrain = RWGRules.Instance.CurrentTerrainGenerator;
		int cellSize = RWGRules.Instance.CellSize;
		// 16 samples per cell along each axis, e.g. _worldSize 2 gives 5 cells and 80 samples per
		// side.
		int side = (2 * _worldSize + 1) * 16;
		Vector3[] vertices = new Vector3[side * side];
		Color[] colors = new Color[side * side];
		BiomeCounts.Clear();
		for (int i = 0; i < vertices.Length; i++)
		{
			int x = (i % side - _worldSize * 16) * cellSize / 16;
			int z = (i / side - _worldSize * 16) * cellSize / 16;
			float height = terrain.GetHeight(core.Seed, x, z) - terrain.BaseHeight;
			// Floor division picks the cell containing the sample, also for negative x, e.g. x =
			// -1 falls in cell -1.
			core.GetBiomeCellByGridPos(new Vector2i(Mathf.FloorToInt((float)x / cellSize), Mathf.FloorToInt((float)z / cellSize))).Hub.SetModifiedTerrainHeight(ref height, x, z);
			float distance;
			BiomeDefinition biome = core.BiomeDefinitions[core.biomeProvider.GetBiomeId(x, z, out distance)];
			int count;
			BiomeCounts.TryGetValue(biome.m_sBiomeName, out count);
			BiomeCounts[biome.m_sBiomeName] = count + 1;
			vertices[i] = new Vector3(x, height, z) * 0.1f;
			// Unpacks the packed color; each byte cast drops the higher bits.
			colors[i] = new Color32((byte)(biome.m_uiColor >> 16), (byte)(biome.m_uiColor >> 8), (byte)biome.m_uiColor, 255);
		}
		mesh.vertices = vertices;
		mesh.colors = colors;
	}
}
