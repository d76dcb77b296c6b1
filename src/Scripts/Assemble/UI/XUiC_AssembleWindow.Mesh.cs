/*
 * Builds the preview model: it makes sure a placeholder object sits under the preview texture,
 * then instantiates the item class's mesh resource and keeps it in meshObject.
 */
using UnityEngine;

public partial class XUiC_AssembleWindow
{
	private GameObject Mesh()
	{
		if (noPreview == null)
		{
			noPreview = new GameObject("noPreview");
			noPreview.transform.parent = previewTexture.UiTransform;
		}
		meshObject = (GameObject)Object.Instantiate(Resources.Load(itemClass.MeshFile));
		return meshObject;
	}
}
