/*
 * Shows an item's icon, name, quality color, condition and quality through UI bindings, and drives
 * a render texture that previews the item's mesh. Setting ItemStack or opening the window resolves
 * the item class and either builds the render setup or retargets the existing one at the item's
 * mesh; an empty stack targets an empty GameObject. Closing the window cleans the render setup up.
 */
using UnityEngine;

public partial class XUiC_AssembleWindow : XUiController
{
    /// <summary>
    /// Created in the ItemStack setter or OnOpen while ParentGO is null and retargeted through
    /// SetTarget afterwards; OnClose calls Cleanup.
    /// </summary>
    private RenderTextureSystem renderScreen = new RenderTextureSystem();
    private ItemStack itemStack = ItemStack.Empty.Clone();
    private ItemClass itemClass;

    private XUiController windowSelectorButton;
    private XUiV_Texture previewTexture;

    private GameObject meshObject;
    private GameObject noPreview;
    /// <summary>
    /// Type id of the item whose mesh was last targeted, or -1 after an empty stack.
    /// </summary>
    private int lastItemClass = -1;

    private bool isDirty = false;
    private bool isPreviewDirty;

    public ItemStack ItemStack
    {
        get
        {
            return itemStack;
        }
        set
        {
            itemStack = value;
            // An empty stack leaves itemClass null; for a non-empty stack whose type has no class,
            // the test below skips all render work, though bindings are still refreshed.
            this.itemClass = (itemStack.IsEmpty()) ? null : ItemClass.GetForId(itemStack.itemValue.type);
            if (itemClass != null || itemStack.IsEmpty())
            {
                if (!itemStack.IsEmpty())
                {
                    // An item without a mesh file changes no render target, so the previous
                    // preview stays.
                    if (itemClass.MeshFile != null)
                    {
                        if (renderScreen.ParentGO == null)
                        {
                            renderScreen.Create("RenderingAssemblePlayerGrid", Mesh(), new Vector3(0, 0, 5), new Vector3(0, 0, 3), previewTexture.Size);
                        }
                        else
                        {
                            renderScreen.SetTarget(Mesh(), new Vector3(0, 0, 5));
                        }
                        lastItemClass = itemStack.itemValue.type;
                        Object.Destroy(noPreview.gameObject);
                    }
                }
                else
                {
                    if (renderScreen.ParentGO == null)
                    {
                        // An empty stack still gets a target, an empty GameObject offset to x
                        // -0.5, so the render setup exists before any item is set.
                        renderScreen.Create("RenderingAssemblePlayerGrid", new GameObject(), new Vector3(-0.5f, 0, 5), new Vector3(0, 0, 3), previewTexture.Size);
                    }
                    else
                    {
                        renderScreen.SetTarget(new GameObject(), new Vector3(-0.5f, 0, 5));
                    }
                    lastItemClass = -1;
                }
            }
            RefreshBindings();
        }
    }

    /// <summary>
    /// Any assignment, true or false, also sets isDirty.
    /// </summary>
    public bool IsPreviewDirty
    {
        get
        {
            return isPreviewDirty;
        }
        set
        {
            isPreviewDirty = value;
            isDirty = true;
        }
    }

    public override void Init()
    {
        base.Init();
        XUiController previewTexWrap = GetChildById("mesh01Texture");
        if (previewTexWrap != null)
        {
            previewTexture = (XUiV_Texture)previewTexWrap.ViewComponent;
        }
        windowSelectorButton = GetChildById("windowSelectorButton");
        windowSelectorButton.OnPress += delegate(XUiController _sender, OnPressEventArgs _e)
        {
            // Pressing the selector button closes every open window.
            bool closed = GameManager.Instance.windowManager.CloseAllOpenWindows();
        };
    }

    /// <summary>
    /// Supplies values for this window's binding names from the current stack; unlisted names
    /// return false.
    /// </summary>
    public override bool GetBindingValue(ref string value, BindingItem binding)
    {
        bool hasItem = !itemStack.IsEmpty();
        switch(binding.FieldName)
        {
            case "mesh01":
            {
                value = string.Empty;
                if (hasItem)
                {
                    if (itemClass != null)
                    {
                        // A custom icon on the item class takes precedence over the default icon
                        // name.
                        if (itemClass.CustomIcon != null)
                        {
                            value = itemClass.CustomIcon.Value;
                            return true;
                        }
                    }
                    value = itemClass.GetIconName();
                }
                return true;
            }
            case "mesh01name":
            {
                value = !hasItem ? string.Empty : itemClass.localizedName;
                return true;
            }
            case "mesh01color":
            {
                // White in hex with no item; with an item, the quality color as an "r,g,b,a"
                // string.
                value = "#FFFFFFFF";
                if (hasItem)
                {
                    Color32 qualityColor = QualityInfo.GetQualityColor(this.itemStack.itemValue.Quality);
                    value = string.Format("{0},{1},{2},{3}", qualityColor.r, qualityColor.g, qualityColor.b, qualityColor.a);
                }
                return true;
            }
            case "mesh01condition":
            {
                // Fraction of uses left. Example: MaxUseTimes 100 and UseTimes 25 give (100 - 25)
                // / 100 = 0.75; MaxUseTimes 0 gives "1" so no division by zero runs, and no item
                // gives "0.0".
                value = !hasItem ? "0.0" : itemStack.itemValue.MaxUseTimes == 0 ? "1" : (((float)itemStack.itemValue.MaxUseTimes - itemStack.itemValue.UseTimes) / itemStack.itemValue.MaxUseTimes).ToString();
                return true;
            }
            case "mesh01Quality":
            {
                value = !hasItem ? "0" : itemStack.itemValue.Quality.ToString();
                return true;
            }
            case "buttonWindowSelectorLabel":
            {
                value = Localization.Get("crafting", string.Empty);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Repeats the setter's render-target choice for the stack held at open, except that an empty
    /// stack sits at x 0, then flags the window dirty.
    /// </summary>
    public override void OnOpen() {
        base.OnOpen();

        this.itemClass = (itemStack.IsEmpty()) ? null : ItemClass.GetForId(itemStack.itemValue.type);
        if(itemClass != null || itemStack.IsEmpty()) {
            if(!itemStack.IsEmpty()) {
                if(itemClass.MeshFile != null) {
                    if(renderScreen.ParentGO == null) {
                        renderScreen.Create("RenderingAssemblePlayerGrid", Mesh(), new Vector3(0, 0, 5), new Vector3(0, 0, 3), previewTexture.Size);
                    } else {
                        renderScreen.SetTarget(Mesh(), new Vector3(0, 0, 5));
                    }
                    lastItemClass = itemStack.itemValue.type;
                    Object.Destroy(noPreview.gameObject);
                }
            } else {
                if(renderScreen.ParentGO == null) {
                    renderScreen.Create("RenderingAssemblePlayerGrid", new GameObject(), new Vector3(0, 0, 5), new Vector3(0, 0, 3), previewTexture.Size);
                } else {
                    renderScreen.SetTarget(new GameObject(), new Vector3(0, 0, 5));
                }
                lastItemClass = -1;
            }
        }
        isDirty = true;
    }

    public override void OnClose() {
        // Render resources are released before the base close runs.
        renderScreen.Cleanup();
        base.OnClose();
    }
}
