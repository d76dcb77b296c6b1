using UnityEngine;

public interface INGuiButtonOnClick
{
	void NGuiButtonOnClick(Transform _t);
}
