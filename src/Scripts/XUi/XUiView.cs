/*
 * View base whose visibility reads and sets the active flag of its UI transform's object.
 */
using UnityEngine;

public class XUiView
{
	public string id;

	public XUiController Controller { get; set; }

	public Transform UiTransform { get; set; }

	public bool IsVisible
	{
		get { return UiTransform.gameObject.activeSelf; }
		set { UiTransform.gameObject.SetActive(value); }
	}
}
