/// <summary>
/// Prefab dimensions and rotation, loaded from the prefabs XML section.
/// </summary>
public class Prefab
{
	public Vector3i size;

	public int rotationToFaceNorth;
}
