using System.Collections.Generic;

public static class A
{
	public static class WO
	{
		private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
		{
			{ 62105, "{0} {1}" },
			{ 69069, "Sprite" },
			{ 71203, "_MainTex" },
			{ 71365, "BaseMale" },
			{ 71382, "BaseFemale" },
			{ 82034, "0.0" },
			{ 109955, "ui_denied" },
			{ 182013, "Name" },
			{ 208910, "_FogTex" },
			{ 232085, "waypointName" },
			{ 235064, "mapView" },
			{ 235093, "mapPan" },
			{ 235120, "mapInput" },
			{ 235135, "UI/MapIcon" },
			{ 235182, "Textures/Map/fogMask0" },
			{ 235225, "Textures/Map/fogMask1" },
			{ 235268, "Textures/Map/fogMask2" },
			{ 235311, "Textures/Map/fogMask3" },
			{ 235354, "Textures/Map/fogMask4" },
			{ 235397, "Textures/Map/cursorAdd" },
			{ 235442, "Textures/Map/cursorNormal" },
			{ 235483, "btnResetPos" },
			{ 235504, "playerPos" },
			{ 235523, "cursorPos" },
			{ 235542, "btnSpawnPos" },
			{ 235565, "spawnPos" },
			{ 235586, "btnResetMarker" },
			{ 235611, "markerDistance" },
			{ 235644, "xuiMapDistanceUnit" },
			{ 235671, "_MapOffsetScale" },
			{ 235710, "_ViewOffsetScale" },
			{ 235753, "map_zoom_in" },
			{ 235776, "map_zoom_out" },
			{ 235801, "mapWaypointIcons" },
			{ 235844, "mapPopup" },
			{ 235881, "waypointList" },
			{ 235906, "map_waypoint_add" },
			{ 235937, "map_marker_reset" },
			{ 235974, "mapWaypointName" },
			{ 236023, "mapToolTip" },
			{ 236056, "mapArea" },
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
