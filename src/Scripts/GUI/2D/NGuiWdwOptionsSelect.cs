/*
 * Routes the options menu's buttons to the graphics, audio, controls, player, logoff and resume
 * actions, each of which closes this window and opens another through GUIWindowManager. Awake
 * registers this component as the click delegate of every button it finds, and OnEnable sets the
 * visibility of the player and logoff buttons from the GameState stat.
 */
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

  protected void Awake()
  {
    // GUIWindowManager is found once by a scene search and reused for every click.
    this.guiManager = (GUIWindowManager) UnityEngine.Object.FindObjectOfType(typeof (GUIWindowManager));
    Transform window = NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.OptionsSelect);
    this.buttonGraphics = window.Find(A.WO.CC(310165)).transform;
    if (this.buttonGraphics != null)
      this.buttonGraphics.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonAudio = window.Find(A.WO.CC(310188)).transform;
    if (this.buttonAudio != null)
      this.buttonAudio.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonControls = window.Find(A.WO.CC(310205)).transform;
    if (this.buttonControls != null)
      this.buttonControls.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonPlayer = window.Find(A.WO.CC(310228)).transform;
    if (this.buttonPlayer != null)
      this.buttonPlayer.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonLogoff = window.Find(A.WO.CC(310247)).transform;
    if (this.buttonLogoff != null)
      this.buttonLogoff.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.buttonResume = window.Find(A.WO.CC(298824)).transform;
    if (this.buttonResume == null)
      return;
    this.buttonResume.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
  }

  public void OnEnable()
  {
    // Visibility follows whether the GameState stat is currently 0.
    if (this.buttonPlayer != null)
      this.buttonPlayer.gameObject.SetActive(GameStats.GetInt(EnumGameStats.GameState) == 0);
    if (this.buttonLogoff != null)
      this.buttonLogoff.gameObject.SetActive(GameStats.GetInt(EnumGameStats.GameState) == 0);
    this.buttonLogoff.gameObject.SetActive(false);
  }

  public void NGuiButtonOnClick(Transform _t)
  {
    // Each branch closes OptionsSelect before opening its target, so the menus swap rather than
    // stack.
    if (_t == this.buttonGraphics)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      this.guiManager.Open(EnumNGUIWindow.OptionsGraphics.ToString(), true, false, true);
    }
    else if (_t == this.buttonAudio)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      this.guiManager.Open(EnumNGUIWindow.OptionsAudio.ToString(), true, false, true);
    }
    else if (_t == this.buttonControls)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      this.guiManager.Open(EnumNGUIWindow.OptionsControls.ToString(), true, false, true);
    }
    else if (_t == this.buttonPlayer)
    {
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      this.guiManager.Open(EnumNGUIWindow.OptionsPlayer.ToString(), true, false, true);
    }
    else if (_t == this.buttonLogoff)
    {
      // Login state is reset through GameAuthData before the account window opens.
      GameAuthData.LoginReset();
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      this.guiManager.Open(EnumNGUIWindow.AccountSteam.ToString(), true, false, true);
    }
    else
    {
      // A click from any other transform is ignored.
      if (_t != this.buttonResume)
        return;
      // Unpauses only when GameState is 2; the stat is read again after closing, and the title
      // menu opens only when it is 0, otherwise Resume just closes this window.
      if (GameStats.GetInt(EnumGameStats.GameState) == 2)
        GameManager.Instance.Pause(false);
      this.guiManager.Close(EnumNGUIWindow.OptionsSelect.ToString());
      if (GameStats.GetInt(EnumGameStats.GameState) != 0)
        return;
      this.guiManager.Open(EnumNGUIWindow.TitleMenu.ToString(), true, false, true);
    }
  }
}
