/*
 * Evolution panel for the selected pokemon. It reads the next rank's requirements from
 * PokemonRankLimitConfig, shows each one with a toggle, and enables the evolve button only when
 * level, strength and awake all reach them. A click checks again and sends a rank-increase
 * request. On success it plays the evolve effect, and from the effect's callback it updates the
 * local rank and dispatches kPokeEvolutionedRspSuccess. UpdatePanel runs on Show(true) and on each
 * kOnUpdatePlayerInfoSuccess, a listener added in InitEvent and removed in RemoveEvent.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class PokeEvolvePanel : BaseUI
{
    public Text TextLv;
    public Text TextStrength;
    public Text TextAwake;
    public Toggle TglPokeLv;
    public Toggle TglPokeStrength;
    public Toggle TglPokeAwake;
    public Button BtnEvolue;

    public GameObject NorEvoleObj;
    public GameObject MaxEvoleObj;

    public GameObject LockUnObject;         //解锁遮罩obj
    public Text TextUnLock;                 //解锁多少等级

    [Header("特效")]
    public GameObject EftBtnGO;
    public Button BtnEvolueTest;
    protected override void InitEvent()
    {
        base.InitEvent();

        BtnEvolue.onClick.AddListener((delegate ()
        {
            // Requirements are read again at click time from the same sources UpdatePanel uses, so
            // the request follows current data even if the button state is older.
            PokemonInfo cri = PockmonManager.Ins.PR.CurPokeInfo;
            // A null result means there is no rank after the current one, and the click then does
            // nothing.
            PokeRankLimitInfo nextRank = PokemonRankLimitConfig.Ins.GetPokeRankLimit(cri.PokemonTag, cri.PokemonRank + 1);

            if (nextRank != null)
            {
                // Each requirement is a minimum: PokeLevel 30 against PokeLv 30 passes, 29 fails.
                bool isSatisfy = cri.PokeLevel >= nextRank.PokeLv && cri.PokemonStrenth >= nextRank.PokeStrength &&
                                 cri.PokeAwake >= nextRank.PokeAwake;
                if (isSatisfy)
                {
                    //进化提交
                    PockmonManager.Ins.RPCGerIncreasePokemonRank(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag,
                        (ret) =>
                        {
                            // A false result does nothing here: no message and no effect, and the
                            // button keeps the state UpdatePanel gave it.
                            var rsp = ret as SprotoType.c2s.general_increase_pokemon_rank.response;
                            if (rsp.result)
                            {
                                //禁用按钮
                                BtnEvolue.interactable = false;
                                // HideOrActPokeBtnChange(false) stays in force until the effect
                                // callback below calls it with true.
                                PockmonManager.Ins.PR.HideOrActPokeBtnChange(false);

                                //播放特效并设置回调，进行更新
                                GameObject eveEftGO = PockmonManager.Ins.PR.EvoEftGO;
                                eveEftGO.SetActive(true);
                                UIEffectItem ele = Util.GetComponentInChild<UIEffectItem>(eveEftGO, true);
                                if (ele != null)
                                {
                                    // The effect object is not hidden automatically when it
                                    // finishes; the delayed call inside the callback hides it
                                    // instead.
                                    ele.AutoUnActive = false;
                                    ele.AutoActive = true;
                                    // The same 0.6 value is reused below as the delay before
                                    // eveEftGO is hidden.
                                    ele.BeforeFinsihEventTriggerTime = 0.6f;
                                    // Listeners from earlier evolves are cleared first, so only one
                                    // listener is attached to the effect at a time.
                                    ele.BeforeFinsihEvent.RemoveAllListeners();
                                    // The rank update reads CurSltPokeInfo when the callback
                                    // fires, not the cri captured at click time.
                                    ele.BeforeFinsihEvent.AddListener((eftEle) =>
                                    {
                                        //更新进化等级
                                        InfoManager.Instance.CurPlayerInfo.PokeUpgrateRank(PockmonManager.Ins.CurSltPokeInfo().PokemonTag);

                                        //发送进化事件
                                        EventDispatcher.Instance.DispatchEvent(GameEventConst.kPokeEvolutionedRspSuccess);

                                        //延长关闭
                                        Loom.QueueOnMainThreadWithDely(() => {
                                            // Runs BeforeFinsihEventTriggerTime seconds after the
                                            // callback, so 0.6 s with the value set above.
                                            eveEftGO.SetActive(false);
                                        }, ele.BeforeFinsihEventTriggerTime);

                                        //生效按钮
                                        PockmonManager.Ins.PR.HideOrActPokeBtnChange(true);
                                    });
                                }
                            }
                        });
                }
            }

        }));

        ///DebugRPCGerIncreasePokeRank
        BtnEvolueTest.onClick.AddListener((delegate ()
        {
            // Debug path: no requirement check and no effect. On success it updates the rank and
            // dispatches the same event as the normal path; on failure it shows a dialog tip.
            PockmonManager.Ins.DebugRPCGerIncreasePokeRank(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag,
                (ret) =>
                {
                    var rsp = ret as SprotoType.c2s.debug_increase_pokemon_rank.response;
                    if (rsp.result)
                    {
                        //更新进化等级
                        InfoManager.Instance.CurPlayerInfo.PokeUpgrateRank(PockmonManager.Ins.CurSltPokeInfo().PokemonTag);

                        //发送进化事件
                        EventDispatcher.Instance.DispatchEvent(GameEventConst.kPokeEvolutionedRspSuccess);
                    }
                    else
                    {
                        Util.ShowDialogTips("increase poke rank fail!!!");
                    }
                });
        }));

        // Paired with the RemoveEvent call that uses the same handler, so the panel refreshes on
        // player info updates only between InitEvent and RemoveEvent.
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnUpdatePlayerInfoSuccess, OnUpdatePalyerInfo);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();

        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnUpdatePlayerInfoSuccess, OnUpdatePalyerInfo);
    }

    public override void Show(bool show)
    {
        if (show)
        {
            // Content is refreshed before base.Show, so the panel is already up to date when it
            // becomes visible.
            UpdatePanel();
        }
        base.Show(show);
    }

    public void UpdatePanel()
    {
        //是否解锁
        int unLockLv = PockmonManager.Ins.PR.PokeClientData.EvoSysUnLcokLv;
        // The lock mask is shown while the selected pokemon's level is below EvoSysUnLcokLv; an
        // equal level counts as unlocked.
        bool hasUnLock = PockmonManager.Ins.CurSltPokeInfo().PokeLevel >= unLockLv;
        // LockUnObject and TextUnLock are null-checked, while the texts, toggles, buttons and
        // objects used below are not and must be assigned.
        if (LockUnObject != null)
        {
            LockUnObject.SetActive(!hasUnLock);
        }
        if (TextUnLock != null)
        {
            TextUnLock.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_unlock_evolution"), unLockLv);
        }

        // Lock state above uses CurSltPokeInfo, while the requirements below use PR.CurPokeInfo.
        PokemonInfo pi = PockmonManager.Ins.PR.CurPokeInfo;

        int newRank = pi.PokemonRank + 1;
        // Limits are looked up for the next rank: a pokemon at rank 2 shows the requirements of
        // rank 3.
        PokeRankLimitInfo prl = PokemonRankLimitConfig.Ins.GetPokeRankLimit(pi.PokemonTag, newRank);
        // Stays false when no next rank exists, which disables the button and hides its effect.
        bool canStagCondition = false;
        if (prl != null)
        {
            TextLv.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_evolution_poke_lv"), prl.PokeLv);
            TextStrength.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_evolution_poke_str"), prl.PokeStrength);
            TextAwake.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_evolution_poke_rank"), prl.PokeAwake);

            TglPokeLv.isOn = pi.PokeLevel >= prl.PokeLv;
            TglPokeStrength.isOn = pi.PokemonStrenth >= prl.PokeStrength;
            TglPokeAwake.isOn = pi.PokeAwake >= prl.PokeAwake;
            // The toggles also serve as the per-requirement results; all three must be on to allow
            // evolving.
            canStagCondition = TglPokeLv.isOn && TglPokeStrength.isOn && TglPokeAwake.isOn;
        }
        BtnEvolue.interactable = canStagCondition;
        EftBtnGO.SetActive(canStagCondition);

        // No entry for rank+1 marks the top rank, so the max view replaces the normal one; the
        // requirement texts and toggles keep whatever they showed before.
        bool isHighRank = prl == null;  //是否是最高等级
        NorEvoleObj.SetActive(!isHighRank);
        MaxEvoleObj.SetActive(isHighRank);
        // The debug button is hidden on every refresh.
        BtnEvolueTest.gameObject.SetActive(false);
    }

    /// <summary>
    /// Handler for kOnUpdatePlayerInfoSuccess; it ignores its arguments and returns null.
    /// </summary>
    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        UpdatePanel();
        return null;
    }

}
