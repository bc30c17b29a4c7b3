/*
 * Keeps an in-memory copy of the current player's pokemon, items and equipment in a lazily created
 * shared instance, and applies local changes to it. The Set methods replace list contents. The
 * pokemon, skill and item update methods find their target through the Get lookups, change it in
 * place, then dispatch AdventureSkillBack so that listeners can refresh. When a lookup fails,
 * those methods return without changing anything or raising the event.
 */
using UnityEngine;
using System.Collections.Generic;

public class PokeRTModel
{
	public static PokeRTModel _ins;
	public List<PokemonInfo> CurPokeInfos = new List<PokemonInfo>();
	public List<PlayerItemInfo> CurPlayerItems = new List<PlayerItemInfo>();
	public List<PockmonEquipItemInfo> CurPokePropInfos = new List<PockmonEquipItemInfo>();

	/// <summary>
	/// The instance is created on first access. Because _ins is public and static, code that
	/// assigns it replaces the shared instance for every caller.
	/// </summary>
	public static PokeRTModel Ins
	{
		get
		{
			if (_ins == null)
				_ins = new PokeRTModel();
			return _ins;
		}
	}

	/// <summary>
	/// 设置当前玩家的宠物信息
	/// </summary>
	/// <param name="infos"></param>
	public void SetCurPokeInfos(List<PokemonInfo> infos)
	{
		// Clears the list, then copies the element references. The stored list is separate from
		// the argument, but the PokemonInfo objects are shared with it.
		CurPokeInfos.Clear();
		CurPokeInfos.AddRange(infos);
	}

	public void SetCurPlayerItemInfos(List<PlayerItemInfo> infos)
	{
		CurPlayerItems.Clear();
		CurPlayerItems.AddRange(infos);
    }

    public void SetCurPropInfos(List<PockmonEquipItemInfo> infos)
    {
        CurPokePropInfos.Clear();
        CurPokePropInfos.AddRange(infos);
    }

    /// <summary>
    /// 更新宠物技能
    /// </summary>
    /// <returns></returns>
    public void UpdatePokemonSkill(int pokeTag, int skillTag)
	{
		PokemonSkillInfo skillInfo = GetPokeSkillInfoByTag(pokeTag, skillTag);
		if (skillInfo == null)
			return;
		// Raises the level by one but never past SkillMaxLv: a skill at 5 with a max of 5 goes to
		// 6 and is clamped back to 5.
		skillInfo.SkillLevel += 1;
		if (skillInfo.SkillLevel > skillInfo.SkillMaxLv)
		{
			skillInfo.SkillLevel = skillInfo.SkillMaxLv;
		}

		EventDispatcher.Instance.DispatchEvent(EventEnum.AdventureSkillBack);
	}

	public void BreakPokemonSkill(int pokeTag, int skillTag, int upValue)
	{
		PokemonSkillInfo skillInfo = GetPokeSkillInfoByTag(pokeTag, skillTag);
		if (skillInfo == null)
			return;
		// Only the cap grows and the current level is left alone. A skill at level 5 with max 5
		// and upValue 3 gets a max of 8, which allows three more UpdatePokemonSkill calls.
		skillInfo.SkillMaxLv += upValue;

		EventDispatcher.Instance.DispatchEvent(EventEnum.AdventureSkillBack);
	}

	/// <summary>
	/// 宠物道具消费 - 關於培訓命令的變巨･例如獎勵肌肉糖
	/// </summary>
	public void PlayerItemCost(int tag, int costNum)
	{
		PlayerItemInfo itemInfo = GetPlayerItemInfo(tag);
		if (itemInfo == null)
			return;
		// Subtracts the cost and clamps at zero: 3 items with a cost of 5 end at 0 rather than -2.
		itemInfo.ItemNum -= costNum;
		if (itemInfo.ItemNum <= 0)
			itemInfo.ItemNum = 0;

		EventDispatcher.Instance.DispatchEvent(EventEnum.AdventureSkillBack);
	}

	/// <summary>
	/// 更新宠物数据
	/// </summary>
	public void UpdatePoke(int pokeTag)
	{
		PokemonInfo pokeinfo = GetPokeInfoByTag(pokeTag);
		if (pokeinfo == null)
			return;
		// Raises the level by exactly one per call, with no upper bound applied here.
		pokeinfo.PokeLevel++;
		EventDispatcher.Instance.DispatchEvent(EventEnum.AdventureSkillBack);
	}

	/// <summary>
	/// 更新道具升阶
	/// </summary>
	public void UpgratePokeProp()
	{
		// Only notifies listeners; no stored data changes. The two methods below behave the same
		// way.
		EventDispatcher.Instance.DispatchEvent(EventEnum.AdventureSkillBack);
	}

	/// <summary>
	/// 更换道具
	/// </summary>
	public void ChangePokeProp()
	{
		EventDispatcher.Instance.DispatchEvent(EventEnum.AdventureSkillBack);
	}

	public void UnLoadPokeProp()
	{
		EventDispatcher.Instance.DispatchEvent(EventEnum.AdventureSkillBack);
	}

	public PokemonInfo GetPokeInfoByTag(int tag)
	{
		// A linear search that returns the first pokemon with this tag, or null. GetPlayerItemInfo
		// searches the item list the same way.
		for (int i = 0; i < CurPokeInfos.Count; i++)
		{
			if (CurPokeInfos[i].PokemonTag == tag)
				return CurPokeInfos[i];
		}
		return null;
	}

	public PokemonSkillInfo GetPokeSkillInfoByTag(int poketag, int skillTag)
	{
		// Returns null when either the pokemon or a skill with this tag is missing, so callers
		// must check the result before changing it.
		PokemonInfo pokeInfo = GetPokeInfoByTag(poketag);
		if (pokeInfo == null)
			return null;
		for (int i = 0; i < pokeInfo.PokemonSkillInfos.Count; i++)
		{
			if (pokeInfo.PokemonSkillInfos[i].SkillTag == skillTag)
				return pokeInfo.PokemonSkillInfos[i];
		}
		return null;
	}

	public PlayerItemInfo GetPlayerItemInfo(int itemTag)
	{
		for (int i = 0; i < CurPlayerItems.Count; i++)
		{
			if (CurPlayerItems[i].ItemTag == itemTag)
				return CurPlayerItems[i];
		}
		return null;
	}
}
