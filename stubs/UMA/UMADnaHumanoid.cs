// Stand-in for UMA's humanoid DNA: the avatar's shape values, 0 to 1.
namespace UMA
{
	public class UMADnaHumanoid
	{
		public float height = 0.5f;
		public float headSize = 0.5f;
	}
}
