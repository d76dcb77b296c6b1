// Stand-in for the Unity engine's Coroutine: a routine that resumes on the frame loop after each yield.
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;

		internal void Step()
		{
			if (owner && routine.MoveNext())
			{
				EngineLoop.Wait(this, routine.Current is WaitForEndOfFrame);
			}
		}
	}
}
