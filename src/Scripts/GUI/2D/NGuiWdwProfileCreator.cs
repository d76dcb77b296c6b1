/*
 * Runs the character profile editor: it prepares a UMA base model for the customization component,
 * lets the player randomize or change gender, and saves the result as a named profile through
 * ProfileSDF. Update shows the Save button only while the name is valid, and after a screen width
 * or fullscreen change it rebuilds the model's textures, hiding the renderer until they are no
 * longer dirty. NGuiWdwOptionsPlayer.isEditMode decides whether the name is prefilled, whether an
 * existing name is accepted, and whether a gender change rebuilds the model from the stored
 * profile or generates a new one. Save and Cancel both return to the player options window.
 */
using UnityEngine;

public class NGuiWdwProfileCreator : MonoBehaviour, INGuiButtonOnClick
{
  private GUIWindowManager guiManager;
  public Transform[] HideMenuItems;
  public UMACustomization customization;
  private Transform buttonCancel;
  private Transform buttonSave;
  private Transform buttonRandom;
  public UIInput uiInputProfileName;
  private ProfileSDF profile;
  private bool oldGender;
  private int oldWidth;
  /// <summary>
  /// Set after a screen change; while true, Update polls the texture dirty flag every frame.
  /// </summary>
  private bool checkTextures;
  private bool wasFullScreen;
  private bool initComplete;
  private bool initFinal = true;

  public void Awake()
  {
    this.profile = new ProfileSDF();
    this.oldWidth = Screen.width;
    this.wasFullScreen = Screen.fullScreen;
    this.guiManager = (GUIWindowManager) UnityEngine.Object.FindObjectOfType(typeof (GUIWindowManager));
    Transform window = NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.ProfileCreator);
    // An existing scene object found by name is reused, otherwise a prefab is instantiated from
    // Resources; if both fail, the customization is left inactive.
    GameObject original = GameObject.Find(A.WO.CC(310272));
    if (original == null)
      original = UnityEngine.Object.Instantiate(Resources.Load(A.WO.CC(310293)) as GameObject) as GameObject;
    if (original != null)
    {
      this.customization.UmaBase = original;
      this.customization.transform.gameObject.SetActive(true);
    }
    // All three buttons sit under the same child container of the window.
    this.buttonSave = window.Find(A.WO.CC(276570)).Find(A.WO.CC(275920)).transform;
    if (this.buttonSave != null)
      this.buttonSave.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonCancel = window.Find(A.WO.CC(276570)).Find(A.WO.CC(304932)).transform;
    if (this.buttonCancel != null)
      this.buttonCancel.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonRandom = window.Find(A.WO.CC(276570)).Find(A.WO.CC(310308)).transform;
    if (this.buttonRandom == null)
      return;
    this.buttonRandom.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
  }

  public void Update()
  {
    this.buttonSave.gameObject.SetActive(this.isValidProfile());
    this.checkForScreenChange();
    if (!this.checkTextures)
      return;
    // While the textures are still dirty the renderer stays hidden and Dirty is requested again
    // each frame; once they are clean it is shown and polling stops.
    if (!this.customization.umaData.isTextureDirty)
    {
      this.customization.umaData.myRenderer.enabled = true;
      this.checkTextures = false;
    }
    else
    {
      this.customization.umaData.myRenderer.enabled = false;
      this.customization.umaData.Dirty();
    }
  }

  public void OnApplicationFocus(bool focus)
  {
  }

  protected void rebuildTextures()
  {
    this.customization.umaData.Dirty(false, true, false);
  }

  protected void checkForScreenChange()
  {
    // Only width and fullscreen are compared, so a change in height alone triggers nothing; e.g.
    // width going from 1920 to 1280 stores 1280 and rebuilds once.
    if (Screen.width == this.oldWidth && Screen.fullScreen == this.wasFullScreen)
      return;
    this.oldWidth = Screen.width;
    this.wasFullScreen = Screen.fullScreen;
    this.rebuildTextures();
    this.checkTextures = true;
  }

  private bool isValidProfile()
  {
    bool flag = true;
    string profileName = this.uiInputProfileName.value;
    flag &= profileName.Length > 0;
    // Needs a non-empty name that is not already a profile, unless editing; e.g. an existing name
    // Bob is rejected when creating but accepted in edit mode.
    bool nameAllowed = !this.profile.ProfileExists(profileName) || NGuiWdwOptionsPlayer.isEditMode;
    return flag && nameAllowed;
  }

  public void OnEnable()
  {
    if (NGuiWdwOptionsPlayer.isEditMode)
    {
      string selectedProfile = this.profile.GetSelectedProfile();
      this.uiInputProfileName.value = selectedProfile;
    }
    else
      this.uiInputProfileName.value = string.Empty;
    // Hides the first HideMenuItems entry while this window is open and OnDisable shows it again,
    // so the array needs at least one element.
    this.toggleMenuItems(false);
  }

  public void OnDisable()
  {
    this.toggleMenuItems(true);
  }

  protected void toggleMenuItems(bool _show)
  {
    this.HideMenuItems[0].gameObject.SetActive(_show);
  }

  public void OnGenderChanged(bool _isMale)
  {
    // Regeneration is skipped only when both the cached gender and the customization's gender
    // already match; oldGender starts out false.
    if (this.oldGender == _isMale && this.customization.IsMale == _isMale)
      return;
    this.oldGender = _isMale;
    // The previous model is destroyed before its replacement is generated, so only one model
    // follows the camera.
    if (this.customization.cameraTrack.target != null)
      UnityEngine.Object.Destroy(this.customization.cameraTrack.target.gameObject);
    this.customization.IsMale = this.oldGender;
    if (NGuiWdwOptionsPlayer.isEditMode)
      this.customization.cameraTrack.target = this.customization.GenerateUMAFromProfile(this.oldGender);
    else
      this.customization.cameraTrack.target = this.customization.GenerateOneUMA(this.oldGender);
    this.customization.ReceiveValues();
  }

  public void NGuiButtonOnClick(Transform _t)
  {
    if (_t == this.buttonSave)
    {
      string profileName = this.uiInputProfileName.value;
      // A missing hair or beard slot is saved as an empty name, and the final argument is always
      // an empty string.
      this.profile.SaveProfile(profileName, this.customization.HairColor, this.customization.SkinColor, this.customization.EyeColor, this.customization.HairSlot != null ? this.customization.HairSlot.slotName : string.Empty, this.customization.BeardSlot != null ? this.customization.BeardSlot.slotName : string.Empty, this.customization.umaDna, this.customization.IsMale, string.Empty);
      this.guiManager.Close(EnumNGUIWindow.ProfileCreator.ToString());
      this.guiManager.Open(EnumNGUIWindow.OptionsPlayer.ToString(), true, false, true);
    }
    else if (_t == this.buttonCancel)
    {
      this.guiManager.Close(EnumNGUIWindow.ProfileCreator.ToString());
      this.guiManager.Open(EnumNGUIWindow.OptionsPlayer.ToString(), true, false, true);
    }
    else
    {
      if (_t != this.buttonRandom)
        return;
      // Random changes colors and shapes, then pushes the values and refreshes the model.
      this.customization.RandomizeColors();
      this.customization.RegenerateUMAShapes();
      this.customization.ReceiveValues();
      this.customization.UpdateAll();
    }
  }
}
