/*
 * Holds the quest-board state that the announcement UI shares. The board list lives in the current
 * player's info and is read through CurBoardQuestInfos, while this singleton keeps the team
 * counters, the flat list of creature tags out on quests, and the board item being dispatched.
 * Init must run first to work out the free team count and the tag list from the board entries; the
 * panel then adjusts those counters as quests start, end or are cancelled. Rank and rarity lookups
 * turn small integers into sprite names and colors. AnnounceQuestInfo turns two server message
 * shapes into one board record, and AnnounceRewardItem shows a single reward slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SprotoType;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

/// <summary>
/// A Singleton, so every caller shares one set of counters and colors; the public Color fields hold
/// the default Color value until other code assigns them.
/// </summary>
public class AnnounceModel : Singleton<AnnounceModel>
{
    // 免费刷新冷却时间6小时
    const int defaultRushTime = 6;
    // 任务面板, 三个基础的任务数量
    public const int defaultSlotCount = 3;

    // 额外追加队伍开放数量
    public const int MaxAddPartyTime = 2;

    // TipAwake里面使用，白
    public Color rarityWhite;
    // TipAwake里面使用，蓝
    public Color rarityBlue;
    // TipAwake里面使用，紫
    public Color rarityPurple;
    // TipAwake里面使用，橘
    public Color rarityOrange;

    /// <summary>
    /// Outline colors for the number label, picked by GetNumberOutLineColor for awake ranks 0 to 6
    /// in this order.
    /// </summary>
    public Color awakeWhiteOut;
    public Color awakeGreenOut;
    public Color awakeCyanOut;
    public Color awakeBlueOut;
    public Color awakePurpleOut;
    public Color awakeOrangeOut;
    public Color awakeRedOut;

    /// <summary>
    /// Name colors for awake ranks 0 to 6, read by GetPokeNameColor.
    /// </summary>
    public Color awakeWhiteName;
    public Color awakeGreenName;
    public Color awakeCyanName;
    public Color awakeBlueName;
    public Color awakePurpleName;
    public Color awakeOrangeName;
    public Color awakeRedName;

    /// <summary>
    /// Disabled name colors for awake ranks 0 to 6, read by GetPokeNameDisColor.
    /// </summary>
    public Color disableWhite;
    public Color disableGreen;
    public Color disableCyan;
    public Color disableBlue;
    public Color disablePurple;
    public Color disableOrange;
    public Color disableRed;

    /// <summary>
    /// 当前任务看板信息列表
    /// </summary>
    public List<AnnounceQuestInfo> CurBoardQuestInfos
    {
        // Reads the list from the current player's info on each access, so the model keeps no list
        // of its own and the panel's changes go through to player info.
        get { return InfoManager.Instance.CurPlayerInfo.BoardQuestInfos; }
    }

    /// <summary>
    /// 免费刷新剩余冷却时间(秒)，冷却6小时
    /// </summary>
    public int CurrentLeftRushTime
    {
        get
        {
            // Both times are Unix seconds. Example: the last free refresh was 2 hours ago, so
            // refrashDiff is 7200 seconds, below 6 hours, and the result is 21600 - 7200 = 14400;
            // at 6 hours or more the result is 0, meaning a free refresh is available.
            int lastTime = InfoManager.Instance.CurPlayerInfo.LastFreeQuestRefrashTime;
            DateTime refrashTime = Util.GetUnixDateTime(lastTime);
            DateTime currentTime = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
            TimeSpan refrashDiff = currentTime - refrashTime;
            if (refrashDiff.TotalHours >= defaultRushTime)
                return 0;
            else
                return 21600 - (int)refrashDiff.TotalSeconds;
        }
    }

    /// <summary>
    /// Flat list of creature tags on active quests. Init rebuilds it, and the panel removes tags
    /// one at a time, so a tag listed twice needs two removals.
    /// </summary>
    private List<int> curTotalEntrusPokemons=new List<int>();
    public List<int> CurTotalEntrusPokemons
    {
        get { return curTotalEntrusPokemons; }
        set { curTotalEntrusPokemons = value; }
    }

    // 当前可用的队伍数量
    private int curProcessQuestNum;
    /// <summary>
    /// Init sets this to the maximum minus the number of board entries that have creatures; the
    /// panel's party handlers floor it at 0 and cap it at the maximum.
    /// </summary>
    public int CurProcessQuestNum
    {
        get { return curProcessQuestNum; }
        set { curProcessQuestNum = value; }
    }

    // 最大可派遣队伍数量
    private int maxProcessQuestNum;
    public int MaxProcessQuestNum
    {
        get { return maxProcessQuestNum; }
        set { maxProcessQuestNum = value; }
    }

    // 已经追加队伍的次数
    public int AlredayAddPartyTime { get; set; }

    // 判断是否已达到额外追加队伍的上限
    public bool HasAddToLastParty
    {
        // True once two extra teams have been bought. The count comes from player info, not from
        // AlredayAddPartyTime, so the purchase handler must raise BuyIncreassQuestNum for the add
        // button to hide.
        get { return InfoManager.Instance.CurPlayerInfo.BuyIncreassQuestNum >= MaxAddPartyTime; }
    }

    // 当前需要派遣的委托对象精灵(可能有多个)
    public EntrusSlotItem CurEntrusPokeSlotItem = null;
    // 当前选中的指派板
    public AnnounceItem CurBoardQuestItem = null;

    // 当前板子的颜色框颜色
    public string GetCurrentColorFrame(int awakeRank)
    {
        // Ranks outside 0 to 6 match no case and return an empty string.
        string colorFrame = string.Empty;

        switch (awakeRank)
        {
            case 0:
                colorFrame = "general_frame_whiteframe";
                break;
            case 1:
                colorFrame = "general_frame_greenframe";
                break;
            case 2:
                colorFrame = "general_frame_cyanframe";
                break;
            case 3:
                colorFrame = "general_frame_blueframe";
                break;
            case 4:
                colorFrame = "general_frame_purpleframe";
                break;
            case 5:
                colorFrame = "general_frame_orangeframe";
                break;
            case 6:
                colorFrame = "general_frame_redframe";
                break;
        }

        return colorFrame;
    }

    // 当前板子左下角颜色label，表示精灵等级
    public string GetCurrentColorCorner(int awakeRank)
    {
        // Same 0 to 6 mapping as GetCurrentColorFrame; other ranks give an empty sprite name.
        string colorFrame = string.Empty;

        switch (awakeRank)
        {
            case 0:
                colorFrame = "general_pokemon_frame_level_white";
                break;
            case 1:
                colorFrame = "general_pokemon_frame_level_green";
                break;
            case 2:
                colorFrame = "general_pokemon_frame_level_cyan";
                break;
            case 3:
                colorFrame = "general_pokemon_frame_level_blue";
                break;
            case 4:
                colorFrame = "general_pokemon_frame_level_purple";
                break;
            case 5:
                colorFrame = "general_pokemon_frame_level_orange";
                break;
            case 6:
                colorFrame = "general_pokemon_frame_level_red";
                break;
        }

        return colorFrame;
    }

    // 获取当前精灵等级对应的数字描边颜色
    public Color GetNumberOutLineColor(int awakeRank)
    {
        // Any rank outside 0 to 6 keeps Color.white.
        Color outLineColor = Color.white;
        switch (awakeRank)
        {
            case 0:
                outLineColor = awakeWhiteOut;
                break;
            case 1:
                outLineColor = awakeGreenOut;
                break;
            case 2:
                outLineColor = awakeCyanOut;
                break;
            case 3:
                outLineColor = awakeBlueOut;
                break;
            case 4:
                outLineColor = awakePurpleOut;
                break;
            case 5:
                outLineColor = awakeOrangeOut;
                break;
            case 6:
                outLineColor = awakeRedOut;
                break;
        }

        return outLineColor;
    }

    // 获取当前精灵等级对应的名字颜色
    public Color GetPokeNameColor(int awakeRank)
    {
        // Ranks outside 0 to 6 fall back to Color.white.
        Color pokeNameColor = Color.white;
        switch (awakeRank)
        {
            case 0:
                pokeNameColor = awakeWhiteName;
                break;
            case 1:
                pokeNameColor = awakeGreenName;
                break;
            case 2:
                pokeNameColor = awakeCyanName;
                break;
            case 3:
                pokeNameColor = awakeBlueName;
                break;
            case 4:
                pokeNameColor = awakePurpleName;
                break;
            case 5:
                pokeNameColor = awakeOrangeName;
                break;
            case 6:
                pokeNameColor = awakeRedName;
                break;
        }

        return pokeNameColor;
    }

    // 获取当前精灵等级对应的名字禁用颜色
    public Color GetPokeNameDisColor(int awakeRank)
    {
        // Ranks outside 0 to 6 fall back to Color.white.
        Color disablePokeNameColor = Color.white;
        switch (awakeRank)
        {
            case 0:
                disablePokeNameColor = disableWhite;
                break;
            case 1:
                disablePokeNameColor = disableGreen;
                break;
            case 2:
                disablePokeNameColor = disableCyan;
                break;
            case 3:
                disablePokeNameColor = disableBlue;
                break;
            case 4:
                disablePokeNameColor = disablePurple;
                break;
            case 5:
                disablePokeNameColor = disableOrange;
                break;
            case 6:
                disablePokeNameColor = disableRed;
                break;
        }

        return disablePokeNameColor;
    }

	/// <summary>
	/// Rarity runs from 1 to 4 here, not from 0; any other value, 0 included, returns white.
	/// AnnouncementPanel.Init assigns the four colors read here.
	/// </summary>
	public Color GetRarityColor(int rarity)
    {
        Color baseColor = Color.white;
        switch(rarity)
        {
            case 1:
                baseColor = rarityWhite;
                break;
            case 2:
                baseColor = rarityBlue;
                break;
            case 3:
                baseColor = rarityPurple;
                break;
            case 4:
                baseColor = rarityOrange;
                break;
        }

        return baseColor;
    }

    // 初始化派遣任务，只能在主界面调用
    public void Init()
    {
        // Clearing first keeps repeated calls from doubling the tag list.
        curTotalEntrusPokemons.Clear();
        maxProcessQuestNum = InfoManager.Instance.CurPlayerInfo.MaxProcessQuestNum;
        curProcessQuestNum = maxProcessQuestNum;

        for (int i = 0; i < CurBoardQuestInfos.Count; i++)
        {
            AnnounceQuestInfo tempInfo = CurBoardQuestInfos[i];

            // Each entry with at least one creature tag uses one team. Example: with a maximum of
            // 3 and two such entries, 1 team is left; with four such entries the clamp stops at 0
            // instead of going negative.
            if (tempInfo.QuestPokemonTag.Count > 0)
            {
                curProcessQuestNum--;
                curProcessQuestNum = Mathf.Clamp(curProcessQuestNum, 0, maxProcessQuestNum);
            }
            // Entries without creatures add nothing, so after the loop the list holds every tag on
            // the board.
            CurTotalEntrusPokemons.AddRange(tempInfo.QuestPokemonTag);
        }
    }

    // 检查当前在模型池中的精灵
    public void CheckModelDataInQueue(List<int> entrusPokemons)
    {
        // Walks every model in the main scene's pool and shows it only when its id is in the given
        // list, hiding all the others, so one call both shows and hides models.
        foreach (int pokeTag in USingleton<MainSceneModelController>.Instance.TotalPokemonModelDic.Keys)
        {
            // The id is the first three decimal digits of the model key, so key 1234567 gives id
            // 123. A key with fewer than three digits makes Substring throw.
            int filterId = int.Parse(pokeTag.ToString().Substring(0, 3));
            if (entrusPokemons.Contains(filterId))
            {
                GameObject go = USingleton<MainSceneModelController>.Instance.TotalPokemonModelDic[pokeTag];
                // Pool entries whose object is null are skipped in both branches.
                if (go != null)
                {
                    go.SetActive(true);
                }
            }
            else
            {
                GameObject go = USingleton<MainSceneModelController>.Instance.TotalPokemonModelDic[pokeTag];
                if (go != null)
                {
                    go.SetActive(false);
                }
            }
        }
    }
}

/// <summary>
/// Client-side record of one board quest. A QuestCompeleteTime of 0 means not dispatched, and the
/// panel compares a positive value with the logic time to tell a running quest from a finished one.
/// </summary>
public class AnnounceQuestInfo
{
    // 委托ID
    public int QuestID;
    // 委托任务类型
    public int QuestTag;
    // 委托完成的时间戳
    public int QuestCompeleteTime;
    // 当前执行委托任务的精灵标签
    public List<int> QuestPokemonTag;
    // 每个奖励卡槽的信息列表
    public List<RewardSlotInfo> SlotInfos;

    // 从服务器推送的看板信息构造
    public AnnounceQuestInfo(SprotoType.s2c.system_notify_player_base_info.request.board_quest_info info)
    {
        QuestID = (int)info.quest_id;
        QuestTag = (int)info.quest_tag;
        QuestCompeleteTime = (int)info.quest_complete_time;

        // A missing creature tag field gives an empty list; SlotInfos stays null when the message
        // lacks its field.
        QuestPokemonTag = Util.ConvertList(info.quest_pokemon_tag,true);

        // When reward slots are present, each one is wrapped in a RewardSlotInfo in message order.
        if (info.HasReward_slot)
        {
            SlotInfos = new List<RewardSlotInfo>();

            for (int i = 0; i < info.reward_slot.Count; i++)
            {
                RewardSlotInfo sotTemp = new RewardSlotInfo(info.reward_slot[i]);
                SlotInfos.Add(sotTemp);
            }
        }
    }

    /// <summary>
    /// Same conversion for the refresh response, which has its own nested message type; keep the
    /// two constructors in step, because the board holds entries built by both.
    /// </summary>
    public AnnounceQuestInfo(SprotoType.c2s.general_refrash_player_quest.response.board_quest_info info)
    {
        QuestID = (int)info.quest_id;
        QuestTag = (int)info.quest_tag;
        QuestCompeleteTime = (int)info.quest_complete_time;

        QuestPokemonTag = Util.ConvertList(info.quest_pokemon_tag,true);

        if (info.HasReward_slot)
        {
            SlotInfos = new List<RewardSlotInfo>();

            for (int i = 0; i < info.reward_slot.Count; i++)
            {
                RewardSlotInfo sotTemp = new RewardSlotInfo(info.reward_slot[i]);
                SlotInfos.Add(sotTemp);
            }
        }
    }

    // 看板完成后每个卡槽物品的信息
    public class RewardSlotInfo
    {
        // 奖励数目
        public int RewardNum;

        /// <summary>
        /// One constructor per message type, each reading only the reward count.
        /// </summary>
        public RewardSlotInfo(SprotoType.s2c.system_notify_player_base_info.request.board_quest_info.reward_slot_info info)
        {
            RewardNum = (int)info.reward_num;
        }
        public RewardSlotInfo(SprotoType.c2s.general_refrash_player_quest.response.board_quest_info.reward_slot_info info)
        {
            RewardNum = (int)info.reward_num;
        }
    }
}

/// <summary>
/// Shows one reward: a single child under BasePart is reused on every UpdateItem call, and the
/// optional extra section can switch that child's icon.
/// </summary>
public class AnnounceRewardItem : BaseUI
{
    // 底部可能需要加载的通用物品属性
    public GameObject BasePrefab;
    // 底部物品的显示部分
    public Transform BasePart;
    // 额外物品显示部分(不需要的时候关闭)
    public Transform ExtraPart;

    // 是否显示可能的额外资源
    private bool hasExtraPart;
    public bool HasExtraPart
    {
        get { return hasExtraPart; }
        set
        {
            // Setting true needs UpdateItem to have run first, because the icon lookup reads
            // localSysItemInfo; the swap happens only when a child already exists. Setting false
            // hides the extra part but does not restore the icon.
            hasExtraPart = value;
            ExtraPart.gameObject.SetActive(value);

            if(BasePart.childCount > 0 && value)
            {
                Image image = BasePart.GetChild(0).GetComponent<GenerRewardItem>().ImageItem;
                // Tries the system item icon first and falls back to the prop icon when no sprite
                // is found for the tag.
                image.sprite = GenericResourceManager.Instance.GetSysItemIcon(localSysItemInfo.ItemTag);
                if(image.sprite == null)
                {
                    image.sprite = GenericResourceManager.Instance.GetPropIcon(localSysItemInfo.ItemTag);
                }
            }
        }
    }

    // 存储当前系统的物品信息内容
    private SystemItemInfo localSysItemInfo;
    public void UpdateItem(SystemItemInfo info)
    {
        // The first call creates the child and resets its scale and position under BasePart; later
        // calls refresh that same child in place.
        if (BasePart.childCount <= 0)
        {
            GenerRewardItem item = ItemManager.Instance.CreateRewardItem(info, BasePrefab, BasePart);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
        }
        else
        {
            GenerRewardItem item = BasePart.GetChild(0).GetComponent<GenerRewardItem>();
            item.UpdateItem(info);
        }

        // Stored so that HasExtraPart looks up icons for the item shown last.
        localSysItemInfo = info;
    }
}
