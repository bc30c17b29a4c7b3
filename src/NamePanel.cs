/*
 * Name entry panel. On show it puts a random name in the field and validates it. The confirm
 * button is enabled only while the last validated text is non-empty and no longer than
 * NameMaxStrLength. Confirm sends the rename RPC and maps the result code to a tip. On success it
 * also fires the guide trigger, stores the name locally and closes the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NamePanel : BaseUI
{
    /// <summary>
    /// 名字输入框
    /// </summary>
    public InputField NameInputField;

    /// <summary>
    /// 确认
    /// </summary>
    public Button BtnConfirm;

    /// <summary>
    /// 随机名字
    /// </summary>
    public Button BtnRandomName;

    /// <summary>
    /// The limit is compared with string.Length, which counts UTF-16 characters.
    /// </summary>
    public int NameMaxStrLength = 7;

    protected override void InitUI()
    {
        base.InitUI();
        // Confirm starts disabled, so no name can be sent until one has passed validation.
        BtnConfirm.interactable = false;
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        NameInputField.onEndEdit.AddListener(OnNameInputFieldEndEdit);
        BtnConfirm.onClick.AddListener(OnBtnConfirm);
        BtnRandomName.onClick.AddListener(OnBtnRandomName);
    }

    public override void Show(bool show)
    {
        base.Show(show);

        if (show)
        {
            OnBtnRandomName();
        }
    }

    /// <summary>
    /// 名字输入框编辑后的回调
    /// </summary>
    /// <param name="text"></param>
    void OnNameInputFieldEndEdit(string text)
    {
        // Checks the length of the passed text but the emptiness of the field; for a random name
        // both are the same, because the field is set first.
        if (text.Length > NameMaxStrLength || string.IsNullOrEmpty(NameInputField.text))
        {
            UIManager.Instance.ShowDialogTips(GameMsgManager.GetMsg("common", "rename_limit_msg"));
            BtnConfirm.interactable = false;
        }
        else
        {
            BtnConfirm.interactable = true;
        }
    }

    void OnBtnConfirm()
    {
        string playerName = NameInputField.text;
        // Guards against an empty field even when the button is enabled.
        if (string.IsNullOrEmpty(playerName))
        {
            DYLogger.Log("none player name");
            return;
        }

        InfoManager.Instance.RPCSystemUpdatePlayerName(playerName, (rpcRsp) =>
        {
            // A response of any other type is ignored without a tip.
            if (rpcRsp is SprotoType.c2s.system_update_player_name.response)
            {
                SprotoType.c2s.system_update_player_name.response response = rpcRsp as SprotoType.c2s.system_update_player_name.response;

                Int64 result = response.result;
                // Only codes from RenameSensitive to RenameSuccess reach the switch. Codes outside
                // that range, and in-range codes other than the three named ones, show the generic
                // failure tip and are logged.
                if (result >= (int)GameConst.UpdatePlayerNameResult.RenameSensitive
                && result <= (int)GameConst.UpdatePlayerNameResult.RenameSuccess)
                {
                    switch ((GameConst.UpdatePlayerNameResult)result)
                    {

                        case GameConst.UpdatePlayerNameResult.RenameSuccess:
                            UIManager.Instance.ShowDialogTips("common", "rename_successful_tip");
                            //通过新手引导阶段
                            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kNameSuccessful);
                            // The name is stored locally only after the server reports success.
                            InfoManager.Instance.CurPlayerInfo.SetPlayerName(playerName);
                            Show(false);
                            break;

                        case GameConst.UpdatePlayerNameResult.RenameDuplicated:
                            UIManager.Instance.ShowDialogTips("common", "rename_duplicate_tip");
                            break;

                        case GameConst.UpdatePlayerNameResult.RenameSensitive:
                            UIManager.Instance.ShowDialogTips("common", "rename_sensitive_tip");
                            break;

                        default:
                            UIManager.Instance.ShowDialogTips("common", "rename_fail_tip");
                            DYLogger.LogError("rename fail, result = " + response.result);
                            break;
                    }
                }
                else
                {
                    UIManager.Instance.ShowDialogTips("common", "rename_fail_tip");
                    DYLogger.LogError("rename fail, result = " + response.result);
                }
            }

        });
    }

    void OnBtnRandomName()
    {
        string randomName = Util.GetRandomName();
        NameInputField.text = randomName;
        // Runs validation directly, so the confirm button's state matches the name just generated.
        OnNameInputFieldEndEdit(randomName);
    }
}
