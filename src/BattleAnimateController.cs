/*
 * Runs the battle scene's card drag-and-play flow and its card animations. The drag handlers move
 * a drag widget and track whether the card has crossed the hand area's y limit. On release, they
 * either ask the server to use the card or animate it back to the hand. Return, show, draw,
 * discard and anger-effect animations each borrow a pooled clone of an inspector DOTweenSequence
 * through GetTweenWidget, fill in From/To/Target/UsedData, hook a completion handler that restores
 * the card, and wrap the clone in a BattleAnimInfo. Most wrappers go into a BaseQueueLooper that
 * Update advances every frame; the show-hand-card and draw-return animations play at once instead.
 * Init must supply the scene controller before the drag-end, show and stroke-show paths run,
 * because they read it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using HedgehogTeam.EasyTouch;
using System;
using System.Linq;
using DG.Tweening.Plugins.Core.PathCore;
using static SprotoType.c2s;
using DG.Tweening.Plugins.Options;

/// <summary>
/// The DOTweenSequence fields below are templates that GetTweenWidget clones per use, while
/// TweenStrokeCardMoveToShow is retargeted and played in place.
/// </summary>
public class BattleAnimateController : ImplMonoBehaviour {

    /// <summary>
    /// 手牌区域限定拖拽y值
    /// </summary>
    [Header("手牌拖拽区域限定y值")]
    public float HandCardLimitRectY = 35;

    /// <summary>
    /// Template for sliding a hand card from its current position back to its anchor;
    /// CreateReturnToHandAnim clones it.
    /// </summary>
    [Space(5)]
    [Tooltip("返回手牌位置动画")]
    public DOTweenSequence TweenHandCardDown;
    /// <summary>
    /// Stroke-card counterpart of TweenHandCardDown, cloned by the BattleStrokeCard3D overload of
    /// CreateReturnToHandAnim.
    /// </summary>
    public DOTweenSequence TweenStrokeHandCardDown;
    [Tooltip("摸牌后返回手牌位置动画")]
    public DOTweenSequence TweenDrawCardReturn;
    /// <summary>
    /// One shared widget serves every hand-card drag; BeginDragCard rebinds it to the dragged card
    /// and EndDragCard disables it again.
    /// </summary>
    [Tooltip("卡牌拖拽")]
    public BattleCard3DDragItem DragHandCardWidget;
    [Tooltip("大招牌拖拽")]
    public BattleCard3DDragItem DragStrokeCardWidget;


    [Header("Model Anima")]
    public DOTweenPosition TweenSpringMove;
    public DOTweenPosition TweenSpringMoveBack;

    /// <summary>
    /// Template cloned by CreateShowHandCardAnim to move a card to ShowEnermyCardPos.
    /// </summary>
    [Header("手牌展示移动动画")]
    public DOTweenSequence TweenCardMoveToShow;

    /// <summary>
    /// Not pooled: StrokeCardMoveToShow overwrites From, To and Target on this single instance each
    /// call.
    /// </summary>
    [Header("大招牌展示移动动画")]
    public DOTweenPosition TweenStrokeCardMoveToShow;

    /// <summary>
    /// Template cloned by CreateAngerMove to fly an instantiated effect object onto a stroke card.
    /// </summary>
    [Header("大招解锁特效动画")]
    public DOTweenSequence TweenAngerEftMove;

    /// <summary>
    /// Besides serving as a template, its Offset is added to the card's start position to get the
    /// discard end point.
    /// </summary>
    [Header("弃牌动画")]
    public TweenDisCardSeq TweenSelfDisCard;
    /// <summary>
    /// Template cloned by CreateEnermyDisCard for the enemy discard flight.
    /// </summary>
    public DOTweenSequence TweenEneryDisCard;

    /// <summary>
    /// 阻止所有动画的字典
    /// </summary>   
    private Dictionary<BlockAllAnimKey, BattleEmptyAnimInfo> _blockAnimInfoDic = new Dictionary<BlockAllAnimKey, BattleEmptyAnimInfo>();

    /// <summary>
    /// Becomes true when the dragged hand card rises above HandCardLimitRectY and false when it
    /// drops back. A release only tries to use the card while it is true, and EndDragCard's finally
    /// block clears it.
    /// </summary>
    private bool _canTriggerEndDrag;
    /// <summary>
    /// Stroke-card copy of _canTriggerEndDrag, kept by DragStrokeCard and cleared in
    /// EndDragStrokeCard's finally block.
    /// </summary>
    private bool _canTriggerStrokeEndDrag;
    /// <summary>
    /// Widget position at the most recent crossing of the y limit in either direction, shared by
    /// both drag kinds. Both drag-end methods reset it to zero, and CreateDragCardEffect spawns its
    /// effect here.
    /// </summary>
    private Vector3 _cacheLimitPos;

    /// <summary>
    /// Pool of template clones keyed by the template's TweenGroup; a clone is reused once it has no
    /// Target and is not playing.
    /// </summary>
    private Dictionary<string, List<DOTweenSequence>> _cachedTweenWidgetDic = new Dictionary<string, List<DOTweenSequence>>();

    private List<BattleCard3D> _tweeningCardList = new List<BattleCard3D>();

    /// <summary>
    /// 拖拽的时候特效ID大家可以设一下，现在都设成102
    /// </summary>
    public int UseCardEffect = 102;
    /// <summary>
    /// 动画队列
    /// </summary>
    private BaseQueueLooper _animQueueLooper = new BaseQueueLooper();

    /// <summary>
    /// 缓存 - 当前动画队列的最后一个动画
    /// </summary>
    private IQueueble _lastQueueData;

    /// <summary>
    /// Read-only view of the flag DragCard maintains; the stroke and limit-position properties
    /// below do the same for their fields.
    /// </summary>
    public bool CanTriggerEndDrag {
        get {
            return _canTriggerEndDrag;
        }
    }
    public bool CanTriggerStrokeEndDrag  {
        get {
            return _canTriggerStrokeEndDrag;
        }
    }

    public Vector3 CacheLimitPost  {
        get {
            return _cacheLimitPos;
        }
    }

    private BattleSceneController _controller;
    /// <summary>
    /// Stores the scene controller that the drag-end, show and stroke-show code reads for its
    /// battle area, arrows, UI root and target positions.
    /// </summary>
    public void Init(BattleSceneController col) {
        _controller = col;
    }

    /// <summary>
    /// True while at least one key passed to SetBlockAllAnim with true has not yet been released
    /// with false.
    /// </summary>
    public bool IsBlockAllAnim {
        get {
            return _blockAnimInfoDic.Count > 0;
        }
    }

    /// <summary>
    /// True only when the looper still holds entries and the entry cached by UpdateBattleAnim is
    /// missing or not done. For example, with three queued entries and nothing cached yet, it
    /// returns true; with an empty queue, it returns false whatever is cached.
    /// </summary>
    public bool IsPlayingAnim {
        get {
            if(_animQueueLooper.HasQueueData) {
                if(null == _lastQueueData || !_lastQueueData.IsDone()) {
                    return true;
                }
            }
            return false;
        }
    }

    //-------------------------------------开始卡牌拖拽处理-------------------------------------
    #region 开始卡牌拖拽处理
    public void BeginDragCard(BattleCard3D card) {
        // The guide event is sent before the widget is set up, so guide listeners see the drag
        // start first.
        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kBeginDragCard);

        DragHandCardWidget.DoBeginDrag();
        DragHandCardWidget.enabled = true;
        DragHandCardWidget.SetTargetPosBaseOnCamera();
        DragHandCardWidget.DragPositionEnable = true;
        DragHandCardWidget.DragRotateEnable = true;
        // The widget is switched on and given its camera target position before it is bound to the
        // card.
        DragHandCardWidget.Init(card);

        PokeSkillInfo skillinfo;
        // The lookup's success flag is not checked here; the looked-up info only feeds the two log
        // lines.
        BattleUtil.Instance.TryGetSkillInfoByCardSkillID(card.CardInfo.SkillID, out skillinfo);

        Debug.Log("当前拖拽的卡Tag:" + skillinfo.SkillTag);
        Debug.Log("当前拖拽的卡ID:" + skillinfo.SkillID);
    }

    /// <summary>
    /// Ends a hand-card drag by choosing among four outcomes: use the card on the locked target,
    /// use it without a target, show tips and return it, or just return it. Server replies arrive
    /// later through the callbacks, and the finally block has already reset drag state by then.
    /// </summary>
    public void EndDragCard(BattleCard3D card) {
        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kEndDragCard);

        DragHandCardWidget.DoEndDrag();
        DragHandCardWidget.enabled = false;
        DragHandCardWidget.DragPositionEnable = false;
        DragHandCardWidget.DragRotateEnable = false;
        // Without a current battle, the card goes home and the method returns before the try
        // block, so the finally reset below does not run on this path.
        if(BattleManager.Instance.CurBattleInfo == null) {
            this.ReturnToHand(card);
            return;
        }

        try {
            // 检查所有条件
            BattleActionInfo battleAction;
            // Using a card at all requires the kIdleUse battle action; its info also supplies the
            // legal targets per skill tag.
            var canUse = BattleUtil.Instance.HasBattleAction(GameConst.BattleAction.kIdleUse, out battleAction);
            if(canUse) {
                PokeSkillInfo skillInfo;
                var success = BattleUtil.Instance.TryGetSkillInfoByCardSkillID(card.CardInfo.SkillID, out skillInfo);
                if(success) {
                    List<int> target = battleAction.GetSkillTargetPokes(skillInfo.SkillTag);
                    // Targets exist and the card left the hand area, so the skill's config decides
                    // whether a target must be picked.
                    if(target.Count > 0 && _canTriggerEndDrag) {
                        SkillConfigData configData = BattleUtil.Instance.GetSkillConfigDataBySkillTag(skillInfo.SkillTag);
                        if(configData != null) {
                            // A targeted skill is aimed at whichever creature the battle area
                            // currently has locked, which must appear in the legal target list.
                            if(configData.IsNeedSltTarget()) {
                                //放在原处  抬起之后那个位置原处有一个精灵选中   直接放上去
                                try {
                                    if(_controller.BattleArea.CurLockSpringDetail != null) {
                                        bool isCanSelected = false;
                                        // Linear scan of the legal poke IDs; duplicates in the
                                        // list do no harm because it only sets a flag.
                                        for(int i = 0; i < target.Count; i++) {
                                            if(target[i] == _controller.BattleArea.CurLockSpringDetail.PokeInfo.PokeID) {
                                                isCanSelected = true;
                                            }
                                        }

                                        if(isCanSelected) {
                                            // Sends the single locked poke ID as the target. On a
                                            // true result, the card dissolves and the success and
                                            // guide events fire; on a false result, the card
                                            // animates back.
                                            BattleManager.Instance.RPCGameplayUseCardReq(card.CardInfo.CardID, new List<int> { _controller.BattleArea.CurLockSpringDetail.PokeInfo.PokeID }, (arg) => {
                                                gameplay_use_card.response response = arg as gameplay_use_card.response;
                                                if(response.result) {
                                                    HandCardDisappear(card);
                                                    EventDispatcher.Instance.DispatchEvent(GameEventConst.kUseCardSuccessful);
                                                    DisUseCardGuideEvent();    
                                                } else {
                                                    this.ReturnToHand(card);
                                                }
                                            });
                                        } else {
                                            // The locked creature is not a legal target.
                                            // Explanatory tips may be shown before the card is
                                            // sent back.
                                            bool isContainTauntBuff = false;
                                            List<BattlePokeInfo> playerOnFieldInfos = BattleUtil.Instance.GetAllPorAreaPokeInfo(false);
                                            for(int i = 0; i < playerOnFieldInfos.Count; i++) {
                                                if(playerOnFieldInfos[i].HasBuff(GameConst.BuffTag.kBuffTaunt)) {
                                                    isContainTauntBuff = true;
                                                    break;
                                                }
                                            }
                                            bool isTauntPoke = _controller.BattleArea.CurLockSpringDetail.PokeInfo.HasBuff(GameConst.BuffTag.kBuffTaunt);
                                            // The taunt tip appears only when some creature from
                                            // GetAllPorAreaPokeInfo(false) has taunt and the
                                            // locked one does not. The stealth check below is
                                            // independent, so both tips can show.
                                            if(isContainTauntBuff && !isTauntPoke) {
                                                Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_please_pick_a_tunt_poke"));
                                            }
                                            if(_controller.BattleArea.CurLockSpringDetail.PokeInfo.HasBuff(GameConst.BuffTag.kBuffStealth)) {
                                                Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_poke_can_not_slt"));
                                            }
                                            this.ReturnToHand(card);
                                        }                                       
                                    } else {
                                        // No creature is locked, so a targeted skill cannot be
                                        // used.
                                        this.ReturnToHand(card);
                                    }
                                } catch (Exception e) {
                                    UnityEngine.Debug.Log(e.Message);
                                }
                            } else {
                                try {
                                    // The skill needs no chosen target, so the request carries
                                    // only the card ID.
                                    BattleManager.Instance.RPCGameplayUseCardReq(card.CardInfo.CardID,  (arg) => {
                                        gameplay_use_card.response response = arg as gameplay_use_card.response;
                                        if(response.result) {
                                            HandCardDisappear(card);
                                            EventDispatcher.Instance.DispatchEvent(GameEventConst.kUseCardSuccessful);
                                            DisUseCardGuideEvent();
                                        } else {
                                            this.ReturnToHand(card);
                                        }
                                    });
                                } catch (Exception e) {
                                    UnityEngine.Debug.Log(e.Message);
                                }
                                
                            }
                        } else {
                            // Without config data for the skill tag, the card cannot be judged and
                            // goes back.
                            this.ReturnToHand(card);
                        }
                    } else if(target.Count <= 0 && _canTriggerEndDrag) {
                        BattleManager.Instance.RPCGameplayUseCardReq(card.CardInfo.CardID, (arg) => {
                            gameplay_use_card.response response = arg as gameplay_use_card.response;
                            if(response.result) {
                                HandCardDisappear(card);
                                EventDispatcher.Instance.DispatchEvent(GameEventConst.kUseCardSuccessful);
                                DisUseCardGuideEvent();
                            } else {
                                this.ReturnToHand(card);
                            }
                        });
                    } else {
                        // The card is still inside the hand area, so releasing it counts as
                        // cancelling.
                        this.ReturnToHand(card);
                    }
                } else {
                    this.ReturnToHand(card);
                }
            } else {
                this.ReturnToHand(card);
            }
        } catch(Exception e) {
            UnityEngine.Debug.Log(e.Message);
        } finally {
            // Runs after every outcome, including caught exceptions, but before any server reply.
            // It clears drag flags, arrow state, blood-bar offsets and the process card, then
            // announces the card is back in the hand area.
            _canTriggerEndDrag = false;
            _cacheLimitPos = Vector3.zero;

            _controller.ArrowController.CancelAllState();
            _controller.BattleUIRoot.ResetAllBloodInfoPos();
            _controller.BattleUIRoot.HideProcessCard();
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnCardDragInHandArea);
        }
    }

    /// <summary>
    /// Events fire only on crossings. With HandCardLimitRectY at 35, moving y from 30 to 40 sets
    /// the flag and sends the drag-out event, 40 to 50 does nothing, and 50 to 20 clears the flag
    /// and sends the drag-in event.
    /// </summary>
    public void DragCard(Vector2 delta) {
        DragHandCardWidget.DoDraging(delta);
        bool triggerEndDrag = DragHandCardWidget.Position.y > HandCardLimitRectY;
        if(triggerEndDrag && !_canTriggerEndDrag) {
            _canTriggerEndDrag = true;
            _cacheLimitPos = DragHandCardWidget.Position;
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnCardDragOutHandArea);
        } else if(!triggerEndDrag && _canTriggerEndDrag) {
            _canTriggerEndDrag = false;
            _cacheLimitPos = DragHandCardWidget.Position;
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnCardDragInHandArea);
        }
    }

    #endregion
    //-------------------------------------结束卡牌拖拽处理-------------------------------------


    //-------------------------------------开始大招牌拖拽处理-------------------------------------
    #region 开始大招牌拖拽处理
    public void BeginDragStrokeCard(BattleStrokeCard3D card) {
        // Same widget setup as BeginDragCard, using the stroke widget and the same guide trigger,
        // without the skill log.
        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kBeginDragCard);
        DragStrokeCardWidget.DoBeginDrag();
        DragStrokeCardWidget.enabled = true;
        DragStrokeCardWidget.SetTargetPosBaseOnCamera();
        DragStrokeCardWidget.DragPositionEnable = true;
        DragStrokeCardWidget.DragRotateEnable = true;
        DragStrokeCardWidget.Init(card);
    }

    /// <summary>
    /// Unlike EndDragCard, this has no null-battle guard and no target selection. The stroke card
    /// is resolved to its owning poke and either used or returned.
    /// </summary>
    public void EndDragStrokeCard(BattleStrokeCard3D card) {
        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kEndDragCard);
        DragStrokeCardWidget.DoEndDrag();
        DragStrokeCardWidget.enabled = false;
        DragStrokeCardWidget.DragPositionEnable = false;
        DragStrokeCardWidget.DragRotateEnable = false;
        try {
            // 检查所有条件
            BattleActionInfo battleAction;
            var canUse = BattleUtil.Instance.HasBattleAction(GameConst.BattleAction.kIdleUse, out battleAction);
            if(canUse) {
                BattlePokeInfo pokeInfo;
                var success = BattleUtil.Instance.TryGetPokeInfoByCardSkillID(card.CardInfo.SkillID, out pokeInfo);
                // Needs both a poke owning the card's skill and a release above the hand-area
                // limit.
                if(success && _canTriggerStrokeEndDrag) {
                    BattleManager.Instance.RPCGameplayUseCardReq(card.CardInfo.CardID, (arg) => {
                        gameplay_use_card.response response = arg as gameplay_use_card.response;
                        if(response.result) {
                            // The process card's transform is the origin for the temporary stroke
                            // card and its effect.
                            Transform fromTrans = BattleManager.Instance.Controller.BattleUIRoot.BattleProcessCard.transform as Transform;

                            BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel
                                .CreateStrokeCard(card.CardInfo, 
                                                  fromTrans);

                            // Plays effect 102 at the process card; when that effect finishes, the
                            // panel's temporary stroke card UI is destroyed.
                            BattleManager.Instance.Controller.EffectController.ShowOtherEffect(102, 
                                                                                               fromTrans.position, 
                                                                                               () => {
                                    BattleManager.Instance.Controller
                                        .BattleUIRoot.HandCadCtrPanel.TempCreateStrokeCard.DestroyUI();
                            });
                            EventDispatcher.Instance.DispatchEvent(GameEventConst.kUseStrokeCardSuccessful);

                            // Puts the real stroke card back at the same fixed local position and
                            // panel scale that OnTweenStrokeHandCardDownComplete uses.
                            card.transform.localPosition = new Vector3(3f, 8f, 0f);
                            card.transform.localScale = Vector3.one * BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.StrokeCardScale;

                            //share bar 
                            StrokeCardAniInfo strokeCardAniInfo = BattleBlodPanelMgr.Instance.GetStrokeAniInfo(pokeInfo.PokeID);
                            // The poke may have no share-bar animation info, so the move animation
                            // is stopped only when one exists.
                            if(strokeCardAniInfo != null) {
                                strokeCardAniInfo.SetPlayMoveAni(false);
                            }

                            DisUseStrokeCardGuideEvent();
                        } else {
                            this.StrokeReturnToHand(card);
                        }
                    });
                } else {
                    this.StrokeReturnToHand(card);
                }
            } else {
                this.StrokeReturnToHand(card);
            }
        } catch(Exception e) {
            UnityEngine.Debug.Log(e.Message);
        } finally {
            // Same unconditional reset as EndDragCard, but it clears the stroke flag and sends the
            // stroke drag-in event.
            _canTriggerStrokeEndDrag = false;
            _cacheLimitPos = Vector3.zero;

            _controller.ArrowController.CancelAllState();
            _controller.BattleUIRoot.ResetAllBloodInfoPos();
            _controller.BattleUIRoot.HideProcessCard();
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnStrokeCardDragInHandArea);
        }
    }

    /// <summary>
    /// Uses the same y limit and the same cached position as DragCard, with the stroke flag and
    /// stroke events.
    /// </summary>
    public void DragStrokeCard(Vector2 delta) {
        DragStrokeCardWidget.DoDraging(delta);
        bool triggerEndDrag = DragStrokeCardWidget.Position.y > HandCardLimitRectY;
        if(triggerEndDrag && !_canTriggerStrokeEndDrag) {
            _canTriggerStrokeEndDrag = true;
            _cacheLimitPos = DragStrokeCardWidget.Position;
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnStrokeCardDragOutHandArea);
        } else if(!triggerEndDrag && _canTriggerStrokeEndDrag) {
            _canTriggerStrokeEndDrag = false;
            _cacheLimitPos = DragStrokeCardWidget.Position;
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnStrokeCardDragInHandArea);
        }
    }
    #endregion
    //-------------------------------------结束大招牌拖拽处理-------------------------------------


    //-------------------------------------开始卡牌还手动画-------------------------------------
    #region 开始卡牌还手动画
    public void ReturnToHand(BattleCard3D card) {
        // Disposed cards are skipped. A card already at its anchor gets a null animation and
        // nothing is queued.
        if(card.IsDisposed) {
            UnityEngine.Debug.Log(card.IsDisposed);
            return;
        }
        BattleAnimInfo anim = CreateReturnToHandAnim(card);
        if(anim == null) {
            return;
        }

        // The single-argument overload queues with insert set to true.
        this.BattleAnimEnQueue(anim);
    }

    /// <summary>
    /// Same guards as ReturnToHand, but it uses the stroke template and the stroke completion
    /// handler.
    /// </summary>
    public void StrokeReturnToHand(BattleStrokeCard3D card) {
        if(card.IsDisposed) {
            return;
        }
        BattleAnimInfo anim = CreateReturnToHandAnim(card);
        if(anim == null) {
            return;
        }

        this.BattleAnimEnQueue(anim);
    }

    #endregion
    //-------------------------------------结束卡牌还手动画-------------------------------------


    //-------------------------------------开始卡牌移动动画-------------------------------------
    #region 开始卡牌移动动画
    /// <summary>
    /// 卡牌向敌方展示的动画
    /// </summary>
    public void HandCardMoveToShow(BattleCard3D card) {
        // Plays the show animation right away instead of queuing it, so it does not wait behind
        // queued animations.
        if(card.IsDisposed) {
            return;
        }
        BattleAnimInfo anim = CreateShowHandCardAnim(card, null);
        if(anim == null) {
            return;
        }

        anim.Play();
    }
    #endregion
    //-------------------------------------结束卡牌移动动画-------------------------------------


    //-------------------------------------开始卡牌使用后渐变消失动画-------------------------------------
    #region 开始卡牌渐变消失动画
    public void HandCardDisappear(BattleCard3D card) {
        // Shows effect 102 at the card, then queues the dismissal on Loom's main-thread queue.
        // This lets the method be called from the server-reply callbacks.
        if(card.IsDisposed) {
            return;
        }
        BattleManager.Instance.Controller.EffectController.ShowOtherEffect(102, card.RectTrans.position);
        Loom.QueueOnMainThread(() => {
            // When the dismiss tween completes, the card is removed from its poke's hand item,
            // from the player's battle info and from the panel's ID list. The item lookup relies
            // on the poke lookup succeeding.
            card.CardPosAnchor.DismissCard(new TweenCallback(()=> {
                BattlePokeInfo pokeInfo;
                BattleUtil.Instance.TryGetPokeInfoByCardSkillID(card.CardInfo.SkillID, out pokeInfo);
                BattleHandCardItem item = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.GetHandCardItemByPokeID(pokeInfo.PokeID);
                item.RemoveCard(card.CardInfo.CardID);
                BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.RemoveCard(card.CardInfo.CardID);
                BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.RemoveCardId(card.CardInfo.CardID);

            }));
            // Destroy is issued right after the dismiss starts, not in its callback; Unity carries
            // it out at the end of the frame.
            UnityEngine.Object.Destroy(card.gameObject);
            // Passes false to SetAllCardAvailable for every card on the hand panel once a card has
            // been used.
            BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.SetAllCardAvailable(false);
        });
    }
    #endregion
    //-------------------------------------结束卡牌渐变消失动画-------------------------------------

    //-------------------------------------开始卡牌使用引导消息-------------------------------------
    #region 卡牌使用引导消息
    public void DisUseCardGuideEvent() {
        // Sent only after the server accepts a hand-card use.
        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kPlayerUseACard);
    }

    /// <summary>
    /// Sent only after the server accepts a stroke-card use.
    /// </summary>
    public void DisUseStrokeCardGuideEvent() {
        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kPlayerStrokeCard);
    }
    #endregion
    //-------------------------------------结束卡牌使用引导消息-------------------------------------


    #region 大招卡显示
    public void StrokeCardMoveToShow(BattleStrokeCard3D card, Transform fromTrans) {
        // Reconfigures and plays the shared inspector tween from fromTrans to the enemy show
        // position.
        TweenStrokeCardMoveToShow.From = fromTrans.position;
        TweenStrokeCardMoveToShow.To = _controller.BattleUIRoot.ShowEnermyCardPos.position;
        TweenStrokeCardMoveToShow.Target = card.transform;
        TweenStrokeCardMoveToShow.ResetTween();
        TweenStrokeCardMoveToShow.Play();
        // Listeners are cleared and one is re-added after Play, so each call leaves exactly one
        // completion handler on the shared tween.
        TweenStrokeCardMoveToShow.OnDOTweenComplete.RemoveAllListeners();
        TweenStrokeCardMoveToShow.OnDOTweenComplete.AddListener(() => {
            // The temporary stroke card is destroyed 0.8 seconds after arrival, if it still
            // exists; Target is cleared at once and does not wait for this delay.
            Loom.QueueOnMainThreadWithDely(() => {
                if(_controller.BattleUIRoot.HandCadCtrPanel.TempCreateStrokeCard != null) {
                    UnityEngine.Object.Destroy(_controller.BattleUIRoot.HandCadCtrPanel.TempCreateStrokeCard.gameObject);
                }
               
            }, 0.8f);
            TweenStrokeCardMoveToShow.Target = null;
        });
    }
    #endregion

    /// <summary>
    /// Plays the draw-return animation directly, skipping the queue; null means the card is already
    /// at its anchor.
    /// </summary>
    public void DrawCardReturnToHand(BattleCard3D card) {
        if(card.IsDisposed) {
            return;
        }

        BattleAnimInfo anim = CreateDrawReturnToHandAnim(card);
        if(anim == null) {
            return;
        }
        anim.Play();
    }

    /// <summary>
    /// Queues an effect flight from curFrom to the stroke card; CreateAngerMove always returns a
    /// wrapper, so the null check does not trigger for it.
    /// </summary>
    public void AngerMoveAni(Transform curFrom, BattleStrokeCard3D curTo) {
        BattleAnimInfo anim = CreateAngerMove(curFrom, curTo);
        if(anim == null) {
            return;
        }
        this.BattleAnimEnQueue(anim);
    }

    /// <summary>
    /// Queues the own-card discard flight; the card is removed from its hand item when the flight
    /// completes.
    /// </summary>
    public void BattleSelfDiscard(BattleCard3D card) {
        BattleAnimInfo anim = CreateSeflDisCard(card);
        if(anim == null) {
            return;
        }
        this.BattleAnimEnQueue(anim);
    }

    /// <summary>
    /// 敌方弃牌动画 归队
    /// </summary>
    /// <param name="cardInfo"></param>
    public void BattleEneryDisCard(BattleCardInfo cardInfo) {
        // Builds a temporary card for the enemy's discard and queues its flight; completion
        // destroys it.
        BattleAnimInfo anim = CreateEnermyDisCard(cardInfo);
        if(anim == null) {
            return;
        }
        this.BattleAnimEnQueue(anim);
    }

    #region 动画队列相关处理

    /// <summary>
    /// 设置是否阻止所有动画
    /// </summary>
    /// <param name="value"></param>
    public void SetBlockAllAnim(bool value, BlockAllAnimKey blockkey) {
        // Each key holds at most one blocking entry. For key A, passing true adds and queues a
        // blocking empty entry, a second true finds it and does nothing, false unblocks and
        // forgets it, and false for an unknown key does nothing.
        BattleEmptyAnimInfo anim = null;
        bool found = _blockAnimInfoDic.TryGetValue(blockkey, out anim);
        if(!found && value) {
            anim = new BattleEmptyAnimInfo();
            anim.SetBlockQueue(true);
            _blockAnimInfoDic.Add(blockkey, anim);
            this.BattleAnimEnQueue(anim);
        } else if(found && !value) {
            anim.SetBlockQueue(false);
            _blockAnimInfoDic.Remove(blockkey);
        }
    }

    /// <summary>
    /// Defaults insert to false, whereas the single-argument BattleAnimEnQueue uses true.
    /// </summary>
    public void BattleEmptyAnimEnQueue(float duration, System.Action<object> playAction, object userData) {
        BattleEmptyAnimEnQueue(duration,playAction,userData,false);
    }

    public void BattleEmptyAnimEnQueue(float duration, System.Action<object> playAction, object userData,bool insert) {
        BattleEmptyAnimInfo animInfo = CreateEmptyAnimEnQueue(duration, playAction, userData);
        this.BattleAnimEnQueue(animInfo, insert);
    }

    /// <summary>
    /// A negative duration is clamped, so -1 becomes 0. The entry is always flagged to block and
    /// runs playAction with userData.
    /// </summary>
    public BattleEmptyAnimInfo CreateEmptyAnimEnQueue(float duration, System.Action<object> playAction, object userData) {
        if(duration < 0) {
            duration = 0;
        }
        BattleEmptyAnimInfo animInfo = new BattleEmptyAnimInfo(duration);
        animInfo.SetBlockQueue(true);
        animInfo.SetPlayAction(playAction, userData);
        return animInfo;
    }

    /// <summary>
    /// A null entry is dropped silently here, while the two-argument overloads log an error for
    /// null.
    /// </summary>
    public void BattleAnimEnQueue(IQueueble anim) {
        if(anim == null) {
            return;
        }
        this.BattleAnimEnQueue(anim, true);
    }

    /// <summary>
    /// Hands the whole list to the looper in one call, with the caller's insert flag.
    /// </summary>
    public void BattleAnimEnQueue(List<IQueueble> animList, bool insert) {
        if(animList == null) {
            DYLogger.LogError("BattleAnimEnQueue fail!, try to enqueue a null list");
            return;
        }
        _animQueueLooper.Enqueue(animList, insert);
    }

    /// <summary>
    /// 动画加入动画队列,BattleAnimInfo,BattleAnimGroup的包装类，把动画放入BattleAnimInfo插入队列中
    /// </summary>
    /// <param name="anim"></param>
    public void BattleAnimEnQueue(IQueueble anim, bool insert) {
        if(anim == null) {
            DYLogger.LogError("BattleAnimEnQueue fail!, try to enqueue a null data");
            return;
        }
        _animQueueLooper.Enqueue(anim, insert);
    }

    /// <summary>
    /// Returns whatever the looper's Peek gives, without changing the queue.
    /// </summary>
    public IQueueble GetLastQueueData() {
        return _animQueueLooper.Peek();
    }

    /// <summary>
    /// 把动画放入BattleAnimInfo插入队列中
    /// </summary>
    /// <param name="srcAnim"></param>
    /// <param name="destAnimList"></param>
    /// <returns></returns>
    private List<IQueueble> BattleAppendAnim(IQueueble srcAnim, List<IQueueble> destAnimList) {
        //记录动画失败原因
        if(srcAnim == null) {
            // A null source leaves the destination untouched, which may still be null.
            DYLogger.LogError("BattleAppendAnim fail, srcAnim can not be null");
            return destAnimList;
        }

        // A null destination is created on demand, so BattleAppendAnim(a, null) returns a new list
        // holding just a.
        if(destAnimList == null) {
            destAnimList = new List<IQueueble>();
        }

        destAnimList.Add(srcAnim);
        return destAnimList;
    }

    /// <summary>
    /// List version of the method above: same null rules, but it appends every source entry in
    /// order.
    /// </summary>
    private List<IQueueble> BattleAppendAnim(List<IQueueble> srcAnimList, List<IQueueble> destAnimList) {

        if(srcAnimList == null) {
            DYLogger.LogError("BattleAppendAnim fail, srcAnimList can not be null");
            return destAnimList;
        }
        if(destAnimList == null) {
            destAnimList = new List<IQueueble>();
        }

        destAnimList.AddRange(srcAnimList);

        return destAnimList;
    }
    /// <summary>
    /// 创建动画集合类
    /// </summary>
    /// <param name="tween">要播放的动画</param>
    /// <returns>BattleAnimInfo,BattleAnimGroup的包装类，把动画放入BattleAnimInfo</returns>
    /// 
    private BattleAnimInfo CreateBattleAnimQueue(DOTweenSequence tween) {
        // Both short overloads pass blockAnim as true; only the full overload lets a caller
        // choose.
        return CreateBattleAnimQueue(tween, null, true);
    }

    private BattleAnimInfo CreateBattleAnimQueue(DOTweenSequence tween, System.Action completeCallback) {
        return CreateBattleAnimQueue(tween, completeCallback, true);
    }

    private BattleAnimInfo CreateBattleAnimQueue(DOTweenSequence tween, System.Action completeCallback, bool blockAnim) {
        //创建动画(BattleAnimInfo对象)
        BattleAnimInfo anim = new BattleAnimInfo(tween, completeCallback, blockAnim);
        //返回动画集合类
        return anim;
    }

    /// <summary>
    /// Caches the front entry whenever exactly one entry is queued, before advancing. That cached
    /// entry is what IsPlayingAnim checks for completion.
    /// </summary>
    private void UpdateBattleAnim() {
        if(_animQueueLooper.QueueDataCount == 1) {
            _lastQueueData = _animQueueLooper.Peek();
        }
        _animQueueLooper.UpdateLooper();
    }
    public BaseQueueLooper GetAnimQueueLooper() {
        return _animQueueLooper;
    }
    #endregion

    private static TweenCallback re;

    /// <summary>
    /// Advances the animation queue once per frame.
    /// </summary>
    private void Update() {
        UpdateBattleAnim();    
    }

    /// <summary>
    /// Pooled lookup per template group. For example, if a group holds clones X (targeted) and Y
    /// (idle), Y is returned. If every clone is targeted, playing or destroyed, a new clone of the
    /// template is made under this object and added.
    /// </summary>
    public DOTweenSequence GetTweenWidget(DOTweenSequence originTween) {
        List<DOTweenSequence> seqList;
        if(!_cachedTweenWidgetDic.TryGetValue(originTween.TweenGroup, out seqList)) {
            seqList = new List<DOTweenSequence>();
            _cachedTweenWidgetDic.Add(originTween.TweenGroup, seqList);
        }
        DOTweenSequence tweenSeq = null;
        for(int i = 0 , count = seqList.Count; i<count ; i++) {
            if(null == seqList[i]) {
                continue;
            }
            // A clone counts as busy while it has a Target; completion handlers that set Target to
            // null are what hand it back to the pool.
            if(null != seqList[i].Target || seqList[i].IsPlaying) {
                continue;
            }
            tweenSeq = seqList[i];
            break;
        }

        if(null == tweenSeq) {
            tweenSeq = Util.Instantiate<DOTweenSequence>(originTween.gameObject, transform);
            seqList.Add(tweenSeq);
        }
        // Clones are enabled on every hand-out.
        tweenSeq.enabled = true;
        return tweenSeq;
    }

    /// <summary>
    /// 回归手牌区域特效,当前需求:拖拽使用后回归特效
    /// </summary>
    private void CreateDragCardEffect() {

        // Creates an anchor object under the drag widget's parent at the cached limit position and
        // shows effect UseCardEffect attached to it.
        GameObject gameObject = new GameObject();
        gameObject.transform.SetParent(DragHandCardWidget.transform.parent);
        gameObject.transform.position = _cacheLimitPos;
        BattleEffectElement _battleDisCardEffect = BattleManager.Instance.Controller.EffectController.ShowEffect(UseCardEffect, gameObject.transform);
    }

    /// <summary>
    /// 创建回复手牌动画
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    private BattleAnimInfo CreateReturnToHandAnim(BattleCard3D card) {
        // Returns null when the card already sits on its anchor container, so callers queue
        // nothing.
        BattleCard3DPosAnchor posAnchor = card.CardPosAnchor;
        //被摸了的牌在坐标上他们是一致的，就不需要动画
        if(card.RectTrans.position == posAnchor.OffsetContainer.position) {
            return null;
        }

        BattleAnimInfo retAnimInfo = null;
        //返回手牌的动画我们取得是下方向的动画，对下方向的动画进行辅助
        DOTweenSequence tween = GetTweenWidget(TweenHandCardDown);

        // The template's main widget must be a DOTweenPosition, since From and To are set on it.
        DOTweenPosition tweenpos = tween.MainTweenWidget as DOTweenPosition;

        //辅助实现起始位置
        tweenpos.From = card.RectTrans.position;
        //辅助实现归属位置
        tweenpos.To = card.CardPosAnchor.OffsetContainer.position;
        //把动画赋给某一张卡
        tween.Target = card.transform;

        //手牌位置动画的播放完成绑定/通知callback,方向为大转小的时候，因为绑定在同一个动画控件上，动画会播放两次
        tween.OnDoTweenCommpleteAction -= OnTweenHandCardDownComplete;
        tween.OnDoTweenCommpleteAction += OnTweenHandCardDownComplete;

        //保存这张卡的引用
        tween.UsedData = card;
        //重设整个动画的完整健康状态(最小状态reset),
        tween.ResetSequence();

        //创建一个动画(BattleAnimInfo),返回
        retAnimInfo = CreateBattleAnimQueue(tween);

        return retAnimInfo;
    }

    /// <summary>
    /// 创建大招牌返回手牌动画
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    private BattleAnimInfo CreateReturnToHandAnim(BattleStrokeCard3D card) {

        //anchor为初始化拉取的预设Anchor初始位置（手牌未动的位置就是也）
        BattleCard3DPosAnchor posAnchor = card.CardPosAnchor;

        //被摸了的牌在坐标上他们是一致的，就不需要动画
        if(card.RectTrans.position == posAnchor.OffsetContainer.position) {
            return null;
        }

        BattleAnimInfo retAnimInfo = null;

        //返回手牌的动画我们取得是下方向的动画，对下方向的动画进行辅助
        DOTweenSequence tween = GetTweenWidget(TweenStrokeHandCardDown);

        // Differs from the hand-card overload only in the template and in the completion handler
        // it hooks.
        DOTweenPosition tweenpos = tween.MainTweenWidget as DOTweenPosition;

        //辅助实现起始位置
        tweenpos.From = card.RectTrans.position;
        //辅助实现归属位置
        tweenpos.To = card.CardPosAnchor.OffsetContainer.position;
        //把动画赋给某一张卡
        tween.Target = card.transform;

        //手牌位置动画的播放完成绑定/通知callback,方向为大转小的时候，因为绑定在同一个动画控件上，动画会播放两次
        tween.OnDoTweenCommpleteAction -= OnTweenStrokeHandCardDownComplete;
        tween.OnDoTweenCommpleteAction += OnTweenStrokeHandCardDownComplete;

        //保存这张卡的引用
        tween.UsedData = card;
        //重设整个动画的完整健康状态(最小状态reset),
        tween.ResetSequence();

        //创建一个动画(BattleAnimInfo),返回
        retAnimInfo = CreateBattleAnimQueue(tween);

        return retAnimInfo;
    }

    /// <summary>
    /// 回归手牌动画播放完成的回调函数
    /// </summary>
    /// <param name="tween"></param>
    private void OnTweenHandCardDownComplete(DOTweenSequence tween) {
        // Rechecks the card's availability, resets its parent and position, and plays its appear
        // tween. Clearing Target then returns the clone to the pool.
        if(tween.UsedData == null) {
            return;
        }
        try {
            BattleCard3D card = tween.UsedData as BattleCard3D;
            card.CheckCardAvaliableSta();
            card.ResetParent2Pos();

            card.CardPosAnchor.AppearCard(()=> {
               
            });
            tween.Target = null;
        } catch(Exception ex) {

        }
    }

    /// <summary>
    /// 回归手牌动画播放完成的回调函数
    /// </summary>
    /// <param name="tween"></param>
    private void OnTweenStrokeHandCardDownComplete(DOTweenSequence tween) {
        // Restores the stroke card to the fixed local position and panel scale instead of
        // reparenting it, then frees the clone.
        if(tween.UsedData == null) {
            return;
        }
        try {
            BattleStrokeCard3D card = tween.UsedData as BattleStrokeCard3D;
            card.CheckCardAvaliableSta();
            card.transform.localPosition = new Vector3(3f, 8f, 0f);
            card.transform.localScale = Vector3.one * BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.StrokeCardScale;

            tween.Target = null;
        } catch(Exception ex) {

        }
    }

    //创建展示动画
    public BattleAnimInfo CreateShowHandCardAnim(BattleCard3D card, System.Action onComplete) {

        // Builds, but does not queue, a flight from the card to the enemy show position;
        // onComplete goes to the BattleAnimInfo wrapper.
        BattleAnimInfo retAnimInfo = null;

        //动画控件管理者 里面控制了手卡移动动画 用DoTween控制 DoTween暂时理解为一个update的加强版 目的在于
        DOTweenSequence tween = GetTweenWidget(TweenCardMoveToShow);

        DOTweenPosition tweenpos = tween.MainTweenWidget as DOTweenPosition;

        //动画辅助起始位置
        tweenpos.From = card.RectTrans.position;

        //动画辅助归属位置
        tweenpos.To =  _controller.BattleUIRoot.ShowEnermyCardPos.position;

        //把动画赋给某一张卡
        tween.Target = card.transform;

        //绑定/通知动画播放完成的CallBack
        tween.OnDoTweenCommpleteAction -= OnTweenShowHandCardComplete;
        tween.OnDoTweenCommpleteAction += OnTweenShowHandCardComplete;

        //保存这张牌的引用
        tween.UsedData = card;
        //重设整个动画的健康状态最小状态reset
        tween.ResetSequence();

        //创建动画(对应轨道)
        retAnimInfo = CreateBattleAnimQueue(tween, onComplete);

        return retAnimInfo;
    }

    /// <summary>
    /// 展示动画播放完成的回调函数
    /// </summary>
    /// <param name="tween"></param>
    private void OnTweenShowHandCardComplete(DOTweenSequence tween) {
        // The show animation leaves the card where it landed; this handler only frees the clone.
        if(tween.UsedData == null) {
            return;
        }
        try {
            tween.Target = null;
        } catch(Exception ex) {

        }
    }

    /// <summary>
    /// 摸牌后回归手牌的动画,与正常回收牌堆的区别是会缩小一下在放到手牌上
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    private BattleAnimInfo CreateDrawReturnToHandAnim(BattleCard3D card) {
        // Like the return animation, but uses the draw template and a handler that reparents the
        // card on arrival.
        BattleCard3DPosAnchor posAnchor = card.CardPosAnchor;

        //被摸了的牌在坐标上他们是一致的，就不需要动画
        if(card.RectTrans.position == posAnchor.OffsetContainer.position) {
            return null;
        }

        BattleAnimInfo retAnimInfo = null;
        DOTweenSequence tween = GetTweenWidget(TweenDrawCardReturn);

        DOTweenPosition tweenpos = tween.MainTweenWidget as DOTweenPosition;

        BattlePokeInfo pokeInfo;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(card.CardInfo.SkillID, out pokeInfo);
        BattleHandCardItem item = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.GetHandCardItemByPokeID(pokeInfo.PokeID);
        Canvas canvas = BattleManager.Instance.Controller.BattleUIRootGO.GetComponentInParent<Canvas>();
        Vector3 screenpos = card.RectTrans.position;
        Vector3 wordPos = posAnchor.OffsetContainer.position;
        Vector3 middlePos = Vector3.Lerp(screenpos, wordPos, 0.7f);
        // The flight runs straight from the card's current position to its anchor container.
        tweenpos.From = screenpos;
        tweenpos.To = wordPos;
        tween.Target = card.transform;

        tween.OnDoTweenCommpleteAction -= OnTweenDrawCardComplete;
        tween.OnDoTweenCommpleteAction += OnTweenDrawCardComplete;

        tween.UsedData = card;
        tween.ResetSequence();

        retAnimInfo = CreateBattleAnimQueue(tween);

        return retAnimInfo;
    }

    /// <summary>
    /// 回归手牌动画播放完成的回调函数
    /// </summary>
    /// <param name="tween"></param>
    private void OnTweenDrawCardComplete(DOTweenSequence tween) {
        // Reparents the card under its anchor container at local zero before ResetParent2Pos, so
        // the card ends attached to its hand slot.
        if(tween.UsedData == null) {
            return;
        }

        try {
            BattleCard3D card = tween.UsedData as BattleCard3D;
            card.gameObject.transform.SetParent(card.CardPosAnchor.OffsetContainer);
            card.gameObject.transform.localPosition = Vector3.zero;
            card.ResetParent2Pos();
          
            tween.Target = null;
        } catch(Exception ex) {

        }
    }

    /// <summary>
    /// Instantiates a fresh copy of the UI root's anger effect under this controller for every
    /// call. The stroke card goes into UsedData, and OnAngerTweenComplete destroys the copy on
    /// arrival.
    /// </summary>
    private BattleAnimInfo CreateAngerMove(Transform curFrom,BattleStrokeCard3D curTo) {
        BattleAnimInfo retAnimInfo = null;
        GameObject moveEftGO = Util.Instantiate(BattleManager.Instance.Controller.BattleUIRoot.AngerEftGO, transform);
        DOTweenSequence tween = GetTweenWidget(TweenAngerEftMove);

        DOTweenPosition tweenpos = tween.MainTweenWidget as DOTweenPosition;

        tweenpos.From = curFrom.position;
        
        tweenpos.To = curTo.transform.position;
        tween.Target = moveEftGO.transform;

        tween.OnDoTweenCommpleteAction -= OnAngerTweenComplete;
        tween.OnDoTweenCommpleteAction += OnAngerTweenComplete;

        tween.UsedData = curTo;
        tween.ResetSequence();

        retAnimInfo = CreateBattleAnimQueue(tween);

        return retAnimInfo;
    }

    /// <summary>
    /// The end point is the start position plus the template's Offset; for example, start (1,2,0)
    /// with offset (0,-3,0) ends at (1,-1,0).
    /// </summary>
    private BattleAnimInfo CreateSeflDisCard(BattleCard3D card) {
        BattleAnimInfo retAnimInfo = null;

        DOTweenSequence tween = GetTweenWidget(TweenSelfDisCard);
        DOTweenPosition tweenpos = tween.MainTweenWidget as DOTweenPosition;

        Vector3 from = card.RectTrans.position;

        tweenpos.From = from;

        tweenpos.To = new Vector3(from.x + TweenSelfDisCard.Offset.x, from.y + TweenSelfDisCard.Offset.y, from.z + TweenSelfDisCard.Offset.z);
        tween.Target = card.transform;

        tween.OnDoTweenCommpleteAction -= OnTweenSelfDisCardComplete;
        tween.OnDoTweenCommpleteAction += OnTweenSelfDisCardComplete;

        tween.UsedData = card;
        tween.ResetSequence();

        retAnimInfo = CreateBattleAnimQueue(tween);

        return retAnimInfo;
    }

    /// <summary>
    /// Shows effect 102 at the card and removes it from its poke's hand item, logging an error if
    /// the poke lookup fails.
    /// </summary>
    private void OnTweenSelfDisCardComplete(DOTweenSequence tween) {
        if(tween.UsedData == null) {
            return;
        }

        BattleCard3D card = tween.UsedData as BattleCard3D;
        BattleManager.Instance.Controller.EffectController.ShowOtherEffect(102, card.RectTrans.position);
        BattlePokeInfo pokeInfo;
        bool success = BattleUtil.Instance.TryGetPokeInfoByCardSkillID(card.CardInfo.SkillID, out pokeInfo);
        if(success) {
            BattleHandCardItem item = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.GetHandCardItemByPokeID(pokeInfo.PokeID);      
            item.RemoveCard(card);              
        } else {
            UnityEngine.Debug.LogError("弃牌时找不到对应精灵信息!!");
        }         
        // The handler unsubscribes itself; CreateSeflDisCard subscribes it again the next time
        // this clone is used.
        tween.OnDoTweenCommpleteAction -= OnTweenSelfDisCardComplete;
    }

    /// <summary>
    /// Starts at the owning creature's on-screen position, converted from world to UI space, and
    /// flies to the enemy show position.
    /// </summary>
    private BattleAnimInfo CreateEnermyDisCard(BattleCardInfo cardInfo) {
        BattleAnimInfo retAnimInfo = null;

        DOTweenSequence tween = GetTweenWidget(TweenEneryDisCard);

        DOTweenPosition tweenpos = tween.MainTweenWidget as DOTweenPosition;
        SpringDetail bloodElement;
        BattlePokeInfo pokeInfo;

        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(cardInfo.SkillID, out pokeInfo);

        BattleUtil.Instance.TryGetSpringDetailByPokeID(pokeInfo.PokeID, out bloodElement);
        Vector2 screenPos = BattleUtil.Instance.WorldToUI(BattleManager.Instance.Controller.CanvasUI, bloodElement.OriginTrans.position);
        BattleUIRoot root = BattleManager.Instance.Controller.BattleUIRoot;

        BattleBaseCard3D card = null;
        PokeSkillInfo skillinfo;
        BattleUtil.Instance.TryGetSkillInfoByCardSkillID(cardInfo.SkillID, out skillinfo);
        // A SkillRarity of exactly 5 builds a stroke card; any other value builds a normal card.
        // Both are parented under the blood bar layout.
        if(skillinfo.SkillRarity==5) {
            card = root.CreateStrokeCard(cardInfo, root.BloodBarLayout.transform);
        } else {
            card = root.CreateCard(cardInfo, root.BloodBarLayout.transform);
        }


        RectTransform rect = card.transform as RectTransform;

        // The 2D UI position becomes a Vector3 with z set to 0.
        tweenpos.From = screenPos;
        tweenpos.To = root.ShowEnermyCardPos.position;
        tween.Target = card.transform;

        tween.OnDoTweenCommpleteAction -= OnTweenEnermyDisCardComplete;
        tween.OnDoTweenCommpleteAction += OnTweenEnermyDisCardComplete;

        tween.UsedData = card;
        tween.ResetSequence();

        retAnimInfo = CreateBattleAnimQueue(tween);

        return retAnimInfo;
    }

    /// <summary>
    /// Shows effect 102 at the temporary card, then destroys both the card and its position anchor;
    /// exceptions from the destroys are swallowed.
    /// </summary>
    private void OnTweenEnermyDisCardComplete(DOTweenSequence tween) {
        if(tween.UsedData == null) {
            return;
        }

        BattleCard3D card = tween.UsedData as BattleCard3D;
        BattleManager.Instance.Controller.EffectController.ShowOtherEffect(102, card.RectTrans.position);
        try {
            UnityEngine.Object.Destroy(card.gameObject);
            UnityEngine.Object.Destroy(card.CardPosAnchor.gameObject);
        } catch(Exception ex) {

        }
        tween.OnDoTweenCommpleteAction -= OnTweenEnermyDisCardComplete;
    }

    /// <summary>
    /// Destroys the effect object the clone was moving, rechecks the target stroke card's
    /// availability and frees the clone.
    /// </summary>
    private void OnAngerTweenComplete(DOTweenSequence tween) {
        if(tween.UsedData == null) {
            return;
        }

        BattleStrokeCard3D card = tween.UsedData as BattleStrokeCard3D;

        UnityEngine.Object.Destroy(tween.Target.gameObject);

        card.CheckCardAvaliableSta();
        tween.Target = null;
    }
}
