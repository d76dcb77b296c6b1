/*
 * Draws a pannable, zoomable world map and keeps icons for world map objects placed on it. Init
 * allocates a 2080x2080 color texture and a fog texture of the same size, and binds both to the
 * view's material. fullUpdateMap fills them from the player's chunk map database, one 16x16 chunk
 * tile at a time, around mapTextureCenter. Each Update eases the zoom, pushes shader globals that
 * select the visible window of that texture, refreshes the coordinate labels and syncs the icon
 * sprites. Dragging moves mapViewPosition, and the texture centre follows in 16-unit steps, each
 * step triggering a full redraw. Network map data starts a half-second countdown before a rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class XUiC_MapArea : XUiController
{
	/// <summary>
	/// MIN_ZOOM and MAX_ZOOM bound only targetZoomFactor when the mouse wheel sets it; a larger
	/// factor shows more world per window unit.
	/// </summary>
	private const float MIN_ZOOM = 0.7f;

	private const float MAX_ZOOM = 6.15f;

	/// <summary>
	/// Side of the displayed map widget and its clip region in UI units; screenPosition starts at
	/// its centre, (356, 356).
	/// </summary>
	private const int MAPSIZE = 712;

	/// <summary>
	/// Side of the backing textures in pixels, one pixel per world unit, so the texture covers 130
	/// chunks of 16 per axis.
	/// </summary>
	private const int MAPSIZE_X = 2080;

	private const int VIEWAREASIZE = 336;

	/// <summary>
	/// MAP2WINDOW is 712/336 and WINDOW2MAP is 336/712, so the two are reciprocals: at zoom 1 the
	/// 336-unit view area fills the 712-unit widget.
	/// </summary>
	private const float MAP2WINDOW = 2.1190476f;

	private const float WINDOW2MAP = 0.47191012f;

	private int iconSize = 50;

	private Vector2i screenPosition = new Vector2i(MAPSIZE / 2, MAPSIZE / 2);

	/// <summary>
	/// Five fog mask tiles, indexed by the neighbour pattern computed in updateFogTexture.
	/// </summary>
	private Color32[][] maskLayerPixels = new Color32[5][];

	private Texture2D[] maskLayers = new Texture2D[5];

	private Texture2D mapTexture;

	private Color32[] mapColors;

	private Texture2D mapFog;

	private Color32[] fogColors;

	private int maskLayerSize;

	/// <summary>
	/// Chunk keys already copied into mapColors since the last clear, so updateMapTexture skips
	/// redrawing them.
	/// </summary>
	private HashSet<long> regionIsScheduled = new HashSet<long>();

	private bool isMapInitialized;

	/// <summary>
	/// Seconds left before a full rebuild; a value of 0 or less means no rebuild is pending.
	/// </summary>
	private float shouldRedoRegionsCountdown;

	private bool hasMaskLayers;

	private bool isFogInitialized;

	/// <summary>
	/// World XZ at the texture centre; PositionMapAt and dragging keep the texture's edge on a
	/// chunk boundary.
	/// </summary>
	private Vector2 mapTextureCenter;

	/// <summary>
	/// World XZ at the centre of the visible view; dragging keeps it within 16 units of
	/// mapTextureCenter on each axis.
	/// </summary>
	private Vector2 mapViewPosition;

	/// <summary>
	/// Last texture centre sent to the server, so an unchanged centre is not resent.
	/// </summary>
	private Vector2 lastSentMapPosition;

	/// <summary>
	/// currentZoomFactor eases toward targetZoomFactor in Update and drives every screen and map
	/// conversion.
	/// </summary>
	private float currentZoomFactor;

	private float targetZoomFactor;

	private Color32 colorShaded = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);

	private Color32 colorSeen = new Color32(222, 206, 163, byte.MaxValue);

	private Color32 colorUnseen = new Color32(96, 96, 96, byte.MaxValue);

	/// <summary>
	/// typedMapObjects and spriteMapObjects share one key space; entries are marked and later
	/// removed together in updateMapObjects.
	/// </summary>
	private DictionarySave<long, MapObject> typedMapObjects = new DictionarySave<long, MapObject>();

	private DictionarySave<long, GameObject> spriteMapObjects = new DictionarySave<long, GameObject>();

	/// <summary>
	/// Keys touched during the current updateMapObjects pass; any key missing from it gets its icon
	/// removed.
	/// </summary>
	private HashSet<long> stillExistingObjects = new HashSet<long>();

	private EntityPlayer player;

	private XUiV_Texture mapView;

	private GameObject prefabMapIcon;

	private Transform mapAreaPanTransform;

	private XUiV_Label labelPlayerPos;

	private XUiV_Label labelSpawnPos;

	private XUiV_Label labelCursorPos;

	private XUiV_Label labelMarkerDistance;

	private XUiV_Label labelMarkerPos;

	private bool isMouseHoveringOverMap;

	private Texture2D cursorAdd;

	private Texture2D cursorNormal;

	private bool isMapOpen;

	private string distanceUnit;

	/// <summary>
	/// True while the cursor shows cursorAdd because this controller set it, so it is restored only
	/// when this controller changed it.
	/// </summary>
	private bool cursorSetByUs;

	private string lastSelectedWaypointIcon;

	/// <summary>
	/// Mouse position saved at the right-click that opened the popup, used later by OnSetWaypoint
	/// and OnWaypointCreated.
	/// </summary>
	private Vector3 rightClickMousePosition = Vector3.zero;

	public override void Init()
	{
		base.Init();
		// Textures and buffers are created only once and reused if Init runs again.
		if (mapTexture == null)
		{
			mapTexture = new Texture2D(MAPSIZE_X, MAPSIZE_X, TextureFormat.ARGB32, false);
		}
		if (mapColors == null)
		{
			mapColors = new Color32[MAPSIZE_X * MAPSIZE_X];
		}
		// Every map pixel starts black with an alpha of 1 out of 255.
		for (int i = 0; i < mapColors.Length; i++)
		{
			mapColors[i] = new Color32(0, 0, 0, 1);
		}
		if (mapFog == null)
		{
			mapFog = new Texture2D(MAPSIZE_X, MAPSIZE_X, TextureFormat.ARGB32, false);
		}
		if (fogColors == null)
		{
			fogColors = new Color32[MAPSIZE_X * MAPSIZE_X];
		}
		mapView = (XUiV_Texture)GetChildById(A.WO.CC(235064)).ViewComponent;
		Transform panTransform = GetChildById(A.WO.CC(235093)).ViewComponent.UiTransform;
		// A soft-clipping panel on the pan transform trims icons to the 712x712 map square centred
		// at (356, -356).
		UIPanel panel = panTransform.gameObject.AddComponent<UIPanel>();
		panel.clipping = UIDrawCall.Clipping.SoftClip;
		panel.baseClipRegion = new Vector4(MAPSIZE / 2f, -MAPSIZE / 2f, MAPSIZE, MAPSIZE);
		panel.sortingOrder = 1;
		mapAreaPanTransform = GetChildById(A.WO.CC(235093)).ViewComponent.UiTransform;
		XUiController mapArea = GetChildById(A.WO.CC(235120));
		mapArea.OnDrag += mouseDragOnMapArea;
		mapArea.OnScroll += mouseWheelOnMapArea;
		mapArea.OnPress += mousePressOnMapArea;
		mapArea.OnRightPress += mouseRightPressOnMapArea;
		mapArea.OnHover += mouseHoverOnMapArea;
		currentZoomFactor = 1f;
		targetZoomFactor = 1f;
		prefabMapIcon = Resources.Load(A.WO.CC(235135), typeof(GameObject)) as GameObject;
		maskLayers[0] = Resources.Load(A.WO.CC(235182), typeof(Texture2D)) as Texture2D;
		maskLayers[1] = Resources.Load(A.WO.CC(235225), typeof(Texture2D)) as Texture2D;
		maskLayers[2] = Resources.Load(A.WO.CC(235268), typeof(Texture2D)) as Texture2D;
		maskLayers[3] = Resources.Load(A.WO.CC(235311), typeof(Texture2D)) as Texture2D;
		maskLayers[4] = Resources.Load(A.WO.CC(235354), typeof(Texture2D)) as Texture2D;
		cursorAdd = Resources.Load(A.WO.CC(235397), typeof(Texture2D)) as Texture2D;
		cursorNormal = Resources.Load(A.WO.CC(235442), typeof(Texture2D)) as Texture2D;
		XUiController resetPositionButton = GetChildById(A.WO.CC(235483));
		resetPositionButton.OnPress += buttonResetPositionOnPressed;
		labelPlayerPos = (XUiV_Label)GetChildById(A.WO.CC(235504)).ViewComponent;
		labelCursorPos = (XUiV_Label)GetChildById(A.WO.CC(235523)).ViewComponent;
		XUiController spawnPosButton = GetChildById(A.WO.CC(235542));
		spawnPosButton.OnPress += repositionMapToSpawnPosOnPress;
		labelSpawnPos = (XUiV_Label)GetChildById(A.WO.CC(235565)).ViewComponent;
		XUiController resetMarkerButton = GetChildById(A.WO.CC(235586));
		resetMarkerButton.OnPress += resetMarkerOnPressed;
		labelMarkerDistance = (XUiV_Label)GetChildById(A.WO.CC(235611)).ViewComponent;
		// _init may return early when no world or local player exists yet; Update retries until it
		// succeeds.
		_init();
		distanceUnit = Localization.Get(A.WO.CC(235644), string.Empty);
	}

	public override void OnOpen()
	{
		base.OnOpen();
		// Sub-windows are hidden on every open, even when the map is already marked open and the
		// rest is skipped.
		closeSubWindows();
		if (isMapOpen)
		{
			return;
		}
		isMapOpen = true;
		player = GameManager.Instance.World.GetLocalPlayer();
		// Mask layers are read outside edit mode only; maskLayerSize comes from layer 0, so all
		// five layers are read as that same size.
		if (!GameManager.Instance.IsEditMode() && maskLayers.Length == 5)
		{
			maskLayerSize = maskLayers[0].width;
			for (int i = 0; i < 5; i++)
			{
				maskLayerPixels[i] = maskLayers[i].GetPixels32();
			}
			hasMaskLayers = true;
		}
		_init();
		setMaskVars();
		// Centres both the texture and the view on the player, which also triggers a full redraw.
		PositionMapAt(player.GetPosition());
	}

	public override void OnClose()
	{
		base.OnClose();
		if (!isMapOpen)
		{
			return;
		}
		isMapOpen = false;
		// Clearing these flags makes the next Update rebind the textures through _init.
		isMapInitialized = false;
		isFogInitialized = false;
		if (cursorSetByUs)
		{
			cursorSetByUs = false;
			Cursor.SetCursor(cursorNormal, Vector2.zero, CursorMode.Auto);
			XUiC_ToolTip.Current.ToolTip = string.Empty;
		}
	}

	public override void Update(float _dt)
	{
		base.Update(_dt);
		// Nothing updates while the window group is hidden or the game is not running.
		if (!windowGroup.isShowing || !XUi.IsGameRunning())
		{
			return;
		}
		if (!isMapInitialized)
		{
			_init();
		}
		// The countdown is decremented before new data is checked, so data arriving again within
		// half a second restarts it: data at t=0 and t=0.3 gives a single rebuild near t=0.8.
		if (shouldRedoRegionsCountdown > 0f)
		{
			shouldRedoRegionsCountdown -= Time.deltaTime;
			if (shouldRedoRegionsCountdown <= 0f)
			{
				isMapInitialized = false;
				isFogInitialized = false;
				fullUpdateMap();
			}
		}
		if (player.ChunkObserver.mapDatabase.IsNetworkDataAvail())
		{
			shouldRedoRegionsCountdown = 0.5f;
			player.ChunkObserver.mapDatabase.ResetNetworkDataAvail();
		}
		Vector3 playerPos = GameManager.Instance.World.GetLocalPlayer().GetPosition();
		labelPlayerPos.Text = string.Format(A.WO.CC(62105), GameUtils.WorldPosLatToStr(playerPos), GameUtils.WorldPosLongToStr(playerPos));
		Vector3 cursorPos = screenToMapPos(Input.mousePosition);
		labelCursorPos.Text = string.Format(A.WO.CC(62105), GameUtils.WorldPosLatToStr(cursorPos), GameUtils.WorldPosLongToStr(cursorPos));
		labelCursorPos.UiTransform.gameObject.SetActive(isMouseHoveringOverMap);
		if (player.SpawnPoints.Count > 0)
		{
			Vector3 spawnPos = player.SpawnPoints[0].ToVector3();
			labelSpawnPos.Text = string.Format(A.WO.CC(62105), GameUtils.WorldPosLatToStr(spawnPos), GameUtils.WorldPosLongToStr(spawnPos));
		}
		else
		{
			labelSpawnPos.Text = string.Empty;
		}
		string markerText = string.Empty;
		// A zero marker position means no marker; otherwise the distance is divided by 1000, so
		// 2500 units shows as 2.5 in distanceUnit.
		if (player.markerPosition != Vector3i.zero)
		{
			float distance = (player.position - player.markerPosition.ToVector3()).magnitude / 1000f;
			markerText = string.Format(A.WO.CC(62105), distance.ToString(A.WO.CC(82034)), distanceUnit);
		}
		labelMarkerDistance.Text = markerText;
		// Exponential easing: at 60 frames per second each frame closes about 8% of the remaining
		// gap to the target zoom.
		currentZoomFactor = Mathf.Lerp(currentZoomFactor, targetZoomFactor, 5f * Time.deltaTime);
		setMaskVars();
		updateMapObjects();
	}

	private void _init()
	{
		// Returning here leaves isMapInitialized false, so Update calls _init again.
		if (GameManager.Instance.World == null || GameManager.Instance.World.GetLocalPlayer() == null)
		{
			return;
		}
		player = GameManager.Instance.World.GetLocalPlayer();
		isMapInitialized = true;
		mapView.Material.SetTexture(A.WO.CC(71203), mapTexture);
		mapView.Material.SetTexture(A.WO.CC(208910), mapFog);
		mapView.Size = new Vector2i(MAPSIZE, MAPSIZE);
	}

	private void fullUpdateMap()
	{
		// Clearing the drawn set makes updateMapTexture redraw every known chunk around the new
		// centre.
		regionIsScheduled.Clear();
		updateFogTexture();
		updateMapTexture();
		// Only a remote client reports its texture centre, floored to integers, and only when it
		// changed.
		if (GameManager.Instance.World.IsRemote() && !lastSentMapPosition.Equals(mapTextureCenter))
		{
			lastSentMapPosition = mapTextureCenter;
			SingletonMonoBehaviour<ConnectionManager>.Instance.SendToServer(new NetPackageMapPosition(player.entityId, new Vector2i(Utils.Fastfloor(mapTextureCenter.x), Utils.Fastfloor(mapTextureCenter.y))), false);
		}
	}

	private void updateFogTexture()
	{
		// All fog pixels reset to zero before known chunks are painted again.
		Array.Clear(fogColors, 0, fogColors.Length);
		// World coordinate of texture column and row 0: the centre minus half the texture side,
		// 1040.
		int startX = (int)mapTextureCenter.x - MAPSIZE_X / 2;
		int startZ = (int)mapTextureCenter.y - MAPSIZE_X / 2;
		for (int x = 0; x < MAPSIZE_X; x += 16)
		{
			for (int z = 0; z < MAPSIZE_X; z += 16)
			{
				int chunkX = World.toChunkXZ(startX + x);
				int chunkZ = World.toChunkXZ(startZ + z);
				if (!player.ChunkObserver.mapDatabase.Contains(WorldChunkCache.MakeChunkKey(chunkX, chunkZ)))
				{
					continue;
				}
				// Without mask layers each known chunk gets a flat 16x16 block with alpha 190.
				if (!hasMaskLayers)
				{
					for (int dx = 0; dx < 16; dx++)
					{
						for (int dz = 0; dz < 16; dz++)
						{
							fogColors[x + dx + (z + dz) * MAPSIZE_X] = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, 190);
						}
					}
					continue;
				}
				// Layer bits: 1 when the +x neighbour is known, 2 when the +z neighbour is known;
				// when both are known and the diagonal is too, layer becomes 4. Example: +x and +z
				// known but diagonal unknown gives layer 3.
				int layer = 0;
				if (player.ChunkObserver.mapDatabase.Contains(WorldChunkCache.MakeChunkKey(chunkX + 1, chunkZ)))
				{
					layer |= 1;
				}
				if (player.ChunkObserver.mapDatabase.Contains(WorldChunkCache.MakeChunkKey(chunkX, chunkZ + 1)))
				{
					layer |= 2;
				}
				if (layer == 3 && player.ChunkObserver.mapDatabase.Contains(WorldChunkCache.MakeChunkKey(chunkX + 1, chunkZ + 1)))
				{
					layer = 4;
				}
				Color32[] mask = maskLayerPixels[layer];
				// Mask tiles may be wider than a chunk and spill into following tiles, so pixels
				// past the texture edge are skipped.
				for (int mx = 0; mx < maskLayerSize; mx++)
				{
					if (x + mx >= MAPSIZE_X)
					{
						continue;
					}
					for (int mz = 0; mz < maskLayerSize; mz++)
					{
						if (z + mz >= MAPSIZE_X)
						{
							continue;
						}
						int index = x + mx + (z + mz) * MAPSIZE_X;
						float current = fogColors[index].a;
						float maskValue = mask[mx + mz * maskLayerSize].r;
						// Overlaps combine by taking the larger of the current alpha and the
						// mask's red channel, then capping at 190, so the order of tiles does not
						// change the result.
						byte alpha = (byte)(current > maskValue ? current : maskValue);
						if (alpha >= 190)
						{
							alpha = 190;
						}
						fogColors[index].a = alpha;
					}
				}
			}
		}
		mapFog.SetPixels32(fogColors);
		mapFog.Apply();
		isFogInitialized = true;
	}

	private void updateMapTexture()
	{
		int startX = (int)mapTextureCenter.x - MAPSIZE_X / 2;
		int startZ = (int)mapTextureCenter.y - MAPSIZE_X / 2;
		bool changed = false;
		for (int x = 0; x < MAPSIZE_X; x += 16)
		{
			for (int z = 0; z < MAPSIZE_X; z += 16)
			{
				int chunkX = World.toChunkXZ(startX + x);
				int chunkZ = World.toChunkXZ(startZ + z);
				if (!player.ChunkObserver.mapDatabase.Contains(WorldChunkCache.MakeChunkKey(chunkX, chunkZ)))
				{
					continue;
				}
				long key = WorldChunkCache.MakeChunkKey(chunkX, chunkZ);
				// Only chunks not drawn since the last clear are copied, and the texture is
				// uploaded only when something changed.
				if (!regionIsScheduled.Contains(key))
				{
					drawRegion(x, z, key);
					changed = true;
				}
			}
		}
		if (changed && mapTexture != null && mapColors != null)
		{
			mapTexture.SetPixels32(mapColors);
			mapTexture.Apply();
		}
	}

	private void drawRegion(int _x, int _z, long _key)
	{
		// A null color array leaves the key unrecorded, so that chunk is tried again on the next
		// pass.
		ushort[] colors = player.ChunkObserver.mapDatabase.GetMapColors(_key);
		if (colors == null || mapColors == null)
		{
			return;
		}
		for (int i = 0; i < colors.Length; i++)
		{
			// The 16x16 chunk colors are row-major: index 37 lands at x offset 5, z offset 2
			// inside the tile.
			mapColors[_x + i % 16 + (_z + i / 16) * MAPSIZE_X] = Utils.FromColor5To32(colors[i]);
		}
		regionIsScheduled.Add(_key);
	}

	private void setMaskVars()
	{
		// border is the texture margin around the visible window and scale is the visible
		// fraction. At zoom 1, border = (2080-336)/2 = 872 and scale = 336/2080 ≈ 0.16.
		float border = (MAPSIZE_X - VIEWAREASIZE * currentZoomFactor) / 2f;
		float scale = VIEWAREASIZE * currentZoomFactor / MAPSIZE_X;
		// First vector: window offset relative to the texture centre, normalized by texture size.
		// Second vector: the same offset built from the absolute view position.
		float offsetX = (border + (mapViewPosition.x - mapTextureCenter.x)) / MAPSIZE_X;
		float offsetY = (border + (mapViewPosition.y - mapTextureCenter.y)) / MAPSIZE_X;
		Shader.SetGlobalVector(A.WO.CC(235671), new Vector4(offsetX, offsetY, scale, scale));
		offsetX = (border + mapViewPosition.x) / MAPSIZE_X;
		offsetY = (border + mapViewPosition.y) / MAPSIZE_X;
		Shader.SetGlobalVector(A.WO.CC(235710), new Vector4(offsetX, offsetY, scale, scale));
	}

	private void mouseDragOnMapArea(XUiController _sender, OnDragEventArgs _e)
	{
		Vector2 delta = _e.MousePositionDelta;
		float pixelRatio = XUi.GetPixelRatioFactor();
		// Converts the mouse delta to world units and subtracts it so the map follows the cursor:
		// 10 pixels at ratio 1 and zoom 1 move the view about 4.72 units.
		mapViewPosition -= delta * pixelRatio * WINDOW2MAP * currentZoomFactor;
		mapViewPosition = GameManager.Instance.World.ClampToValidWorldPosForMap(mapViewPosition);
		bool moved = false;
		// The texture centre moves in whole 16-unit steps toward the view until it lies within 16
		// units. Example: an x gap of 40 takes two steps, leaving 8.
		while (mapTextureCenter.x - mapViewPosition.x >= 16f)
		{
			mapTextureCenter.x -= 16f;
			moved = true;
		}
		while (mapTextureCenter.x - mapViewPosition.x <= -16f)
		{
			mapTextureCenter.x += 16f;
			moved = true;
		}
		while (mapTextureCenter.y - mapViewPosition.y >= 16f)
		{
			mapTextureCenter.y -= 16f;
			moved = true;
		}
		while (mapTextureCenter.y - mapViewPosition.y <= -16f)
		{
			mapTextureCenter.y += 16f;
			moved = true;
		}
		if (moved)
		{
			fullUpdateMap();
		}
		closeSubWindows();
	}

	private void mouseWheelOnMapArea(XUiController _sender, OnScrollEventArgs _e)
	{
		// The new target is taken from the current eased zoom, so rapid scrolling does not pile
		// up: current 1 with delta 0.1 gives 0.4, clamped to 0.7.
		targetZoomFactor = Utils.FastClamp(currentZoomFactor - _e.Delta * 6f, MIN_ZOOM, MAX_ZOOM);
		if (_e.Delta < 0f)
		{
			Audio.Manager.PlayInsidePlayerHead(A.WO.CC(235753));
		}
		else
		{
			Audio.Manager.PlayInsidePlayerHead(A.WO.CC(235776));
		}
		closeSubWindows();
	}

	private void updateMapObject(EnumMapObjectType _type, long _key, string _spriteName, Vector3 _pos, Vector3 _size, Transform _prefab)
	{
		GameObject spriteObject;
		if (!spriteMapObjects.ContainsKey(_key))
		{
			spriteObject = NGUITools.AddChild(mapAreaPanTransform.gameObject, _prefab.gameObject);
			spriteObject.GetComponent<UISprite>().depth = 20;
			if (spriteObject)
			{
				spriteObject.name = _spriteName;
				spriteObject.GetComponent<UISprite>().depth = 1;
				typedMapObjects[_key] = new MapObject(_type, _pos, _key, null, true);
				spriteMapObjects[_key] = spriteObject;
			}
		}
		else
		{
			spriteObject = spriteMapObjects[_key];
		}
		if (spriteObject != null)
		{
			float scale = getMapScaleRatio();
			UISprite sprite = spriteObject.GetComponent<UISprite>();
			sprite.width = (int)(_size.x * scale);
			sprite.height = (int)(_size.y * scale);
			spriteObject.transform.localPosition = mapToScreenPos(_pos);
			spriteObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			stillExistingObjects.Add(_key);
		}
	}

	private float getMapScaleRatio()
	{
		// At zoom 1 the ratio is 0.5; at zoom 0.7 it is about 0.71; at zoom 6.15 it would be about
		// 0.08 and is clamped to 0.15.
		return Utils.FastClamp(1f / (currentZoomFactor * 2f), 0.15f, 20f);
	}

	private void handleSpriteMapObject(List<MapObject> _objects, bool _checkForSelection = false)
	{
		bool isHoveringObject = false;
		for (int i = 0; i < _objects.Count; i++)
		{
			MapObject mapObject = _objects[i];
			// The object type fills the upper 32 bits, so objects of different types with the same
			// key get separate icons.
			long key = (long)mapObject.type << 32 | mapObject.key;
			// Disabled icons are not added to stillExistingObjects, so their existing sprites are
			// removed later in the same update.
			if (!mapObject.IsMapIconEnabled())
			{
				continue;
			}
			GameObject iconObject;
			UISprite sprite;
			if (!spriteMapObjects.ContainsKey(key))
			{
				// Sprite name, depth and blinking are set only when the icon is created; size,
				// color, rotation and position are refreshed on every call.
				iconObject = NGUITools.AddChild(mapAreaPanTransform.gameObject, prefabMapIcon);
				sprite = iconObject.transform.Find(A.WO.CC(69069)).GetComponent<UISprite>();
				sprite.spriteName = mapObject.GetMapIcon();
				sprite.depth = mapObject.GetLayerForMapIcon();
				sprite.gameObject.GetComponent<TweenAlpha>().enabled = mapObject.IsMapIconBlinking();
				typedMapObjects[key] = mapObject;
				spriteMapObjects[key] = iconObject;
			}
			else
			{
				iconObject = spriteMapObjects[key];
			}
			string displayName = mapObject.IsShowName() ? mapObject.GetName() : null;
			if (displayName != null)
			{
				UILabel label = iconObject.transform.Find(A.WO.CC(182013)).GetComponent<UILabel>();
				label.text = displayName;
				label.gameObject.SetActive(true);
				label.color = mapObject.GetMapIconColor();
			}
			float scale = getMapScaleRatio();
			sprite = iconObject.transform.FindChild(A.WO.CC(69069)).GetComponent<UISprite>();
			Vector3 iconScale = mapObject.GetMapIconScale() * scale;
			sprite.width = (int)(iconSize * iconScale.x);
			sprite.height = (int)(iconSize * iconScale.y);
			sprite.color = mapObject.GetMapIconColor();
			// The icon turns by the object's negated yaw, matching the map's orientation.
			sprite.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, -mapObject.GetRotation().y);
			iconObject.transform.localPosition = mapToScreenPos(mapObject.GetPosition());
			if (mapObject.IsCenterOnLeftBottomCorner())
			{
				iconObject.transform.localPosition += new Vector3(sprite.width / 2, sprite.height / 2, 0f);
			}
			// Hover test: the icon position has y flipped and is shifted by 20, then compared with
			// the mouse in the same local space; within 30 units counts as a hover.
			if (_checkForSelection)
			{
				Vector3 iconPos = mapToScreenPos(mapObject.GetPosition());
				iconPos.y = -iconPos.y;
				iconPos -= new Vector3(20f, 20f, 0f);
				Vector3 mousePos = unAdjustMouseToMapArea(Input.mousePosition);
				if (Utils.FastAbs((iconPos - mousePos).magnitude) < 30f)
				{
					if (!cursorSetByUs)
					{
						Cursor.SetCursor(cursorAdd, Vector2.zero, CursorMode.Auto);
						cursorSetByUs = true;
					}
					// The tooltip and the waypoint list selection change only when the hovered
					// name differs from the current tooltip.
					if (XUiC_ToolTip.Current.ToolTip != mapObject.GetName() && !string.IsNullOrEmpty(mapObject.GetName()))
					{
						XUiC_ToolTip.Current.ToolTip = mapObject.GetName();
						if (mapObject is MapObjectWaypoint)
						{
							selectWaypointInMapWaypointList(((MapObjectWaypoint)mapObject).waypoint);
						}
					}
					isHoveringObject = true;
				}
			}
			stillExistingObjects.Add(key);
		}
		// When no icon in this list is hovered, a cursor this controller changed is restored and
		// the tooltip is cleared.
		if (_checkForSelection && !isHoveringObject && cursorSetByUs)
		{
			cursorSetByUs = false;
			Cursor.SetCursor(cursorNormal, Vector2.zero, CursorMode.Auto);
			XUiC_ToolTip.Current.ToolTip = string.Empty;
		}
	}

	protected virtual void updateMapObjects()
	{
		World world = GameManager.Instance.World;
		// Each handle call adds the keys it shows; any key left out is marked, and removal happens
		// after the loop so the dictionaries are not changed during enumeration.
		stillExistingObjects.Clear();
		handleSpriteMapObject(world.objectsOnMap.GetList(EnumMapObjectType.Entity), false);
		handleSpriteMapObject(world.objectsOnMap.GetList(EnumMapObjectType.SleepingBag), false);
		handleSpriteMapObject(world.objectsOnMap.GetList(EnumMapObjectType.MapMarker), true);
		handleSpriteMapObject(world.objectsOnMap.GetList(EnumMapObjectType.Backpack), false);
		handleSpriteMapObject(world.objectsOnMap.GetList(EnumMapObjectType.Quest), false);
		handleSpriteMapObject(world.objectsOnMap.GetList(EnumMapObjectType.TreasureChest), false);
		handleSpriteMapObject(world.objectsOnMap.GetList(EnumMapObjectType.VendingMachine), false);
		// When the stat is off, supply drop icons go untouched and are therefore removed.
		if (GameStats.GetBool(EnumGameStats.AirDropMarker))
		{
			handleSpriteMapObject(world.objectsOnMap.GetList(EnumMapObjectType.SupplyDrop), false);
		}
		foreach (long key in typedMapObjects.Keys)
		{
			if (!stillExistingObjects.Contains(key))
			{
				typedMapObjects.MarkToRemove(key);
				spriteMapObjects.MarkToRemove(key);
			}
		}
		typedMapObjects.RemoveAllMarked(removeMarkedObject);
		spriteMapObjects.RemoveAllMarked(removeMarkedSprite);
		player.selectedSpawnPointKey = -1L;
	}

	private Vector3 mapToScreenPos(Vector3 _inMapPos)
	{
		// A world offset from the view centre is scaled by MAP2WINDOW divided by zoom. At zoom 1,
		// an object 10 units east of the view sits at x = 21.19 + 356. The y value is negated
		// because the widget's y axis points down.
		return new Vector3((_inMapPos.x - mapViewPosition.x) * MAP2WINDOW / currentZoomFactor + screenPosition.x, (_inMapPos.z - mapViewPosition.y) * MAP2WINDOW / currentZoomFactor - screenPosition.y, 0f);
	}

	private Vector3 unAdjustMouseToMapArea(Vector3 _mousePos)
	{
		// The mouse is moved to screen-centre origin and scaled by the pixel ratio. Fixed offsets
		// and a y flip then move it into map-area coordinates, and the result is scaled.
		Vector3 pos = new Vector3((_mousePos.x - Screen.width / 2) * XUi.GetPixelRatioFactor(), (_mousePos.y - Screen.height / 2) * XUi.GetPixelRatioFactor(), 0f);
		pos.x += 217f;
		pos.y -= 362f;
		pos.y = -pos.y;
		return pos * 0.9493333f;
	}

	private Vector3 screenToMapPos(Vector3 _screenPos)
	{
		Vector3 pos = unAdjustMouseToMapArea(_screenPos);
		// The inverse of mapToScreenPos: returns world x and z with y set to 0.
		return new Vector3((pos.x - screenPosition.x) / MAP2WINDOW * currentZoomFactor + mapViewPosition.x, 0f, -(pos.y - screenPosition.y) / MAP2WINDOW * currentZoomFactor + mapViewPosition.y);
	}

	private void teleportToPosition(Vector3 _mousePos)
	{
		Vector3 target = screenToMapPos(_mousePos);
		// The player is placed at a fixed height of 180 and respawned as a teleport; clearing the
		// drawn set makes the next full update redraw all known chunks.
		player.SetPosition(new Vector3(target.x, 180f, target.z));
		player.Respawn(RespawnType.Teleport);
		regionIsScheduled.Clear();
	}

	private void mousePressOnMapArea(XUiController _sender, OnPressEventArgs _e)
	{
		closeSubWindows();
	}

	private void mouseRightPressOnMapArea(XUiController _sender, EventArgs _e)
	{
		closeSubWindows();
		// Control plus right-click teleports only when teleport is enabled by the game stat or the
		// debug menu preference; otherwise the click opens the popup at the mouse.
		if (Input.GetKey(KeyCode.LeftControl))
		{
			if (GameStats.GetBool(EnumGameStats.IsTeleportEnabled) || GamePrefs.GetBool(EnumGamePrefs.DebugMenuEnabled))
			{
				teleportToPosition(Input.mousePosition);
			}
		}
		else
		{
			rightClickMousePosition = Input.mousePosition;
			XUi.Instance.GetWindow(A.WO.CC(235801)).IsVisible = false;
			XUiV_Window popupWindow = XUi.Instance.GetWindow(A.WO.CC(235844));
			popupWindow.Position = XUi.GetMouseXUIPosition();
			popupWindow.IsVisible = true;
		}
	}

	private void mouseHoverOnMapArea(XUiController _sender, OnHoverEventArgs _e)
	{
		isMouseHoveringOverMap = _e.IsOver;
	}

	private void buttonResetPositionOnPressed(XUiController _sender, EventArgs _e)
	{
		PositionMapAt(player.GetPosition());
		closeSubWindows();
	}

	private void repositionMapToSpawnPosOnPress(XUiController _sender, EventArgs _e)
	{
		if (player.SpawnPoints.Count == 0)
		{
			return;
		}
		PositionMapAt(player.SpawnPoints[0].ToVector3());
		closeSubWindows();
	}

	public void OnSetWaypoint()
	{
		// Uses the saved right-click position, not the current mouse, since the popup sits between
		// the two.
		player.markerPosition = World.worldToBlockPos(screenToMapPos(rightClickMousePosition));
		closeSubWindows();
	}

	public void OnWaypointEntryChosen(string _iconName)
	{
		lastSelectedWaypointIcon = _iconName;
	}

	public void OnWaypointCreated(string _name)
	{
		Waypoint waypoint = new Waypoint();
		// The icon comes from the last OnWaypointEntryChosen call, and the map object's id is the
		// list count after adding.
		waypoint.pos = World.worldToBlockPos(screenToMapPos(rightClickMousePosition));
		waypoint.icon = lastSelectedWaypointIcon;
		waypoint.name = _name;
		EntityPlayer localPlayer = GameManager.Instance.World.GetLocalPlayer();
		localPlayer.Waypoints.List.Add(waypoint);
		closeSubWindows();
		XUiC_MapWaypointList waypointList = (XUiC_MapWaypointList)Parent.GetChildById(A.WO.CC(235881));
		waypointList.UpdateWaypointsList(null);
		MapObjectWaypoint mapObject = new MapObjectWaypoint(localPlayer.Waypoints.List.Count, waypoint);
		// Adding the waypoint to the world's map objects lets the next updateMapObjects give it an
		// icon.
		GameManager.Instance.World.objectsOnMap.Add(mapObject);
		selectWaypointInMapWaypointList(mapObject.waypoint);
		Audio.Manager.PlayInsidePlayerHead(A.WO.CC(235906));
	}

	private void resetMarkerOnPressed(XUiController _sender, EventArgs _e)
	{
		// The sound depends on whether a marker existed; a zero vector means no marker.
		if (player.markerPosition == Vector3i.zero)
		{
			Audio.Manager.PlayInsidePlayerHead(A.WO.CC(109955));
		}
		else
		{
			Audio.Manager.PlayInsidePlayerHead(A.WO.CC(235937));
		}
		player.markerPosition = Vector3i.zero;
	}

	private void selectWaypointInMapWaypointList(Waypoint _wpt)
	{
		XUiC_MapWaypointList waypointList = (XUiC_MapWaypointList)Parent.GetChildById(A.WO.CC(235881));
		waypointList.SelectWaypoint(_wpt);
	}

	private void closeSubWindows()
	{
		XUi.Instance.GetWindow(A.WO.CC(235844)).IsVisible = false;
		XUi.Instance.GetWindow(A.WO.CC(235801)).IsVisible = false;
		XUi.Instance.GetWindow(A.WO.CC(235974)).IsVisible = false;
		XUi.Instance.GetWindow(A.WO.CC(236023)).IsVisible = false;
	}

	public void PositionMapAt(Vector3 _worldPos)
	{
		int x = (int)_worldPos.x;
		int z = (int)_worldPos.z;
		// Turns the left edge (x - 1040) into a chunk index and back, then adds 1040 again, so the
		// texture's edge falls on a chunk boundary.
		mapTextureCenter = new Vector2(World.toChunkXZ(x - MAPSIZE_X / 2) * 16 + MAPSIZE_X / 2, World.toChunkXZ(z - MAPSIZE_X / 2) * 16 + MAPSIZE_X / 2);
		mapViewPosition = mapTextureCenter;
		// Only the view is clamped to the valid map area; the texture centre keeps its snapped
		// value.
		mapViewPosition = GameManager.Instance.World.ClampToValidWorldPosForMap(mapViewPosition);
		fullUpdateMap();
	}

	private void removeMarkedObject(long _key)
	{
		typedMapObjects.Remove(_key);
	}

	private void removeMarkedSprite(long _key)
	{
		// The GameObject is destroyed before its entry is removed, so the lookup still finds it.
		UnityEngine.Object.Destroy(spriteMapObjects[_key]);
		spriteMapObjects.Remove(_key);
	}
}
