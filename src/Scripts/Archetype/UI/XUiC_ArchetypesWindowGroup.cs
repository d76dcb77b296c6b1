/*
 * Lets the player recolor the parts of the current profile's archetype and shows which part and
 * texture is selected. Slot, layer and color selector events store their indices in three fields,
 * and each change re-reads the matching slot entry to update the color picker and the two labels.
 * When the preview shows clothing, PreviewSlots are searched first and BaseSlots are the fallback;
 * otherwise only BaseSlots are used. A picked color is written back into the static
 * SelectedArchetype, which is marked changed, and the preview window regenerates from it.
 */
using LogLibrary;
using System;
using System.Collections.Generic;
using UMA;
using UnityEngine;
using UnityEngine.UI;

public class XUiC_ArchetypesWindowGroup : XUiController {
    public List<UMASlot> slotList;
    /// <summary>
    /// Static, so it is shared by every instance of this controller; OnOpen reloads it from the
    /// current profile, and every handler below reads or writes it without a null check.
    /// </summary>
    public static Archetype SelectedArchetype;

    public XUiC_ArchetypePreviewWindow ArchetypePreviewWindow;

    private XUiC_SlotSelector selectedSlotSelector;
    private XUiC_LayerSelector selectedLayerSelector;
    private XUiC_Selector selectedColorSelector;
    private XUiC_ColorPicker selectedColorPicker;

    /// <summary>
    /// These three indices start at 0 and change only through the selector events; together they
    /// pick one slot entry (equipment slot plus layer) and one position in its Colors and Textures
    /// lists.
    /// </summary>
    private int selectedSlot;
    private int selectedLayer;
    private int selectedColorIndex;

    private XUiV_Label selectedTextTypeLabel;
    private XUiV_Label selectedTextureLabel;

    private bool initializedWindow;

    /// <summary>
    /// Finds child controllers by type or id and subscribes to their change events; a child that is
    /// absent is left null and gets no handler. The preview window is cast without a check, and
    /// OnOpen and the handlers use it directly, so the window must contain one.
    /// </summary>
    public override void Init() {
        base.Init();
        ArchetypePreviewWindow = (XUiC_ArchetypePreviewWindow)GetChildByType<XUiC_ArchetypePreviewWindow>();

        XUiController child = GetChildByType<XUiC_SlotSelector>();
        if (child != null) {
            selectedSlotSelector = child as XUiC_SlotSelector;
            selectedSlotSelector.OnSelectedSlotChanged += this.OnSelectedSlotChanged;
        }

        XUiController child2 = GetChildByType<XUiC_LayerSelector>();
        if (child2 != null) {
            selectedLayerSelector = child2 as XUiC_LayerSelector;
            selectedLayerSelector.OnSelectedLayerChanged += this.OnSelectedLayerChanged;
        }

        XUiController child3 = GetChildById("selectedColorSelector");
        // Found by id, so the type test confirms the control really is a selector before its event
        // is hooked.
        if (child3 != null && child3 is XUiC_Selector) {
            selectedColorSelector = child3 as XUiC_Selector;
            selectedColorSelector.OnSelectedIndexChanged += OnSelectedIndexChanged;
        }

        XUiController child4 = GetChildByType<XUiC_ColorPicker>();
        if (child4 != null) {
            selectedColorPicker = child4 as XUiC_ColorPicker;
            selectedColorPicker.OnSelectedColorChanged += OnSelectedColorChanged;
        }

        XUiController child5 = GetChildById("selectedTextTypeLabel");
        if (child5 != null) {
            if (child5.ViewComponent is XUiV_Label) {
                this.selectedTextTypeLabel = child5.ViewComponent as XUiV_Label;
            }
        }

        XUiController child6 = GetChildById("selectedTextureLabel");
        if (child6 != null) {
            if (child6.ViewComponent is XUiV_Label) {
                this.selectedTextureLabel = child6.ViewComponent as XUiV_Label;
            }
        }

    }

    /// <summary>
    /// Null-checked entry point, called after each color edit to redraw the model from the edited
    /// SelectedArchetype.
    /// </summary>
    public void RegeneratePreview() {
        if (ArchetypePreviewWindow != null) {
            ArchetypePreviewWindow.UpdateSelectedArchetype();
        }
    }

    public override void OnOpen() {
        base.OnOpen();
        // Opens the item sensor window alongside this one; OnClose closes it again.
        if (GameManager.Instance != null) {
            GameManager.Instance.windowManager.Open(XUiC_ItemSensor.ID, false, false, true);
        }
        // Loaded before anything reads SelectedArchetype, so the refreshes that follow show this
        // profile's colors and the preview reloads from it.
        SelectedArchetype = Archetypes.Instance.GetArchetype(ProfileSDF.CurrentProfileName());

        RefreshColorPicker();
        RefreshSelectedSlotComponentData();
        ArchetypePreviewWindow.ReloadData();
    }

