using System.Collections.Generic;

public static class A
{
	public static class WO
	{
		private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
		{
			{ 71365, "BaseMale" },
			{ 71382, "BaseFemale" },
			{ 275920, "btnSave" },
			{ 276570, "Buttons" },
			{ 298824, "btnResume" },
			{ 304871, "btnCopy" },
			{ 304890, "pnlDelete" },
			{ 304911, "btnDelete" },
			{ 304932, "btnCancel" },
			{ 307209, "btnPlay" },
			{ 310075, "btnNew" },
			{ 310108, "btnCustomize" },
			{ 310123, "lblCreateFirst" },
			{ 310148, "characterPreview" },
			{ 310165, "btnGraphics" },
			{ 310188, "btnAudio" },
			{ 310205, "btnControls" },
			{ 310228, "btnPlayer" },
			{ 310247, "btnLogoff" },
			{ 310272, "UMABase" },
			{ 310293, "Prefabs/UMABase" },
			{ 310308, "btnRandom" },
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
