using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The collider is stretched over the whole screen while a menu is open, so clicks outside the menu
/// reach OnPress and close it.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class UIContextMenuManager : MonoBehaviour
{
	#region Variables
	
	public const int MenuMinWidth = 180;
	public const int MenuMaxWidth = 240;
	public const string MenuLevelOpenSound = "Crafting/craft_click_craft";
	
	/// <summary>
	/// Set in Start and cleared in OnDestroy. The static entry points do nothing while it is null.
	/// </summary>
	private static UIContextMenuManager instance;
	private NGuiDragAndDropItem item;
	private NGuiDragAndDropContainer itemContainer;
	private BoxCollider closeContextMenuCollider;
	private UnityEngine.Vector3 initialRightClickDownPoint = UnityEngine.Vector3.zero;
	private Stack<GameObject> menuLevelStack = new Stack<GameObject>();
	private GameObject contextMenuLevelPrefab;
	private GameObject decorationPrefab;
	private bool waitingForRightClickUp = false;
	private UIRoot uIRoot;
	private int screenHeight;
	private float pixelRatio;
	
	public static bool isConsuming = false;
	
	#endregion
	
	#region Public Functions
	
	public static void ShowItemContextMenu(NGuiDragAndDropItem _item, NGuiDragAndDropContainer _itemContainer, UnityEngine.Vector3 _initialRightClickDownPoint)
	{
		// Make sure that this manager is active
		if (instance == null || !instance.gameObject.activeInHierarchy)
			return;
		
		// Make sure no context menus are open	
		if (IsContextMenuOpen()) HideContextMenu();
		
		// Store item container
		instance.item = _item;
		instance.itemContainer = _itemContainer;
		instance.initialRightClickDownPoint = _initialRightClickDownPoint;
		
		// Activate the boxcollider that fits the whole screen
		instance.closeContextMenuCollider.enabled = true;
		
		// Open item context menu
		instance.OpenContextMenuLevel(typeof(NGUIItemContextMenuLevelRoot), _initialRightClickDownPoint);
	}
	
	
	public static void HideContextMenu()
	{
		if (instance == null || instance.GetMenuLevelCount() == 0) return;
		
		// Destroys every level, top first, then resets the shared craft data and turns off the
		// click catcher.
		while (instance.menuLevelStack.Count > 0)
			GameObject.Destroy(instance.menuLevelStack.Pop());
		
		ContextMenuLevel.CraftData.Reset();
		
		instance.closeContextMenuCollider.enabled = false;
		instance.waitingForRightClickUp = false;
	}
	
	
	/// <summary>
	/// Determines whether any context menu levels are open.
	/// </summary>
	public static bool IsContextMenuOpen()
	{
		return instance != null && instance.menuLevelStack.Count > 0;
	}
	
	
	/// <summary>
	/// Temporarily moves this gameobject far away from others and raycasts to get the item under the cursor.
	/// </summary>
	private void FindClickedItem()
	{
		// First deactivate the boxcollider and find the item under normal circumstances
		closeContextMenuCollider.enabled = false;
		
		// Move the box 999999 feet away so it don't collide with other game objects.
		UnityEngine.Vector3 oldPos = this.transform.localPosition;
		// The screen collider would otherwise be the raycast hit. Moving it out of the way lets
		// the ray reach the item beneath, and it is restored afterwards.
		this.transform.localPosition = this.transform.localPosition + new UnityEngine.Vector3(0, -999999, 0);
        
		// And raycast it. This way we get the correct item under the cursor.
		if (UICamera.Raycast(initialRightClickDownPoint))
		{
			item = UICamera.lastHit.collider.gameObject.GetComponent<NGuiDragAndDropItem>();
			if (item != null)
			{
				itemContainer = item.getDragAndDropContainer();
			}
		}
		
		// Restore box position and active it
		this.transform.localPosition = oldPos;
		closeContextMenuCollider.enabled = true;
	}
	
	#endregion
	
	#region Properties	
	
	/// <summary>
	/// Falls back to a raycast at the original right-click point when no item was given.
	/// </summary>
	public NGuiDragAndDropItem GetItem()
    {
        if (item != null) return item;
        else
        {
            FindClickedItem();
            return item;
        }
    }
	
	public ItemStack GetItemStack()
	{
		return (GetItem() != null ? GetItem().GetItemStack().Clone() : null);
	}
	
	
    public NGuiDragAndDropContainer GetItemContainer()
    {
        if (itemContainer != null) return itemContainer;
        else
        {
            FindClickedItem();
            return itemContainer;
        }
	}
	
	#endregion	
	
	#region Private Functions	
	
	/// <summary>
	/// Gets the count of currently open context menu levels.
	/// </summary>
	public int GetMenuLevelCount()
	{
		return menuLevelStack.Count;
	}
	

	/// <summary>
	/// Gets the top most menu level.
	/// </summary>
	public GameObject GetTopMostMenuLevel()
	{
		return (menuLevelStack.Count > 0 ? menuLevelStack.Peek() : null);
	}


	/// <summary>
	/// Gets the second top most menu level.
	/// </summary>
	public GameObject GetSecondTopMostMenuLevel()
	{
		// Pops and pushes back the top level, so the stack is left unchanged.
		if (menuLevelStack.Count > 1)
		{
			GameObject topObj = menuLevelStack.Pop();
			GameObject secondTopObj = menuLevelStack.Peek();
			menuLevelStack.Push(topObj);
			return secondTopObj;
		}
		return null;
	}
	
	
	/// <summary>
	/// Makes the specified context menu the top most menu.
	/// </summary>
	public void MakeTopMostMenuLevel(GameObject _contextMenuLevel)
	{		
		// Keep removing until we find the specified context menu, destroying the gameobjects along the way
		while (menuLevelStack.Count > 0 && menuLevelStack.Peek() != _contextMenuLevel)
			GameObject.Destroy(instance.menuLevelStack.Pop());
	
		// If we still have menus left we need to remove the reference to the old
		// menu that has been destroyed
		if (menuLevelStack.Count > 0)
			menuLevelStack.Peek().GetComponent<ContextMenuLevel>().childContextMenuLevel = null;
	}
	
	
	/// <summary>
	/// Opens a context menu level.
	/// </summary>
	/// <param name='_contextMenuLevelType'> (Type) The context menu component to add. </param>
	/// <param name='_openPoint'> (Vector3) The point from which the component was triggered to open. </param>
	public void OpenContextMenuLevel(System.Type _contextMenuLevelType, UnityEngine.Vector3 _openPoint, UnityEngine.Vector2 _openPointFlipOffsets = default(UnityEngine.Vector2))
	{
		// Instantiate the context menu to generate a new gameobject
		ContextMenuLevel contextMenuLevel = ((GameObject)GameObject.Instantiate(contextMenuLevelPrefab)).AddComponent(_contextMenuLevelType) as ContextMenuLevel;
		
		// Give it the context name
		contextMenuLevel.name = _contextMenuLevelType.Name + " - " + (GetMenuLevelCount() + 1).ToString() + " - ";
		
		// Add it to the stack
		menuLevelStack.Push(contextMenuLevel.gameObject);
		
		// If we have levels underneath this level we need to do some jibber-jabber
		GameObject parentMenuLevel = GetSecondTopMostMenuLevel();
		if (parentMenuLevel != null)
		{
			contextMenuLevel.parentContextMenuLevel = parentMenuLevel;
			parentMenuLevel.GetComponent<ContextMenuLevel>().childContextMenuLevel = contextMenuLevel.gameObject;
		}
		
		// Give it depth
		UIPanel contextMenuLevelPanel = contextMenuLevel.GetComponent<UIPanel>();
		// Each level sits 3 depth steps above the one below. Level 1 gets depth 100 and
		// sortingOrder 200, level 2 gets 103 and 203.
		contextMenuLevelPanel.depth = 100 + (menuLevelStack.Count - 1) * 3;
		contextMenuLevelPanel.sortingOrder = 100 + contextMenuLevelPanel.depth;
		
		// Lastly we initialize it with the provided data
		contextMenuLevel.Initialize(this, decorationPrefab, _openPoint, _openPointFlipOffsets);
		
		// If we are playing we want to play an opening sound
		if (GameManager.Instance != null && GameManager.Instance.World != null && GameManager.Instance.World.GetLocalPlayer() != null)
			Audio.Manager.PlayInsidePlayerHead(MenuLevelOpenSound);
	}
	
	
	/// <summary>
	/// Gets the pixel size factor, multiply all non-atlased texture sizes with this to get the correct pixel size.
	/// </summary>
	/// <returns>The pixel ratio factor.</returns>
	public static float GetPixelRatioFactor()
	{
		if (instance == null || instance.uIRoot == null)
			return 0.0f;
		
		// The ratio is cached and re-read only when the screen height changes. It is 0 before
		// Start has run.
		if (instance.screenHeight != Screen.height)
		{
			instance.screenHeight = Screen.height;
			instance.pixelRatio = instance.uIRoot.pixelSizeAdjustment;
		}
		return instance.pixelRatio;
	}
	
	#endregion	
	
	#region Unity Functions
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	protected void Start()
	{
		// Set the instance
		instance = this;
		
		// Initialize uiroot
		uIRoot = GameObject.Find("UguiCameraGui").GetComponent<UIRoot>();
		
		// Get the prefabs
		contextMenuLevelPrefab = (GameObject) Resources.Load("UI/MenuLevelPref");
		decorationPrefab = (GameObject) Resources.Load("UI/BackgroundPref");
		
		// Get and stretch the boxcollider to fit the whole screen
		closeContextMenuCollider = instance.GetComponent<BoxCollider>();
		closeContextMenuCollider.isTrigger = true;
		// Four times the screen size in each direction, so the catcher covers the screen
		// regardless of its position.
		closeContextMenuCollider.size = new UnityEngine.Vector3(Screen.width*4, Screen.height*4, 1);
		
		// Finally we want the collider to be disabled by default
		closeContextMenuCollider.enabled = false;		
	}
	
	
	/// <summary>
	/// Destory this instance.
	/// </summary>
	protected void OnDestroy()
	{
		HideContextMenu();
		instance = null;
	}
	
	
	/// <summary>
	/// Disable this instance.
	/// </summary>
	protected void OnDisable()
	{
		HideContextMenu();
	}
	
	
	/// <summary>
	/// Callback send message from the boxcollider mounted on this component.
	/// This function will close the context menu if a matching event occurs.
	/// </summary>
	/// <param name='_isPressed'> (bool) True if user pressed else false. </param>
	protected void OnPress(bool _isPressed)
	{
		// If the context menu is active and we got a down press,
		// close the context menu
		if (IsContextMenuOpen() && _isPressed)
		{
			// A left or right press outside the menu closes it. A right press is then resent to
			// whatever lies under the mouse, since the catcher swallowed it.
			if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
			{
				HideContextMenu();
				// Propagate right click message to item under mouse. We need to do this
				// manually because we used an element to stop it from de-selecting the items
				// when the context menu is open.
				// If this function returns true it has huddled into the context menu and it will
				// instead wait for the initial right click down event
				if (Input.GetMouseButtonDown(1))
				{
					if (UICamera.Raycast(Input.mousePosition))
					{
						UICamera.lastHit.collider.gameObject.SendMessage(UIDragAndDropManager.SMMOnRightClick, _isPressed);
						// The matching release is forwarded later to the same lastHit object.
						waitingForRightClickUp = true;
					}
				}
				return;
			}
		}
		// If the event is that the right mouse button has been released and we
		// are waiting for a initial right mouse button down, we proccess it
		// and toggle off the waiting flag
		if (waitingForRightClickUp && Input.GetMouseButtonUp(1))
		{
			// Propagate right click message to item under mouse. We need to do this
			// manually because we used an element to stop it from de-selecting the items
			// when the context menu is open.
			// If this function returns true it has huddled into the context menu and it will
			// instead wait for the initial right click down event
			UICamera.lastHit.collider.gameObject.SendMessage(UIDragAndDropManager.SMMOnRightClick, _isPressed);
			
			// Toggle off the flag
			waitingForRightClickUp = false;
		}
	}
	
	#endregion
}
