// Stand-in for NGUI's UICamera: the UI camera, and the ray from the mouse that hits the topmost enabled box collider.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static Camera currentCamera;
	public static RaycastHit lastHit;

	public static bool Raycast(Vector3 _inPos)
	{
		BoxCollider best = null;
		foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
		{
			Vector3 p = box.transform.position;
			if (box.enabled && System.Math.Abs(_inPos.x - p.x) <= box.size.x / 2f && System.Math.Abs(_inPos.y - p.y) <= box.size.y / 2f && (best == null || p.z <= best.transform.position.z))
			{
				best = box;
			}
		}
		lastHit = new RaycastHit(best);
		return best != null;
	}
}
