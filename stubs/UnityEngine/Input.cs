// Stand-in for the Unity engine's Input: mouse and key state that the host sets; Down and Up last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static HashSet<int> held = new HashSet<int>();
		static HashSet<int> down = new HashSet<int>();
		static HashSet<int> up = new HashSet<int>();

		/// <summary>
		/// Settable here, unlike Unity, where mousePosition is read-only.
		/// </summary>
		public static Vector3 mousePosition { get; set; }

		static void Set(int _code, bool _down)
		{
			if (_down && held.Add(_code))
			{
				down.Add(_code);
			}
			else if (!_down && held.Remove(_code))
			{
				up.Add(_code);
			}
		}

		public static void SetKey(KeyCode _key, bool _down)
		{
			Set((int)_key, _down);
		}

		public static void SetMouseButton(int _button, bool _down)
		{
			Set(-1 - _button, _down);
		}

		public static bool GetKey(KeyCode _key)
		{
			return held.Contains((int)_key);
		}

		public static bool GetKeyDown(KeyCode _key)
		{
			return down.Contains((int)_key);
		}

		public static bool GetMouseButton(int _button)
		{
			return held.Contains(-1 - _button);
		}

		public static bool GetMouseButtonDown(int _button)
		{
			return down.Contains(-1 - _button);
		}

		public static bool GetMouseButtonUp(int _button)
		{
			return up.Contains(-1 - _button);
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			EndFrame();
			mousePosition = new Vector3(0f, 0f, 0f);
		}
	}
}