    public override void OnClose() {
        base.OnClose();
        if (GameManager.Instance != null) {
            GameManager.Instance.windowManager.Close(XUiC_ItemSensor.ID);
        }
    }

    /// <summary>
    /// Applies a picked color to the entry under the current slot, layer and color index.
    /// SkinColor, HairColor, EyeColor and Iris are shared tokens, so the archetype-wide color
    /// changes instead of the list entry; any other entry is overwritten with an "r,g,b,255"
    /// string. Example: picking pure red on an entry "FF0000" stores "255,0,0,255", which
    /// parseColorString later sends down its comma path.
    /// </summary>
    private void OnSelectedColorChanged(Color obj) {
        bool hasTextData = false;
        if (ArchetypePreviewWindow.archetypePreview.ShowClothing) {
            for (int i = 0; i < SelectedArchetype.PreviewSlots.Count; i++) {
                if (selectedSlot == (int)SelectedArchetype.PreviewSlots[i].EquipmentSlot) {
                    if (selectedLayer == (int)SelectedArchetype.PreviewSlots[i].EquipmentLayer) {
                        // Only an in-range color index counts as a match; a matching preview slot
                        // with too few colors falls through to the BaseSlots search below.
                        if (selectedColorIndex < SelectedArchetype.PreviewSlots[i].Colors.Count) {
                            hasTextData = true;
                            string originalColor = SelectedArchetype.PreviewSlots[i].Colors[selectedColorIndex];
                            switch (originalColor) {
                                case "SkinColor":
                                    SelectedArchetype.SkinColor = obj;
                                    break;
                                case "HairColor":
                                    SelectedArchetype.HairColor = obj;
                                    break;
                                case "EyeColor":
                                case "Iris":
                                    SelectedArchetype.EyeColor = obj;
                                    break;
                                default:
                                    // Alpha is always written as 255, whatever the picked color's
                                    // alpha.
                                    Color32 c = obj;
                                    SelectedArchetype.PreviewSlots[i].Colors[selectedColorIndex] = string.Format("{0},{1},{2},{3}", c.r, c.g, c.b, 255);
                                    break;
                            }
                            // Stops at the first matching entry, so one pick edits one slot.
                            break;
                        }
                    }
                }
            }
        }

        if (!hasTextData) {
            for (int i = 0; i < SelectedArchetype.BaseSlots.Count; i++) {
                if (selectedSlot == (int)SelectedArchetype.BaseSlots[i].EquipmentSlot) {
                    if (selectedLayer == (int)SelectedArchetype.BaseSlots[i].EquipmentLayer) {
                        if (selectedColorIndex < SelectedArchetype.BaseSlots[i].Colors.Count) {
                            string originalColor = SelectedArchetype.BaseSlots[i].Colors[selectedColorIndex];
                            switch (originalColor) {
                                case "SkinColor":
                                    SelectedArchetype.SkinColor = obj;
                                    break;
                                case "HairColor":
                                    SelectedArchetype.HairColor = obj;
                                    break;
                                case "EyeColor":
                                case "Iris":
                                    SelectedArchetype.EyeColor = obj;
                                    break;
                                default:
                                    Color32 c = obj;
                                    SelectedArchetype.BaseSlots[i].Colors[selectedColorIndex] = string.Format("{0},{1},{2},{3}", c.r, c.g, c.b, 255);
                                    break;
                            }
                            break;
                        }
                    }
                }
            }
        }

        RegeneratePreview();
        // Set on every pick, after the preview is rebuilt, even when no entry matched.
        SelectedArchetype.HasChanges = true;
    }

    /// <summary>
    /// Each selector change stores its index, then refreshes the picker and labels for the new
    /// selection; the three handlers differ only in which field they set.
    /// </summary>
    private void OnSelectedIndexChanged(int newIndex) {
        selectedColorIndex = newIndex;
        RefreshColorPicker();
        RefreshSelectedSlotComponentData();
    }

    private void OnSelectedLayerChanged(int newIndex) {
        selectedLayer = newIndex;
        RefreshColorPicker();
        RefreshSelectedSlotComponentData();
    }

    private void OnSelectedSlotChanged(int newIndex) {
        selectedSlot = newIndex;
        RefreshColorPicker();
        RefreshSelectedSlotComponentData();
    }

