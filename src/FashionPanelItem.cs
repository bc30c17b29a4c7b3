/*
 * Fills one skin row. UpdateItem sets the icon, name and unlock hint. When the player does not own
 * the skin, it shows the lock image and hides the select button. It marks the row when the skin is
 * the one in use. A click is forwarded to the panel given by Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class FashionPanelItem : BaseUI
{
    public Image ImageScan;
    public Image ImageLock;
    public Text TextLockDes;
    public Text TextName;
    public GameObject OnSltGO;
    public Button BtnSlt;

    SkinInfoConfigData _curData;
    FashionPanel _fashionPanel;


    protected override void InitEvent()
    {
        base.InitEvent();
        // Relies on Init having set _fashionPanel before the first click.
        BtnSlt.onClick.AddListener(() =>
        {
            _fashionPanel.OnItemSlt(this);
        });
    }

    public void Init(FashionPanel panel)
    {
        _fashionPanel = panel;
    }

    public void UpdateItem(SkinInfoConfigData data)
    {
        _curData = data;
        ImageScan.sprite = GenericResourceManager.Instance.GetPlayerMat(data.SkinTag);
        TextName.text = GameMsgManager.GetMsg("skin", data.SkinName);
        TextLockDes.text = GameMsgManager.GetMsg("skin", data.SkinUnlockHint);

        // True when the skin tag is in the player's owned skins, so an owned skin is unlocked and
        // selectable.
        bool selected = InfoManager.Instance.CurPlayerInfo.PlayerSkins.Contains(data.SkinTag);
        ImageLock.gameObject.SetActive(!selected);
        BtnSlt.gameObject.SetActive(selected);

        OnSltGO.SetActive(data.SkinTag == InfoManager.Instance.CurPlayerInfo.PlayerSkinTag);
    }

    public void SetLock(bool isLock)
    {
        ImageLock.gameObject.SetActive(isLock);
    }
}
