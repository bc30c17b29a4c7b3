/*
 * Shows one training difficulty with its localized name, level range and reward count. A click
 * either reports this item to the current train panel or opens the selection layout, depending on
 * the type set through SetSltType.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainDifSltItem : BaseUI
{
    public Text TextDifLv;
    public Text TextRewardCount;
    public Button BtnItem;

    public DiftSltType SltType { get; private set; }
    public TrainDifConfig.TrainDifInfo CacheInfo { get; private set; }

    private TrainPanel _parPanel;

    /// <summary>
    /// Must be called before a kTrainPanel click, which calls into this stored panel.
    /// </summary>
    public void Init(TrainPanel par)
    {
        _parPanel = par;
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnItem.onClick.AddListener(()=> {
            switch (SltType)
            {
                case DiftSltType.kNormal:
                    // Uses the manager's current train panel rather than the one passed to Init.
                    PockmonManager.Ins.CurTrainPanel.OnDiffSlt(this);
                    break;
                case DiftSltType.kTrainPanel:
                    PockmonManager.Ins.CurTrainPanel.SltLayout.parent.gameObject.SetActive(true);
                    _parPanel.SetHideSltBGGoState(true);
                    break;
            }
        });
    }

    public void UpdateItem(TrainDifConfig.TrainDifInfo info)
    {
        CacheInfo = info;
        // For MinLv 1 and MaxLv 10 this gives "1~10", which is inserted into the localized level
        // text and prefixed with the localized difficulty name.
        string lvDes = string.Format("{0}~{1}", info.MinLv, info.MaxLv);
        string totalDes = string.Format(GameMsgManager.GetMsg("pokemon_library","text_level"),lvDes);
        TextDifLv.text = string.Format("{0} {1}",GameMsgManager.GetMsg("train",info.DifDes),totalDes);
        TextRewardCount.text =string.Format("x{0}",info.RewardCount);
    }

    public void SetSltType(DiftSltType type)
    {
        SltType = type;
    }
}
