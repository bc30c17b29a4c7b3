/*
 * Tracks the player's research slots, where poke balls wait on a finish time, using the
 * ResearchSolt list inside InfoManager's current PlayerInfo. Queries compare each slot's
 * ResearchFinishTime with the local Unix clock, and request wrappers send a slot index to the
 * server. Slot update pushes are turned into ResearchSoltInfo objects and handed back to
 * PlayerInfo. Every query therefore needs the base info push to have arrived first.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimeChestManager : Manager
{
	protected override void InitEvent ()
	{
		// The base registration runs before the slot update handler is added.
		base.InitEvent ();
		NetworkManager.Instance.AddRpcHandler<Protocol.s2c.general_notify_research_solt_update> (RPCNotifyResearchSoltUpdate);
	}

	private static TimeChestManager _ins;

	/// <summary>
	/// The constructor is public, so instances other than Ins can be created.
	/// </summary>
	public TimeChestManager ()
	{
	}

	public static TimeChestManager Ins
	{
		get {
			if (_ins == null) {
				_ins = new TimeChestManager ();
			}
			return _ins;
		}
	}

	/// <summary>
	/// 获得当前时间与需要时间的差
	/// </summary>
	public int GetCurLeftTime (ResearchSoltInfo info)
	{
		int leftTime = 0;
		int needTime = info.ResearchFinishTime;
		int curTime = Util.GetLoclUnixTimeStamp ();
		return Mathf.Max (needTime - curTime, 0);
	}


	/// <summary>
	/// 是否可以开启
	/// </summary>
	public bool CanGetChestReward (ResearchSoltInfo info)
	{
		bool canGetReward = false;
		int needTime = info.ResearchFinishTime;
		int curTime = Util.GetLoclUnixTimeStamp ();
		canGetReward = needTime <= curTime;
		return canGetReward;
	}


	/// <summary>
	/// 排在对列开启状态中的索引，对列中的需要的时间和当前时间做比较，当前时间和需要小于等于0的则是可以开启的的宝箱
	/// </summary>
	public int GetInLockQueueIndex ()
	{
		int index = -1;
		ResearchSoltInfo info;
		List<ResearchSoltInfo> list = new List<ResearchSoltInfo> ();
		for (int i = 0; i < InfoManager.Instance.CurPlayerInfo.ResearchSolt.Count; i++) {
			info = InfoManager.Instance.CurPlayerInfo.ResearchSolt [i];
			if (info.ResearchFinishTime <= 0) {
				continue;
			}
			if (CanGetChestReward (info)) {
				continue;
			}
			list.Add (info);
		}

		//获得需要最小时间来排序
		int min = list.Count > 0 ? list [0].ResearchFinishTime : 0;
		index = list.Count > 0 ? list [0].SoltIndex : -1;
		for (int i = 0; i < list.Count; i++) {
			if (min > list [i].ResearchFinishTime) {
				min = list [i].ResearchFinishTime;
				index = list [i].SoltIndex;
			}
		}

		return index;
	}

	/// <summary>
	/// True as soon as one slot has a positive finish time still in the future.
	/// </summary>
	public bool IsAnyPokeBallResearching ()
	{
		List<ResearchSoltInfo> list = InfoManager.Instance.CurPlayerInfo.ResearchSolt;
		if (list.Count > 0) {
			foreach (ResearchSoltInfo info in list) {
				if (info.ResearchFinishTime > 0 && !CanGetChestReward (info)) {
					return true;
				}
			}
		}
		return false;
	}


	/// <summary>
	/// True when any slot holds a ball (PokeBallTag above 0); each tag it checks is written to the
	/// Unity log.
	/// </summary>
	public bool HasAnyPokeBallOpens ()
	{
		List<ResearchSoltInfo> list = InfoManager.Instance.CurPlayerInfo.ResearchSolt;
		if (list.Count > 0) {
			foreach (ResearchSoltInfo info in list) {
				UnityEngine.Debug.Log (info.PokeBallTag);
				if (info.PokeBallTag > 0) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True only when every slot holds a ball; an empty slot list also returns true.
	/// </summary>
	public bool IsPokeBallFull ()
	{
		List<ResearchSoltInfo> list = InfoManager.Instance.CurPlayerInfo.ResearchSolt;
		if (list.Count > 0) {
			foreach (ResearchSoltInfo info in list) {
				if (info.PokeBallTag <= 0) {
					return false;
				}
			}
		}
		return true;
	}


	/// <summary>
	/// Each of these requests sends only the slot index; the server reply goes to onResponse.
	/// </summary>
	public void RPCGenStartPokeBallResearch (int soltIndex, RpcRspHandler onResponse)
	{
		SprotoType.c2s.general_start_pokemon_ball_research.request req = new SprotoType.c2s.general_start_pokemon_ball_research.request ();
		req.solt_index = soltIndex;
		NetworkManager.Instance.SendRpcMsg<Protocol.c2s.general_start_pokemon_ball_research> (req, onResponse);
	}


	public void RPCGenImprovePokeBallRank (int soltIndex, RpcRspHandler	onResponse)
	{
		SprotoType.c2s.general_improve_poke_ball_rank.request req = new SprotoType.c2s.general_improve_poke_ball_rank.request ();
		req.solt_index = soltIndex;
		NetworkManager.Instance.SendRpcMsg<Protocol.c2s.general_improve_poke_ball_rank> (req, onResponse);
	}

	public void RPCGenDirectEarnPokeballReward (int soltIndex, RpcRspHandler	onResponse)
	{
		SprotoType.c2s.general_direct_earn_poke_ball_reward.request req = new SprotoType.c2s.general_direct_earn_poke_ball_reward.request ();
		req.solt_index = soltIndex;
		NetworkManager.Instance.SendRpcMsg<Protocol.c2s.general_direct_earn_poke_ball_reward> (req, onResponse);
	}

	public void RPCGenNormalEarnPokeballReward (int soltIndex, RpcRspHandler	onResponse)
	{
		SprotoType.c2s.general_normal_earn_poke_ball_reward.request req = new SprotoType.c2s.general_normal_earn_poke_ball_reward.request ();
		req.solt_index = soltIndex;
		NetworkManager.Instance.SendRpcMsg<Protocol.c2s.general_normal_earn_poke_ball_reward> (req, onResponse);
	}

	public void RPCSetUpResearchQueue (bool enable, RpcRspHandler onResponse)
	{
		SprotoType.c2s.general_setup_research_queue.request req = new SprotoType.c2s.general_setup_research_queue.request ();
		req.enable_research = enable;
		NetworkManager.Instance.SendRpcMsg<Protocol.c2s.general_setup_research_queue> (req, onResponse);
	}


	/// <summary>
	/// Passes only the slots in the push to PlayerInfo, which needs the base info push to have
	/// arrived first.
	/// </summary>
	private void RPCNotifyResearchSoltUpdate (Sproto.SprotoTypeBase args)
	{
		SprotoType.s2c.general_notify_research_solt_update.request req = args as SprotoType.s2c.general_notify_research_solt_update.request;
		List<ResearchSoltInfo> list = new List<ResearchSoltInfo> ();
		ResearchSoltInfo tp_info;
		for (int i = 0; i < req.update_list.Count; i++) {
			tp_info = new ResearchSoltInfo (req.update_list [i]);
			list.Add (tp_info);
		}
		InfoManager.Instance.CurPlayerInfo.UpdateResearchSolt (list);
	}
}
