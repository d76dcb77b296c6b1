/*
 * Holds an item stack and opens the item context menu at the mouse position on right-click.
 */
using UnityEngine;

public class NGuiDragAndDropItem : MonoBehaviour
{
	public ItemStack itemStack = ItemStack.Empty;

	public ItemStack GetItemStack()
	{
		return itemStack;
	}

	public NGuiDragAndDropContainer getDragAndDropContainer()
	{
		// Null when there is no parent or the parent has no container component.
		return transform.parent != null ? transform.parent.GetComponent<NGuiDragAndDropContainer>() : null;
	}

	private void OnRightClick(bool _isPressed)
	{
		// Acts on press only, not on release.
		if (_isPressed)
		{
			UIContextMenuManager.ShowItemContextMenu(this, getDragAndDropContainer(), Input.mousePosition);
		}
	}
}
