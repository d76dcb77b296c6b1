/*
 * Tests drive the map window. They cover position labels and the player icon, panning, zooming and
 * centring, and explored chunk colour and fog. They also cover waypoint creation with its list and
 * hover selection, Ctrl+right-click teleport gated by a game stat, and setting and resetting the
 * marker. Map() starts the game, sets the spawn, explores two chunks with two colour values, runs
 * the caller's lines, and only then opens the map.
 */
using Xunit;

public class MapTests
{
	static Host Map(params string[] _lines)
	{
		Host host = new Host();
		host.Run("startgame", "spawnpoint 100 0 200", "explore 0 0 ff0000", "explore 2 -1 00ff00");
		host.Run(_lines);
		host.Run("open map");
		return host;
	}

	static EntityPlayer Player()
	{
		return GameManager.Instance.World.GetLocalPlayer();
	}

	[Fact]
	public void MapShowsLabelsAndIconsPansZoomsAndCentres()
	{
		Host host = Map();
		// Spawn point 100 0 200 reads "200 N 100 E": z is shown as north and x as east.
		Assert.Equal("mapArea: playerPos 0 N 0 E; spawnPos 200 N 100 E; zoom 1", host.Run("show mapArea"));
		Assert.Equal("mapArea/mapPan: ui_game_symbol_entity Player at 356,-356", host.Run("show mapArea/mapPan"));
		// The mouse at 900,300 reads 21 S 45 E. A waypoint made there in another test is stored at
		// (45, 0, -22).
		Assert.Contains("cursorPos 21 S 45 E", host.Run("hover mapArea/mapInput on", "mouse 900 300", "show mapArea"));
		Assert.Equal("mapPopup: visible at 260,-60", host.Run("rightclick mapArea/mapInput", "show mapPopup"));
		Assert.Equal("mapArea/mapView/1024,1040: none fog 0", host.Run("show mapArea/mapView/1024,1040"));
		// Before the drag, this pixel is unexplored. Dragging by -34 brings the explored ff0000
		// chunk under it and also hides the popup.
		Assert.Equal("mapArea/mapView/1024,1040: ff0000 fog 190", host.Run("drag mapArea/mapInput -34 0", "show mapArea/mapView/1024,1040"));
		Assert.Equal("mapPopup: hidden", host.Run("show mapPopup"));
		// Scrolling plays a sound and zoom eases over frames: after 100 frames it is 6.15 in and
		// 0.7 out.
		Assert.Equal("sound map_zoom_in", host.Run("scroll mapArea/mapInput -1"));
		Assert.EndsWith("zoom 6.15", host.Run("frame 100", "show mapArea"));
		Assert.Equal("sound map_zoom_out", host.Run("scroll mapArea/mapInput 1"));
		Assert.EndsWith("zoom 0.7", host.Run("frame 100", "show mapArea"));
		Assert.Contains("cursorPos 191 N 96 E", host.Run("click mapArea/btnSpawnPos", "mouse 800 345", "show mapArea"));
		// btnResetPos brings the player icon back to 356,-356 after the spawn centring.
		Assert.Equal("mapArea/mapPan: ui_game_symbol_entity Player at 356,-356", host.Run("click mapArea/btnResetPos", "show mapArea/mapPan"));
	}

