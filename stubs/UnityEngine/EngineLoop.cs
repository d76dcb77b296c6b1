// Stand-in for the Unity engine's player loop: the host runs one frame per call and resets the scene.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Event> queued = new List<Event>();
		static List<Coroutine> nextFrame = new List<Coroutine>();
		static List<Coroutine> endOfFrame = new List<Coroutine>();

		public static GameObject[] RootObjects()
		{
			return objects.FindAll(go => go.transform.parent == null).ToArray();
		}

		public static void QueueEvent(Event _e)
		{
			queued.Add(_e);
		}

		internal static void Wait(Coroutine _c, bool _endOfFrame)
		{
			(_endOfFrame ? endOfFrame : nextFrame).Add(_c);
		}

		static List<Behaviour> Running()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components)
					{
						if (c is Behaviour && ((Behaviour)c).enabled)
						{
							list.Add((Behaviour)c);
						}
					}
				}
			}
			return list;
		}

		static void Resume(List<Coroutine> _list)
		{
			Coroutine[] waiting = _list.ToArray();
			_list.Clear();
			foreach (Coroutine c in waiting)
			{
				c.Step();
			}
		}

		public static void RunFrame()
		{
			foreach (Behaviour b in Running())
			{
				if (!b.started && b)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			// Coroutines waiting on yield null resume here, before Update, whereas Unity resumes
			// them after all Update calls.
			Resume(nextFrame);
			foreach (Behaviour b in Running())
			{
				if (b.started && b)
				{
					b.Call("Update");
				}
			}
			Event[] events = queued.ToArray();
			queued.Clear();
			// OnGUI runs only once per queued event, so with none queued it is skipped, unlike
			// Unity.
			foreach (Event e in events)
			{
				Event.current = e;
				foreach (Behaviour b in Running())
				{
					if (b)
					{
						b.Call("OnGUI");
					}
				}
			}
			Event.current = null;
			GL.Drawn.Clear();
			foreach (Behaviour b in Running())
			{
				if (b is Camera && b)
				{
					foreach (Component c in b.gameObject.components.ToArray())
					{
						c.Call("OnPostRender");
					}
				}
			}
			Resume(endOfFrame);
			Input.EndFrame();
			Time.time += Time.deltaTime;
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				go.DestroyNow();
			}
			objects.Clear();
			queued.Clear();
			nextFrame.Clear();
			endOfFrame.Clear();
			Input.Reset();
			Resources.Reset();
			Event.current = null;
			Time.time = 0f;
			Time.deltaTime = 0.02f;
			Screen.width = 1280;
			Screen.height = 720;
			Screen.fullScreen = false;
		}
	}
}
