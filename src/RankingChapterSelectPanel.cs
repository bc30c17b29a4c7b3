/*
 * Popup that lists the ranked chapters, lets the player pick an unlocked one and saves the choice.
 * Init builds the chapter items once and wires each button to move the single selection. Show
 * restores the saved selection; when its first argument is true, it scrolls to the newest unlocked
 * chapter and plays that chapter's unlock effect. OnSure writes the choice to RankModel and the
 * saved settings, then raises RefreshRankChapter. currentChapterIndex is zero-based and is shared
 * by the click handler, Show and OnSure, while ChapterID is one-based.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 排位赛小界面
/// </summary>
public class RankingChapterSelectPanel : BasePopupPanel
{
    // 章节预设
    public GameObject RankingChapterPrefab;

    // 章节预设的父transform层级
    public Transform RankingChapterTrans;

    // 确认选中章节按钮
    public Button SureBtn;

    // 关闭界面按钮
    public Button CloseBtn1;

    // 章节外的部分不做显示
    public ScrollRect ChapterScrollRect;

    // 章节的LayOut
    RectTransform ChapterLayout;

    // 章节Item所在的列表
    List<RankingChapterItem> chapterItems = new List<RankingChapterItem>();

    // 当前选中的章节
    int currentChapterIndex;

    // 每个Item的长度
    float itemLength;

    // 原点位置
    float originLayoutPosX;

    // 等开启界面动画播放完毕之后在关闭遮罩物体
    public float DelayCloseBgImageTime = 0.5f;


    // Ranking
    public override void Init()
    {
        base.Init();

        ChapterLayout = ChapterScrollRect.content;

        // Items are created only while the list holds fewer than the configured chapter count, so
        // a repeated Init does not add duplicates. Item i reads config tag i + 1.
        if (chapterItems.Count < BaseDataConfig.Instance.RankChapterCount)
        {
            // 根据章节开启地图数量实例化
            for (int i = 0; i < BaseDataConfig.Instance.RankChapterCount; i++)
            {
                // 读取配表
                RankChapterSelectConfigData chapterData = BaseDataConfig.Instance.GetRankChapterSelectDataByTag(i + 1);

                // 章节Item
                RankingChapterItem item = ItemManager.Instance.CreateRankingChapterItem(chapterData, RankingChapterPrefab, RankingChapterTrans);
                item.ChapterID = i + 1;


                item.IsSelected = false;


                // 选中章节的按钮绑定
                item.SelectedChapterBtn.onClick.AddListener(
                    ()=>
                    {
                        // 如果当前章节是锁住的情况下
                        if (item.IsLocked)
                        {
                            // A locked chapter only shows the required-level tip and leaves the
                            // current selection unchanged.
                            string errorMsg = string.Format(GameMsgManager.GetMsg("ranking", "chapter_unlock_level_tips"), chapterData.level);
                            Util.ShowDialogTips(errorMsg);
                            return;
                        }

                        // Clearing every item before selecting this one keeps exactly one item
                        // selected.
                        chapterItems.ForEach(tempItem => { tempItem.IsSelected = false; });

                        item.IsSelected = true;
                        currentChapterIndex = item.ChapterID - 1;

                        // Converts the one-based ID to an index and clamps it into the list range,
                        // so ID 1 gives index 0.
                        currentChapterIndex = Mathf.Clamp(currentChapterIndex, 0, chapterItems.Count - 1);
                    });

                // 添加至此
                chapterItems.Add(item);
            }
        }

        // 设定itemLength
        itemLength = chapterItems[0].GetComponent<RectTransform>().rect.width;
        // Both values take the first item's width, which needs at least one chapter item. Show
        // uses them to scroll the layout.
        originLayoutPosX = chapterItems[0].GetComponent<RectTransform>().rect.width;
    }

    // 绑定事件
    protected override void InitEvent()
    {
        base.InitEvent();

        SureBtn.onClick.AddListener(OnSure);

        CloseBtn1.onClick.AddListener(() => { Show(false); });
    }

    /// <summary>
    /// 重写界面显示
    /// </summary>
    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);

        if (show)
        {
            // The saved chapter is one-based, so a saved 2 selects chapterItems[1]. The saved
            // value must lie between 1 and the item count.
            currentChapterIndex = Singleton<SiginResetManager>.Instance.GetRankingSelectedChapter() - 1;
            chapterItems.ForEach(tempItem => { tempItem.IsSelected = false; });

            chapterItems[currentChapterIndex].IsSelected = true;

            // Callers must pass a bool as the first argument.
            bool IsShowEffectEntrance = (bool)args[0];

            if (IsShowEffectEntrance)
            {
                int newRankAreaUnlockedID = RankingManager.Instance.GetNewRankAreaUnlockedID();

                // Shifts the content left one item width per chapter before the new one. With
                // width 300 and new ID 3, x = 300 - 2 * 300 = -300.
                ChapterLayout.anchoredPosition = new Vector2(originLayoutPosX - (newRankAreaUnlockedID - 1) * itemLength, 0);
                Singleton<SiginResetManager>.Instance.SaveRankingNewestUnlockedID(newRankAreaUnlockedID);

                chapterItems[newRankAreaUnlockedID - 1].DoUnlockEffect(DelayCloseBgImageTime);
                EventDispatcher.Instance.DispatchEvent(EventEnum.RefreshRankChapter);
            }
        }
    }

    // 确认选中章节
    private void OnSure()
    {
        Show(false);
        // The stored AreaID is the one-based chapter ID, which RankingCurChapterPanel uses as its
        // config tag.
        Singleton<RankModel>.Instance.AreaID = chapterItems[currentChapterIndex].ChapterID;
        Singleton<SiginResetManager>.Instance.SaveRankingSelectedChapter(Singleton<RankModel>.Instance.AreaID);

        EventDispatcher.Instance.DispatchEvent(EventEnum.RefreshRankChapter);
    }

 }
