/*
 * Searches a transform's descendants depth-first for the first one with a given name. A child's
 * whole subtree is searched before its next sibling, and the parent itself is never matched.
 */
using UnityEngine;

public static class Extensions
{
	public static Transform FindInChilds(Transform _parent, string _name)
	{
		for (int i = 0; i < _parent.childCount; i++)
		{
			Transform child = _parent.GetChild(i);
			if (child.name == _name)
			{
				return child;
			}
			child = FindInChilds(child, _name);
			if (child != null)
			{
				return child;
			}
		}
		return null;
	}
}
