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
  private bool listDirty;
  public static bool isEditMode;
  public static NGuiWdwOptionsPlayer.ResumeUIAction ProfileCreatedAction;
  private Archetype selectedArchetype;

  public NGuiWdwOptionsPlayer()
  {
  }

  static NGuiWdwOptionsPlayer()
  {
  }

  protected void Awake()
  {
    this.guiManager = (GUIWindowManager) UnityEngine.Object.FindObjectOfType(typeof (GUIWindowManager));
    Transform transform1 = NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.OptionsPlayer);
    this.buttonPlay = transform1.Find(A.WO.CC(307209)).transform;
    if ((UnityEngine.Object) this.buttonPlay != (UnityEngine.Object) null)
      this.buttonPlay.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
    this.buttonNew = transform1.Find(A.WO.CC(310075)).transform;
    if ((UnityEngine.Object) this.buttonNew != (UnityEngine.Object) null)
      this.buttonNew.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
    this.buttonCopy = transform1.Find(A.WO.CC(304871)).transform;
    if ((UnityEngine.Object) this.buttonCopy != (UnityEngine.Object) null)
      this.buttonCopy.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
    this._panelList = transform1.Find(A.WO.CC(304890));
    this.buttonDelete = this._panelList.FindChild(A.WO.CC(304911));
    if ((bool) (UnityEngine.Object) this.buttonDelete)
      this.buttonDelete.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
    this.buttonCancelDelete = this._panelList.FindChild(A.WO.CC(304932));
    if ((bool) (UnityEngine.Object) this.buttonCancelDelete)
      this.buttonCancelDelete.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
    this.buttonCustomize = transform1.Find(A.WO.CC(310108)).transform;
    if ((UnityEngine.Object) this.buttonCustomize != (UnityEngine.Object) null)
      this.buttonCustomize.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
    this.buttonCreateFirst = transform1.Find(A.WO.CC(310123)).transform;
  }

  public void Update()
  {
    if (this.listDirty)
    {
      this.profileList.UpdateList();
      this.listDirty = false;
    }
    ProfileSDF profileSdf = new ProfileSDF();
    bool flag1 = profileSdf.GetSelectedProfile().Length != 0;
    bool flag2 = this.profileList.SelectedListEntry != string.Empty;
    ((Component) this.buttonPlay).gameObject.SetActive(flag1 && flag2);
    ((Component) this.buttonCreateFirst).gameObject.SetActive(!flag1);
    bool flag3 = flag1 && flag2;
    if (this.selectedArchetype != null)
      flag3 = flag3 && this.selectedArchetype.CanCustomize;
    if (((Component) this.buttonCustomize).gameObject.activeInHierarchy != flag3)
      ((Component) this.buttonCustomize).gameObject.SetActive(flag3);
    if (!(((Component) this.buttonCopy).gameObject.activeInHierarchy != flag3))
      return;
    ((Component) this.buttonCopy).gameObject.SetActive(flag3);
  }

  public void OnEnable()
  {
    NGuiWdwOptionsPlayer.isEditMode = false;
    this.listDirty = true;
    if ((UnityEngine.Object) GameManager.Instance != (UnityEngine.Object) null && (UnityEngine.Object) GameManager.Instance.windowManager != (UnityEngine.Object) null)
      GameManager.Instance.windowManager.Open(A.WO.CC(310148), false, false, true);
    PlayerProfile playerProfile = PlayerProfile.LoadLocalProfile();
    this.selectedArchetype = Archetypes.Instance.GetArchetype(playerProfile.Archetype);
    if (this.selectedArchetype != null)
      return;
    this.selectedArchetype = Archetypes.Instance.GetArchetype(!playerProfile.IsMale ? A.WO.CC(71382) : A.WO.CC(71365));
  }

  public void OnDisable()
  {
    GameManager.Instance.windowManager.Close(A.WO.CC(310148));
  }

  public void OnListSelected()
  {
    ProfileSDF profileSdf = new ProfileSDF();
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
    if ((UnityEngine.Object) _t == (UnityEngine.Object) this.buttonPlay)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsPlayer.ToString());
      if (NGuiWdwOptionsPlayer.ProfileCreatedAction != null)
      {
        NGuiWdwOptionsPlayer.ProfileCreatedAction();
        NGuiWdwOptionsPlayer.ProfileCreatedAction = (NGuiWdwOptionsPlayer.ResumeUIAction) null;
      }
      else if (NGuiWdwTitleMenu.ReturnToWindow != EnumNGUIWindow.OptionsSelect)
      {
        this.guiManager.Open(NGuiWdwTitleMenu.ReturnToWindow.ToString(), true, false, true);
        NGuiWdwTitleMenu.ReturnToWindow = EnumNGUIWindow.OptionsSelect;
      }
      else
        this.guiManager.Open(EnumNGUIWindow.OptionsSelect.ToString(), true, false, true);
    }
    else if ((UnityEngine.Object) _t == (UnityEngine.Object) this.buttonNew)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsPlayer.ToString());
      this.guiManager.Open(EnumNGUIWindow.ProfileCreator.ToString(), true, false, true);
    }
    else if ((UnityEngine.Object) _t == (UnityEngine.Object) this.buttonCopy)
    {
      ((Component) this._panelList).gameObject.SetActive(true);
    }
    else
    {
      if ((UnityEngine.Object) _t == (UnityEngine.Object) this.buttonCustomize)
      {
        NGuiWdwOptionsPlayer.isEditMode = true;
        this.guiManager.Close(EnumNGUIWindow.OptionsPlayer.ToString());
        UMACustomization.currentPlayerProfile = PlayerProfile.LoadLocalProfile();
        this.guiManager.Open(EnumNGUIWindow.ProfileCreator.ToString(), true, false, true);
        return;
      }
      if ((UnityEngine.Object) _t == (UnityEngine.Object) this.buttonDelete)
      {
        ProfileSDF profileSdf = new ProfileSDF();
        profileSdf.DeleteProfile(this.profileList.SelectedListEntry);
        if (this.profileList.SelectedListEntry == profileSdf.GetSelectedProfile())
        {
          string[] profiles = profileSdf.GetProfiles();
          string name = string.Empty;
          if (profiles.Length > 0)
            name = profiles[0];
          profileSdf.SetSelectedProfile(name);
        }
        this.listDirty = true;
        ((Component) this._panelList).gameObject.SetActive(false);
      }
      else
      {
        if (!((UnityEngine.Object) _t == (UnityEngine.Object) this.buttonCancelDelete))
          return;
        ((Component) this._panelList).gameObject.SetActive(false);
      }
    }
  }

  public delegate void ResumeUIAction();
}