    /// <summary>
    /// Moves the color picker to the selected entry's color, resolving shared tokens through the
    /// archetype colors. It returns at the first match; if nothing matches or the index is out of
    /// range, the picker keeps its previous color.
    /// </summary>
    private void RefreshColorPicker() {
        if (ArchetypePreviewWindow.archetypePreview.ShowClothing) {
            for (int i = 0; i < SelectedArchetype.PreviewSlots.Count; i++) {
                if (selectedSlot == (int)SelectedArchetype.PreviewSlots[i].EquipmentSlot) {
                    if (selectedLayer == (int)SelectedArchetype.PreviewSlots[i].EquipmentLayer) {
                        if (selectedColorIndex < SelectedArchetype.PreviewSlots[i].Colors.Count) {
                            string originalColor = SelectedArchetype.PreviewSlots[i].Colors[selectedColorIndex];
                            selectedColorPicker.SelectedColor = getColorFromString(originalColor, SelectedArchetype.HairColor, SelectedArchetype.EyeColor, SelectedArchetype.SkinColor);
                            return;
                        }
                    }
                }
            }
        }

        // Reached when clothing is hidden or no preview slot supplied a color.
        for (int i = 0; i < SelectedArchetype.BaseSlots.Count; i++) {
            if (selectedSlot == (int)SelectedArchetype.BaseSlots[i].EquipmentSlot) {
                if (selectedLayer == (int)SelectedArchetype.BaseSlots[i].EquipmentLayer) {
                    if (selectedColorIndex < SelectedArchetype.BaseSlots[i].Colors.Count) {
                        string originalColor = SelectedArchetype.BaseSlots[i].Colors[selectedColorIndex];
                        selectedColorPicker.SelectedColor = getColorFromString(originalColor, SelectedArchetype.HairColor, SelectedArchetype.EyeColor, SelectedArchetype.SkinColor);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the labels to the selected slot's name and the texture at the color index. There is no
    /// early exit, so among several matches the last one wins; a preview match counts even when the
    /// texture index is out of range, leaving the texture label empty instead of checking
    /// BaseSlots.
    /// </summary>
    private void RefreshSelectedSlotComponentData() {
        string textType = "";
        string textureName = "";
        bool hasTextData = false;

        if (ArchetypePreviewWindow.archetypePreview.ShowClothing) {
            for (int i = 0; i < SelectedArchetype.PreviewSlots.Count; i++) {
                if (selectedSlot == (int)SelectedArchetype.PreviewSlots[i].EquipmentSlot) {
                    if (selectedLayer == (int)SelectedArchetype.PreviewSlots[i].EquipmentLayer) {
                        hasTextData = true;
                        textType = SelectedArchetype.PreviewSlots[i].Name;
                        if (selectedColorIndex < SelectedArchetype.PreviewSlots[i].Textures.Count) {
                            textureName = SelectedArchetype.PreviewSlots[i].Textures[selectedColorIndex];
                        }
                    }
                }
            }
        }

        if (!hasTextData) {
            for (int i = 0; i < SelectedArchetype.BaseSlots.Count; i++) {
                if (selectedSlot == (int)SelectedArchetype.BaseSlots[i].EquipmentSlot) {
                    if (selectedLayer == (int)SelectedArchetype.BaseSlots[i].EquipmentLayer) {
                        textType = SelectedArchetype.BaseSlots[i].Name;
                        if (selectedColorIndex < SelectedArchetype.BaseSlots[i].Textures.Count) {
                            textureName = SelectedArchetype.BaseSlots[i].Textures[selectedColorIndex];
                        }
                    }
                }
            }
        }

        // Both labels are written even when nothing matched, clearing them to empty strings.
        selectedTextTypeLabel.Text = textType;
        selectedTextureLabel.Text = textureName;
    }

    /// <summary>
    /// Resolves a stored color entry: the three white names give white, the four token names give
    /// the archetype's current colors, and anything else is parsed as literal color text.
    /// </summary>
    protected static Color getColorFromString(string color, Color hairColor, Color eyeColor, Color skinColor) {
        switch (color) {
            case "Outside White":
            case "White":
            case "Panel White":
                return Color.white;
            case "SkinColor":
                return skinColor;
            case "HairColor":
                return hairColor;
            case "Iris":
            case "EyeColor":
                return eyeColor;
        }
        return parseColorString(color);
    }

    /// <summary>
    /// Parses comma-separated or hex color text, returning white for null, short or non-hex input.
    /// Example: "#FF8000" becomes "FF8000", whose pairs give r 255, g 128, b 0 with alpha 255;
    /// "#FFF" is under six characters and yields white.
    /// </summary>
    protected static Color parseColorString(string color) {
        if (color == null) {
            return Color.white;
        }

        if (color.Contains(",")) {
            return Utils.ParseColor32(color);
        }

        if (color.Length < 6) {
            return Color.white;
        }

        // The length is checked again after stripping, since "0x12345" passes the first check but
        // leaves only five characters.
        string hexColor = color.Replace("0x", string.Empty).Replace("#", string.Empty);
        if (hexColor.Length < 6) {
            return Color.white;
        }

        // Validating the first six characters as hex here means the three byte.Parse calls below
        // cannot throw; characters after the sixth are ignored.
        if (!int.TryParse(hexColor.Substring(0, 6), System.Globalization.NumberStyles.HexNumber, null, out _)) {
            return Color.white;
        }

        byte r = byte.Parse(hexColor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hexColor.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hexColor.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(r, g, b, 255);
    }
}
