using UnityEngine;

public class NGUIWindowManager : MonoBehaviour
{
	public static NGUIWindowManager Instance;

	private void Awake()
	{
		Instance = this;
	}

	public Transform GetWindow(EnumNGUIWindow _window)
	{
		return transform.Find(_window.ToString());
	}
}
