/*
 * Sends the client-to-server RPCs for the quest flow: refreshing the quests, starting a quest with
 * chosen pokemon, cancelling it, claiming its reward and buying a larger quest limit. Each method
 * fills a SprotoType request, or sends null when the protocol needs no fields, and passes it with
 * the caller's RpcRspHandler to NetworkManager.Instance.SendRpcMsg. Responses reach only that
 * handler, and the class keeps no state of its own beyond its singleton.
 */
using System.Collections.Generic;

using UnityEngine;

public class AnnounceManager : Manager
{
    static AnnounceManager instance;
    /// <summary>
    /// Lazily created on first access; later calls return the same object.
    /// </summary>
    public static AnnounceManager Instance {
        get {
            if (instance == null) {
                instance = new AnnounceManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// 刷新悬赏任务.
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCRefreshEntrusQuest(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.general_refrash_player_quest>(null, onResponse);
    }

    /// <summary>
    /// 悬赏任务，开始.
    /// </summary>
    /// <param name="qstID"></param>
    /// <param name="pokemonList"></param>
    /// <param name="onResponse"></param>
    public void RPCProcessEntrusQuest(int qstID, List<int> pokemonList, RpcRspHandler onResponse)
    {
        var req = new SprotoType.c2s.general_process_new_quest.request();
        req.quest_id = qstID;
        // The caller's list goes through Util.ConvertList before it is assigned to the request's
        // pokemon_tag_list field.
        req.pokemon_tag_list = Util.ConvertList(pokemonList);
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.general_process_new_quest>(req, onResponse);
    }

    /// <summary>
    /// 取消.
    /// </summary>
    /// <param name="qstID"></param>
    /// <param name="onResponse"></param>
    public void RPCCancelEntrusQuest(int qstID, RpcRspHandler onResponse)
    {
        var req = new SprotoType.c2s.general_cancel_quest.request();
        req.quest_id = qstID;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.general_cancel_quest>(req, onResponse);
    }

    /// <summary>
    /// 完成悬赏，领奖励
    /// </summary>
    /// <param name="qstID"></param>
    /// <param name="onResponse"></param>
    public void RPCEarnEntrusQuestReward(int qstID, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_earn_quest_reward.request req = new SprotoType.c2s.general_earn_quest_reward.request();
        req.quest_id = qstID;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.general_earn_quest_reward>(req, onResponse);
    }

    /// <summary>
    /// 购买可接悬赏数
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCBuyEntrusQuestNum(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.general_buy_quest_max_num>(null, onResponse);
    }
}
