/*
 * Popup with header and content labels found by child name; the last instance to wake becomes
 * Instance.
 */
using UnityEngine;

public class NGuiWdwInfoPopup : MonoBehaviour
{
	public static NGuiWdwInfoPopup Instance;
	private UILabel header;
	private UILabel content;

	public string Header
	{
		set { header.text = value; }
	}

	public string Content
	{
		set { content.text = value; }
	}

	private void Awake()
	{
		Instance = this;
		// Requires children named Header and Content that carry UILabel components.
		header = transform.Find("Header").GetComponent<UILabel>();
		content = transform.Find("Content").GetComponent<UILabel>();
	}

	/// <summary>
	/// Sets both texts before activating.
	/// </summary>
	public void Show(string _header, string _content)
	{
		Header = _header;
		Content = _content;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
