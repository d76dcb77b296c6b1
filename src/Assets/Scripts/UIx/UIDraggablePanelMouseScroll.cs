using UnityEngine;

// Attach this to any object that has BoxCollider to insure that mouse scroll wheel events
// do not get passed to several draggable panels. When using these it's important to have this
// component because it will check whether the mouse is over the curernt camera and over the
// associated draggable panel. Without this script you will have all draggable panels active
// at the same time for the same on screen.
public class UIDraggablePanelMouseScroll : MonoBehaviour
{
	#region Variables	
	public UnityEngine.GameObject draggablePanel;	
	#endregion	
	
	#region Unity Functions
	
	/// <summary>
	/// Called every frame by Unity to handle GUI rendering
	/// </summary>
	protected void OnGUI()
	{
		// We only want to handle events if the current camera exists
		if (UICamera.currentCamera != null)
		{
			// Next we need a valid draggable panel, otherwise there would be no point
			if (draggablePanel != null && UnityEngine.Event.current != null)
			{
				// Then we need to check if we have received a mouse wheel (scroll wheel) event.
				if (UnityEngine.Event.current.type == UnityEngine.EventType.scrollWheel)
				{
					// First calculate the dimensions of the box relative to the camera
					Bounds boxBounds = NGUIMath.CalculateRelativeWidgetBounds(UICamera.currentCamera.transform, draggablePanel.transform);
					
					// Because the boxbounds seems to be in the middle of the widget
					// We need to shift the bounds so it matches
					boxBounds.center = boxBounds.center + new UnityEngine.Vector3(80, 0, 0);
					
					// Because the mouse position has 0,0 as bottom left
					// but the boxbounds calculation uses 0,0 as the middle
					// or center of the screen. We need to translate it
					UnityEngine.Vector3 screenMiddle = UnityEngine.Input.mousePosition - new UnityEngine.Vector3(Screen.width, Screen.height, 0)/2;
					// Copying the z value makes Contains test only x and y.
					screenMiddle.z = boxBounds.center.z;
					// Check if the translated mouse position lays within the box bounds
					bool mouseOverBox = boxBounds.Contains(screenMiddle);
					
					// Now that we know if the mouse is over the box, we need to send it to the
					// panel. In the panel we also need to check wether we are at the top/bottom
					// of the box, because the scrollbar wont reset if you keep scrolling even though
					// we are at top or bottom.
					UIDraggablePanel panel = draggablePanel.GetComponent<UIDraggablePanel>();
					if (panel != null && panel.verticalScrollBar != null)
					{
						if (mouseOverBox && UnityEngine.Event.current.delta.y != 0)
						{
							// Scrolling up (delta.y < 0) is passed on only while value is not 0,
							// and scrolling down only while it is not 1. Nothing is sent when
							// barSize is 1, since the content then fits.
							if (((panel.verticalScrollBar.value != 0 && UnityEngine.Event.current.delta.y < 0) || (panel.verticalScrollBar.value != 1 && UnityEngine.Event.current.delta.y > 0)) && panel.verticalScrollBar.barSize != 1)
							{
								// DontRequireReceiver keeps SendMessage from raising an error when
								// nothing handles Scroll.
								draggablePanel.SendMessage("Scroll", -UnityEngine.Event.current.delta.y, SendMessageOptions.DontRequireReceiver);
							}
						}
					}
				}			
			}
		}
	}	
	#endregion	
}
