/*
 * Star reward card panel shown at the end of an adventure. Show takes the previous star rank and a
 * list of reward infos, hides the close control and fills the cards. Card i is locked when i
 * exceeds the rank; otherwise it adds one to canOpenMaxTime. Each Explore_ReverseAllStarCard event
 * counts the unlocked opened cards and shows the close control once that count reaches the limit.
 * Closing clears both explore models, saves PvP off, effect index 0 and the star reward flag as
 * true, then loads MainScene.
 */
using UnityEngine.UI;
using UnityEngine;
using SprotoType;
using System.Collections.Generic;
using System;

public class ExploreStarRewardPanel : BasePopupPanel
{

    int oldStarRank;
    /// <summary>
    /// The number of cards UpdatePanel counted as openable. OnReverseAllStarCard compares the
    /// opened-card count against it.
    /// </summary>
    int canOpenMaxTime;

    public ExploreStarRewardItem[] starItems;

    public GameObject CloseGO;
    public Button CloseBtn;

    List<AdventureCompleteRewardInfo> starRewardInfos = new List<AdventureCompleteRewardInfo>();

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            if (args.Length > 0)
            {
                // args[0] must be a boxed int. Without it, oldStarRank keeps its previous value.
                oldStarRank = (int)args[0];
            }
            if (args.Length > 1)
            {
                starRewardInfos.Clear();
                // The rewards are copied into the panel's own list, so the caller's list is not
                // kept.
                starRewardInfos.AddRange((List<AdventureCompleteRewardInfo>)args[1]);
            }
            CloseGO.SetActive(false);
            UpdatePanel();
        }
    }

    protected override void InitEvent()
    {
        CloseBtn.onClick.AddListener(() => {
            Singleton<ExploreModel>.Instance.ClearData();
            Singleton<ExploreTeamModel>.Instance.ClearData();
            Singleton<SiginResetManager>.Instance.SaveAdventureGameModePvP(Singleton<ExploreModel>.Instance.CurMapIndex, false);
            Singleton<SiginResetManager>.Instance.SaveAdventureEffectIndex(0);
            Singleton<SiginResetManager>.Instance.SaveAdventureGetStarReward(true);

            SceneManager.Instance.LoadSceneAsync("MainScene");
        }
        );
        EventDispatcher.Instance.RegistEvent(SceneEventDef.Explore_ReverseAllStarCard, OnReverseAllStarCard);
    }

    protected override void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEvent(SceneEventDef.Explore_ReverseAllStarCard, OnReverseAllStarCard);
    }

    void UpdatePanel()
    {
        // The star reward flag is saved as false while the cards are shown and set back to true
        // only when the panel is closed.
        Singleton<SiginResetManager>.Instance.SaveAdventureGetStarReward(false);
        for (int i = 0; i < starItems.Length; i++)
        {
            var item = starItems[i];
            // For example, oldStarRank 2 with 5 cards leaves cards 0, 1 and 2 unlocked, locks
            // cards 3 and 4, and adds 3 to canOpenMaxTime.
            item.limitStarRank = i;
            if(item.limitStarRank > oldStarRank)
            {
                item.IsLocked = true;
            }
            else
            {
                canOpenMaxTime++;
            }

            // Cards beyond the end of the reward list are not updated.
            if(i < starRewardInfos.Count)
            {
                item.UpdateItem(starRewardInfos[i]);
            }
        }
    }

    object OnReverseAllStarCard(string eventName, params object[] args)
    {
        int count = 0;
        for (int i = 0; i < starItems.Length; i++)
        {
            if(!starItems[i].IsLocked && starItems[i].IsOpened)
            {
                count++;
            }
        }

        // With 3 openable cards, opening the third shows the close control. The activeSelf check
        // skips re-activating it on later events.
        if(count >= canOpenMaxTime && !CloseGO.activeSelf)
        {
            CloseGO.SetActive(true);
        }

        return null;
    }
}
