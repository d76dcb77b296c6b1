using System;
using UnityEngine;

public class NGuiWdwOptionsSelect : MonoBehaviour, INGuiButtonOnClick
{
  private GUIWindowManager guiManager;
  private Transform buttonGraphics;
  private Transform buttonAudio;
  private Transform buttonControls;
  private Transform buttonPlayer;
  private Transform buttonResume;
  private Transform buttonLogoff;

  public NGuiWdwOptionsSelect()
  {
  }

  protected void Awake()
  {
    this.guiManager = (GUIWindowManager) UnityEngine.Object.FindObjectOfType(typeof (GUIWindowManager));
    Transform transform = NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.OptionsSelect);
    GameManager gameManager = (GameManager) UnityEngine.Object.FindObjectOfType(typeof (GameManager));
    this.buttonGraphics = transform.Find(A.WO.CC(310165)).transform;
    if ((UnityEngine.Object) this.buttonGraphics != (UnityEngine.Object) null)
      this.buttonGraphics.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
    this.buttonAudio = transform.Find(A.WO.CC(310188)).transform;
    if ((UnityEngine.Object) this.buttonAudio != (UnityEngine.Object) null)
      this.buttonAudio.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
    this.buttonControls = transform.Find(A.WO.CC(310205)).transform;
    if ((UnityEngine.Object) this.buttonControls != (UnityEngine.Object) null)
      this.buttonControls.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
    this.buttonPlayer = transform.Find(A.WO.CC(310228)).transform;
    if ((UnityEngine.Object) this.buttonPlayer != (UnityEngine.Object) null)
      this.buttonPlayer.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
    this.buttonLogoff = transform.Find(A.WO.CC(310247)).transform;
    if ((UnityEngine.Object) this.buttonLogoff != (UnityEngine.Object) null)
      this.buttonLogoff.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
    this.buttonResume = transform.Find(A.WO.CC(298824)).transform;
    if (!((UnityEngine.Object) this.buttonResume != (UnityEngine.Object) null))
      return;
    this.buttonResume.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = (INGuiButtonOnClick) this;
  }

  public void OnEnable()
  {
    if ((UnityEngine.Object) this.buttonPlayer != (UnityEngine.Object) null)
      ((Component) this.buttonPlayer).gameObject.SetActive(GameStats.GetInt(EnumGameStats.GameState) == 0);
    if ((UnityEngine.Object) this.buttonLogoff != (UnityEngine.Object) null)
      ((Component) this.buttonLogoff).gameObject.SetActive(GameStats.GetInt(EnumGameStats.GameState) == 0);
    ((Component) this.buttonLogoff).gameObject.SetActive(false);
  }

  public void NGuiButtonOnClick(Transform _t)
  {
    if ((UnityEngine.Object) _t == (UnityEngine.Object) this.buttonGraphics)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      this.guiManager.Open(EnumNGUIWindow.OptionsGraphics.ToString(), true, false, true);
    }
    else if ((UnityEngine.Object) _t == (UnityEngine.Object) this.buttonAudio)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      this.guiManager.Open(EnumNGUIWindow.OptionsAudio.ToString(), true, false, true);
    }
    else if ((UnityEngine.Object) _t == (UnityEngine.Object) this.buttonControls)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      this.guiManager.Open(EnumNGUIWindow.OptionsControls.ToString(), true, false, true);
    }
    else if ((UnityEngine.Object) _t == (UnityEngine.Object) this.buttonPlayer)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      this.guiManager.Open(EnumNGUIWindow.OptionsPlayer.ToString(), true, false, true);
    }
    else if ((UnityEngine.Object) _t == (UnityEngine.Object) this.buttonLogoff)
    {
      GameAuthData.LoginReset();
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      this.guiManager.Open(EnumNGUIWindow.AccountSteam.ToString(), true, false, true);
    }
    else
    {
      if ((UnityEngine.Object) _t != (UnityEngine.Object) this.buttonResume)
        return;
      if (GameStats.GetInt(EnumGameStats.GameState) == 2)
        GameManager.Instance.Pause(false);
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      if (GameStats.GetInt(EnumGameStats.GameState) != 0)
        return;
      this.guiManager.Open(EnumNGUIWindow.TitleMenu.ToString(), true, false, true);
    }
  }
}
