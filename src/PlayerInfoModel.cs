/*
 * Defines the client-side records for a player's items and pokemon: item buffs, pokemon with
 * skills and equipment, skill entries, reward items, consumable items, daily missions and daily
 * active-point chest rewards. Most types have a constructor that copies fields from a protocol
 * message and narrows numbers to int, plus plain constructors for building records in code.
 * Optional lists in a message are converted only when their Has flag is set. The types differ in
 * whether an absent list ends up empty or null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds one item buff from the player base-info message. The message's time field is stored in
/// OutData.
/// </summary>
public class ItemBuffinfo
{
	public int BuffTag;
	public int ItemTag;
	public string Factor;
	public int Addtion;
	public int OutData;
	public int ItemType;
	public ItemBuffinfo(SprotoType.s2c.system_notify_player_base_info.request.item_buff_info info)
	{
		BuffTag = (int)info.buff_tag;
		ItemTag = (int)info.item_tag;
		Factor = info.factor;
		Addtion = (int)info.addtion;
		OutData = (int)info.time;
		ItemType = (int)info.item_type;
	}
}
/// <summary>
/// 宠物结构体
/// </summary>
public class PokemonInfo
{
	public int PokemonTag;
	public int PokeLevel;
	public int PokemonStrenth;
	public int PokemonRank;
	public int PokeAwake;
	public List<PokemonSkillInfo> PokemonSkillInfos;
	/// <summary>
	/// 寶可夢装备
	/// </summary>
	public List<PockmonEquipItemInfo> PokemonEquipInfos;
	/// <summary>
	/// 宠物觉醒
	/// </summary>
	public int PokemonAwakeScore;
	/// <summary>
	/// Starts with empty skill and equipment lists so that callers can add to them directly.
	/// </summary>
	public PokemonInfo()
	{
		PokemonSkillInfos = new List<PokemonSkillInfo>();
		PokemonEquipInfos = new List<PockmonEquipItemInfo>();
	}
	/// <summary>
	/// The two lists are new List objects but hold the same skill and equipment objects as the
	/// source. Changing an element through one PokemonInfo therefore changes it in the other.
	/// </summary>
	public PokemonInfo(PokemonInfo info)
	{
		PokemonTag = info.PokemonTag;
		PokeLevel = info.PokeLevel;
		PokemonStrenth = info.PokemonStrenth;
		PokemonRank = info.PokemonRank;
		PokeAwake = info.PokeAwake;
		PokemonSkillInfos = new List<PokemonSkillInfo>(info.PokemonSkillInfos);
		PokemonEquipInfos = new List<PockmonEquipItemInfo>(info.PokemonEquipInfos);
		PokemonAwakeScore = info.PokemonAwakeScore;
	}
	/// <summary>
	/// Here the rank argument goes into PokemonRank and PokemonStrenth stays 0; the skill list is
	/// kept by reference and PokemonEquipInfos stays null.
	/// </summary>
	public PokemonInfo(int tag, int lv, int rank, List<PokemonSkillInfo> skills)
	{
		PokemonTag = tag;
		PokeLevel = lv;
		PokemonRank = rank;
		PokemonSkillInfos = skills;
	}
	/// <summary>
	/// 网络数据转换为本地存储的结构体信息
	/// </summary>
	/// <param name="info">rpc消息-宠物信息（寶可夢）</param>
	public PokemonInfo(SprotoType.s2c.system_notify_player_base_info.request.pokemon_info info)
	{
		PokemonTag = (int)info.pokemon_tag;
		PokeLevel = (int)info.pokemon_level;
		PokemonStrenth = (int)info.pokemon_strength;
		PokemonRank = (int)info.pokemon_rank;
		PokeAwake = (int)info.pokemon_awake;

		// When the message has no skill data, PokemonSkillInfos stays null, unlike in the
		// parameterless constructor, which always creates empty lists. The equipment list below
		// works the same way.
		if (info.HasSkill_info)
		{
			PokemonSkillInfos = new List<PokemonSkillInfo>();
			PokemonSkillInfo skillInfo;
			for (int i = 0; i < info.skill_info.Count; i++)
			{
				skillInfo = new PokemonSkillInfo(info.skill_info[i]);
				PokemonSkillInfos.Add(skillInfo);
			}
		}

		if (info.HasPokemon_equipment)
		{
			PokemonEquipInfos = new List<PockmonEquipItemInfo>();
			PockmonEquipItemInfo equipInfo;
			for (int i = 0; i < info.pokemon_equipment.Count; i++)
			{
				equipInfo = new PockmonEquipItemInfo(info.pokemon_equipment[i]);
				PokemonEquipInfos.Add(equipInfo);
			}
		}

		PokemonAwakeScore = (int)info.pokemon_awake_score;
	}
	/// <summary>
	/// Looks up client config by PokemonTag and takes the first name entry whose intVal equals
	/// PokemonRank, passing pockmon_name and that entry's strVal to GameMsgManager.GetMsg. With no
	/// config, or no entry for this rank, it returns an empty string.
	/// </summary>
	public string GetPokemonName()
	{
		ClientPokeConfigData mData = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(this.PokemonTag);
		if (mData != null)
		{
			List<StrIntVal> tmprank = mData.Names;
			foreach (var data in tmprank)
			{
				if (data.intVal == this.PokemonRank)
				{
					return GameMsgManager.GetMsg("pockmon_name", data.strVal);
				}
			}
		}
		return string.Empty;
	}
}

/// <summary>
/// 宠物技能结构
/// </summary>
public class PokemonSkillInfo
{
	public int SkillTag;
	public int SkillLevel;
	public int SkillMaxLv;
	public PokemonSkillInfo()
	{

	}
	public PokemonSkillInfo(int skillTag, int skillLevel, int skillMaxLv)
	{
		SkillTag = skillTag;
		SkillLevel = skillLevel;
		SkillMaxLv = skillMaxLv;
	}
	/// <summary>
	/// 网络数据转换为本地数据结构
	/// </summary>
	/// <param name="info">rpc 数据消息-技能数据</param>
	public PokemonSkillInfo(SprotoType.s2c.system_notify_player_base_info.request.pokemon_skill_info info)
	{
		SkillTag = (int)info.skill_tag;
		SkillLevel = (int)info.skill_level;
		SkillMaxLv = (int)info.skill_max_level;
	}
}

/// <summary>
/// 奖励的物品信息结构体 - （註：怪物獎勵除外）
/// </summary>
[System.Serializable]
public class SystemItemInfo
{
	/// <summary>
	/// 物品spot
	/// </summary>
	public int ItemTag;

	/// <summary>
	/// 数量
	/// </summary>
	public int Num;

	/// <summary>
	/// 过期时间戳
	/// </summary>
	public int OutDate;

    /// <summary>
    /// 稀有度
    /// </summary>
    public int Rarity;

	/// <summary>
	/// None of the constructors sets Rarity, so it stays 0 after construction. The parameterless
	/// constructor leaves every field at 0.
	/// </summary>
	public SystemItemInfo() { }

	/// <summary>
	/// 网络数据转换为本地存储结构体
	/// </summary>
	/// <param name="info">rpc消息-物体信息</param>
	public SystemItemInfo(SprotoType.s2c.system_item_info info)
	{
		ItemTag = (int)info.item_tag;
		Num = (int)info.num;
		OutDate = (int)info.outdate;
	}

	/// <summary>
	/// 轉換mail提供的物品結構
	/// </summary>
	/// <param name="info">rpc消息 - 通知邮件的物品信息</param>
	public SystemItemInfo(SprotoType.c2s.system_read_player_mail.response.mail_item_info info)
	{
		ItemTag = (int)info.item_tag;
		Num = (int)info.num;

		// This message type is not read for an expiry here, so OutDate is set to 0.
		OutDate = 0;
	}

	/// <summary>
	/// 逻辑直接创建reward奖励信息
	/// </summary>
	/// <param name="itemTag">物品tag</param>
	/// <param name="num">数量</param>
	public SystemItemInfo(int itemTag, int num)
	{
		ItemTag = itemTag;
		Num = num;
		OutDate = 0;
	}

	/// <summary>
	/// Rpc消息 - 通知邮件信息的物品集合转换
	/// </summary>
	public static List<SystemItemInfo> ConvertTo(List<SprotoType.c2s.system_read_player_mail.response.mail_item_info> rawInfoList)
	{
		List<SystemItemInfo> finalResult;
		// A null input yields an empty list rather than null, so callers can iterate the result
		// directly. Otherwise items keep the input order and the list is presized to the input
		// count.
		if (null != rawInfoList)
		{
			finalResult = new List<SystemItemInfo>(rawInfoList.Count);
			for (int i = 0, count = rawInfoList.Count; i < count; i++)
			{
				finalResult.Add(new SystemItemInfo(rawInfoList[i]));
			}
		}
		else
		{
			finalResult = new List<SystemItemInfo>(0);
		}
		return finalResult;
	}
}

/// <summary>
/// 道具消耗物品结构体 - （註：非怪物物體）
/// </summary>
[System.Serializable]
public class ItemInfo
{
	/// <summary>
	/// 物品spot
	/// </summary>
	public int ItemTag;

	/// <summary>
	/// 物品数量
	/// </summary>
	public int ItemCount;

	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="tag">标记</param>
	/// <param name="count">数量</param>
	public ItemInfo(int tag, int count)
	{
		ItemTag = tag;
		ItemCount = count;
	}

	/// <summary>
	/// 转换网络数据物体信息
	/// </summary>
	/// <param name="info">rpc回复-物體訊息</param>
	public ItemInfo(SprotoType.s2c.item_info info)
	{// 原本sc物體信息
		ItemTag = (int)info.item_tag;
		ItemCount = (int)info.item_count;
	}

	/// <summary>
	/// 轉換新指定的結構
	/// </summary>
	/// <param name="info">rpc回复 -物體信息(包含了ID)</param>
	public ItemInfo(SprotoType.c2s.item_info info)
	{
		ItemTag = (int)info.item_tag;
		ItemCount = (int)info.item_count;
	}
}

//每日任务结构体
public class DailyMissionItemInfo
{
	public int TaskID;
	public int TaskTag;
	public int CurMissionProgress;
	/// <summary>
	/// Red-point checks treat a mission as claimable when CurMissionProgress reaches this value,
	/// this value is above 0 and HasGetReward is false. For example, 3 of 3 unclaimed counts, but 0
	/// of 0 does not.
	/// </summary>
	public int MaxMissionProgress;
	public List<ItemInfo> TaskRewards;
	public bool HasGetReward;

	public DailyMissionItemInfo() { }
	/// <summary>
	/// TaskRewards is always a new list, empty when the message has no rewards. Each reward is
	/// rebuilt through the tag-and-count constructor.
	/// </summary>
	public DailyMissionItemInfo(SprotoType.s2c.daily_mission_info info)
	{
		TaskID = (int)info.daily_mission_id;
		TaskTag = (int)info.daily_mission_tag;
		CurMissionProgress = (int)info.progress;
		MaxMissionProgress = (int)info.total_progress;
		HasGetReward = info.earn;

		TaskRewards = new List<ItemInfo>();
		if (info.HasReward)
		{
			for (int i = 0; i < info.reward.Count; i++)
			{
				ItemInfo itemInfo = new ItemInfo(
					(int)info.reward[i].item_tag,
					(int)info.reward[i].item_count);
				TaskRewards.Add(itemInfo);
			}
		}
	}
}

/// <summary>
/// 日常任务 -- 活跃度奖励信息
/// </summary>
public class DailyActiveRewardInfo
{
	public int ActiveRewardID;
	/// <summary>
	/// Compared against DailyMissionModel.DayActivePoint: the chest is claimable once the point
	/// total is at least this value and HasGetReward is false. At 60 points, chests needing 20, 40
	/// and 60 all qualify.
	/// </summary>
	public int NeedActivePoint;
	public bool HasGetReward;
	public List<ItemInfo> ChestRewards;
	public DailyActiveRewardInfo() { }
	public DailyActiveRewardInfo(SprotoType.s2c.system_notify_player_base_info.request.daily_active_reward_info info)
	{
		ActiveRewardID = (int)info.active_reward_id;
		NeedActivePoint = (int)info.active;
		HasGetReward = info.earn;
		ChestRewards = new List<ItemInfo>();
		// ChestRewards is always non-null and stays empty when the message has no rewards.
		if (info.HasReward)
		{
			for (int i = 0; i < info.reward.Count; i++)
			{
				ItemInfo itemInfo = new ItemInfo(
					(int)info.reward[i].item_tag,
					(int)info.reward[i].item_count);
				ChestRewards.Add(itemInfo);
			}
		}
	}
}