	[Fact]
	public void NewWaypointIsOnMapAndListAndHoverSelectsIt()
	{
		Host host = Map();
		host.Run("mouse 900 300", "rightclick mapArea/mapInput", "click mapPopup/newWaypoint");
		Assert.StartsWith("mapWaypointIcons: visible", host.Run("show mapWaypointIcons"));
		Assert.Equal("mapWaypointName: visible", host.Run("click mapWaypointIcons/ui_game_symbol_house", "show mapWaypointName"));
		// Submitting the name plays the add sound, hides the name box and stores the waypoint on
		// the player.
		Assert.Equal("sound map_waypoint_add", host.Run("type mapWaypointName/waypointName Home", "submit mapWaypointName/waypointName"));
		Assert.Equal("mapWaypointName: hidden", host.Run("show mapWaypointName"));
		Waypoint home = Player().Waypoints.List[0];
		Assert.Equal((new Vector3i(45, 0, -22), "ui_game_symbol_house", "Home"), (home.pos, home.icon, home.name));
		host.Run("mouse 700 400", "rightclick mapArea/mapInput", "click mapPopup/newWaypoint", "click mapWaypointIcons/ui_game_symbol_tent", "type mapWaypointName/waypointName Camp", "submit mapWaypointName/waypointName", "mouse 0 0");
		Assert.Equal("mapWaypoints/waypoint0: Home 22 S 45 E", host.Run("show mapWaypoints/waypoint0"));
		// "*" marks the selected waypoint. The just-created Camp keeps it with the mouse away, and
		// hovering Home moves it there along with the tooltip.
		Assert.Equal("mapWaypoints/waypoint1: * Camp 23 N 44 W", host.Run("show mapWaypoints/waypoint1"));
		Assert.Equal("mapArea/mapPan: ui_game_symbol_entity Player at 356,-356; ui_game_symbol_house Home at 451,-402; ui_game_symbol_tent Camp at 262,-307", host.Run("show mapArea/mapPan"));
		Assert.Equal("mapToolTip/toolTip: Home", host.Run("mouse 900 300", "show mapToolTip/toolTip"));
		Assert.Equal("mapWaypoints/waypoint0: * Home 22 S 45 E", host.Run("show mapWaypoints/waypoint0"));
		Assert.Equal("mapToolTip: hidden", host.Run("mouse 0 0", "show mapToolTip"));
	}

	[Fact]
	public void TextureAndFogHoldSeenChunksOnly()
	{
		Host host = Map();
		Assert.Equal("mapArea/mapView: map 512 px, fog 512 px", host.Run("show mapArea/mapView"));
		// Explored chunks show their colour with fog 190, while pixels of unexplored chunks stay
		// "none" with fog 0.
		Assert.Equal("mapArea/mapView/1040,1040: ff0000 fog 190", host.Run("show mapArea/mapView/1040,1040"));
		Assert.Equal("mapArea/mapView/1087,1024: 00ff00 fog 190", host.Run("show mapArea/mapView/1087,1024"));
		Assert.Equal("mapArea/mapView/1056,1040: none fog 0", host.Run("show mapArea/mapView/1056,1040"));
		Assert.Equal("mapArea/mapView/1072,1040: none fog 0", host.Run("show mapArea/mapView/1072,1040"));
	}

	[Fact]
	public void CtrlRightClickTeleportsOnlyWhenTeleportIsEnabled()
	{
		Host host = Map("player 8 0 8", "gamestat IsTeleportEnabled false");
		// With teleport disabled, Ctrl+right-click neither moves the player nor opens the popup.
		host.Run("mouse 100 100", "key LeftControl down", "rightclick mapArea/mapInput");
		Assert.Equal("mapArea: playerPos 8 N 8 E; spawnPos 200 N 100 E; zoom 1", host.Run("show mapArea"));
		Assert.Equal("mapPopup: hidden", host.Run("show mapPopup"));
		host.Run("gamestat IsTeleportEnabled true", "rightclick mapArea/mapInput");
		// Once enabled, the same click moves the player to 110 S 312 W at a height of 180.
		Assert.StartsWith("mapArea: playerPos 110 S 312 W", host.Run("show mapArea"));
		Assert.Equal(180f, Player().position.y);
		Assert.StartsWith("mapArea/mapPan: ui_game_symbol_entity Player at -306,-590", host.Run("show mapArea/mapPan"));
	}

	[Fact]
	public void MarkerIsSetWherePopupOpenedAndReset()
	{
		Host host = Map();
		// The marker goes where the popup was opened (100,100), not where the mouse is when
		// setMarker is clicked.
		host.Run("mouse 100 100", "rightclick mapArea/mapInput", "mouse 900 300", "click mapPopup/setMarker");
		Assert.Equal(new Vector3i(-313, 0, -111), Player().markerPosition);
		Assert.Contains("markerDistance 0.3 km", host.Run("show mapArea"));
		Assert.Equal("sound map_marker_reset", host.Run("click mapArea/btnResetMarker"));
		Assert.Equal(Vector3i.zero, Player().markerPosition);
		Assert.DoesNotContain("markerDistance", host.Run("show mapArea"));
		// A second reset with no marker set plays ui_denied.
		Assert.Equal("sound ui_denied", host.Run("click mapArea/btnResetMarker"));
	}
}
