/*
 * Color picker that turns a press position into a hue-and-brightness color and raises
 * OnSelectedColorChanged.
 */
using System;
using UnityEngine;

public class XUiC_ColorPicker : XUiController
{
	public event Action<Color> OnSelectedColorChanged;

	public Color SelectedColor { get; set; }

	protected override void OnPressed(OnPressEventArgs _e)
	{
		base.OnPressed(_e);
		Vector3 p = Input.mousePosition - ViewComponent.UiTransform.position;
		// Horizontal offset 0 to 256 maps to hue 0 to 6 and vertical offset to brightness 0 to 1,
		// both clamped.
		float hue = Math.Clamp(p.x / 256f, 0f, 1f) * 6f;
		float value = Math.Clamp(p.y / 256f, 0f, 1f);
		// Full-saturation hue ramp: hue 0 gives red, 2 green and 4 blue, each scaled by
		// brightness.
		SelectedColor = new Color(value * Math.Clamp(Math.Abs(hue - 3f) - 1f, 0f, 1f), value * Math.Clamp(2f - Math.Abs(hue - 2f), 0f, 1f), value * Math.Clamp(2f - Math.Abs(hue - 4f), 0f, 1f));
		if (OnSelectedColorChanged != null)
		{
			OnSelectedColorChanged(SelectedColor);
		}
	}
}
