/*
 * Forwards NGUI's OnClick message to a delegate, passing the clicked object's transform.
 */
using UnityEngine;

public class NGuiButtonOnClickHandler : MonoBehaviour
{
	public INGuiButtonOnClick OnClickDelegate;

	private void OnClick()
	{
		if (OnClickDelegate != null)
		{
			OnClickDelegate.NGuiButtonOnClick(transform);
		}
	}
}
