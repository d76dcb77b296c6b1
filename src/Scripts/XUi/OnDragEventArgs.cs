/*
 * Drag event data: the position delta passed to Dragged.
 */
using UnityEngine;

public class OnDragEventArgs
{
	public Vector2 MousePositionDelta;
}
