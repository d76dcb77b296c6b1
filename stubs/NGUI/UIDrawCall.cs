// Stand-in for NGUI's UIDrawCall: only its clipping kinds.
public class UIDrawCall
{
	public enum Clipping
	{
		SoftClip
	}
}
