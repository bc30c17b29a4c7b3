/*
 * Base class for reward cells that can open the general item description panel when a press target
 * is clicked or long-pressed. SetCurItemType records what the cell holds: an int tag for card
 * items or a SystemItemInfo for system items. InitEvent reads _triggerType to choose between click
 * and long-press wiring, so a subclass must set _triggerType before InitEvent runs. Only system
 * items actually open or close the panel.
 */
#region Using

using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

#endregion

public class BaseRewardItem : BaseUI
{
    /// <summary>
    /// 目前支持的长按操作有：系统道具
    /// </summary>
    public enum CurTriggerType
    {
        kNone,
        kClick,
        kLongPress,
    }

    /// <summary>
    /// Object that receives the click or long-press input; when null, no input is wired at all.
    /// </summary>
    public GameObject PressTrans;

    private GameConst.RewardItemType _curItemType;

    // 触发类型
    protected CurTriggerType _triggerType;

    // 当前的卡片配置
    private int _curCardTag;

    public int CurCardTag { get { return _curCardTag; } }

    // 当前的系统物品配置
    private SystemItemInfo _curSysItemInfo;

    public SystemItemInfo CurSysItemInfo { get { return _curSysItemInfo; } }

    protected override void InitEvent()
    {
        base.InitEvent();

        // Earlier subscriptions are dropped first so a repeated InitEvent does not stack handlers.
        // RemoveAllListeners clears every runtime listener on the two long-press events, not only
        // this cell's.
        if (PressTrans != null)
        {
            UIEventTrigger.Get(PressTrans).OnClick -= OnCommonPress;
            LongPressEventTrigger.Get(PressTrans).onLongPress.RemoveAllListeners();
            LongPressEventTrigger.Get(PressTrans).onLongPressRelease.RemoveAllListeners();
        }
        switch (_triggerType)
        {
            case CurTriggerType.kNone:
                break;
            case CurTriggerType.kClick:
                {
                    if (PressTrans != null)
                    {
                        UIEventTrigger.Get(PressTrans).OnClick -= OnCommonPress;
                        UIEventTrigger.Get(PressTrans).OnClick += OnCommonPress;
                    }
                }
                break;
            case CurTriggerType.kLongPress:
                {
                    if (PressTrans != null)
                    {
                        // A long press opens the panel and releasing the press closes it.
                        LongPressEventTrigger.Get(PressTrans).onLongPress.AddListener(OnLongPressed);
                    }
                    if (PressTrans != null)
                    {
                        LongPressEventTrigger.Get(PressTrans).onLongPressRelease.AddListener(OnLongPressReleased);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// For CardItem, args[0] must be an int; for SysItem, it must be a SystemItemInfo. Any other
    /// type makes the cast throw. With no args, only the type changes and the previous tag or info
    /// is kept.
    /// </summary>
    public void SetCurItemType(GameConst.RewardItemType type, params object[] args)
    {
        _curItemType = type;
        if (args.Length > 0)
        {
            if (type == GameConst.RewardItemType.CardItem)
            {
                _curCardTag = (int)args[0];
            }
            else if (type == GameConst.RewardItemType.SysItem)
            {
                _curSysItemInfo = (SystemItemInfo)args[0];
            }
        }
    }

    private void OnLongPressed()
    {
        ShowGeneralPanel();
    }

    private void OnLongPressReleased()
    {
        HideGeneralPanel();
    }

    private void OnCommonPress(PointerEventData eventData)
    {
        ShowGeneralPanel();
    }

    /// <summary>
    /// For a system item, this cell is registered with ReleasePanelManager, then the panel opens
    /// with the stored info, anchored to this cell's RectTransform. Card items do nothing.
    /// </summary>
    private void ShowGeneralPanel()
    {
        switch (_curItemType)
        {
            case GameConst.RewardItemType.SysItem:
                {
                    // 添加当前的主体为本物品
                    ReleasePanelManager.Instance.SetCurReleaseItedDesReward(this);
                    UIManager.Instance.ShowUI<GeneralItemDescPanel>(true, _curSysItemInfo, transform as RectTransform);
                }
                break;
            case GameConst.RewardItemType.CardItem:
                // Nothing.
                break;
        }
    }

    /// <summary>
    /// Only the long-press release path calls this, so a panel opened by a click is not closed
    /// here.
    /// </summary>
    private void HideGeneralPanel()
    {
        switch (_curItemType)
        {
            case GameConst.RewardItemType.SysItem:
                {
                    UIManager.Instance.ShowUI<GeneralItemDescPanel>(false);
                }
                break;
            case GameConst.RewardItemType.CardItem:
                // Nothing.
                break;
        }
    }
}
