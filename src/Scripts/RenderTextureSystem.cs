/*
 * Sets up an offscreen scene: a parent object holds a camera that renders into a new render
 * texture with a 24-bit depth buffer, plus a target placed under it. Cleanup destroys the parent,
 * with its children, and the texture.
 */
using UnityEngine;

public class RenderTextureSystem
{
	public GameObject ParentGO;
	public GameObject CameraGO;
	public RenderTexture RenderTex;
	private GameObject target;

	public void Create(string _name, GameObject _target, Vector3 _targetPos, Vector3 _cameraPos, Vector2i _size, bool _orthographic = false)
	{
		ParentGO = new GameObject(_name);
		CameraGO = new GameObject("Camera");
		CameraGO.transform.parent = ParentGO.transform;
		CameraGO.transform.localPosition = _cameraPos;
		RenderTex = new RenderTexture(_size.x, _size.y, 24);
		CameraGO.AddComponent<Camera>().targetTexture = RenderTex;
		SetTarget(_target, _targetPos);
	}

	public void SetTarget(GameObject _target, Vector3 _pos)
	{
		// Passing a different target destroys the previous one; on the first call the previous
		// target is null.
		if (target != _target)
		{
			Object.Destroy(target);
		}
		target = _target;
		target.transform.parent = ParentGO.transform;
		target.transform.localPosition = _pos;
	}

	public void SetEnabled(bool _enabled)
	{
		CameraGO.GetComponent<Camera>().enabled = _enabled;
	}

	public void Cleanup()
	{
		Object.Destroy(ParentGO);
		Object.Destroy(RenderTex);
	}
}
