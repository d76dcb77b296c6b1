/*
 * Prompts for a server password and passes the entered text, or a cancel, to callbacks supplied by
 * SetPasswordWindow. Any button click closes the window first, and the input is cleared on both
 * paths.
 */
using System;
using UnityEngine;

public class NGuiWdwServerPassword : MonoBehaviour, INGuiButtonOnClick
{
  private GUIWindowManager guiManager;
  private Transform btnSubmit;
  private Transform btnCancel;
  private Transform pnlMessageBad;
  private Transform pnlMessageDefault;
  private UIInput uiInput;
  /// <summary>
  /// These callbacks are invoked without null checks, so SetPasswordWindow must have run before any
  /// click.
  /// </summary>
  private Action<string> onSubmitDelegate;
  private Action onCancelDelegate;

  protected void Awake()
  {
    this.guiManager = (GUIWindowManager) UnityEngine.Object.FindObjectOfType(typeof (GUIWindowManager));
    // Children are looked up on this component's own transform rather than through
    // NGUIWindowManager.
    this.btnSubmit = this.transform.Find(A.WO.CC(299354));
    this.btnSubmit.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.btnCancel = this.transform.Find(A.WO.CC(299381));
    this.btnCancel.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
    this.pnlMessageDefault = this.transform.Find(A.WO.CC(299744));
    this.pnlMessageBad = this.transform.Find(A.WO.CC(299769));
    this.uiInput = this.transform.Find(A.WO.CC(299686)).GetComponent<UIInput>();
  }

  public void NGuiButtonOnClick(Transform _t)
  {
    this.guiManager.Close(EnumNGUIWindow.ServerPassword.ToString());
    if (_t == this.btnSubmit)
    {
      // The value is copied before the field is cleared, so the callback receives the typed text.
      string str = this.uiInput.value;
      this.uiInput.value = string.Empty;
      this.onSubmitDelegate(str);
    }
    else
    {
      if (_t != this.btnCancel)
        return;
      this.uiInput.value = string.Empty;
      this.onCancelDelegate();
    }
  }

  public void SetPasswordWindow(bool _badPassword, string _currentPwd, Action<string> _onSubmitDelegate, Action _onCancelDelegate)
  {
    this.onSubmitDelegate = _onSubmitDelegate;
    this.onCancelDelegate = _onCancelDelegate;
    // Exactly one of the two message panels is shown, chosen by _badPassword.
    if (_badPassword)
    {
      this.pnlMessageDefault.gameObject.SetActive(false);
      this.pnlMessageBad.gameObject.SetActive(true);
    }
    else
    {
      this.pnlMessageDefault.gameObject.SetActive(true);
      this.pnlMessageBad.gameObject.SetActive(false);
    }
    this.uiInput.value = _currentPwd;
    // Prefills the field with the current password and selects it for typing.
    this.uiInput.isSelected = true;
  }
}
