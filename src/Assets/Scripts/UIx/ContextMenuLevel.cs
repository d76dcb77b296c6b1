/*
 * Base for one level of a context menu: places itself at the open point, flipping left or up when
 * it would leave the screen, and adds a decoration sprite one row high.
 */
using UnityEngine;

public class ContextMenuLevel : MonoBehaviour
{
	protected const int RowHeight = 24;

	/// <summary>
	/// Static, so all menu levels share one holder.
	/// </summary>
	public static CraftDataHolder CraftData = new CraftDataHolder();
	public GameObject parentContextMenuLevel;
	public GameObject childContextMenuLevel;

	public virtual void Initialize(UIContextMenuManager _manager, GameObject _decorationPrefab, Vector3 _openPoint, Vector2 _openPointFlipOffsets)
	{
		int width = UIContextMenuManager.MenuMinWidth;
		// e.g. width 200 on a 1920 screen opened at x 1800 overflows to 2000, so x becomes 1600
		// minus the flip offset.
		float x = _openPoint.x + width > Screen.width ? _openPoint.x - width - _openPointFlipOffsets.x : _openPoint.x;
		// Flips upward when a row would fall below y 0.
		float y = _openPoint.y - RowHeight < 0f ? _openPoint.y + RowHeight + _openPointFlipOffsets.y : _openPoint.y;
		transform.localPosition = new Vector3(x, y, 0f);
		UISprite decoration = ((GameObject)Instantiate(_decorationPrefab)).GetComponent<UISprite>();
		decoration.transform.parent = transform;
		decoration.transform.localPosition = new Vector3(width / 2f, -RowHeight / 2f, 0f);
		decoration.width = width;
		decoration.height = RowHeight;
	}
}
