/*
 * Shows the game mode name, a round time label and a player list sorted by score. OnOpen clears
 * the time label, resets the cached time limit and may play the window's AudioSource. Update then
 * relabels the time when the round limit drops and rebuilds the list on a timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NGuiWdwScoreBoard : MonoBehaviour, INGuiButtonOnClick
{
  private List<EntityPlayer> players = new List<EntityPlayer>();
  private GUIStyle _guiStyle = new GUIStyle();
  /// <summary>
  /// Gates the list rebuilds in Update; ResetAndRestart begins each new wait.
  /// </summary>
  private CountdownTimer updateTimer = new CountdownTimer(0.1f, true);
  private GUIWindowManager guiManager;
  private GameManager gameManager;
  private UILabel labelTime;
  private UILabel labelModeName;
  private ScoreListMono labelList;
  private int modeTimeLimitNow;

  protected void Awake()
  {
    this.guiManager = (GUIWindowManager) UnityEngine.Object.FindObjectOfType(typeof (GUIWindowManager));
    this.gameManager = (GameManager) UnityEngine.Object.FindObjectOfType(typeof (GameManager));
    Transform window = NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.ScoreBoard);
    this.labelTime = window.Find(A.WO.CC(310333)).GetComponent<UILabel>();
    this.labelModeName = window.Find(A.WO.CC(310354)).GetComponent<UILabel>();
    this.labelList = window.Find(A.WO.CC(310377)).GetComponent<ScoreListMono>();
    this.labelModeName.text = this.gameManager.gameStateManager.GetModeName();
  }

  protected void Update()
  {
    if (!this.gameManager.gameStateManager.IsGameStarted())
      return;
    // Relabels only when the TimeLimitThisRound stat falls below the cached value; negative values
    // clamp to 0, which selects the second format. E.g. after OnOpen, 300 < int.MaxValue sets 300,
    // and an unchanged 300 on later frames is skipped.
    if (GameStats.GetInt(EnumGameStats.GameState) == 2 && GameStats.GetInt(EnumGameStats.TimeLimitThisRound) < this.modeTimeLimitNow)
    {
      this.modeTimeLimitNow = Utils.FastMax(GameStats.GetInt(EnumGameStats.TimeLimitThisRound), 0);
      if (this.modeTimeLimitNow > 0)
        this.labelTime.text = string.Format(A.WO.CC(310396), this.modeTimeLimitNow);
      else
        this.labelTime.text = string.Format(A.WO.CC(310433), this.modeTimeLimitNow);
    }
    if (!this.gameManager.gameStateManager.IsGameStarted() || GameStats.GetInt(EnumGameStats.GameState) == 0 || !this.updateTimer.HasPassed())
      return;
    this.updateTimer.ResetAndRestart();
    // Players are reordered by descending Score on every refresh, and the whole list is handed to
    // the rows.
    this.players = this.gameManager.World.Players.dict.Values.OrderByDescending(a => a.Score).ToList();
    this.labelList.UpdatePlayerRows(this.players);
  }

  protected void OnGUI()
  {
  }

  protected void OnEnable()
  {
  }

  protected void OnOpen()
  {
    this.labelTime.text = string.Empty;
    if (!GameManager.IsDedicatedServer && GameStats.GetInt(EnumGameStats.GameState) == 2)
      this.gameObject.GetComponent<AudioSource>().Play();
    // int.MaxValue makes the first reading in Update always count as lower, so the label gets
    // filled in.
    this.modeTimeLimitNow = int.MaxValue;
  }

  protected void OnClose()
  {
  }

  public void NGuiButtonOnClick(Transform _t)
  {
  }
}
