using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The achievements screen opened from the main screen. One tab per achievement type lists the
/// achievements with the player's progress; selecting one shows all its tiers in a detail popup.
/// The top part shows the achievement points and the next level reward, which can be claimed
/// once the points reach it.
/// </summary>
public class AchiPanelNew : BasePopupPanel
{
    [Header("成就列表")]
    public GameObject AchiItemPref;
    public Transform ItemLayout;
    public Toggle TglTrainAchi;
    public Toggle TglBattleAchi;
    public Toggle TglAdvenAchi;
    public Button BtnClose;

    [Header("成就详情")]
    public GameObject DetailPanelGO;
    public Transform DetailLayout;
    public GameObject AchiScoreItemPref;
    public Transform DetailScoreLayout;
    public Button BtnDetailClose;

    [Header("成就等级奖励")]
    public Text TextAchiScore;
    public Slider SliderAchiScore;
    public GameObject RewardItemPref;
    public Transform LvRewardLayout;
    public Button BtnLvReward;
    public GameObject LvRewardAllGetGO;

    private AchiType _curType = AchiType.kTrain;
    private List<AchiPanelItem> _cacheItems = new List<AchiPanelItem>();
    private AchiLvRewardConfigData _curLvReward;

    /// <summary>
    /// The row whose detail popup is open; the popup's rows read it.
    /// </summary>
    public AchiPanelItem CurSltItem { get; private set; }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnClose.onClick.AddListener(OnClose);
        BtnDetailClose.onClick.AddListener(() =>
        {
            DetailPanelGO.SetActive(false);
        });
        BtnLvReward.onClick.AddListener(OnGetLvReward);

        TglTrainAchi.onValueChanged.AddListener((val) =>
        {
            if (val)
            {
                UpdatePanel(AchiType.kTrain);
            }
        });
        TglBattleAchi.onValueChanged.AddListener((val) =>
        {
            if (val)
            {
                UpdatePanel(AchiType.kBattle);
            }
        });
        TglAdvenAchi.onValueChanged.AddListener((val) =>
        {
            if (val)
            {
                UpdatePanel(AchiType.kAdven);
            }
        });

