using System.Collections.Generic;

public static class A
{
	public static class WO
	{
		private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
		{
			{ 298824, "btnResume" },
			{ 310165, "btnGraphics" },
			{ 310188, "btnAudio" },
			{ 310205, "btnControls" },
			{ 310228, "btnPlayer" },
			{ 310247, "btnLogoff" },
			{ 310333, "lblTime" },
			{ 310354, "lblModeName" },
			{ 310377, "ScoreList" },
			{ 310396, "Time left: {0} s" },
			{ 310433, "Time up: {0} s" },
		};

		public static string CC(int _id)
		{
			return strings[_id];
		}
	}
}
