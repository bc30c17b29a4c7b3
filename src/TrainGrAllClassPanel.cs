/*
 * Lists the practice classes for one pokemon and shows the selected class's two line-ups and its
 * rewards. Show(true, info) takes the PokemonInfo from args[0], loads that pokemon's classes,
 * sorts them by unlock level, refreshes the pooled class items and selects the first one.
 * Selecting a class, here or through a TrainGrClassItem button, records it on the training ground
 * panel, highlights it, rebuilds both line-ups and the rewards, and enables the start button only
 * if the class is unlocked. The start button sends that recorded class's practice tag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainGrAllClassPanel : BaseUI
{
    public GameObject ClassItemPref;
    public GameObject GenerRewardItemPref;
    public GameObject ClassPokeItemPref;
    public Transform ClassItemLayout;
    public Transform RwardLayout;
    public Transform SelfPokeLayout;
    public Transform EnermyPokeLayout;
    public Button BtnClose;
    public Button BtnStartTrain;

    private List<TrainGrClassItem> _cacheClassItems = new List<TrainGrClassItem>();
    private List<TrainGrClassPokeItem> _cacheSelfPokes = new List<TrainGrClassPokeItem>();
    private List<TrainGrClassPokeItem> _cacheEnermyPokes = new List<TrainGrClassPokeItem>();
    private List<TrainGrRewardItem> _cacheRewards = new List<TrainGrRewardItem>();

    #region override function
    protected override void InitEvent()
    {
        base.InitEvent();
        BtnClose.onClick.AddListener(()=> {
            Show(false);
        });

        BtnStartTrain.onClick.AddListener(()=> {
            // The tag comes from the class item stored by OnClassSlt through SetSltClassItem, so a
            // class has to be selected before this click.
            PockmonManager.Ins.RPCPracticeStartSoloGame(PockmonManager.Ins.CurTrainGrPanel.CacheClassItem.CacheInfo.PracticeTag,
                new RpcRspHandler(delegate (Sproto.SprotoTypeBase arg) {
                    SprotoType.c2s.practice_start_solo_game.response res = arg as SprotoType.c2s.practice_start_solo_game.response;
                    // On a true result, training ground mode is switched on and this tag is stored
                    // as the done practice; a false result changes nothing.
                    if (res.result)
                    {
                        PockmonManager.Ins.TrainGroundModeActive = true;
                        PockmonManager.Ins.CurDonePracticeTag = PockmonManager.Ins.CurTrainGrPanel.CacheClassItem.CacheInfo.PracticeTag;
                    }
            }));
        });
    }

    public override void Show(bool show, params object[] args)
    {
        base.Show(show,args);
        if(show)
        {
            // The first argument must be a PokemonInfo; anything else gives null, and UpdatePanel
            // then returns without touching the panel.
            PokemonInfo info = args[0] as PokemonInfo;
            UpdatePanel(info);
        }
    }
    #endregion

    private void UpdatePanel(PokemonInfo info)
    {
        if(info == null)
        {
            return;
        }
        List<PracticeConfigData> allClassInfos = PockmonManager.Ins.GetPractiAllClass(info.PokemonTag);

        // Selecting _cacheClassItems[0] depends on this check, because the pool then holds at
        // least one item.
        if(allClassInfos.Count > 0)
        {
            allClassInfos.Sort(SortFunc);
            UpdateClassItems(allClassInfos);
            OnClassSlt(_cacheClassItems[0]);
        }
    }

    /// <summary>
    /// Orders classes by the player level that their LowerGameExp maps to, ascending; a class
    /// unlocking at level 3 comes before one at level 5.
    /// </summary>
    private int SortFunc(PracticeConfigData data1,PracticeConfigData data2)
    {
        int lv1 = PlayerLevelConfig.Instance.GetCurrentPlayerLevel(data1.LowerGameExp);
        int lv2 = PlayerLevelConfig.Instance.GetCurrentPlayerLevel(data2.LowerGameExp);

        return lv1.CompareTo(lv2);
    }

    #region 课程
    /// <summary>
    /// Pooled refresh: cached items are reused by index, missing ones are created under
    /// ClassItemLayout, and items past the new count are hidden. Init(this) is called again on each
    /// shown item so its button reports back to this panel.
    /// </summary>
    private void UpdateClassItems(List<PracticeConfigData> infos)
    {
        int oldCount = _cacheClassItems.Count;
        int newCount = infos.Count;
        int maxCount = Mathf.Max(oldCount, newCount);

        TrainGrClassItem classItem;
        for (int i = 0; i < maxCount; i++)
        {
            if (i < oldCount)
            {
                classItem = _cacheClassItems[i];
            }
            else
            {
                classItem = UIManager.Instance.CreateUI<TrainGrClassItem>(ClassItemPref, ClassItemLayout);
                _cacheClassItems.Add(classItem);
            }

            if (i < newCount)
            {
                classItem.Init(this);
                classItem.UpdateItem(infos[i]);
                classItem.gameObject.SetActive(true);
            }
            else
            {
                classItem.gameObject.SetActive(false);
            }
        }
    }
    #endregion

    #region 列阵
    //是否是本人
    public void UpdatePokes(List<PokemonInfo> infos, bool isSelf)
    {
        List<TrainGrClassPokeItem> caches = isSelf ? _cacheSelfPokes : _cacheEnermyPokes;

        int oldCount = caches.Count;
        int newCount = infos.Count;
        int maxCount = Mathf.Max(oldCount, newCount);

        TrainGrClassPokeItem pokeItem;
        //反向排列
        for (int i = maxCount - 1; i >= 0; i--)
        {
            if (i < oldCount)
            {
                pokeItem = caches[i];
            }
            else
            {
                pokeItem = UIManager.Instance.CreateUI<TrainGrClassPokeItem>(ClassPokeItemPref, isSelf? SelfPokeLayout : EnermyPokeLayout);
                caches.Add(pokeItem);
            }

            if (i < newCount)
            {
                pokeItem.UpdateItem(infos[i]);
                pokeItem.gameObject.SetActive(true);
            }
            else
            {
                pokeItem.gameObject.SetActive(false);
            }
        }
    }
    #endregion

    #region 奖励
    public void UpdateRewards(List<ItemInfo> infos)
    {
        int oldCount = _cacheRewards.Count;
        int newCount = infos.Count;
        int maxCount = Mathf.Max(oldCount, newCount);

        TrainGrRewardItem rewardItem;
        //反向排列
        for (int i = maxCount - 1; i >= 0; i--)
        {
            if (i < oldCount)
            {
                rewardItem = _cacheRewards[i];
            }
            else
            {
                rewardItem = UIManager.Instance.CreateUI<TrainGrRewardItem>(GenerRewardItemPref, RwardLayout);
                _cacheRewards.Add(rewardItem);
            }

            if (i < newCount)
            {
                rewardItem.UpdateItem(infos[i]);
                rewardItem.gameObject.SetActive(true);
            }
            else
            {
                rewardItem.gameObject.SetActive(false);
            }
        }
    }
    #endregion

    #region 回调
    public void OnClassSlt(TrainGrClassItem item)
    {
        PockmonManager.Ins.CurTrainGrPanel.SetSltClassItem(item);
        for (int i = 0; i < _cacheClassItems.Count; i++)
        {
            _cacheClassItems[i].SetSltGOStat(_cacheClassItems[i] == item);
        }

        UpdatePokes(item.CacheInfo.SelfPokes, true);
        UpdatePokes(item.CacheInfo.EnermyPokes, false);
        UpdateRewards(item.CacheInfo.RewardItems);

        BtnStartTrain.interactable = item.hasUnlock;

        // Covers every cached reward item, including hidden ones, and shows each got-marker only
        // when the selected class is done.
        for (int i = 0; i < _cacheRewards.Count; i++)
        {
            _cacheRewards[i].GetImageGO.SetActive(item.hasDone);
        }
    }
    #endregion
}
