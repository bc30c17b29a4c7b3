/*
 * Emoji picker with six buttons: every handler calls SendEmoji and then hides the panel with
 * Show(false), so any choice closes it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BattleEmojiPanel : BaseUI
{
    public Button BtnHello;
    public Button BtnHapply;
    public Button BtnSad;
    public Button BtnSorry;
    public Button BtnSorry1;
    public Button BtnSorry2;

    /// <summary>
    /// Listeners are attached after base.InitEvent, and each button maps one-to-one to a handler
    /// below.
    /// </summary>
    protected override void InitEvent()
    {
        base.InitEvent();

        BtnHello.onClick.AddListener(OnBtnHellpClick);
        BtnHapply.onClick.AddListener(OnBtnHapplyClick);
        BtnSad.onClick.AddListener(OnBtnSadClick);
        BtnSorry.onClick.AddListener(OnBtnSorryClick);
        BtnSorry1.onClick.AddListener(OnBtnSorry1Click);
        BtnSorry2.onClick.AddListener(OnBtnSorry2Click);
    }

    private void SendEmoji()
    {
    }

    #region 按钮点击

    private void OnBtnHellpClick()
    {
        SendEmoji();
        Show(false);
    }

    private void OnBtnHapplyClick()
    {
        SendEmoji();
        Show(false);
    }

    private void OnBtnSadClick()
    {
        SendEmoji();
        Show(false);
    }

    private void OnBtnSorryClick()
    {
        SendEmoji();
        Show(false);
    }

    private void OnBtnSorry1Click()
    {
        SendEmoji();
        Show(false);
    }

    private void OnBtnSorry2Click()
    {
        SendEmoji();
        Show(false);
    }

    #endregion
}
