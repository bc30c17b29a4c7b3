/*
 * Renders one chat message row in either the self layout or the other layout, chosen by comparing
 * the sender ID with the current player's ID. Both layouts get the same texts on every update;
 * only their visibility differs. A click passes the cached message to the confirm popup of the
 * panel registered in RelationManager.
 */
using static Protocol.s2c;
using LitJson;
using Sproto;
using UnityEngine;
using UnityEngine.UI;
using SprotoType;


public class GlobalChatItem :BaseUI
{
    public GameObject SelfGO;
    public Text TextSelfCont;
    public Text TextSelfName;
    public Text TextSelfLv;
    public Text TextSelfRanScore;
    public GameObject SelfVipGO;

    public GameObject OtherfGO;
    public Text TextOtherCont;
    public Text TextOtherName;
    public Text TextOtherLv;
    public Text TextOtherRanScore;
    public GameObject OtherVipGO;
    public Button BtnItem;

    /// <summary>
    /// Null until UpdateChatCont runs, so a click before that passes null to ShowInGlobal.
    /// </summary>
    private ChatMessageInfo CacheInfo;

    protected override void InitUI()
    {
        base.InitUI();
        BtnItem.onClick.AddListener(()=> 
        {
            RelationManager.Instance.CurGlobalChatPanel.CurPopConfirmPanel.ShowInGlobal(CacheInfo);
        });
    }

    protected override void InitEvent()
    {
        base.InitEvent();
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public void UpdateChatCont(ChatMessageInfo info)
    {
        CacheInfo = info;
        bool IsSelf = info.sendID == InfoManager.Instance.CurPlayerInfo.PlayerID;

        SelfGO.SetActive(IsSelf);
        OtherfGO.SetActive(!IsSelf);

        TextSelfCont.text = info.content;
        TextOtherCont.text = info.content;

        TextSelfName.text = info.sendName;
        TextOtherName.text = info.sendName;

        // The level comes from the sender's experience through the level config and is formatted
        // into the localized level text.
        int lv = PlayerLevelConfig.Instance.GetCurrentPlayerLevel(info.sendGameExp);
        TextSelfLv.text = string.Format(GameMsgManager.GetMsg("common", "general_lv"), lv);
        TextOtherLv.text = string.Format(GameMsgManager.GetMsg("common", "general_lv"), lv);

        TextSelfRanScore.text = "xxx";
        TextOtherRanScore.text = "xxx";

        SelfVipGO.SetActive(info.sendVip > 0);
        OtherVipGO.SetActive(info.sendVip > 0);
    }

}
