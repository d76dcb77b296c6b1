/*
 * Drives the player-profile window: Awake wires its buttons to this component, Update refreshes
 * button visibility every frame, and clicks switch windows through GUIWindowManager. The selected
 * profile is persisted through ProfileSDF, and the local profile's archetype is cached so Update
 * can check whether it allows customizing. The static isEditMode flag is read by
 * NGuiWdwProfileCreator to tell editing an existing profile from creating a new one. The static
 * ProfileCreatedAction lets another caller replace the normal navigation after Play. The Copy
 * button reveals a confirm panel that holds the delete and cancel-delete buttons.
 */
using UnityEngine;

public class NGuiWdwOptionsPlayer : MonoBehaviour, INGuiButtonOnClick
{
  private GUIWindowManager guiManager;
  private Transform buttonPlay;
  private Transform buttonNew;
  private Transform buttonCopy;
  private Transform buttonDelete;
  private Transform buttonCancelDelete;
  private Transform _panelList;
  private Transform buttonCustomize;
  private Transform buttonCreateFirst;
  public NGuiListProfiles profileList;
  /// <summary>
  /// Set when the profiles may have changed; Update rebuilds the list on the next frame and then
  /// clears it.
  /// </summary>
  private bool listDirty;
  /// <summary>
  /// Static, so it persists across window instances; it is set only by Customize and reset whenever
  /// this window is enabled.
  /// </summary>
  public static bool isEditMode;
  /// <summary>
  /// One-shot callback: Play runs it instead of the normal navigation and then clears it, so it
  /// fires at most once per assignment.
  /// </summary>
  public static NGuiWdwOptionsPlayer.ResumeUIAction ProfileCreatedAction;
  /// <summary>
  /// Cached archetype of the local profile, used by Update to gate Customize and Copy; it stays
  /// null if neither lookup finds one.
  /// </summary>
  private Archetype selectedArchetype;

