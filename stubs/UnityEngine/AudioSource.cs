// Stand-in for the Unity engine's AudioSource: a sound player component; Play starts it (there is no audio output here).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}
}
