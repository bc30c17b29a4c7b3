/*
 * Popup for sending a challenge message. Each time it opens, the input field is reset to a default
 * message. Confirming puts the default back when the text is null and rejects text longer than 30
 * characters with a tip; cancelling hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 文件名称:FriendPOPInviWChatPanel.cs
/// 摘    要: 发起猜拳面板
/// 创建时间:2015/8/11
/// </summary>
public class FriendPOPInviWChatPanel : BaseUI
{
    public Button BtnSure;                                      ///<确定按钮
    public Button BtnCancel;                                    ///<关闭按钮
    public InputField InputField;                               ///<留言的输入框

    protected override void InitEvent()
    {
        BtnSure.onClick.AddListener(OnBtnSure);
        BtnCancel.onClick.AddListener(OnBtnCancel);
        base.InitEvent();
    }

    public override void Show(bool show)
    {
        if (show)
        {
            // The text is reset before base.Show, so the popup never shows a leftover message.
            UpdatePanel();
        }

        base.Show(show);
    }

    private void UpdatePanel()
    {
        InputField.text = "来与我大战三回合!";
    }

    private void OnBtnSure()
    {
        // A null text is replaced with the default message so the length check below can run.
        if (InputField.text == null)
        {
            InputField.text = "来与我大战三回合!";
        }
        // The limit is 30 characters: 30 passes, 31 shows the chat limit tip and returns.
        if (InputField.text.Length > 30)
        {
            UIManager.Instance.ShowDialogTips("friend", "chat_limit_desc");
            return;
        }
    }

    private void OnBtnCancel()
    {
        Show(false);
    }
}
