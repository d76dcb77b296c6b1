// Stand-in for the Unity engine's MonoBehaviour: a script component that runs coroutines.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator _routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = _routine };
			c.Step();
			return c;
		}
	}
}
