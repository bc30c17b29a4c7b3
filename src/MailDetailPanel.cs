/*
 * Displays one mail's title, text and reward items, and hides itself when confirm is clicked.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using System;

public class MailDetailPanel : BaseUI
{
    #region Variable


    public Text TextTitle;
    public Text TextContent;
    public Button BtnConfirm;

    public GameObject RewardItemLayoutGO;
    public GameObject RewardItemPrefab;
    public Transform RewardItemContainer;

    #endregion

    #region Init


    protected override void InitEvent()
    {
        base.InitEvent();
        BtnConfirm.onClick.AddListener(OnBtnConfirm);
    }

    #endregion

    #region Update

    public void UpdatePanel(MailItemInfo info)
    {
        TextTitle.text = info.MailTitle;
        TextContent.text = info.MailContent;
        // The reward layout is hidden when the mail has no rewards. The container is still
        // cleared, so rows from a previously shown mail do not remain.
        RewardItemLayoutGO.SetActive(info.MailRewardItemList.Count > 0);

        Util.ClearChild(RewardItemContainer);
        for (int i = 0, count = info.MailRewardItemList.Count; i < count; i++)
        {
            // Each reward gets a freshly created item marked as a system item.
            GenerRewardItem genItem = ItemManager.Instance.CreateRewardItem(info.MailRewardItemList[i], RewardItemPrefab, RewardItemContainer);
            genItem.SetCurItemType(GameConst.RewardItemType.SysItem, info.MailRewardItemList[i]);
        }
    }


    #endregion

    #region EventHandler


    #endregion

    #region Listener

    private void OnBtnConfirm()
    {
        Show(false);
    }

    #endregion
}