  protected void Awake()
  {
    this.guiManager = (GUIWindowManager) UnityEngine.Object.FindObjectOfType(typeof (GUIWindowManager));
    Transform window = NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.OptionsPlayer);
    this.buttonPlay = window.Find(A.WO.CC(307209)).transform;
    if (this.buttonPlay != null)
      this.buttonPlay.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonNew = window.Find(A.WO.CC(310075)).transform;
    if (this.buttonNew != null)
      this.buttonNew.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonCopy = window.Find(A.WO.CC(304871)).transform;
    if (this.buttonCopy != null)
      this.buttonCopy.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    // The delete and cancel-delete buttons are looked up as children of this panel, so the panel
    // must be found first.
    this._panelList = window.Find(A.WO.CC(304890));
    this.buttonDelete = this._panelList.FindChild(A.WO.CC(304911));
    if (this.buttonDelete)
      this.buttonDelete.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonCancelDelete = this._panelList.FindChild(A.WO.CC(304932));
    if (this.buttonCancelDelete)
      this.buttonCancelDelete.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonCustomize = window.Find(A.WO.CC(310108)).transform;
    if (this.buttonCustomize != null)
      this.buttonCustomize.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonCreateFirst = window.Find(A.WO.CC(310123)).transform;
  }

  public void Update()
  {
    if (this.listDirty)
    {
      this.profileList.UpdateList();
      this.listDirty = false;
    }
    ProfileSDF profileSdf = new ProfileSDF();
    // Play and Customize need both a stored selected profile and a highlighted list entry;
    // Create-first is shown only when no profile is stored.
    bool hasSelectedProfile = profileSdf.GetSelectedProfile().Length != 0;
    bool hasSelectedEntry = this.profileList.SelectedListEntry != string.Empty;
    this.buttonPlay.gameObject.SetActive(hasSelectedProfile && hasSelectedEntry);
    this.buttonCreateFirst.gameObject.SetActive(!hasSelectedProfile);
    bool canCustomize = hasSelectedProfile && hasSelectedEntry;
    // A null archetype does not block customizing; only a known archetype whose CanCustomize is
    // false does.
    if (this.selectedArchetype != null)
      canCustomize = canCustomize && this.selectedArchetype.CanCustomize;
    // SetActive is called only when the state actually differs, and Copy follows the same rule as
    // Customize.
    if (this.buttonCustomize.gameObject.activeInHierarchy != canCustomize)
      this.buttonCustomize.gameObject.SetActive(canCustomize);
    if (this.buttonCopy.gameObject.activeInHierarchy == canCustomize)
      return;
    this.buttonCopy.gameObject.SetActive(canCustomize);
  }

  public void OnEnable()
  {
    NGuiWdwOptionsPlayer.isEditMode = false;
    // Forces the list to reload on the next Update, so it reflects profiles changed in the creator
    // window.
    this.listDirty = true;
    if (GameManager.Instance != null && GameManager.Instance.windowManager != null)
      GameManager.Instance.windowManager.Open(A.WO.CC(310148), false, false, true);
    PlayerProfile playerProfile = PlayerProfile.LoadLocalProfile();
    // If the stored archetype is not found, one of two archetype names is chosen from the
    // profile's gender as a fallback.
    this.selectedArchetype = Archetypes.Instance.GetArchetype(playerProfile.Archetype);
    if (this.selectedArchetype != null)
      return;
    this.selectedArchetype = Archetypes.Instance.GetArchetype(!playerProfile.IsMale ? A.WO.CC(71382) : A.WO.CC(71365));
  }

  public void OnDisable()
  {
    // Closes the companion window that OnEnable opened by the same name.
    GameManager.Instance.windowManager.Close(A.WO.CC(310148));
  }

  public void OnListSelected()
  {
    ProfileSDF profileSdf = new ProfileSDF();
    // The highlighted entry is saved as the selected profile first, so LoadLocalProfile then reads
    // the new selection.
    profileSdf.SetSelectedProfile(this.profileList.SelectedListEntry);
    profileSdf.Save();
    PlayerProfile playerProfile = PlayerProfile.LoadLocalProfile();
    this.selectedArchetype = Archetypes.Instance.GetArchetype(playerProfile.Archetype);
    if (this.selectedArchetype != null)
      return;
    this.selectedArchetype = Archetypes.Instance.GetArchetype(!playerProfile.IsMale ? A.WO.CC(71382) : A.WO.CC(71365));
  }

  public void NGuiButtonOnClick(Transform _t)
  {
    if (_t == this.buttonPlay)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsPlayer.ToString());
      // Priority: a pending ProfileCreatedAction, then the title menu's stored return window
      // (reset afterwards to OptionsSelect), else OptionsSelect.
      if (NGuiWdwOptionsPlayer.ProfileCreatedAction != null)
      {
        NGuiWdwOptionsPlayer.ProfileCreatedAction();
        NGuiWdwOptionsPlayer.ProfileCreatedAction = null;
      }
      else if (NGuiWdwTitleMenu.ReturnToWindow != EnumNGUIWindow.OptionsSelect)
      {
        this.guiManager.Open(NGuiWdwTitleMenu.ReturnToWindow.ToString(), true, false, true);
        NGuiWdwTitleMenu.ReturnToWindow = EnumNGUIWindow.OptionsSelect;
      }
      else
        this.guiManager.Open(EnumNGUIWindow.OptionsSelect.ToString(), true, false, true);
    }
    else if (_t == this.buttonNew)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsPlayer.ToString());
      this.guiManager.Open(EnumNGUIWindow.ProfileCreator.ToString(), true, false, true);
    }
    else if (_t == this.buttonCopy)
    {
      // Copy only reveals the confirm panel; nothing is deleted until that panel's delete button
      // is clicked.
      this._panelList.gameObject.SetActive(true);
    }
    else
    {
      if (_t == this.buttonCustomize)
      {
        // Set before the creator opens, so its OnEnable prefills the selected name and its
        // validation accepts an existing name.
        NGuiWdwOptionsPlayer.isEditMode = true;
        this.guiManager.Close(EnumNGUIWindow.OptionsPlayer.ToString());
        UMACustomization.currentPlayerProfile = PlayerProfile.LoadLocalProfile();
        this.guiManager.Open(EnumNGUIWindow.ProfileCreator.ToString(), true, false, true);
        return;
      }
      if (_t == this.buttonDelete)
      {
        ProfileSDF profileSdf = new ProfileSDF();
        profileSdf.DeleteProfile(this.profileList.SelectedListEntry);
        // If the deleted profile was the stored selection, the first remaining profile becomes
        // selected, or an empty name if none remain; e.g. deleting the selected A from [A, B]
        // leaves B selected.
        if (this.profileList.SelectedListEntry == profileSdf.GetSelectedProfile())
        {
          string[] profiles = profileSdf.GetProfiles();
          string name = string.Empty;
          if (profiles.Length > 0)
            name = profiles[0];
          profileSdf.SetSelectedProfile(name);
        }
        this.listDirty = true;
        this._panelList.gameObject.SetActive(false);
      }
      else
      {
        // A click from any other transform is ignored.
        if (_t != this.buttonCancelDelete)
          return;
        this._panelList.gameObject.SetActive(false);
      }
    }
  }

  /// <summary>
  /// Parameterless callback type used for ProfileCreatedAction.
  /// </summary>
  public delegate void ResumeUIAction();
}
