/*
 * Root menu level that adds a label with the localized name of the item the manager reports.
 */
using UnityEngine;

public class NGUIItemContextMenuLevelRoot : ContextMenuLevel
{
	public override void Initialize(UIContextMenuManager _manager, GameObject _decorationPrefab, Vector3 _openPoint, Vector2 _openPointFlipOffsets)
	{
		base.Initialize(_manager, _decorationPrefab, _openPoint, _openPointFlipOffsets);
		ItemStack stack = _manager.GetItemStack();
		UILabel label = new GameObject("ItemName").AddComponent<UILabel>();
		label.transform.parent = transform;
		label.transform.localPosition = new Vector3(UIContextMenuManager.MenuMinWidth / 2f, -RowHeight / 2f, 0f);
		// A null or empty stack shows an empty label.
		label.text = stack == null || stack.IsEmpty() ? "" : ItemClass.GetForId(stack.itemValue.type).localizedName;
	}
}
