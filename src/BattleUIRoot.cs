/*
 * Drives the battle screen's UI. It lazily creates popup panels, per-unit blood bars and floating
 * damage or heal numbers, then caches and reuses them. It reacts to dispatcher events for round
 * start, idle state, card dragging and selectable-target arrows, and runs the replay pause and
 * speed buttons. Floating numbers go one of two ways: into the battle animation queue when
 * BlockTextValue is true, or into a per-target queue that Update drains at most once per
 * TextPopupDely seconds for each target. Init must supply the scene controller before any method
 * that reads Controller runs. Every registration in InitEvent has a matching removal in
 * RemoveEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using static Protocol.s2c;
using UnityEngine;
using UnityEngine.UI;
using static SprotoType.c2s;

/// <summary>
/// 3D模式战斗UI表现层
/// </summary>
public class BattleUIRoot : BaseUI
{
    #region 配置

    /// <summary>
    /// Prefabs assigned in the inspector; the Show and Create methods below instantiate them under
    /// PopLayout, BloodBarLayout or ProcessCardLayout.
    /// </summary>
    [Header("预设GO")]
    public GameObject CardPrefab;               //牌
    public GameObject CardStrokePrefab;         //铆钉牌
    public GameObject CardPosAnchorPrefab;      //卡牌锚点
    public GameObject CardDrawPrefab;           //抽牌
    public GameObject CardProcessPrefab;        //对应使用的卡牌
    public GameObject CharacterInfoPanelGO;     //角色panel
    public GameObject DefaultBattlePopValuePanelGO;    //飘字panel
    public GameObject BattleBufPopValuePanelGO;        //Buff飘字panel
    public GameObject BattleRountPanelGO;              //回合panel
    public GameObject BattleBuffInfopanelGO;           //Buff提示面板
    public GameObject BattleGameCompletePanelGO;       //战斗胜利
    public GameObject BattlePopStartPanelGO;           //游戏开始弹出
    public GameObject BattlePopStagePanelGO;           //游戏阶段弹出
    public GameObject BattlePopTiredPanelGO;           //游戏疲劳
    public GameObject BattlePopOptionPanelGO;          //设置Panel
    public GameObject BattleStateInfoPanelGO;          //状态说明面板

    [Header("怒气满后飞行特效预制")]
    public GameObject AngerEftGO;               

    [Header("伤害字体预制配置")]
    public BattleValueTextInfo[] BattleValueInfoList; //三种数值的预设配置
    [Header("buff描述字体配置")]
    public BattleBuffVlaueTextInfo[] BattleBuffValueInfoList;

    [Header("疲劳场景提示文案")]
    //疲劳场景飘字
    public TiredTips[] BattleTiredTipsInfo;
    

    [Space(10)]
    public Transform ShowEnermyCardPos;         //敌方显示使用的卡牌的位置
    public Transform ShowSelfCardPos;           //自己使用的卡牌的位置
    public Transform PopLayout;                 //底层加载弹窗的layout
    public Transform BloodBarLayout;            //血条layout
    public Transform ProcessCardLayout;         //出牌layout

    [HeaderAttribute("最后结束倒计时时间")]
    public int EndCountDownTime = 10; //倒计时时间

    [HeaderAttribute("阶段对应回合数")]
    public int FirstRoundCount = 1;
    public int SecRoundCount = 4;
    public int ThirdRoundCount = 11;

    [Space(5)]
    public Button BtnOption;                    //设置
    public Button BtnWinDirect;                 //直接胜利
    public Button BtnEndRound;                  //结束回合

    public Button BtnEsc;                       //退出

    public Button BtnStateInfo;                 //状态显示

    [Space(5)]
    public Text   TextRoundNum;                 //当前回合数 （x/15）
    public Text   TextRoundTime;                //结束回合后的时间提示
    public Text   TextEndTime;                  //返回教学界面的时间

    [HeaderAttribute("手牌描述数值颜色")]
    public string UpperColor = "<color=#c73122ff>";
    public string LowerColor = "<color=#499405ff>";
    public string NormalColor = "<color=#5e6370fff>";

    //对战阶段图标
    public GameObject ImageFirstStage;
    public GameObject ImageSecStage;
    public GameObject ImageThirdStage;
    /// <summary>
    /// Stage number 1 to 3 set by OnStartRound, 0 before the first round event; it is handed to the
    /// state info panel when BtnStateInfo is clicked.
    /// </summary>
    private int _battleStatus = 0;

    #endregion

    #region UI组件

    [Space(5)]
    public BattlePlayerInfoPanel    SelfPlayerInfoPanel;
    public BattlePlayerInfoPanel    EnermyPlayerInfoPanel;
    public DrawHandCardPanel        DrawHandCardPanel;
    public BattleHandCardCtrPanel   HandCadCtrPanel;
    public EnergyPanelNew           EneCostPanelNew;

    #endregion

    #region 数据缓存

    /// <summary>
    /// Set only by Init; the Controller property and the blood-bar and card methods that read
    /// CanvasUI through it depend on Init having run first.
    /// </summary>
    private BattleSceneController _controller;
    /// <summary>
    /// Holds at most one panel per PokeID as long as panels are created only by the two blood-info
    /// methods, which search this list by PokeID before creating.
    /// </summary>
    private List<BattleBloodInfoPanel> _cacheBattleBloodInfoPanel = new List<BattleBloodInfoPanel>();
    /// <summary>
    /// FIFO lists of hidden floating texts keyed by target id (TarPokeID for damage, TargetID for
    /// heals); Update shows and removes the head of each list, and keys are never removed.
    /// </summary>
    private Dictionary<int, List<BattlePopValueText>> _popupTextQueue = new Dictionary<int, List<BattlePopValueText>>();
    /// <summary>
    /// Per target, the Time.timeSinceLevelLoad value at which its last queued text was shown; a
    /// missing key counts as 0, so the first text for a target shows at once.
    /// </summary>
    private Dictionary<int, float> _lastPopupTime = new Dictionary<int, float>(); 

    /// <summary>
    /// Minimum gap in seconds between two queued texts on the same target; three hits queued
    /// together on one unit appear at about t, t+0.5 and t+1.0, checked frame by frame.
    /// </summary>
    public float TextPopupDely = 0.5f;

    public BattleSceneController Controller { get { return _controller; } }
    public List<BattleBloodInfoPanel> CacheBattleBloodInfoPanel { get { return _cacheBattleBloodInfoPanel; } }
    public BattleRoundPanel BattleRoundPanel { get { return _battleRoundPanel; } }
    public BattleProcessCard BattleProcessCard { get { return _battleProcessCard; } }

    #endregion

    #region 临时缓存

    /// <summary>
    /// Popup panels created on first use with the inactive flag, then cached here so later calls
    /// only update and show them.
    /// </summary>
    private BattleRoundPanel _battleRoundPanel;
    private BattlePokeBuffInfoPanel _battPokeBuffInfoPanel;
    private BattleStateInfoPanel _battleStateInfoPanel;

    private PopOptionPanel _battleOptionPanel;
    private BattleProcessCard _battleProcessCard;

    private BattleCompletePanel _completePanel;

    private PopStageBannerPanel _popStageBannerPanel;

    private PopStartGamePanel _popStartGamePanel;

    private PopTiredBannerPanel _popTiredBanerPanel;

    #endregion


    #region 录像播放


    /// <summary>
    /// 游戏总回合
    /// </summary>
    public int TotalRountCount;

    /// <summary>
    /// 快进停止按钮
    /// </summary>
    public Button BtnStop;
    public Button BtnStart;
    public Button BtnFast1;
    public Button BtnFast2;



    #endregion









    #region 动画相关

    /// <summary>
    /// Defaults to true, so unless changed, floating texts play through the battle animation queue
    /// instead of _popupTextQueue.
    /// </summary>
    private bool _blockTextValue = true;

    /// <summary>
    /// Used by CreateUseCardGO: the move tween lasts EnemyCardShowDuring + 0.01 seconds and the
    /// scale tween EnemyCardShowDuring, so the scale ends just before the move completes.
    /// </summary>
    public float EnemyCardShowDuring = 0.3f;
    public AnimationCurve EnemyCardMoveEase = AnimationCurve.Linear(0, 0, 1, 1);
    public AnimationCurve EnemyCardScaleEase = AnimationCurve.Linear(0, 0, 1, 1);
    public float EnemyCardShowScale = 0.8f;

    /// <summary>
    /// 是否阻塞飘字数值
    /// </summary>
    public bool BlockTextValue { get { return _blockTextValue; } set { _blockTextValue = value; } }

    #endregion

    public bool SltableState
    {
        get;
        set;
    }

    #region InitAndEvent

    /// <summary>
    /// Must be called before the UI handles blood bars or used cards, since those read CanvasUI
    /// from the controller stored here.
    /// </summary>
    public void Init(BattleSceneController ctr)
    {
        _controller = ctr;
        
    }

    /// <summary>
    /// Outside replay all four playback buttons are hidden; during replay Stop and Fast2 are
    /// visible. Start/Stop and Fast1/Fast2 act as toggle pairs whose click handlers swap which one
    /// is shown.
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();

        bool isPlaying = BattleRecordMgr.Instance.IsPlaying;

        BtnStop.gameObject.SetActive(isPlaying);
        BtnFast2.gameObject.SetActive(isPlaying);

        BtnStart.gameObject.SetActive(false);
        BtnFast1.gameObject.SetActive(false);

       
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        // Pausing sets BattleManager's IsStopAniQue so the animation queue halts; Start clears it
        // again.
        BtnStop.onClick.AddListener(() =>
        {
            BtnStart.gameObject.SetActive(true);
            BtnStop.gameObject.SetActive(false);
            BattleManager.Instance.IsStopAniQue = true;
        });

        BtnStart.onClick.AddListener(() =>
        {
            BtnStart.gameObject.SetActive(false);
            BtnStop.gameObject.SetActive(true);
            BattleManager.Instance.IsStopAniQue = false;
        });

        // Fast2 doubles the time scale and Fast1 halves it. Because each click hides the pressed
        // button and shows the other, presses alternate, so a scale of 1 goes to 2 and back to 1.
        BtnFast1.onClick.AddListener(() =>
        {
            BtnFast2.gameObject.SetActive(true);
            BtnFast1.gameObject.SetActive(false);
            Util.SetTimeScale(Time.timeScale / 2);
        });

        BtnFast2.onClick.AddListener(() =>
        {
            BtnFast2.gameObject.SetActive(false);
            BtnFast1.gameObject.SetActive(true);
            Util.SetTimeScale(Time.timeScale * 2);
        });



        // BtnEndRound and BtnEsc may be left unassigned; BtnOption, BtnWinDirect, BtnStateInfo and
        // the replay buttons are dereferenced without checks.
        if (BtnEndRound != null)
        {
            BtnEndRound.onClick.AddListener(OnBtnEndRoundClick);
        }

        if (BtnEsc != null)
        {
            BtnEsc.onClick.AddListener(OnBtnEscClick);
        }

        // The option button reuses the Esc handler, so both open the same option panel.
        BtnOption.onClick.AddListener(OnBtnEscClick);
        BtnWinDirect.onClick.AddListener(OnBtnWinDirectClick);

        BtnStateInfo.onClick.AddListener(OnBtnBattleStateInfoClick);

        BtnWinDirect.gameObject.SetActive(false);

        // Each registration here must have a matching RemoveEvent call below; otherwise the
        // dispatcher keeps calling handlers of a removed UI.
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCardDragOutHandArea, OnCardDragOutOfArea);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCardDragInHandArea, OnCardDragInArea);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnStrokeCardDragOutHandArea, OnStrokeCardOutArea);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnStrokeCardDragInHandArea, OnStrokeCardInArea);

        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCardEndDrag, OnCardEndDrag);

        EventDispatcher.Instance.RegistEvent<gameplay_log_startround>(OnStartRound);
        EventDispatcher.Instance.RegistEvent<gameplay_enter_idle>(OnEnterIdle);

        EventDispatcher.Instance.RegistEvent<gamplay_update_process_area>(OnUpdateArea);


        EventDispatcher.Instance.RegistEvent(GameEventConst.kNotifyUpdateHandCards, OnUpdateHandsCard);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kShowSelectableArrow, OnShowSltableArrow);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kHideSelectableArrow, OnHideSltableArrow);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();

        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCardDragOutHandArea, OnCardDragOutOfArea);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCardDragInHandArea, OnCardDragInArea);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnStrokeCardDragOutHandArea, OnStrokeCardOutArea);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnStrokeCardDragInHandArea, OnStrokeCardInArea);

        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCardEndDrag, OnCardEndDrag);

        EventDispatcher.Instance.RemoveEvent<gameplay_log_startround>(OnStartRound);
        EventDispatcher.Instance.RemoveEvent<gameplay_enter_idle>(OnEnterIdle);


        EventDispatcher.Instance.RemoveEvent<gamplay_update_process_area>(OnUpdateArea);

        EventDispatcher.Instance.RemoveEvent(GameEventConst.kNotifyUpdateHandCards, OnUpdateHandsCard);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kShowSelectableArrow, OnShowSltableArrow);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kHideSelectableArrow, OnHideSltableArrow);

    }

    #endregion

    #region Create card

    /// <summary>
    /// 创建卡牌
    /// </summary>
    /// <param name="cardInfo"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public virtual BattleCard3D CreateCard(BattleCardInfo cardInfo, Transform parent)
    {
        BattleCard3D card = Util.Instantiate<BattleCard3D>(CardPrefab, parent);

        card.UpdateData(cardInfo);//设置卡牌数据

        return card;
    }


    /// <summary>
    /// Same as CreateCard but with the stroke-card prefab; CreateUseCardGO picks it when the skill
    /// rarity is 5.
    /// </summary>
    public virtual BattleStrokeCard3D CreateStrokeCard(BattleCardInfo cardInfo, Transform parent)
    {
        BattleStrokeCard3D card = Util.Instantiate<BattleStrokeCard3D>(CardStrokePrefab, parent);

        card.UpdateData(cardInfo);//设置卡牌数据

        return card;
    }

    /// <summary>
    /// 创建卡牌锚点
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    public BattleCard3DPosAnchor CreateCardPosAnchor(Transform parent)
    {
        BattleCard3DPosAnchor anchor =UIManager.Instance.CreateUI<BattleCard3DPosAnchor>(CardPosAnchorPrefab, parent);

        return anchor;
    }

    /// <summary>
    /// 获取卡牌空的卡牌锚点
    /// </summary>
    /// <returns></returns>
    public BattleCard3DPosAnchor GetEmptyCardPosAnchor(bool show, List<BattleCard3DPosAnchor> anchorList, Transform CardContainer, DYLayoutGroup layout)
    {
        BattleCard3DPosAnchor anchor = null;

        for (int i = 0, count = anchorList.Count; i < count; i++)
        {
            if (!anchorList[i].ContainedCard)
            {
                anchor = anchorList[i];
                break;
            }
        }


        if (null == anchor)
        {
            anchor = CreateCardPosAnchor(CardContainer);
            anchorList.Add(anchor);
        }

        anchor.Show(show);

        if (show && layout != null)
        {
            layout.CalculateLayoutInputHorizontal();
        }

        return anchor;
    }


    /// <summary>
    /// 设置卡牌锚点为最后一个
    /// </summary>
    /// <param name="anchor"></param>
    public bool SetCardPosAnchorAsLast(BattleCard3DPosAnchor anchor, List<BattleCard3DPosAnchor> cacheAnchorList)
    {
        bool find = false;

        for (int i = cacheAnchorList.Count - 1; i >= 0; i--)
        {
            if (cacheAnchorList[i] == anchor)
            {
                cacheAnchorList.RemoveAt(i);
                cacheAnchorList.Add(anchor);

                find = true;
                break;
            }
        }

        return find;
    }

    /// <summary>
    /// 将卡牌选择到卡牌锚点上
    /// </summary>
    public virtual void SyncCardPosToAnchor(List<BattleCard3DPosAnchor> cacheAnchorList)
    {
        for (int i = cacheAnchorList.Count - 1; i >= 0; i--)
        {
        }
    }

    #endregion


    #region Blood panel


    /// <summary>
    /// 更新血量信息
    /// </summary>
    /// <param name="tempPokeInfo"></param>
    public void UpdateBloodInfoPanel(BattlePokeInfo tempPokeInfo)
    {
        bool find = false;
        BattleBloodInfoPanel curPanel = null;

        for (int i = 0; i < _cacheBattleBloodInfoPanel.Count; i++)
        {
            if (_cacheBattleBloodInfoPanel[i].CurPokeInfo.PokeID == tempPokeInfo.PokeID)
            {
                find = true;
                curPanel = _cacheBattleBloodInfoPanel[i];
            }
        }

        ModifyBloodInfoShow(tempPokeInfo);

        if (find)
        {
            // A panel whose IsFirstShow is false is shown explicitly before it is updated.
            if (!curPanel.IsFirstShow)
            {
                curPanel.ShowBloodPanel(true);
            }

            curPanel.UpdtePanel(tempPokeInfo);
        }
        else
        {
            // A new panel is created inactive under BloodBarLayout, filled, placed over the unit's
            // spring origin converted from world to canvas space, and only then cached.
            curPanel = UIManager.Instance.CreateUI<BattleBloodInfoPanel>(CharacterInfoPanelGO, BloodBarLayout, false);

            curPanel.UpdtePanel(tempPokeInfo);
            
            SpringDetail tempSpringDetail;
            BattleUtil.Instance.TryGetSpringDetailByPokeID(tempPokeInfo.PokeID, out tempSpringDetail);
            Vector2 pos = BattleUtil.Instance.WorldToUI(Controller.CanvasUI, tempSpringDetail.OriginTrans.position);

            curPanel.UpdatePanelTrans(pos);

            if (!curPanel.IsFirstShow)
            {
                curPanel.ShowBloodPanel(true);
            }
            //缓存panel
            _cacheBattleBloodInfoPanel.Add(curPanel);
        }
    }

    /// <summary>
    /// Sets the bar and the low-HP warning effect for pokeId from the given values; an id with no
    /// cached panel does nothing.
    /// </summary>
    public void UpdateSlider(int pokeId, int newHP, int newMaxHP)//测试动态改变血量
    {
        bool find = false;
        BattleBloodInfoPanel curPanel = null;

        for (int i = 0; i < _cacheBattleBloodInfoPanel.Count; i++)
        {
            if (_cacheBattleBloodInfoPanel[i].CurPokeInfo.PokeID == pokeId)
            {
                find = true;
                curPanel = _cacheBattleBloodInfoPanel[i];
            }
        }

        if (curPanel != null)
        {
            curPanel.UpdatePanelSlider(newHP, newMaxHP);

            curPanel.UpdateWarnEftState(newHP, newMaxHP);
        }
        
        
    }

    /// <summary>
    /// Asks every cached blood panel to refresh its slider, in list order.
    /// </summary>
    public void RefreshSlider()
    {
        bool find = false;
        BattleBloodInfoPanel curPanel = null;

        for (int i = 0; i < _cacheBattleBloodInfoPanel.Count; i++)
        {
            _cacheBattleBloodInfoPanel[i].RefrashPanelSlider();
        }
    }

    /// <summary>
    /// 初始化血量信息
    /// </summary>
    /// <param name="tempPokeInfo"></param>
    public void InitAndUpdateBloodInfo(BattlePokeInfo tempPokeInfo)
    {
        bool find = false;
        BattleBloodInfoPanel curPanel = null;

        for (int i = 0; i < _cacheBattleBloodInfoPanel.Count; i++)
        {
            if (_cacheBattleBloodInfoPanel[i].CurPokeInfo.PokeID == tempPokeInfo.PokeID)
            {
                find = true;
                curPanel = _cacheBattleBloodInfoPanel[i];
            }
        }

        ModifyBloodInfoShow(tempPokeInfo);

        if (find)
        {
            if (!curPanel.IsFirstShow)
            {
                curPanel.ShowBloodPanel(true);
            }

            curPanel.InitAndUpdatePanelInfo(tempPokeInfo);
        }
        else
        {
            curPanel = UIManager.Instance.CreateUI<BattleBloodInfoPanel>(CharacterInfoPanelGO, BloodBarLayout, false);

            curPanel.InitAndUpdatePanelInfo(tempPokeInfo);


            SpringDetail tempSpringDetail;
            BattleUtil.Instance.TryGetSpringDetailByPokeID(tempPokeInfo.PokeID, out tempSpringDetail);
            Vector2 pos = BattleUtil.Instance.WorldToUI(Controller.CanvasUI, tempSpringDetail.OriginTrans.position);

            curPanel.UpdatePanelTrans(pos);

            if (!curPanel.IsFirstShow)
            {
                curPanel.ShowBloodPanel(true);
            }

            //缓存panel
            _cacheBattleBloodInfoPanel.Add(curPanel);
        }
    }

    /// <summary>
    /// 更新图标
    /// </summary>
	public void UpdateBloodPanelIcon()
    {
        for (int i = 0; i < _cacheBattleBloodInfoPanel.Count; i++)
        {
            _cacheBattleBloodInfoPanel[i].UpdatePanelIcon();
        }
    }

    /// <summary>
    /// Refreshes the anger points on every cached blood panel.
    /// </summary>
    public void UpdateBloodPanelAnger()
    {
        for (int i = 0; i < _cacheBattleBloodInfoPanel.Count; i++)
        {
            _cacheBattleBloodInfoPanel[i].UpdatePanelAngerPoint();
        }
    }

    /// <summary>
    /// 添加战斗飘字
    /// </summary>
    /// <param name="wldPos"></param>
    /// <param name="dmgInfo"></param>
    public void AddBattleValuePopText(Vector3 wldPos, BattleDmgInfo dmgInfo, BattleRecoverInfo recvInfo, bool shake = true)
    {
        GameObject tmpPrefab = DefaultBattlePopValuePanelGO;

        foreach (var valText in BattleValueInfoList)
        {
            // For a given entry, damage is tried first; the heal branch runs only when the damage
            // branch's condition is false, and the loop stops at the first match of either kind.
            if (dmgInfo != null && valText.Damage)//战斗伤害值，另一种是治疗数值
            {
                if (dmgInfo.DmgType == valText.ValueType && dmgInfo.Dmg >= valText.MinValue && dmgInfo.Dmg < valText.MaxValue)
                {
                    if (dmgInfo.DmgType == 1)
                    {
                        if (dmgInfo.Dmg == 0)
                        {
                            tmpPrefab = valText.PanelPrefab;
                        }
                        else if (BattleManager.Instance.CurCardDmgRecord < dmgInfo.Dmg)
                        {
                            tmpPrefab = valText.PanelPrefab3;
                        }
                        else if (BattleManager.Instance.CurCardDmgRecord >= dmgInfo.Dmg)
                        {
                            tmpPrefab = valText.PanelPrefab2;
                        }
                    }
                    else
                    {
                        tmpPrefab = valText.PanelPrefab;
                    }

                    break;
                }
            }
            else if (recvInfo != null && !valText.Damage) //是治疗
            {
                if (recvInfo.Heal >= valText.MinValue && recvInfo.Heal < valText.MaxValue)
                {
                    tmpPrefab = valText.PanelPrefab;
                    break;
                }
            }
        }


        // Created inactive and Show(false) below, so the text stays hidden until the queue or the
        // animation step reveals it.
        BattlePopValueText popText = UIManager.Instance.CreateUI<BattlePopValueText>(tmpPrefab, BloodBarLayout, false);

        popText.UpdatePanel(dmgInfo, recvInfo);

        popText.UpdatePanelPos(wldPos);

        popText.ShakeCam = shake;

        popText.Show(false);

        if (dmgInfo != null)
        {
            if (!_blockTextValue)
            {
                if (!_popupTextQueue.ContainsKey(dmgInfo.TarPokeID))
                {
                    _popupTextQueue.Add(dmgInfo.TarPokeID, new List<BattlePopValueText>());
                }

                _popupTextQueue[dmgInfo.TarPokeID].Add(popText);
            }
            else
            {
                // Enqueued with TweenDuring as its length, so the text appears in turn with the
                // other battle animations instead of on the per-target timer.
                BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
                {
                    popText.Show(true);
                }, popText.TweenDuring));
            }

            //更新血条
            SpringDetail tempSprDetail;
            // The slider jumps to the final HP from the damage info now, before the text itself
            // appears.
            BattleUtil.Instance.TryGetSpringDetailByPokeID(dmgInfo.TarPokeID, out tempSprDetail);
            UpdateSlider(tempSprDetail.PokeInfo.PokeID, dmgInfo.TarFinialHP, dmgInfo.TarFinialMaxHP);
        }

        if (recvInfo != null)
        {
            if (!_blockTextValue)
            {
                if (!_popupTextQueue.ContainsKey(recvInfo.TargetID))
                {
                    _popupTextQueue.Add(recvInfo.TargetID, new List<BattlePopValueText>());
                }
                
                _popupTextQueue[recvInfo.TargetID].Add(popText);
            }
            else
            {
                BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
                {
                    popText.Show(true);
                }, popText.TweenDuring));
            }

            //更新血条
            SpringDetail tempSprDetail;
            BattleUtil.Instance.TryGetSpringDetailByPokeID(recvInfo.TargetID, out tempSprDetail);
            UpdateSlider(tempSprDetail.PokeInfo.PokeID, recvInfo.TarFinialHP, recvInfo.TarFinialMaxHP);
        }

    }

    /// <summary>
    /// Finds the config entry for the buff's tag and returns silently when none exists; otherwise
    /// it creates the reminder under BloodBarLayout, places it at wldPos, and shows and animates it
    /// at once, with no queueing.
    /// </summary>
    public void AddBattleBuffValPopText(Vector3 wldPos, PokeBuffInfo curBuffInfo)
    {
        GameObject tmpPrefab = BattleBufPopValuePanelGO;
        BattleBuffVlaueTextInfo battleBuffActionInfo = null;
        foreach (BattleBuffVlaueTextInfo buffInfo in BattleBuffValueInfoList)
        {
            if (buffInfo.CurBuffTag == curBuffInfo.BuffTag)
            {
                battleBuffActionInfo = buffInfo;
                break;
            }
        }

        if (battleBuffActionInfo == null)
            return;

        BattlePopBuffRemindItem popText = UIManager.Instance.CreateUI<BattlePopBuffRemindItem>(tmpPrefab, BloodBarLayout, false);
        popText.UpdatePanel(battleBuffActionInfo, curBuffInfo);
        popText.UpdatePanelPos(wldPos);
        popText.Show(true);
        popText.PlayAni();

    }

    #endregion

    #region Panel
    
    /// <summary>
    /// Both overloads create the round panel on first call and reuse it; this one calls Show
    /// without the round flag.
    /// </summary>
    public void ShowBattleRoundPanel()
    {
        if (_battleRoundPanel == null)
        {
            _battleRoundPanel = UIManager.Instance.CreateUI<BattleRoundPanel>(BattleRountPanelGO, PopLayout, false);
        }

        _battleRoundPanel.Show(true);
    }

    public void ShowBattleRoundPanel(bool round)
    {
        if (_battleRoundPanel == null)
        {
            _battleRoundPanel = UIManager.Instance.CreateUI<BattleRoundPanel>(BattleRountPanelGO, PopLayout, false);
        }

        _battleRoundPanel.Show(true, round);
    }

    /// <summary>
    /// 显示Bufff详细信息
    /// </summary>
    public void ShowBattlePokeBuffInfoPanel(BattlePokeInfo pokeInfo)
    {
        if (_battPokeBuffInfoPanel == null)
        {
            _battPokeBuffInfoPanel = UIManager.Instance.CreateUI<BattlePokeBuffInfoPanel>(BattleBuffInfopanelGO, PopLayout, false);
        }

        if (pokeInfo.IsDeath == false)
        {
            _battPokeBuffInfoPanel.UpdateBuffInfoPanel(pokeInfo.PokeBuffInfoList);
        }

        _battPokeBuffInfoPanel.Show(true);
    }

    public void ShowBattleOptionPanel()
    {
        if (_battleOptionPanel == null)
        {
            _battleOptionPanel = UIManager.Instance.CreateUI<PopOptionPanel>(BattlePopOptionPanelGO, PopLayout, false);
        }

        _battleOptionPanel.Show(true);
    }

    #endregion

    #region 弹卡 Anime

    /// <summary>
    /// Finds the unit that owns the card's skill and converts its position to canvas space. It
    /// spawns the card there at scale 0, then moves it to the self or enemy show point while
    /// growing to EnemyCardShowScale. After the move, and a further desDly seconds, it plays effect
    /// 102 at the card and destroys it.
    /// </summary>
    public void CreateUseCardGO(BattleUsedCardInfo info, float desDly, bool isSelf = false)
    {
        SpringDetail temSpringDetail;
        BattlePokeInfo tempPokeInfo;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(info.Channel.SkillID, out tempPokeInfo);
        BattleUtil.Instance.TryGetSpringDetailByPokeID(tempPokeInfo.PokeID, out temSpringDetail);
        //战斗单位位置转换到屏幕位置
        Vector2 adjustPos = BattleUtil.Instance.WorldToUI(Controller.CanvasUI, temSpringDetail.OriginTrans.position);
        //UI从小变大的动画 具体行为可参考配置的动画曲线
        BattleBaseCard3D card = null;
        PokeSkillInfo skillInfo;
        BattleUtil.Instance.TryGetSkillInfoByCardSkillID(info.Channel.SkillID, out skillInfo);
        // Skill rarity 5 selects the stroke card prefab; any other rarity uses the normal card.
        if (skillInfo.SkillRarity == 5)
        {
            card = CreateStrokeCard(info.Channel, BloodBarLayout.transform);
        }
        else
        {
            card = CreateCard(info.Channel, BloodBarLayout.transform);
        }

        RectTransform rectTmp = card.transform as RectTransform;
        rectTmp.anchoredPosition = adjustPos;
        card.transform.localScale = new Vector3(0, 0, 0);
        card.transform.DOMove(isSelf ? _controller.BattleUIRoot.ShowSelfCardPos.position : _controller.BattleUIRoot.ShowEnermyCardPos.position, EnemyCardShowDuring + 0.01f)
            .SetEase(EnemyCardMoveEase).OnComplete(() =>
        {
            Loom.QueueOnMainThreadWithDely(() =>
            {
                BattleManager.Instance.Controller.EffectController.ShowOtherEffect(102, card.RectTrans.position, null);
                Destroy(card.gameObject);
            }, desDly);
        });
        card.transform.DOScale(EnemyCardShowScale, EnemyCardShowDuring)
            .SetEase(EnemyCardScaleEase);
    }


    /// <summary>
    /// Created once under ProcessCardLayout. Each call updates its data and places it at the mouse
    /// position, converted into the layout's local space with the canvas camera. Show is then
    /// queued through Loom instead of being called at once.
    /// </summary>
    public void ShowProcessCard(BattleCardInfo info)
    {
        if (_battleProcessCard == null)
        {
            _battleProcessCard = UIManager.Instance.CreateUI<BattleProcessCard>(CardProcessPrefab, ProcessCardLayout, false);
        }

        _battleProcessCard.UpdateData(info);

        Vector3 mouseScrPos = Input.mousePosition;

        Vector2 localPos;

        //屏幕空间的鼠标位置转出布局控件的uv坐标
        RectTransformUtility.ScreenPointToLocalPointInRectangle((BattleManager.Instance.Controller.BattleUIRoot.ProcessCardLayout).transform as RectTransform, mouseScrPos,
                BattleManager.Instance.Controller.CanvasUI.worldCamera, out localPos);
        
        _battleProcessCard.UpdatePos(localPos);

        Loom.QueueOnMainThread(() =>
        {
            _battleProcessCard.Show(true);
        });
    }

    /// <summary>
    /// Safe to call before any process card exists; several drag and idle handlers call it
    /// unconditionally.
    /// </summary>
    public void HideProcessCard()
    {
        if (_battleProcessCard != null)
        {
            _battleProcessCard.Show(false);
        }
    }

    #endregion

    #region Complet & session

    /// <summary>
    /// Both overloads create the complete panel once, then refill and show it; this one passes the
    /// server's completion info.
    /// </summary>
    public void ShowCompletedPanel(BattleGameCompleteInfo info)
    {
        if (_completePanel == null)
        {
            _completePanel = UIManager.Instance.CreateUI<BattleCompletePanel>(BattleGameCompletePanelGO, PopLayout, false);
        }

        _completePanel.UpdatePanel(info);
        _completePanel.Show(true);
    }

    public void ShowCompletedPanel()
    {
        if (_completePanel == null)
        {
            _completePanel = UIManager.Instance.CreateUI<BattleCompletePanel>(BattleGameCompletePanelGO, PopLayout, false);
        }
        _completePanel.UpdatePanel();
        _completePanel.Show(true);
    }

    #endregion

    #region banner

    /// <summary>
    /// Each banner panel is created once under PopLayout and reused; the round number is passed on
    /// to Show.
    /// </summary>
    public void ShowPopStagePanel(int round)
    {
        if (_popStageBannerPanel == null)
        {
            _popStageBannerPanel = UIManager.Instance.CreateUI<PopStageBannerPanel>(BattlePopStagePanelGO, PopLayout, false);
        }

        _popStageBannerPanel.Show(true, round);
    }

    public void ShowPopStartGamePanel()
    {
        if (_popStartGamePanel == null)
        {
            _popStartGamePanel = UIManager.Instance.CreateUI<PopStartGamePanel>(BattlePopStartPanelGO, PopLayout, false);
        }

        _popStartGamePanel.Show(true);
    }

    public void ShowPopTiredPanel(int round)
    {
        if (_popTiredBanerPanel == null)
        {
            _popTiredBanerPanel = UIManager.Instance.CreateUI<PopTiredBannerPanel>(BattlePopTiredPanelGO, PopLayout, false);
        }

        _popTiredBanerPanel.Show(true, round);
    }

    #endregion

    #region 获取数据Extend

    /// <summary>
    /// 获取血量信息的数据扩展
    /// </summary>
    /// <param name="pokeInfo"></param>
    public void ModifyBloodInfoShow(BattlePokeInfo pokeInfo)
    {
        try
        {
            pokeInfo.PokeMaxHp = pokeInfo.CutMaxModifyHp;

            int addHp = 0;
            if (pokeInfo.PokeBuffInfoList != null
                && pokeInfo.PokeBuffInfoList.Count > 0)
            {
                for (int i = 0; i < pokeInfo.PokeBuffInfoList.Count; i++)
                {
                    addHp += pokeInfo.PokeBuffInfoList[i].GetSingleBuffSkillModify(GameConst.BuffTag.kBuffMaxHpUp);
                }
            }

            pokeInfo.PokeMaxHp = pokeInfo.PokeMaxHp + addHp;
        }
        catch (Exception)
        {
        }
    }

    #endregion

    #region 显示箭头 & 更新Backgroud 显示

    /// <summary>
    /// For our own side every living unit gets an arrow. For the enemy side, if any unit there has
    /// a taunt buff, only taunting living units get arrows; otherwise all living ones do. With
    /// enemies A (taunt) and B, only A is marked.
    /// </summary>
    public void ShowSletetableArrow(bool isSelf)
    {            
        var tempList = BattleUtil.Instance.GetAllPorAreaPokeInfo(isSelf);

        var PokeMons = ChoosePoke(tempList, GameConst.BuffTag.kBuffTaunt);

        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].IsDeath == false)
            {

                BattleBloodInfoPanel tempBloodPanel;
                BattleUtil.Instance.TryGetBloodInfoPanelByPokeID(tempList[i].PokeID, out tempBloodPanel);

                
                if (isSelf)
                {
                    tempBloodPanel.ShowSelectableArrow();
                }
                else
                {
                    bool isInList = false;

                    for (int j = 0; j < PokeMons.Count; j++)
                    {
                        // Units are matched by PokeTag, not by reference, against the taunt list
                        // built from the same source list.
                        if (PokeMons[j].PokeTag == tempList[i].PokeTag)
                        {
                            isInList = true;
                        }
                    }

                    if (PokeMons.Count <= 0)
                    {
                        tempBloodPanel.ShowSelectableArrow();
                    }
                    else
                    {
                        if (isInList)
                        {
                            tempBloodPanel.ShowSelectableArrow();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns a new list of the units that have the buff, dead ones included; callers filter by
    /// IsDeath themselves.
    /// </summary>
    List<BattlePokeInfo> ChoosePoke(List<BattlePokeInfo> infos, GameConst.BuffTag tag)
    {
        var tempList = new List<BattlePokeInfo>();

        for (int i = 0; i < infos.Count; i++)
        {
            if (infos[i].HasBuff(tag))
            {
                tempList.Add(infos[i]);
            }
        }

        return tempList;
    }

    /// <summary>
    /// Clears arrows on every living unit of both sides, taken from PokeMonList, not just the side
    /// that was marked.
    /// </summary>
    public void HideSleteableArrow()
    {
        var tempList = BattleUtil.Instance.PokeMonList;

        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].IsDeath == false)
            {
                BattleBloodInfoPanel tempBloodPanel;
                BattleUtil.Instance.TryGetBloodInfoPanelByPokeID(tempList[i].PokeID, out tempBloodPanel);
                tempBloodPanel.HideSelectableArrow();
            }
        }
    }

    #endregion

    /// <summary>
    /// Asks each cached blood panel to reset its position; an empty cache does nothing.
    /// </summary>
    public void ResetAllBloodInfoPos()
    {
        if (_cacheBattleBloodInfoPanel.Count > 0)
        {
            for (int i = 0; i < _cacheBattleBloodInfoPanel.Count; i++)
            {
                _cacheBattleBloodInfoPanel[i].ResetPos();
            }
        }
    }

    #region OnBtnClick

    /// <summary>
    /// 战局介绍面板
    /// </summary>
    private void OnBtnBattleStateInfoClick()
    {
        if (_battleStateInfoPanel == null)
        {
            _battleStateInfoPanel = UIManager.Instance.CreateUI<BattleStateInfoPanel>(BattleStateInfoPanelGO, PopLayout, false);
        }
        _battleStateInfoPanel.UpdatePanel(_battleStatus);
        _battleStateInfoPanel.Show(true);
    }

    /// <summary>
    /// 按下Esc唤出选项
    /// </summary>
    private void OnBtnEscClick()
    {
        ShowBattleOptionPanel();
    }

    /// <summary>
    /// 单机模式直接胜利！
    /// </summary>
    private void OnBtnWinDirectClick()
    {
        if (BattleRecordMgr.Instance.IsPlaying)
        {
            return;
        }

        BattleManager.Instance.RPCWinCurrentGame(delegate (Sproto.SprotoTypeBase args) {

            var info = args as SprotoType.c2s.gameplayer_win_current_game.response;

            if (info.result)
            {
            }
        });

    }

    /// <summary>
    /// 按键触发点击结束回合按钮
    /// </summary>
    private void OnBtnEndRoundClick()
    {
        if (BattleRecordMgr.Instance.IsPlaying)
        {
            return;
        }

        if (BattleManager.Instance.CurBattleInfo.CurRoundPlayerID != BattleManager.Instance.BattlePlayer)
        {
            return;
        }

        BattleActionInfo info;
        bool state = BattleUtil.Instance.HasBattleAction(GameConst.BattleAction.kContinue,out info);
        if (state)
        {
            EventDispatcher.Instance.DispatchEvent((int)GameEventID.kShowSltableArrow);

            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kEndRoundBtnClick);
        }
        else
        {
            Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_not_avilable_action"));
        }

        // Stopping all coroutines cancels the countdown chain from OnEnterIdle; a pending
        // coroutine would otherwise show the timer texts again later.
        StopAllCoroutines();
        TextRoundTime.gameObject.SetActive(false);
        TextEndTime.gameObject.SetActive(false);
    }

    #endregion

    #region eventDelegate

    /// <summary>
    /// 对local缓存数据的任何修改，需要刷新手牌和能量面板
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    private object OnUpdateHandsCard(string eventName, params object[] args)
    {
        if (EneCostPanelNew != null)
        {
            if (BattleManager.Instance.CurBattleInfo.CurRoundPlayerID == BattleManager.Instance.BattlePlayer)
            {
                EneCostPanelNew.UpdateCostPanel();
            }
        }

        SelfPlayerInfoPanel.UpdatePanel(BattleManager.Instance.CurBattleInfo.PlayerInfoSelf);

        EnermyPlayerInfoPanel.UpdatePanel(BattleManager.Instance.CurBattleInfo.PlayerInfoEnemy);

        return null;
    }

    /// <summary>
    /// Uses the skill config of the card being dragged: a selectable damage target marks enemies,
    /// and a selectable heal or behavior target marks our side. More than one test can pass, so
    /// both sides can be marked.
    /// </summary>
    private object OnShowSltableArrow(string eventName, params object[] args)
    {
        var card = BattleManager.Instance.TryGetCurDragingCard();
        if (card != null)
        {
            PokeSkillInfo info;
            BattleUtil.Instance.TryGetSkillInfoByCardSkillID(card.CardInfo.SkillID, out info);

            SkillConfigData skillConfigData = BattleUtil.Instance.GetSkillConfigDataBySkillTag(info.SkillTag);
            if (skillConfigData.IsConfigHasTarType(GameConst.DamageTargeAndType.kSltTarge))
            {
                ShowSletetableArrow(false);
            }
            if (skillConfigData.IsHasHealTar(GameConst.DamageTargeAndType.kSltTarge))
            {
                ShowSletetableArrow(true);
            }
            if (skillConfigData.IsHasBehaTar(GameConst.DamageTargeAndType.kSltTarge))
            {
                ShowSletetableArrow(true);
            }
        }

        return null;
    }

    private object OnHideSltableArrow(string eventName, params object[] args)
    {
        HideSleteableArrow();

        return null;
    }

    /// <summary>
    /// 开始回合，根据回合时间开启
    /// </summary>
    private object OnStartRound(string eventName, params object[] args)
    {
        TotalRountCount++;

        SprotoType.s2c.gameplay_log_startround.request request = args[0] as SprotoType.s2c.gameplay_log_startround.request;

        int roundCount = (int)request.round_count;
        TextRoundNum.text = GameMsgManager.GetMsg("battle", "battle_round_counter", roundCount);

        var roundPlayerId = request.player_id;
        bool isSelfRound = roundPlayerId == BattleManager.Instance.BattlePlayer;

        EneCostPanelNew.UpdateRoundObject(isSelfRound);

        if (isSelfRound)
        {
            HandCadCtrPanel.ShowCardLayout();
        }
        else
        {
            HandCadCtrPanel.HideCardLayout();
        }

        if (roundCount >= FirstRoundCount && roundCount < SecRoundCount)
        {
            ImageFirstStage.SetActive(true);
            ImageSecStage.SetActive(false);
            ImageThirdStage.SetActive(false);
            _battleStatus = 1;
        }
        else if (roundCount >= SecRoundCount && roundCount < ThirdRoundCount)
        {
            ImageFirstStage.SetActive(false);
            ImageSecStage.SetActive(true);
            ImageThirdStage.SetActive(false);
            _battleStatus = 2;
        }
        else if (roundCount >= ThirdRoundCount)
        {
            ImageFirstStage.SetActive(false);
            ImageSecStage.SetActive(false);
            ImageThirdStage.SetActive(true);
            _battleStatus =3;
        }

        return null;
    }

    /// <summary>
    /// 进入IDLE状态
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    private object OnEnterIdle(string eventName, params object[] args)
    {
        SprotoType.s2c.gameplay_enter_idle.request request = args[0] as SprotoType.s2c.gameplay_enter_idle.request;

        HideProcessCard();
        TextRoundTime.gameObject.SetActive(false);
        TextEndTime.gameObject.SetActive(false);
        StopAllCoroutines();

        if (BattleRecordMgr.Instance.IsPlaying)
        {

        }
        else if (request.player_id == BattleManager.Instance.BattlePlayer)
        {
            int leaftTime = BattleManager.Instance.CurBattleInfo.RoundLeftTime;

            if (leaftTime > 30)
            {
                // Example with 45 seconds left and EndCountDownTime 10: the chain waits 15
                // seconds, then StartNormalCountDown takes over at the 30-second mark.
                StartCoroutine(StartNormalCountDown(leaftTime - 30));
            }
            else if (leaftTime > EndCountDownTime && leaftTime <= 30)  //30 - 10内
            {
                TextRoundTime.gameObject.SetActive(true);
                TextEndTime.gameObject.SetActive(false);
                TextRoundTime.GetComponent<UICountDownCV>().StartCountDown(leaftTime, null);

                StartCoroutine(StartEndCountDown(leaftTime - EndCountDownTime));
            }
            else if (leaftTime <= EndCountDownTime && leaftTime > 0) //10
            {
                TextRoundTime.gameObject.SetActive(false);
                TextEndTime.gameObject.SetActive(true);
                TextEndTime.GetComponent<UICountDownCV>().StartCountDown(leaftTime, null);
            }
            else
            {
                TextRoundTime.gameObject.SetActive(false);
                TextEndTime.gameObject.SetActive(false);
            }
        }

        return null;

    }

    /// <summary>
    /// After the wait it shows a 30-second round countdown, then schedules the switch to the end
    /// countdown.
    /// </summary>
    private IEnumerator StartNormalCountDown(int time)
    {
        yield return new WaitForSeconds(time);

        TextRoundTime.gameObject.SetActive(true);
        TextEndTime.gameObject.SetActive(false);
        TextRoundTime.GetComponent<UICountDownCV>().StartCountDown(30, null);

        // With the default of 10 this waits 19 seconds, one second less than the 20 the round
        // timer would take to reach EndCountDownTime.
        StartCoroutine(StartEndCountDown(30 - EndCountDownTime - 1));
    }

    /// <summary>
    /// Swaps the round timer for a countdown of EndCountDownTime seconds in TextEndTime, then
    /// schedules its hiding.
    /// </summary>
    private IEnumerator StartEndCountDown(int time)
    {
        yield return new WaitForSeconds(time);

        TextRoundTime.gameObject.SetActive(false);
        TextEndTime.gameObject.SetActive(true);
        TextEndTime.GetComponent<UICountDownCV>().StartCountDown(EndCountDownTime, null);

        // The end text is hidden one second after its countdown length, 11 seconds with the
        // default.
        StartCoroutine(HideCountText(EndCountDownTime + 1));


    }

    private IEnumerator HideCountText(int time)
    {
        yield return new WaitForSeconds(time);

        TextEndTime.gameObject.SetActive(false);
    }

    private object OnUpdateArea(string eventName, params object[] args)
    {
        return null;
    }

    private object OnCardDragOutOfArea(string eventName, params object[] args)
    {
        return null;
    }

    /// <summary>
    /// Returning a card to the hand area hides the process card and shows the energy panel
    /// directly.
    /// </summary>
    private object OnCardDragInArea(string eventName, params object[] args)
    {
        HideProcessCard();
        if (EneCostPanelNew != null)
        {
            EneCostPanelNew.DirecShow();
        }
        return null;
    }

    private object OnStrokeCardOutArea(string eventName, params object[] args)
    {
        return null;
    }

    private object OnStrokeCardInArea(string eventName, params object[] args)
    {
        HideProcessCard();
        return null;
    }

    private object OnCardEndDrag(string eventName, params object[] args)
    {
        HideProcessCard();
        return null;
    }

    #endregion

    /// <summary>
    /// For each target, the head of its queue is shown only when at least TextPopupDely has passed
    /// since that target's last shown text. So each target shows at most one text per frame, and
    /// different targets run independently. The camera shakes once per frame if any text shown in
    /// that frame asks for it.
    /// </summary>
    void Update()
    {
        bool ifShake = false;

        // Only the lists and _lastPopupTime change inside this loop, never the keys of
        // _popupTextQueue, so enumerating Keys stays valid.
        foreach (int key in _popupTextQueue.Keys)
        {
            List<BattlePopValueText> temp = _popupTextQueue[key];
            float lastTime = 0;

            if (temp.Count > 0)
            {

                if (temp[0].DmgInfo != null)
                {
                    if (!_lastPopupTime.ContainsKey(temp[0].DmgInfo.TarPokeID))
                        _lastPopupTime.Add(temp[0].DmgInfo.TarPokeID, 0);

                   lastTime = _lastPopupTime[temp[0].DmgInfo.TarPokeID];
                }

                // If a text carries both damage and heal info, the heal target's last time is read
                // last and so decides the delay.
                if (temp[0].RecoverInfo != null)
                {
                    if (!_lastPopupTime.ContainsKey(temp[0].RecoverInfo.TargetID))
                        _lastPopupTime.Add(temp[0].RecoverInfo.TargetID, 0);

                    lastTime = _lastPopupTime[temp[0].RecoverInfo.TargetID];
                }

                if (Time.timeSinceLevelLoad - lastTime >= TextPopupDely)
                {
                    temp[0].Show(true);

                    ifShake = ifShake || temp[0].ShakeCam;

                    if (temp[0].DmgInfo != null)
                    {
                        _lastPopupTime[temp[0].DmgInfo.TarPokeID] = Time.timeSinceLevelLoad;
                    }

                    if (temp[0].RecoverInfo != null)
                    {
                        _lastPopupTime[temp[0].RecoverInfo.TargetID] = Time.timeSinceLevelLoad;
                    }


                    temp.RemoveAt(0);
                }
            }
        }

        if (ifShake)
        {
            BattleManager.Instance.Controller.EffectController.ShakeCam();
        }
    }


    /// <summary>
    /// ValueType codes follow the field comment; MinValue is inclusive and MaxValue exclusive.
    /// PanelPrefab2 and PanelPrefab3 are chosen only for type 1 damage that is not 0; heals and
    /// other types use PanelPrefab.
    /// </summary>
    [Serializable]
    public struct BattleValueTextInfo
    {
        public int ValueType;   //1 为掉血 2为治疗 3为护盾
        public int MinValue;//最小值
        public int MaxValue;//最大值
        public bool Damage;
        public GameObject PanelPrefab;
        public GameObject PanelPrefab2;
        public GameObject PanelPrefab3;
    }

    /// <summary>
    /// One entry per buff tag; AddBattleBuffValPopText passes the whole matching entry to the
    /// reminder item, which takes its name, colors and arrow from it.
    /// </summary>
    [Serializable]
    public class BattleBuffVlaueTextInfo
    {
        /// <summary>
        /// buff标签
        /// </summary>
        public GameConst.BuffTag CurBuffTag;
        /// <summary>
        /// buff名称
        /// </summary>
        public string BuffName;
        /// <summary>
        /// 字体outline颜色
        /// </summary>
        public Color ColorOutline;
        /// <summary>
        /// 字体颜色渐变的颜色1
        /// </summary>
        public Color GradiColrVert1;
        /// <summary>
        /// 字体颜色渐变的颜色2
        /// </summary>
        public Color GradiColrVert2;
        /// <summary>
        /// Down has no explicit value, so it follows Up and equals 2.
        /// </summary>
        public enum ArrowState
        {
            None=0,
            Up=1,
            Down
        }
        /// <summary>
        /// 指示性的箭头类型
        /// </summary>
        public ArrowState CurArrowState;
        /// <summary>
        /// 指示性箭头的图片
        /// </summary>
        public Sprite ImageArrow;

        public bool IsSpecial;
    }

    private static RpcRspHandler sv;

}
