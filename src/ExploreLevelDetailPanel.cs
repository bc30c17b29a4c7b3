/*
 * Level detail popup that shows the current explore team's portraits and starts an adventure. Init
 * fills the portraits once, and they are refreshed again whenever the team-update event fires. The
 * confirm button refuses to start without a stored team. Otherwise it sets the adventure confirm
 * type, asks ExploreManager to start the game, and records the star-reward flag. The edit button
 * opens the team confirm panel under the same confirm type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 探险等级详情
/// </summary>
public class ExploreLevelDetailPanel : BasePopupPanel
{
    /// <summary>
    /// 探险确认按钮
    /// </summary>
    public Button ExploreSureBtn;
    /// <summary>
    /// 「修改队伍」入口按钮 主要修改
    /// </summary>
    public Button ExploreTeamEditBtn;

    /// <summary>
    /// 当前队伍下的宝可梦头像
    /// </summary>
    public Image[] ExplorePokemonImgs;
    /// <summary>
    /// 当前队伍为空的宝可梦头像
    /// </summary>
    public Image[] ExploreNoPokemonImgs;

    public override void Init()
    {
        base.Init();
        // The handler is called directly with null arguments to draw the starting state before any
        // team-update event arrives. It ignores its arguments.
        UpdatePokemonIcon(null, null);
    }
    protected override void InitEvent()
    {
        base.InitEvent();
        ExploreSureBtn.onClick.AddListener(() =>
        {
            // Without a stored team key, a tip dialog is shown and nothing is sent.
            if (!Singleton<ExploreTeamModel>.Instance.HasStorageTeamKey)
            {
                Util.ShowDialogTips(GameMsgManager.GetMsg("common", "text_team_null_desc"));
                return;
            }
            else
            {
                DYLogger.Log("发送协议");
                // The confirm type is set before the start call, so the handler that runs next
                // sees the adventure context.
                ExploreManager.Instance.CurConfirmType = ConfirmSltPanelType.kAdventure;
                ExploreManager.Instance.AdventureStartGameHandle();
                //收集探险进场根据奖励信息里面拿到对应星级奖励
                Singleton<SiginResetManager>.Instance.SaveAdventureGetStarReward(true);
            }
        });
        ExploreTeamEditBtn.onClick.AddListener(() =>
        {
            ExploreManager.Instance.CurConfirmType = ConfirmSltPanelType.kAdventure;
            UIManager.Instance.ShowUI<ExploreConfirmPanel>();
        });
        // Registered here and removed in RemoveEvent, so the handler is attached only while the
        // panel's events are active.
        EventDispatcher.Instance.RegistEvent(ExploreEvent.UpdateExploreTeamEvent, UpdatePokemonIcon);
    }
    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(ExploreEvent.UpdateExploreTeamEvent, UpdatePokemonIcon);
    }

    /// <summary>
    /// 更新精灵头像
    /// </summary>
    private System.Object UpdatePokemonIcon(string eventName, params object[] args)
    {
        // Every empty-slot placeholder is switched on first. Then only the slots that have a team
        // member hide theirs, so slots emptied since the last update fall back to the placeholder.
        ShowAllNoPokemonImg();

        if (Singleton<ExploreTeamModel>.Instance.HasStorageTeamKey)
        {
            List<PokemonInfo> pokemonInfos = Singleton<ExploreTeamModel>.Instance.GetConfirmInfosByID();

            // Slots are filled by index, so the confirmed team must not hold more members than
            // there are portrait and placeholder images.
            for (int i = 0; i < pokemonInfos.Count; i++)
            {
                //加载探险Pokemon头像
                string pokemonId = string.Format("{0}{1}", pokemonInfos[i].PokemonTag,pokemonInfos[i].PokemonRank);
                ExplorePokemonImgs[i].sprite = GenericResourceManager.Instance.GetIcon(pokemonId);
                ExploreNoPokemonImgs[i].gameObject.SetActive(false);
            }
        }
        return null;
    }

    private void ShowAllNoPokemonImg()
    {
        for (int i = 0; i < ExploreNoPokemonImgs.Length; i++)
        {
            ExploreNoPokemonImgs[i].gameObject.SetActive(true);
        }
    }
}
