/*
 * Drives one battle creature's scene object. It loads the creature's model under ModelContainer,
 * or a death model if the creature is already dead. It sets Animator parameters for running,
 * skills, injury and buff poses, and reacts to hover and click through a Button3D. Hovering while
 * a targeting card is dragged checks the creature against the skill's side, taunt and stealth
 * rules, then locks it on its battle area. CheckPokeDeath schedules a delayed teardown, a hand
 * card dismissal and an alive-count decrement. ClientHandCardInfo groups one creature's stroke
 * card and hand cards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// Most state comes from the SpringDetail given to SetCurSpringDetail. The Animator and material
/// switcher are looked up among child objects, so they must be looked up again whenever the model
/// under ModelContainer is replaced.
/// </summary>
public class SpringItem : ImplMonoBehaviour {

    [Header("当前精灵选中特效父级")]
    public GameObject PokeSltGO;

    [Header("精灵阴影GO")]
    public GameObject PokeShadowGO;

    [Header("死亡精灵消失延迟")]
    public float RemoveDely = 0.5f;

    [Header("dead ball create delay")]
    public float BallCreateDelay = 0.1f;

    [Header("死亡动画阻塞时间")]
    public float DeathAnimationTime = 1.2f;

    [Header("手牌面板消失延时")]
    public float CardPanelDismissDely = 0.8f;

    [Header("自定义精灵数量扣减延迟")]
    public float PokeNumMinusDelay;

    [Space(10)]
    public Transform ModelContainer;

    [Header("动画混合时间")]
    public float PokemonBuffBlendAnimateTime = 0.3f;

    [Space(10)]
    public GameConst.SpringState CurSpringState = GameConst.SpringState.kBattleIdle;

    /// <summary>
    /// Animator bool parameter names. Each setter below writes one of them, so they must match the
    /// controller's parameters.
    /// </summary>
    public string Run = "run";
    public string RunBack = "run_back";
    public string FightIdle = "fight_idle";
    public string EnterFightIdle = "enter_fight_idle";
    public string Delightfulness = "delightfulness";
    public string InjuredMin = "injure_min";
    public string InjuredMax = "injure_max";

    /// <summary>
    /// Holds the running Blend tween so that a new blend can kill it first.
    /// </summary>
    protected DG.Tweening.Tweener _BlendDOTweener;

    public bool isSelf;

    private SpringDetail _springDetail;

    private Animator _animator;

    private Button3D _btn3D;

    /// <summary>
    /// Makes any LoadModle call after the first return at once. It is set before the load callback
    /// runs.
    /// </summary>
    private bool _hasLoadModel;

    private bool _hasLoadDeathModel;

    private BattlePokeMaterialSwitcher _materialSwitcher;

    public SpringDetail SpringDetail {
        get { return _springDetail; }
    }

    public Animator CurAnimator {
        get { return _animator; }
    }

    /// <summary>
    /// Set to true only when the death model is shown in LoadModle, and to false when the live
    /// model's callback runs.
    /// </summary>
    public bool _inDeathStatus = false;
    public bool InDeathStatus {
        get {
            return _inDeathStatus;
        }
    }

    #region Init
    protected override void Awake() {
        base.Awake();
    }

    /// <summary>
    /// Components are looked up before the listeners are added. InitEvent dereferences _btn3D, so
    /// this GameObject needs a Button3D.
    /// </summary>
    protected override void Start() {
        base.Start();
        InitSpringItem();
        InitEvent();
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        RemoveEvent();
    }

    private void InitEvent() {
        _btn3D.OnClick.AddListener(OnSpringClick);
        _btn3D.OnEnter.AddListener(OnSpringEnter);
        _btn3D.OnExit.AddListener(OnSpringExit);
    }

    private void RemoveEvent() {

    }

    public void InitSpringItem() {
        _animator = GetComponentInChildren<Animator>();
        _btn3D = GetComponent<Button3D>();
        _materialSwitcher = GetComponentInChildren<BattlePokeMaterialSwitcher>();
        // If no detail has been assigned yet, the switcher is not told its side here; ReInitPoke
        // repeats the step after the model loads.
        if (_materialSwitcher != null && _springDetail != null) {
            _materialSwitcher.SetIsSelf(BattleUtil.Instance.IsSelfPoke(_springDetail.PokeInfo.PokeID));
        }
    }

    /// <summary>
    /// Runs after a model is shown, because the new model brings its own Animator and material
    /// switcher. _btn3D is kept as it is.
    /// </summary>
    public void ReInitPoke() {
        _animator = GetComponentInChildren<Animator>();
        _materialSwitcher = GetComponentInChildren<BattlePokeMaterialSwitcher>();
        if (_materialSwitcher != null && _springDetail != null) {
            _materialSwitcher.SetIsSelf(BattleUtil.Instance.IsSelfPoke(_springDetail.PokeInfo.PokeID));
        }
    }

    #endregion

    #region Model Load

    /// <summary>
    /// 初始化加载精灵时调用
    /// </summary>
    public void OriLoadMidel(int modleID) {
        // The guard only reads _hasLoadModel and never sets it, so a later LoadModle call still
        // runs. The callback decrements TotalPokeNum.
        if (_hasLoadModel) {
            return;
        }
        BattleManager.Instance.Controller.ModelController.ShowModel(modleID, ModelContainer, ()=> {
            BattleManager.Instance.TotalPokeNum--;
        });
    }

    public void LoadModle(int modleID) {
        if (_hasLoadModel) {
            return;
        }
        // Set before the asynchronous load so that repeated calls are ignored while loading.
        _hasLoadModel = true;
        //加载精灵时会检查是否已死亡
        if (!_springDetail.PokeInfo.IsDeath) {
            // Live creature: decrement TotalPokeNum, find the new model's Animator and switcher,
            // and clear the death status.
            BattleManager.Instance.Controller.ModelController.ShowModel(modleID, ModelContainer, ()=> {
                BattleManager.Instance.TotalPokeNum--;
                ReInitPoke();
                _inDeathStatus = false;
            });
        }
        else {
            // Already dead: show model 2018 instead, switch its DeathModleElement to static and
            // mark the death status. TotalPokeNum is not decremented on this path.
            BattleManager.Instance.Controller.ModelController.ShowModel(2018, ModelContainer, ()=> {
                DeathModleElement ele = GetComponentInChildren<DeathModleElement>();
                ele.SwitchToStatic();
                _inDeathStatus = true;
            });
        }
    }

    #endregion

    /// <summary>
    /// Searches only under ModelContainer, and returns null when no such element exists there.
    /// </summary>
    public BattleModleElement GetModelEle() {
        return ModelContainer.GetComponentInChildren<BattleModleElement>();
    }

    public void SetCurSpringDetail(SpringDetail detail) {
        _springDetail = detail;
    }

    /// <summary>
    /// When the detail or its info is missing, or the creature is dead, the ring is hidden whatever
    /// show is. Otherwise show drives the ring, the outline and the blood panel's select arrow
    /// together.
    /// </summary>
    public void SetSltGOState(bool show) {
        //若为阵亡精灵则直接显示false
        if (_springDetail == null || _springDetail.PokeInfo == null || _springDetail.PokeInfo.IsDeath) {
            if (PokeSltGO != null) {
                PokeSltGO.SetActive(false);
            }
            return;
        }
        //这里当做精灵挂载父节点上的固定光圈来处理
        if (PokeSltGO != null) {
            PokeSltGO.SetActive(show);
        }
        //处理选中后描边
        if (_materialSwitcher != null) {
            _materialSwitcher.SetOutlineEnable(show);
        }
        BattleBloodInfoPanel panel;
        // The panel stays null when none exists for this PokeID, and each use below checks for
        // that.
        BattleUtil.Instance.TryGetBloodInfoPanelByPokeID(_springDetail.PokeInfo.PokeID, out panel);
        //处理选中箭头
        if (show) {
            if (panel != null) {
                panel.ShowSelectArrow();
            }
        }
        else {
            if (panel != null) {
                panel.HideSelectArrow();
            }
        }
    }

    /// <summary>
    /// Daze or disabled takes priority over poison or curse. For example, a creature with both daze
    /// and poison gets kComa (Blend 0.5). A dead creature keeps its current blend.
    /// </summary>
    public void UpdatePokeState() {
        BattlePokeInfo pokeInfo = _springDetail.PokeInfo;
        if (pokeInfo.IsDeath) {
            return;
        }
        if (pokeInfo.HasBuff(GameConst.BuffTag.kBuffDaze) || pokeInfo.HasBuff(GameConst.BuffTag.kBuffDisabled)) {
            SetBlendTreeParam(GameConst.SpringState.kComa);
        }
        else if (pokeInfo.HasBuff(GameConst.BuffTag.kBuffPosion) || pokeInfo.HasBuff(GameConst.BuffTag.kBuffCurse)) {
            SetBlendTreeParam(GameConst.SpringState.kDot);
        }
        else {
            SetBlendTreeParam(GameConst.SpringState.kBattleIdle);
        }
    }

    /// <summary>
    /// Queues three independent Loom callbacks, with each delay measured from this call: teardown
    /// at RemoveDely, the death model at BallCreateDelay, and the count decrement at totalDely.
    /// </summary>
    public void CheckPokeDeath() {
        // Captured now, so the death model added at BallCreateDelay is not among the children
        // destroyed later.
        Transform[] children = Util.GetChildren(ModelContainer);
        BattleHandCardItem cardItem = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.GetHandCardItemByPokeID(_springDetail.PokeInfo.PokeID);
        Loom.QueueOnMainThreadWithDely(() => {
            for (int i = 0; i < children.Length; ++i) {
                Destroy(children[i].gameObject);
            }
            BattleBloodInfoPanel panel;
            BattleUtil.Instance.TryGetBloodInfoPanelByPokeID(_springDetail.PokeInfo.PokeID, out panel);
            if (panel != null) {
                panel.Show(false);
            }
            if (cardItem != null) {
                //对应的卡牌面板， 该播放死亡粒子效果
                BattleEffectElement effectElement = BattleManager.Instance.Controller.EffectController.ShowOtherEffect(102, cardItem.CacheStrokeCard.RectTrans.position);
                foreach (BattleCard3D item in cardItem.CardDic.Values) {
                    BattleManager.Instance.Controller.EffectController.ShowOtherEffect(102, item.RectTrans.position);
                }
                Loom.QueueOnMainThreadWithDely(()=> {
                    cardItem.DismissHandCardItem();
                }, CardPanelDismissDely);
            }
        }, RemoveDely);
        Loom.QueueOnMainThreadWithDely(() => {
            BattleManager.Instance.Controller.ModelController.ShowModel(2018, ModelContainer);
        }, BallCreateDelay);
        // With the defaults this is 0.5 + 1.2 + 0.3 + 0 = 2.0 s, and it grows by
        // cardItem.DismissDurring when a hand card item exists.
        float totalDely = RemoveDely + DeathAnimationTime + 0.3f + PokeNumMinusDelay;
        if (cardItem != null) {
            totalDely += cardItem.DismissDurring;
        }
        Loom.QueueOnMainThreadWithDely(() => {
            bool isSelfPokeDeath = BattleUtil.Instance.IsSelfPoke(_springDetail.PokeInfo.PokeID);
            // The side is decided when the callback fires, and neither counter is decremented
            // below zero.
            if (isSelfPokeDeath && BattleManager.Instance.SelfAlivePokeNum > 0) {
                BattleManager.Instance.SelfAlivePokeNum--;
            }
            else if (!isSelfPokeDeath && BattleManager.Instance.EneryAlivePokeNum > 0) {
                BattleManager.Instance.EneryAlivePokeNum--;
            }
        }, totalDely);

        //派发精灵死亡引导事件
        if (!BattleUtil.Instance.IsSelfPoke(_springDetail.PokeInfo.PokeID)) {
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kEneryPokeDeath);
        }
    }
    //Init Fight_Idle, when enter battle from poke scene
    public void FightIdleInit() {
        // Like every setter below, this does nothing until a model's Animator has been found.
        if (_animator != null) {
            _animator.SetBool(FightIdle, true);
        }
    }

    public void RunState(bool val) {
        if (_animator != null) {
            _animator.SetBool(Run, val);
        }
    }

    public void RunBackState(bool val) {
        if (_animator != null) {
            _animator.SetBool(RunBack, val);
        }
    }

    public void FightIdleState(bool val) {
        if (_animator != null) {
            _animator.SetBool(EnterFightIdle, val);
        }
    }

    /// <summary>
    /// trigger is used as a bool parameter name and written with SetBool; val defaults to true.
    /// </summary>
    public void EnterSkillState(string trigger,bool val = true) {
        if (_animator != null) {
            _animator.SetBool(trigger, val);
        }
    }

    public void DelightState(bool val = true) {
        if (_animator != null) {
            _animator.SetBool(Delightfulness, val);
        }
    }

    /// <summary>
    /// Tweens Blend from its current value to toValue over PokemonBuffBlendAnimateTime. An
    /// unfinished earlier tween is killed without completing, so two tweens never write Blend at
    /// once.
    /// </summary>
    private void AnimatedBlendTree(float toValue) {
        if (_animator != null) {
            float fromValue = _animator.GetFloat("Blend");
            if (_BlendDOTweener != null && !_BlendDOTweener.IsComplete()) {
                _BlendDOTweener.Kill(false);
            }
            _BlendDOTweener = DOTween.To( () =>fromValue, x => { _animator.SetFloat("Blend", x); }, toValue, PokemonBuffBlendAnimateTime);            
        }
    }

    /// <summary>
    /// 设置混合树参数
    /// </summary>
    /// <param name="state"></param>
    public void SetBlendTreeParam(GameConst.SpringState state) {
        if (_animator != null) {
            switch (state) {
                case GameConst.SpringState.kBattleIdle:
                    AnimatedBlendTree(0.0f);
                    break;
                case GameConst.SpringState.kComa:
                    AnimatedBlendTree(0.5f);
                    break;
                case GameConst.SpringState.kDot:
                    AnimatedBlendTree(1.0f);
                    break;
            }
        }
    }

    public void InjurdMinState(bool val) {
        if (_animator != null) {
            _animator.SetBool(InjuredMin, val);
        }
    }

    public void InjuredMaxState(bool val) {
        if (_animator != null) {
            _animator.SetBool(InjuredMax, val);
        }
    }

    #region 点击函数
    private void OnSpringClick() {
        // Clicks are ignored while the guide is enabled and not yet finished.
        if (GuideManager.Instance.IsGuideEnable && !GuideManager.Instance.IsGuideAllFinished) {
            return;
        }
        //点击显示精灵详情(包含buff详情)
        if (_springDetail != null && _springDetail.PokeInfo != null && !_springDetail.PokeInfo.IsDeath) {
            BattleManager.Instance.Controller.BattleUIRoot.ShowBattlePokeBuffInfoPanel(_springDetail.PokeInfo);
        }
    }

    /// <summary>
    /// Acts only while a card is being dragged and its skill needs a selected target; otherwise it
    /// only hides the selectable arrow.
    /// </summary>
    private void OnSpringEnter() {
        if (_springDetail == null) {
            return;
        }

        if (_springDetail.PokeInfo != null && _springDetail.PokeInfo.IsDeath) {
            return;
        }
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kHideSelectableArrow);
        BattleCard3D dragingCard = BattleManager.Instance.TryGetCurDragingCard();
        if (dragingCard != null) {            
            PokeSkillInfo skillInfo;
            BattleUtil.Instance.TryGetSkillInfoByCardSkillID(BattleManager.Instance.TryGetCurDragingCard().CardInfo.SkillID, out skillInfo);
            SkillConfigData config = BattleUtil.Instance.GetSkillConfigDataBySkillTag(skillInfo.SkillTag);
            if (config.IsNeedSltTarget()) {
                //因为是单体锁定， 四个精灵里应该只有一个属于攻击区的精灵和一个属于防御区的精灵
                //单敌技能只能选中敌方精灵， 单体己方技能只能选中己方精灵
                bool isSelfPoke = BattleUtil.Instance.IsSelfPoke(_springDetail.PokeInfo.PokeID);
                //单体技能
                if (config.IsConfigHasTarType(GameConst.DamageTargeAndType.kSltTarge)) {
                    // A damage type of 0 accepts only the player's own creatures; any other value
                    // accepts only enemies. For example, with type 0 an enemy creature returns
                    // here.
                    if (config.GetDmgTypeByTarType(GameConst.DamageTargeAndType.kSltTarge) == 0) {
                        if (!isSelfPoke) {
                            return;
                        }
                    }
                    else {
                        if (isSelfPoke) {
                            return;
                        }
                    }

                    //判断嘲讽
                    bool haveFeng = false;
                    // If any creature returned by GetAllPorAreaPokeInfo(false) has taunt and this
                    // target does not, a tip is shown and no lock is made.
                    List<BattlePokeInfo> allPorAreaPokes = BattleUtil.Instance.GetAllPorAreaPokeInfo(false);
                    for (int i = 0; i < allPorAreaPokes.Count; i++) {
                        if (allPorAreaPokes[i].HasBuff(GameConst.BuffTag.kBuffTaunt)) {
                            haveFeng = true;
                            break;
                        }
                    }

                    bool isTargTaunt = _springDetail.PokeInfo.HasBuff(GameConst.BuffTag.kBuffTaunt);
                    if (haveFeng && !isTargTaunt) {
                        Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_card_use_fail_taunt"));
                        return;
                    }
                    // A stealthed target is refused without a tip, and this check comes after the
                    // taunt check.
                    if (_springDetail.PokeInfo.HasBuff(GameConst.BuffTag.kBuffStealth)) {
                        return;
                    }
                }//治疗技能
                else if (config.IsHasHealTar(GameConst.DamageTargeAndType.kSltTarge)) {
                    if (!isSelfPoke) {
                        return;
                    }
                }
                // Reached for every targeted skill that passes the checks above, including one
                // that is neither single-target nor heal.
                _springDetail.BattleArea.SetCurLockSpringDetail(_springDetail);
                BattleBlodPanelMgr.Instance.JudgeSingleSkillPerformance(config, skillInfo);
                //派发当前剑锋点中了精灵
                EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnArrowLockPoke);
            }
        }
    }

    /// <summary>
    /// Runs only while some creature is locked. It clears the ring on the locked item, which may
    /// not be this one, resets this creature's panel and then clears the lock.
    /// </summary>
    private void OnSpringExit() {
        if (_springDetail == null) {
            return;
        }
        if (_springDetail.BattleArea.CurLockSpringDetail == null) {
            return;
        }
        if (_springDetail.PokeInfo != null && _springDetail.PokeInfo.IsDeath) {
            return;
        }
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kShowSelectableArrow);
        _springDetail.BattleArea.CurLockSpringDetail.CurSpringItem.SetSltGOState(false);
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnArrowReleaseLockPoke);
        BattleBloodInfoPanel panel;
        bool ret = BattleUtil.Instance.TryGetBloodInfoPanelByPokeID(_springDetail.PokeInfo.PokeID, out panel);
        if (ret) {
            panel.ResetPos();
            panel.ResetAllSliderSta();
        }
        _springDetail.BattleArea.SetCurLockSpringDetail(null);
    }
    #endregion
}

/// <summary>
/// Client-side grouping of one creature's cards. Both card fields start non-null.
/// </summary>
public class ClientHandCardInfo {
    public int PokeID;
    public BattleCardInfo StrokeCardInfo = new BattleCardInfo();
    public List<BattleCardInfo> HandCandInfos = new List<BattleCardInfo>();
}