        // PlayerInfo raises 13036 whenever achievements or achievement points change.
        EventDispatcher.Instance.RegistEvent(13036, OnUpdateAchiInfo);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(13036, OnUpdateAchiInfo);
    }

    /// <summary>
    /// Opening always starts on the train tab with the detail popup closed.
    /// </summary>
    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            DetailPanelGO.SetActive(false);
            UpdatePanel(AchiType.kTrain);
        }
    }

    public void UpdatePanel(AchiType type)
    {
        _curType = type;
        List<AchiConfigData> showDatas = new List<AchiConfigData>();
        List<AchiConfigData> allDatas = AchiConfig.Ins.AllConfigData;
        for (int i = 0; i < allDatas.Count; i++)
        {
            if (allDatas[i].AchiType == (int)type)
            {
                showDatas.Add(allDatas[i]);
            }
        }
        UpdateItems(showDatas);
        UpdateLvReward();
    }

    /// <summary>
    /// Rows are pooled: extra rows are made when the list grows and hidden when it shrinks.
    /// </summary>
    private void UpdateItems(List<AchiConfigData> datas)
    {
        for (int i = 0; i < Mathf.Max(_cacheItems.Count, datas.Count); i++)
        {
            AchiPanelItem item;
            if (i < _cacheItems.Count)
            {
                item = _cacheItems[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<AchiPanelItem>(AchiItemPref, ItemLayout);
                item.Init(this);
                _cacheItems.Add(item);
            }

            if (i < datas.Count)
            {
                item.gameObject.SetActive(true);
                item.UpdateItem(datas[i]);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens the detail popup of the row: one row and one point label per tier.
    /// </summary>
    public void OnAchiItemSlt(AchiPanelItem item)
    {
        CurSltItem = item;
        DetailPanelGO.SetActive(true);
        Util.ClearChild(DetailLayout);
        Util.ClearChild(DetailScoreLayout);
        List<AchiConfigData.AchiDifData> difts = item.CacheInfo.AchiDifts;
        for (int i = 0; i < difts.Count; i++)
        {
            AchiPanelItem popItem = UIManager.Instance.CreateUI<AchiPanelItem>(AchiItemPref, DetailLayout);
            popItem.Init(this);
            popItem.UpdatePopItem(difts[i]);

            AchiImageItem scoreItem = UIManager.Instance.CreateUI<AchiImageItem>(AchiScoreItemPref, DetailScoreLayout);
            scoreItem.UpdateItem(difts[i]);
        }
    }

    /// <summary>
    /// Shows the level reward that can be claimed now, else the next one to reach. Progress is the
    /// player's achievement points against that reward's points.
    /// </summary>
    private void UpdateLvReward()
    {
        int curScore = InfoManager.Instance.CurPlayerInfo.TaslAchievementScore;
        _curLvReward = AchiLvRewardConfig.Ins.GetLvRewardByScore(curScore);
        Util.ClearChild(LvRewardLayout);
        if (null == _curLvReward)
        {
            // Every level reward has been claimed.
            int maxScore = AchiLvRewardConfig.Ins.GetMaxRewardScore();
            TextAchiScore.text = string.Format("{0}/{1}", curScore, maxScore);
            SliderAchiScore.value = 1;
            BtnLvReward.gameObject.SetActive(false);
            LvRewardAllGetGO.SetActive(true);
            return;
        }

        TextAchiScore.text = string.Format("{0}/{1}", curScore, _curLvReward.RewardScore);
        SliderAchiScore.value = _curLvReward.RewardScore > 0 ? Mathf.Clamp01((float)curScore / _curLvReward.RewardScore) : 1;
        for (int i = 0; i < _curLvReward.RewardItems.Count; i++)
        {
            ItemInfo info = _curLvReward.RewardItems[i];
            ItemManager.Instance.CreateRewardItem(new SystemItemInfo(info.ItemTag, info.ItemCount), RewardItemPref, LvRewardLayout);
        }
        LvRewardAllGetGO.SetActive(false);
        BtnLvReward.gameObject.SetActive(true);
        BtnLvReward.interactable = curScore >= _curLvReward.RewardScore;
    }

    private void OnGetLvReward()
    {
        AchiLvRewardConfigData reward = _curLvReward;
        if (null == reward || InfoManager.Instance.CurPlayerInfo.TaslAchievementScore < reward.RewardScore)
        {
            return;
        }
        AchiManager.Ins.RPCTaskEarnAchievementLevelReward((rpcRsp) =>
        {
            var rsp = rpcRsp as SprotoType.c2s.task_earn_achievement_level_reward.response;
            if (rsp.result)
            {
                List<ItemInfo> itemInfos = new List<ItemInfo>();
                if (rsp.HasReward_item)
                {
                    for (int i = 0; i < rsp.reward_item.Count; i++)
                    {
                        itemInfos.Add(new ItemInfo(rsp.reward_item[i]));
                    }
                }
                UIManager.Instance.ShowUI<GeneralAwardPanel>(true, itemInfos);
                // The claimed points move up to this reward, which raises 13036 and redraws.
                InfoManager.Instance.CurPlayerInfo.SetHasGetAchiScore(reward.RewardScore, true);
            }
            else
            {
                Util.ShowDialogTips("common", "common_get_false");
            }
        });
    }

    private object OnUpdateAchiInfo(string msg, params object[] args)
    {
        if (IsShowing)
        {
            UpdatePanel(_curType);
        }
        return null;
    }

    private void OnClose()
    {
        Show(false);
        InfoManager.Instance.SetMSPrimaryGO(true);
        USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kAchievement);
    }
}
