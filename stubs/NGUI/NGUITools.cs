// Stand-in for NGUI's NGUITools: only adding a copy of a prefab under a parent.
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild(GameObject _parent, GameObject _prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(_prefab);
		go.transform.parent = _parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.layer = _parent.layer;
		return go;
	}
}
