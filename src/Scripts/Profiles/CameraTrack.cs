using UnityEngine;

public class CameraTrack : MonoBehaviour
{
	public Transform target;
}
