/*
 * Biome name plus color, with red in bits 16–23, green in 8–15 and blue in 0–7.
 */
namespace RWG2
{
	public class BiomeDefinition
	{
		public string m_sBiomeName;

		public uint m_uiColor;
	}
}
