/*
 * Carries the adventure mode's exchanges with the server and applies them to the shared
 * ExploreModel. Each RPC method builds and sends one request. Each Handle method sends through one
 * of them and acts only when the reply's result is true, usually by updating the model, loading
 * the explore scene or calling the caller's action. Two incoming notices, event rewards and match
 * rewards, update missions, events, portals, power rewards, vigor and score in place. The
 * event-reward handler then dispatches an event so listeners read the updated model.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SprotoType;
using Sproto;
using Object = UnityEngine.Object;

public class ExploreManager : Manager
{
    static ExploreManager _ins;
    /// <summary>
    /// The instance is created on first access and kept in a static field.
    /// </summary>
    public static ExploreManager Instance
    {
        get
        {
            if (_ins == null)
            {
                _ins = new ExploreManager();
            }
            return _ins;
        }
    }
    public string ScenePrefx = "ExploreScene_";
    public ConfirmSltPanelType CurConfirmType = ConfirmSltPanelType.None;
    /// <summary>
    /// The event-reward notice is registered here; the match-reward notice, whose handler
    /// RankingManager holds, reaches AdventureUpdateMatchHandle through its dispatched event.
    /// </summary>
    protected override void InitEvent()
    {
        base.InitEvent();
        //监听冒险事件奖励通知
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.adventure_notify_event_reward>(AdventureUpdateDataHandle);
        // The dispatched event's first argument is cast to the notice and forwarded; the lambda
        // returns null.
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.adventure_notify_match_reward>((eventName, args) => { AdventureUpdateMatchHandle((SprotoTypeBase)args[0]); return null; });
    }

    public void AdventureUpdateMatchHandle(SprotoTypeBase rpcReq)
    {
        var rsp = rpcReq as s2c.adventure_notify_match_reward.request;
        var updatemission = rsp.update_mission;

        // Missions are paired by index up to the shorter list, and one is updated only when the
        // tags at that index agree. With three local missions and two updates, only the first two
        // are checked, and a tag mismatch leaves that mission unchanged.
        var missiCount = Mathf.Min(updatemission.Count,ExploreModel.Instance.CurMissionInfos.Count);
        for (int i = 0; i < missiCount; i++)
        {
            var mission = ExploreModel.Instance.CurMissionInfos[i];
            var updateMiss = updatemission[i];
            if (mission.missionTag == updateMiss.mission_tag)
            {
                mission.missionProgress = (int)updateMiss.mission_progress;
                mission.missionGoal = (int)updateMiss.mission_goal;
            }
        }
        // The match's reward items replace any kept from the previous notice.
        ExploreModel.Instance.CurMatchRewardInfos.Clear();
        rsp.reward_item.ForEach(sysItemInfo=> {
            ExploreModel.Instance.CurMatchRewardInfos.Add(new SystemItemInfo(sysItemInfo));
        });

        // The counters arrive together and replace the previous object.
        ExploreModel.Instance.CurMatchStatInfo = new AdventureMatchStatInfo((int)rsp.update_status.adventure_matched_count,
            (int)rsp.update_status.adventure_matched_win_count,
            (int)rsp.update_status.adventure_total_defeat);
    }

    public void AdventureUpdateDataHandle(SprotoTypeBase rpcReq)
    {
        var rsp = rpcReq as s2c.adventure_notify_event_reward.request;

        // Every event with the notified ID is marked finished, and LastEventID records that ID.
        ExploreModel.Instance.CurEventInfos.ForEach(eventInfo =>
        {
            if (eventInfo.eventID == (int)rsp.event_id)
            {
                eventInfo.eventFinished = true;
                ExploreModel.Instance.LastEventID = (int)rsp.event_id;
            }
        });
        //本次完成事件后已被动态加成的数量
        SiginResetManager.Instance.SaveAdventureEffectIndex(ExploreModel.Instance.CurBuffRewardCount);
        // CurBuffRewardCount was saved just above, before either block below can raise it, so the
        // saved value leaves out this notice's rewards.
        if (rsp.HasEvent_reward)
        {
            // CurEventRewardTime receives the number of full power bars this reward produced.
            ExploreModel.Instance.CurEventRewardTime = OnUpdateExploreBuffData((int)rsp.event_reward.reward_strength, (int)rsp.event_reward.reward_power, (int)rsp.event_reward.reward_score);

            //同步传送门数据
            ExploreModel.Instance.CurPortalInfos.ForEach(portalInfo =>
            {
                // A portal is activated when its portalID equals any entry of the active transport
                // list. Portals are never deactivated here.
                if (rsp.event_reward.HasActive_transport)
                {
                    for (int i = 0; i < rsp.event_reward.active_transport.Count; i++)
                    {
                        if (portalInfo.portalID == rsp.event_reward.active_transport[i])
                        {
                            portalInfo.portalActived = true;
                        } 
                    }
                }
            });
        }

        if (rsp.HasTravel_result)
        {
            // The travel result is applied the same way but after the event reward, so its power
            // adds to whatever remainder that reward left. Its bar count goes to
            // CurEventExRewardTime.
            ExploreModel.Instance.CurEventExRewardTime = OnUpdateExploreBuffData((int)rsp.travel_result.reward_strength, (int)rsp.travel_result.reward_power, (int)rsp.travel_result.reward_score);
            //同步传送门数据
            ExploreModel.Instance.CurPortalInfos.ForEach(portalInfo =>
            {
                if (rsp.travel_result.HasActive_transport)
                {
                    for (int i = 0; i < rsp.travel_result.active_transport.Count; i++)
                    {
                        if (portalInfo.portalID == rsp.travel_result.active_transport[i])
                        {
                            portalInfo.portalActived = true;
                        }
                    }
                }
            });
        }

        // This is dispatched after both blocks so listeners read the updated model; the notice
        // itself is passed as the argument.
        EventDispatcher.Instance.DispatchEvent(SceneEventDef.Explore_TrunOnAward, null, rsp);
    }

    /// <summary>
    /// Applies one gain of vigor, power and score, and turns full power bars into earned rewards.
    /// </summary>
    private int OnUpdateExploreBuffData(int vigor, int power, int score)
    {
        ExploreModel.Instance.CurVigor += vigor;
        // Vigor is kept within 0 to 100 after adding, so a gain of 30 on 90 stores 100. Power and
        // score have no bound here.
        ExploreModel.Instance.CurVigor = Mathf.Clamp(ExploreModel.Instance.CurVigor, 0, 100);
        ExploreModel.Instance.CurPower += power;
        ExploreModel.Instance.Score += score;


        // Integer division gives full bars: CurPower 250 with MaxPower 100 gives 2.
        int rewardCountDesired = ExploreModel.Instance.MaxPower == 0 ? 0 : ExploreModel.Instance.CurPower / ExploreModel.Instance.MaxPower;

        int rawCount = rewardCountDesired;
        for (int i = 0; i < ExploreModel.Instance.CurRewardInfos.Count; i++)
        {
            // Rewards are earned in list order, skipping any already earned, until the bar count
            // runs out.
            if (rewardCountDesired > 0 && !ExploreModel.Instance.CurRewardInfos[i].isEarned)
            {
                ExploreModel.Instance.CurRewardInfos[i].isEarned = true;
                ExploreModel.Instance.CurBuffRewardCount++;
                rewardCountDesired--;
            }
        }
        // Leftover power below one bar is carried over: 250 of 100 leaves 50 for the next gain.
        ExploreModel.Instance.CurPower = ExploreModel.Instance.MaxPower == 0 ? 0 : ExploreModel.Instance.CurPower % ExploreModel.Instance.MaxPower;
        // The raw bar count is returned even when fewer unearned rewards were left: 3 bars with
        // one unearned slot earn one reward but return 3.
        return rawCount;
    }

    public void AdventureStartGameHandle()
    {
        // The model and scene change only on a successful reply; on failure nothing happens.
        RPCAdventureStartGame(rpcRsp =>
        {
            var rsp = rpcRsp as c2s.adventure_start_game.response;
            if (rsp.result)
            {
                AdventureGameInfo info = new AdventureGameInfo(rsp);
                ExploreModel.Instance.Init(info);
                DYLogger.Log("场景ID：" + ExploreModel.Instance.CurMapSceneID);
                SceneManager.Instance.LoadSceneAsync(string.Format("ExploreScene_{0}", ExploreModel.Instance.CurMapSceneID));

            }
        });
    }
    public void AdventureContinueGameHandle(bool fromBattle = false)
    {
        // Reloads the scene from the model's current state without contacting the server. A return
        // from battle first counts one more match.
        if (fromBattle)
        {
            ExploreModel.Instance.MatchCount++;
        }
        DYLogger.Log("场景ID：" + ExploreModel.Instance.CurMapSceneID);
        SceneManager.Instance.LoadSceneAsync(string.Format("ExploreScene_{0}", ExploreModel.Instance.CurMapSceneID));
    }

    public void AdventureReGameHandle()
    {
        // Resumes from the AdventureGameInfo kept on the current player's info, going through
        // ReInit rather than Init.
        AdventureGameInfo info = InfoManager.Instance.CurPlayerInfo.CurAdventureInfo;
        ExploreModel.Instance.ReInit(info);
        DYLogger.Log("场景ID：" + ExploreModel.Instance.CurMapSceneID);
        SceneManager.Instance.LoadSceneAsync(string.Format("ExploreScene_{0}", ExploreModel.Instance.CurMapSceneID));
    }

    public void AdventureEndGameHandle(bool isAuto = true)
    {
        // The complete request goes out first and the leave-match request right after it, without
        // waiting for this reply.
        RPCAdventureCompletedGame(rpcRsp =>
        {
            var rsp = rpcRsp as c2s.adventure_complete_game.response;
            if (rsp.result)
            {
                DYLogger.Log("已完成冒险");
                ExploreModel.Instance.CurCompleteStatInfo = new AdventureCompleteStatInfo((int)rsp.update_status.adventure_total_score,(int)rsp.update_status.adventure_prefet_count);
                List<AdventureCompleteRewardInfo> infos = new List<AdventureCompleteRewardInfo>();
                foreach (var item in rsp.finial_reward)
                {
                    infos.Add(new AdventureCompleteRewardInfo((int)item.item_tag,(int)item.item_count,(int)item.rank));
                }
                // Rewards are shown in ascending order of rank.
                infos.Sort((x, y) =>
                {
                    return x.finalItemRank.CompareTo(y.finalItemRank);
                }
                        );

                // The panel receives isAuto and the rank from the reply.
                USingleton<ExploreMapController>.Instance.ShowExploreFinishPanel(true, isAuto, (int)rsp.rank, infos);
            }
        }
        );
        AdventureEndMatchHandle();
    }

    public void AdventureBeginMatchHandle()
    {
        List<int> pokeList = ExploreTeamModel.Instance.ConfirmPokemonID;
        // The confirmed team is sent with area 0.
        RPCAdventureBeginMatch(pokeList, 0, rpcRsp =>
        {
            var rsp = rpcRsp as c2s.adventure_begin_match.response;
            if (rsp.result)
            {
                DYLogger.Log("进入匹配队列");
                // As the ranked search does: the waiting screen takes the server's call to confirm the match.
                UIManager.Instance.GlobalCanvas.WaitingPanel.Show(true);
            }
        });
    }

    public void AdventureEndMatchHandle()
    {
        RPCAdventureEndMatch(rpcRsp =>
        {
            var rsp = rpcRsp as c2s.matchmaking_normal_leave_match.response;
            if (rsp.result)
            {
                DYLogger.Log("离开匹配队列");
            }
        });
    }

    public void AdventureEventTriggerHandle(int eventID,int strengthMod, Action<c2s.adventure_active_event.response> action)
    {
        // The caller's action runs only on success. On failure the controller's IsActivingEvent
        // flag is cleared instead.
        RPCAdventureEventTrigger(eventID, strengthMod,rpcRsp =>
        {
            var rsp = rpcRsp as c2s.adventure_active_event.response;
            
            if (rsp.result)
            {
                if (action != null)
                {
                    action(rsp);
                }
            }
            else
            {
                USingleton<ExploreMapController>.Instance.IsActivingEvent = false;
            }
        });
    }

    public void AdventurePurchaseVigorHandle(Action action)
    {
        // action runs only after a successful purchase.
        RPCAdventurePurchaseVigor(rpcRsp =>
        {
            var rsp = rpcRsp as c2s.adventure_buy_strength.response;
            if (rsp.result)
            {
                DYLogger.Log("购买体力成功");
                if (action != null)
                {
                    action();
                }
            }
        });
    }

    public void AdventureQuestionHandle(int answerID,Action<bool>answerAction)
    {
        // answerAction receives the server's qustion_success flag, and only when the request
        // itself succeeded; a failed request calls nothing.
        RPCAdventureAnswerQuestion(answerID,rpcRsp =>
        {
            var rsp = rpcRsp as c2s.adventure_answer_question.response;
            if (rsp.result)
            {
                if (answerAction != null)
                {
                    answerAction(rsp.qustion_success);
                }
            }
        });
    }

    /// <summary>
    /// 请求匹配
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCAdventureBeginMatch( RpcRspHandler onResponse)
    {
        // This overload sends no request body.
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_begin_match>(null, onResponse);
    }

    /// <summary>
    /// 请求匹配
    /// </summary>
    /// <param name="pokeMoneList"></param>
    /// <param name="areaID"></param>
    /// <param name="onResponse"></param>
    public void RPCAdventureBeginMatch(List<int> pokeMoneList, int areaID, RpcRspHandler onResponse)
    {
        c2s.adventure_begin_match.request req = new c2s.adventure_begin_match.request();
        req.pokemon_list = Util.ConvertList(pokeMoneList, true);
        req.area_id = areaID;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_begin_match>(req, onResponse);
    }

    public void RPCAdventureEventTrigger(int eventID,int strengthMod, RpcRspHandler onResponse)
    {
        c2s.adventure_active_event.request req = new c2s.adventure_active_event.request();
        req.event_id = eventID;
        req.strength_modify = strengthMod;
        var pokemonIds = ExploreTeamModel.Instance.ConfirmPokemonID;
        req.pokemon_list = Util.ConvertList(pokemonIds, true);
        // The player's world position is read from the controller at send time. Invariant
        // formatting keeps a decimal point in any system culture, so 1.5 goes out as "1.5".
        var playPos = USingleton<ExploreMapController>.Instance.CurPlayer.transform.position;
        req.position = new c2s.adventure_active_event.request.player_position();
        // Coordinates go out as strings in the invariant culture.
        req.position.x = playPos.x.ToString(System.Globalization.CultureInfo.InvariantCulture);
        req.position.y = playPos.y.ToString(System.Globalization.CultureInfo.InvariantCulture);
        req.position.z = playPos.z.ToString(System.Globalization.CultureInfo.InvariantCulture);

        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_active_event>(req, onResponse);
    }

    public void RPCAdventureStartGame( RpcRspHandler onResponse)
    {
        c2s.adventure_start_game.request req = new c2s.adventure_start_game.request();
        // The map tag is read from the model, so it must be set there before the start request is
        // sent.
        req.map_tag = ExploreModel.Instance.CurMapTag;

        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_start_game>(req, onResponse);
    }

    public void RPCAdventureCompletedGame( RpcRspHandler onResponse)
    {
        // Sent with no request body.
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_complete_game>(null, onResponse);
    }

    public void RPCAdventureEndMatch(RpcRspHandler onResponse)
    {
        // Leaving uses the normal matchmaking leave message, not an adventure-specific one.
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.matchmaking_normal_leave_match>(null, onResponse);
    }

    public void RPCAdventurePurchaseVigor(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_buy_strength>(null, onResponse);
    }

    public void RPCAdventureAnswerQuestion(int answerTag,RpcRspHandler onResponse)
    {
        c2s.adventure_answer_question.request req = new c2s.adventure_answer_question.request();
        // The answer is sent as choice_tag.
        req.choice_tag = answerTag;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_answer_question>(req, onResponse);
    }
}
