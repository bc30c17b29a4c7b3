/*
 * Floating HP panel for one battle creature: it shows HP text, a two-layer bar, anger points, up
 * to three buff icons, selection arrows and previews of incoming damage or healing. The creature
 * is bound through SetCurPokeInfo, InitAndUpdatePanelInfo or UpdtePanel. The first update snaps
 * both bars to the HP; later updates animate the gap with DOTween. Placement goes through
 * UpdatePanelTrans, which records the origin that ResetPos and UpdatePanelTransToUpTrans later
 * use, and Update can re-place the panel every frame while BloodContinueUpdate is set. While
 * _sliderFinish is set, ShowBloodPanel keeps the panel hidden; the cancel-lock and end-drag events
 * put the bars back on the real HP.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
///  战场血量详情panel
/// </summary>
public class BattleBloodInfoPanel : BaseUI
{
    /// <summary>
    /// 当前精灵信息
    /// </summary>
    public BattlePokeInfo CurPokeInfo { get { return _curPokeInfo; } }
    /// <summary>
    /// 是否初次展示
    /// </summary>
    public bool IsFirstShow { get { return _isFirstShow; } }
    /// <summary>
    /// 是否持续跟随精灵位置刷新
    /// </summary>
    public bool BloodContinueUpdate { get { return _bloodContinueUpdate; } set { _bloodContinueUpdate = value; } }
    /// <summary>
    /// 精灵下方点的偏移位置
    /// </summary>
    [Header("精灵下方点的偏移位置")]
    public Vector2 DownPosOffset;
    /// <summary>
    /// 精灵上方点的偏移位置
    /// </summary>
    [Header("精灵上方点的偏移位置")]
    public Vector2 UpPosOffset;
    /// <summary>
    /// 血量为危险值时的预警状态特效
    /// </summary>
    public GameObject BlidWarnEftGO;
    /// <summary>
    /// 当前Poke等级
    /// </summary>
    public Text TextCurPokeLevel;
    /// <summary>
    /// 当前Poke血量
    /// </summary>
    public Text TextCurPokeHp;
    /// <summary>
    /// 当前伤害或者治疗值
    /// </summary>
    public Text TextDamageOrHeal;
    /// <summary>
    /// 血量Slider
    /// </summary>
    public Slider SliderBlood;
    /// <summary>
    /// 治疗值Slider
    /// </summary>
    public Slider SliderHeal;
    /// <summary>
    /// 伤害值Slider
    /// </summary>
    public Slider SliderDamage;
    /// <summary>
    /// 血条缓动Slider
    /// </summary>
    public Slider SliderHPAnimation;
    /// <summary>
    /// 曲线控制器
    /// </summary>
    [Header("曲线控制器")]
    public Bezier CurBuzier;
    /// <summary>
    /// 当前最大怒气值
    /// </summary>
    [Header("当前最大怒气值")]
    public int CurMaxAngerPoint = 3;
    /// <summary>
    /// 选中剪头
    /// </summary>
    [Header("选中剪头")]
    public GameObject SelectArrowGO;
    /// <summary>
    /// 可选中箭头
    /// </summary>
    public GameObject SelectableArrowGO;
    /// <summary>
    /// 血量动画播放速度
    /// </summary>
    public float SliderAnimationSpeed = 0.04f;
    /// <summary>
    /// 怒气Point
    /// </summary>
    public GameObject[] AngerPoints;
    /// <summary>
    /// 怒气提示特效提前结束时间
    /// </summary>
    [Header("怒气提示特效提前结束时间")]
    public float AngerEftBefTimer = 0.5f;
    /// <summary>
    /// Buff小图标Pref
    /// </summary>
    [Header("Buff小图标")]
    public GameObject SmallIconPref;
    /// <summary>
    /// 尖头下方Buff层
    /// </summary>
    public Transform BuffIconLayout;
    /// <summary>
    /// 尖头上方Buff层
    /// </summary>
    public Transform DebuffIconLayout;
    /// <summary>
    /// buff箭头
    /// </summary>
    public GameObject BuffArrowGO;
    /// <summary>
    /// BuffIcon集合引用
    /// </summary>
    private List<BuffSmallItem> _cacheBuffItems = new List<BuffSmallItem>();
    /// <summary>
    /// DebuffIcon集合引用
    /// </summary>
    private List<BuffSmallItem> _cacheDebuffItems = new List<BuffSmallItem>();

    /// <summary>
    /// panel当前对象引用
    /// </summary>
    private BattlePokeInfo _curPokeInfo;
    /// <summary>
    /// panel的初始位置
    /// </summary>
    private Vector2 _originPos;
    /// <summary>
    /// 箭头的初始位置
    /// </summary>
    private Vector2 _arrowOriginPos;
    /// <summary>
    /// 是否是初次展示
    /// </summary>
    private bool _isFirstShow = false;
    /// <summary>
    /// 是否是进来panel之后第一次更新状态。
    /// </summary>
    private bool _initUpdate = false;
    /// <summary>
    ///  是否 slider缓动动画已经播放结束了
    /// </summary>
    private bool _sliderFinish = false;
    /// <summary>
    /// 是否持续跟随精灵位置刷新
    /// </summary>
    private bool _bloodContinueUpdate = false;

    #region 外部特效引用

    /// <summary>
    /// 普通红色Slider效果
    /// </summary>
    public Sprite CommonSprite;
    /// <summary>
    /// 受伤状态Slider效果
    /// </summary>
    public Sprite DamageSprite;
    /// <summary>
    /// 治疗状态Slider效果
    /// </summary>
    public Sprite RecoverSprite;
    /// <summary>
    /// 刷新的时候最大血量Buff颜色
    /// </summary>
    public Color ColorBuffedMaxHp;
  
    #endregion

    #region 特殊点击区域

    /// <summary>
    /// Buff图标点击类
    /// </summary>
    public Button BtnBuffInfo;

    #endregion
    //原始的怒气点
    int OriginAngerPoint = 0;

    /// <summary>
    /// Registers the cancel-lock and card-end-drag handlers, both of which restore the bars, and
    /// wires the buff button; RemoveEvent must unregister the same two events.
    /// </summary>
    protected override void InitEvent()
    {
        base.InitEvent();
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCancelLockAllPoke, OnCancelLockAllPoke);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCardEndDrag, OnEndDragCard);

        BtnBuffInfo.onClick.AddListener(() =>
        {
            // Buff details stay closed while a guide is enabled and not fully finished; otherwise
            // the details panel opens only when a creature is bound.
            if (GuideManager.Instance.IsGuideEnable && !GuideManager.Instance.IsGuideAllFinished)
                return;

            if (_curPokeInfo != null)
                BattleManager.Instance.Controller.BattleUIRoot.ShowBattlePokeBuffInfoPanel(_curPokeInfo);
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCancelLockAllPoke, OnCancelLockAllPoke);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCardEndDrag, OnEndDragCard);
    }

    /// <summary>
    /// Only rebinds the creature; nothing on screen changes until an update, reset or preview
    /// method reads _curPokeInfo.
    /// </summary>
    public void SetCurPokeInfo(BattlePokeInfo info)
    {
        _curPokeInfo = info;
    }

    /// <summary>
    /// 显示或关闭血量panel
    /// </summary>
    public void ShowBloodPanel(bool isShow)
    {
        // With no creature bound, or once an update has left the bar at zero, the panel is forced
        // hidden whatever isShow asks for.
        if (_curPokeInfo==null||_sliderFinish)
        {
            Show(false);
            return;
        }

        Show(isShow);
        // _isFirstShow turns true on the first shown call and stays true, so every later call,
        // hidden or shown, snaps the panel and arrow back to the positions recorded by
        // UpdatePanelTrans.
        if (isShow && !_isFirstShow)
            _isFirstShow = true;

        if (_isFirstShow)
            ResetPos();

        // Passes no callback, so this only starts the one-time anger flight if its conditions
        // hold.
        CheckHasStrokeCardMoveAni(null);
    }

    /// <summary>
    /// 格式化最大血量的显示文本
    /// </summary>
    private string FormatMaxHp(int maxHP, int originHp)
    {
        // Buffed max HP is wrapped in a rich-text color tag: max 120 over an original 100 gives
        // the number tinted with ColorBuffedMaxHp as lowercase hex, while 100 or less stays plain.
        if (maxHP <= originHp)
            return maxHP.ToString(); 

        return string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorBuffedMaxHp).ToLower(), maxHP.ToString());
    }

    /// <summary>
    /// 更新panel状态-会播放缓动动画
    /// </summary>
    /// <param name="info"></param>
    public void UpdtePanel(BattlePokeInfo info)
    {
        // Rebinds the creature, then sets text, bars, anger points and buff icons; the bar
        // branches below compare the new HP with the trailing SliderHPAnimation, not with
        // SliderBlood.
        _curPokeInfo = info;

        TextCurPokeLevel.text = string.Empty;
        TextCurPokeHp.text = info.PokeHp.ToString() + "/" + FormatMaxHp(info.PokeMaxHp, info.PokeOrginMaxHp);

        var maxValue = 1.0f * info.PokeMaxHp;
        var value = 1.0f * info.PokeHp;

        SliderBlood.fillRect.GetComponent<Image>().sprite = CommonSprite;

        // After the first update, a rise and a fall animate differently; equal HP leaves both bar
        // values unchanged.
        if (_initUpdate)
        {
            // Healing: the trailing bar jumps to the new HP and the main bar tweens up to it.
            // Duration is the fraction gap over SliderAnimationSpeed, e.g. max 100, bar at 40, new
            // 70 gives (0.7 - 0.4) / 0.04 = 7.5 s.
            if (value > SliderHPAnimation.value)
            {
                SliderHPAnimation.value = value;
                SliderBlood.maxValue = maxValue;
                SliderHPAnimation.maxValue = maxValue;

                // DOKill(true) completes any running tween on the main bar first, so the bar sits
                // at that tween's end value before the gap is measured.
                SliderBlood.DOKill(true);

                var subValue = SliderHPAnimation.value / SliderHPAnimation.maxValue - SliderBlood.value / SliderBlood.maxValue;
                SliderBlood.DOValue(value, subValue / SliderAnimationSpeed);

                _sliderFinish = SliderBlood.value <= 0;
            }
            else if (value < SliderHPAnimation.value)
            {
                // Damage: the main bar drops at once and the trailing bar tweens down, showing the
                // lost HP; 80 to 50 of 100 gives (0.8 - 0.5) / 0.04 = 7.5 s.
                SliderBlood.maxValue = maxValue;
                SliderBlood.value = value;
                SliderHPAnimation.maxValue = maxValue;

                var subValue = SliderHPAnimation.value / SliderHPAnimation.maxValue - SliderBlood.value / SliderBlood.maxValue;

                // Completing the trail's running tween first means the new tween starts from that
                // tween's target rather than a mid-tween value.
                SliderHPAnimation.DOKill(true);
                SliderHPAnimation.DOValue(SliderBlood.value, subValue / SliderAnimationSpeed);
                _sliderFinish = SliderBlood.value <= 0;
            }
        }
        else
        {
            // First update: both bars snap to the current HP with no tween, and _initUpdate
            // switches later calls to the animated branches.
            SliderHPAnimation.maxValue = maxValue;
            SliderHPAnimation.value = value;

            SliderBlood.maxValue = maxValue;
            SliderBlood.value = value;

            SliderHPAnimation.maxValue = maxValue;
            _initUpdate = true;
        }
       
        // Any damage or heal preview from ShowDiaOrHealSlider is cleared because the real HP is
        // now shown.
        SliderDamage.gameObject.SetActive(false);
        SliderHeal.gameObject.SetActive(false);
        TextDamageOrHeal.text = string.Empty;

        UpdateAngerPoint(info.PokeSp);
    
       UpdatePokeBuffIcons(info);
    }

    /// <summary>
    /// 根据规则检查当前状态下是否可以播放箭头集合怒气条满动画
    /// </summary>
    public void CheckHasStrokeCardMoveAni(Action completeCallback)
    {
        // Without a bound creature or stored animation info, the method returns without calling
        // completeCallback.
        if (_curPokeInfo == null)
            return;

        var aniInfo = BattleBlodPanelMgr.Instance.GetStrokeAniInfo(_curPokeInfo.PokeID);

        if (aniInfo == null)
            return;

        // The flight plays once per anger-full state: IsPlayMoveAni is set right after starting
        // it, and any other case invokes the callback at once.
        if (aniInfo.IsAngerFull && !aniInfo.IsPlayMoveAni)
        {
            StrokeCardActiveAni(completeCallback);
            aniInfo.SetPlayMoveAni(true);
        }
        else
        {
            completeCallback?.Invoke();
        }
    }

    /// <summary>
    /// 刷新slider
    /// </summary>
    public void RefrashPanelSlider() {

        // Re-applies the bound creature's HP through the same animated path as UpdatePanelSlider,
        // so _curPokeInfo must be set.
        UpdatePanelSlider(_curPokeInfo.PokeHp, _curPokeInfo.PokeMaxHp);

    }

    /// <summary>
    /// 更新panel状态-会播放缓动动画
    /// </summary>
    public void UpdatePanelSlider(int newHP,int newMaxHP)
    {
        // Same bar logic as UpdtePanel, but HP values come in directly and anger points and buff
        // icons are left alone; the max HP tint still reads the bound creature's original max.
        TextCurPokeLevel.text = string.Empty;
        TextCurPokeHp.text = newHP.ToString() + "/" + FormatMaxHp(newMaxHP, _curPokeInfo.PokeOrginMaxHp);
        var maxValue = 1.0f * newMaxHP;
        var value = 1.0f * newHP;

        SliderBlood.fillRect.GetComponent<Image>().sprite = CommonSprite;

        if (_initUpdate)
        {
            if (value > SliderHPAnimation.value)
            {
                SliderHPAnimation.value = value;
                SliderBlood.maxValue = maxValue;
                SliderHPAnimation.maxValue = maxValue;

                // Pausing and completing the main bar's tween puts it on its last target before
                // the gap for the new tween is taken.
                SliderBlood.DOPause();
                SliderBlood.DOKill(true);

                var subValue = SliderHPAnimation.value / SliderHPAnimation.maxValue - SliderBlood.value / SliderBlood.maxValue;
                SliderBlood.DOValue(value, subValue / SliderAnimationSpeed);
                _sliderFinish = SliderBlood.value <= 0;
            }
            else if (value < SliderHPAnimation.value)
            {
                SliderBlood.maxValue = maxValue;
                SliderBlood.value = value;
                SliderHPAnimation.maxValue = maxValue;

                var subValue = SliderHPAnimation.value / SliderHPAnimation.maxValue - SliderBlood.value / SliderBlood.maxValue;

                // Here the main bar's tween is completed, not the trail's, before the trailing bar
                // tweens down.
                SliderBlood.DOPause();
                SliderBlood.DOKill(true);
                SliderHPAnimation.DOValue(SliderBlood.value, subValue / SliderAnimationSpeed);
                _sliderFinish = SliderBlood.value <= 0;
            }
        }
        else
        {
            // First call snaps both bars and enables the animated branches, as in UpdtePanel.
            SliderHPAnimation.maxValue = maxValue;
            SliderHPAnimation.value = value;

            SliderBlood.maxValue = maxValue;
            SliderBlood.value = value;
            _initUpdate = true;
        }

        SliderDamage.gameObject.SetActive(false);
        SliderHeal.gameObject.SetActive(false);
        TextDamageOrHeal.text = string.Empty;
    }

    /// <summary>
    /// 初始化Panel状态
    /// </summary>
    /// <param name="info"></param>
    public void InitAndUpdatePanelInfo(BattlePokeInfo info)
    {
        // The creature is always rebound, but the full set-up below runs only before the first
        // update; after that, this call changes nothing visible.
        _curPokeInfo = info;

        if (!_initUpdate)
        {
            UpdateAngerPoint(info.PokeSp);
            SliderDamage.gameObject.SetActive(false);
            SliderHeal.gameObject.SetActive(false);
            TextDamageOrHeal.text = string.Empty;

            var maxValue = 1.0f * info.PokeMaxHp;
            var value = 1.0f * info.PokeHp;

            SliderBlood.fillRect.GetComponent<Image>().sprite = CommonSprite;
            SliderHPAnimation.maxValue = maxValue;
            SliderHPAnimation.value = value;

            SliderBlood.maxValue = maxValue;
            SliderBlood.value = value;

            TextCurPokeLevel.text = string.Empty;
            TextCurPokeHp.text = info.PokeHp.ToString() + "/" + FormatMaxHp(info.PokeMaxHp, info.PokeOrginMaxHp);

            _initUpdate = true;
            // A creature set up at 0 HP marks the bar finished, so ShowBloodPanel keeps the panel
            // hidden.
            _sliderFinish = SliderBlood.value <= 0;

            UpdatePokeBuffIcons(info);
        }
    }

    /// <summary>
    /// 更新预警特效状态
    /// </summary>
    /// <param name="hp"></param>
    /// <param name="maxHp"></param>
    public void UpdateWarnEftState(int hp, int maxHp)
    {
        // Warning shows at or below a quarter of max HP, checked in integers: 25 of 100 gives 100
        // <= 100 and shows, while 26 gives 104 and hides.
        var isShow = hp*4<=maxHp;

        BlidWarnEftGO.SetActive(isShow);
    }

    /// <summary>
    /// 刷新PanelIcon
    /// </summary>
    public void UpdatePanelIcon()
    {
        // Refreshes anger points and buff icons from the bound creature and clears previews,
        // leaving bars and HP text as they are.
        UpdateAngerPoint(_curPokeInfo.PokeSp);
        SliderDamage.gameObject.SetActive(false);
        SliderHeal.gameObject.SetActive(false);
        TextDamageOrHeal.text = string.Empty;

        UpdatePokeBuffIcons(_curPokeInfo);
    }

    /// <summary>
    /// 刷新怒气点
    /// </summary>
    public void UpdatePanelAngerPoint()
    {
        // Like UpdatePanelIcon but without rebuilding the buff icons.
        UpdateAngerPoint(_curPokeInfo.PokeSp);
        SliderDamage.gameObject.SetActive(false);
        SliderHeal.gameObject.SetActive(false);
        TextDamageOrHeal.text = string.Empty;
    }

    /// <summary>
    /// 更新怒气显示
    /// </summary>
    /// <param name="point"></param>
    private void UpdateAngerPoint(int point)
    {
        // Values outside 0 to 4 are ignored, and the points keep their current state.
        if (point < 0 || point > 4) //严格限设最大怒气数量
            return;

        if (point == 0)
        {
            // Zero hides every point, its image and its effect child, and records 0 as the last
            // drawn count.
            for (int i = 0; i < AngerPoints.Length; i++)
            {
                AngerPoints[i].SetActive(false);
                AngerPoints[i].GetComponent<Image>().enabled = false;
                AngerPoints[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            OriginAngerPoint = point;
            return;
        }

        // Only a changed count redraws; OriginAngerPoint holds the count last drawn.
        if (OriginAngerPoint != point)
        {
            for (int i = 0; i < AngerPoints.Length; i++)
            {
                // Only newly gained points play the effect: going from 1 to 3 lights indices 1 and
                // 2, leaves index 0 as it was, and hides index 3 and up.
                if (i + 1 <= point && i + 1 > OriginAngerPoint)
                {
                    AngerPoints[i].SetActive(true);

                    UIEffectItem upEle = Util.GetComponent<UIEffectItem>(AngerPoints[i].transform.GetChild(0).gameObject, true);
                    upEle.AutoActive = true;
                    upEle.AutoUnActive = false;
                    upEle.ShowEffect();

                    // The point's own image turns on AngerEftBefTimer seconds before the effect
                    // ends, and the effect child is deactivated once it finishes.
                    upEle.BeforeFinsihEventTriggerTime = AngerEftBefTimer;
                    upEle.BeforeFinsihEvent.AddListener((EffectElement arg)=>{
                        upEle.transform.parent.gameObject.GetComponent<Image>().enabled = true;
                    });

                    upEle.UIFinishEvent.AddListener((EffectElement arg) =>
                    {
                        upEle.transform.gameObject.SetActive(false);
                    });
                }
                else if (i + 1 > point)
                {
                    // Points above the new count are hidden with their image and effect, so a drop
                    // from 3 to 1 clears indices 1 and 2 and leaves index 0 lit.
                    AngerPoints[i].SetActive(false);
                    AngerPoints[i].GetComponent<Image>().enabled = false;
                    AngerPoints[i].transform.GetChild(0).gameObject.SetActive(false);
                }
            }
            OriginAngerPoint = point;
        }
    }

    /// <summary>
    /// 动态更新panel状态
    /// </summary>
    public void UpdatePanelTrans(Vector2 pos)
    {
        // Centers pivot and anchors so anchoredPosition is an offset from the parent's center,
        // then places the panel at pos plus DownPosOffset.
        var rectTrans = transform as RectTransform;
        rectTrans.pivot = Vector2.one * 0.5f;
        rectTrans.anchorMin = rectTrans.anchorMax = Vector2.one * 0.5f;

        var updateVect2 = new Vector2(pos.x + DownPosOffset.x, pos.y + DownPosOffset.y);

        rectTrans.anchoredPosition = updateVect2;
        // Records the placed position and the arrow's current position; ResetPos and
        // UpdatePanelTransToUpTrans read these, so this must run before either of them.
        _originPos = updateVect2;

        if (SelectArrowGO != null)
        {
            _arrowOriginPos = (SelectArrowGO.transform as RectTransform).anchoredPosition;
        }
    }

    /// <summary>
    /// 动态更新panel位置
    /// </summary>
    public void UpdatePanelTempTrans(Vector2 pos)
    {
        // Moves the panel like UpdatePanelTrans but records nothing, so a later ResetPos returns
        // it to the last recorded spot.
        var rectTrans = transform as RectTransform;
        rectTrans.pivot = Vector2.one * 0.5f;
        rectTrans.anchorMin = rectTrans.anchorMax = Vector2.one * 0.5f;

        var updateVect2 = new Vector2(pos.x + DownPosOffset.x, pos.y + DownPosOffset.y);

        rectTrans.anchoredPosition = updateVect2;
    }

    /// <summary>
    /// 更新panel状态为上方状态
    /// </summary>
    public void UpdatePanelTransToUpTrans()
    {
        // Places the panel at the recorded origin plus UpPosOffset and moves the arrow down by
        // UpPosOffset.y from its recorded position, opposite to the panel's vertical shift.
        var updateVect2 = new Vector2(_originPos.x + UpPosOffset.x, _originPos.y + UpPosOffset.y);
        var rectTrans = transform as RectTransform;

        rectTrans.anchoredPosition = updateVect2;

        if (SelectArrowGO != null)
        {
            var arrowRectTran = SelectArrowGO.transform as RectTransform;
            arrowRectTran.anchoredPosition = new Vector2(_arrowOriginPos.x, _arrowOriginPos.y - UpPosOffset.y);
            DYLogger.Log("arrow position " + arrowRectTran.anchoredPosition.y);
        }
    }

    /// <summary>
    /// 重置pos
    /// </summary>
    public void ResetPos()
    {
        // Re-shows the buff button as well, then restores the recorded panel and arrow positions.
        BtnBuffInfo.gameObject.SetActive(true);
        var rectTrans = transform as RectTransform;
        rectTrans.anchoredPosition = _originPos;
        if(SelectArrowGO != null)
        {
            var arrowRectTran = SelectArrowGO.transform as RectTransform;
            arrowRectTran.anchoredPosition = _arrowOriginPos;
        }
    }

    /// <summary>
    /// 显示格挡箭头
    /// </summary>
    public void ShowSelectArrow()
    {
        if (SelectArrowGO != null)
            SelectArrowGO.SetActive(true);
    }

    /// <summary>
    /// 隐藏选择箭头
    /// </summary>
    public void HideSelectArrow()
    {
        if (SelectArrowGO != null)
            SelectArrowGO.SetActive(false);
    }

    /// <summary>
    /// 显示选择一个箭头
    /// </summary>
    public void ShowSelectableArrow()
    {
        if (SelectableArrowGO != null)
            SelectableArrowGO.SetActive(true);
    }

    /// <summary>
    /// 隐藏选择一个箭头
    /// </summary>
    public void HideSelectableArrow()
    {
        if (SelectableArrowGO != null)
            SelectableArrowGO.SetActive(false);
    }

    /// <summary>
    /// 显示伤害或者治疗血量图像
    /// </summary>
    public void ShowDiaOrHealSlider(int value,bool isDamage)
    {
        // Previews a pending hit or heal without touching PokeHp; ResetAllSliderSta or a later
        // update clears the preview.
        var currentBlood = _curPokeInfo.PokeHp;
        int nextBlood = 0;

        if (isDamage)
        {
            // Damage is floored at 0 HP: 30 HP taking 50 previews 0.
            nextBlood = currentBlood - value;

            if (nextBlood < 0)
                nextBlood = 0;

            SliderDamage.maxValue = 1.0f * _curPokeInfo.PokeMaxHp;
            SliderDamage.value = 1.0f * nextBlood;

            // The damage bar, filled to the remaining HP, uses the common sprite while the main
            // bar switches to the damage sprite.
            SliderDamage.fillRect.GetComponent<Image>().sprite = CommonSprite;
            SliderBlood.fillRect.GetComponent<Image>().sprite = DamageSprite;

            SliderDamage.gameObject.SetActive(true);
            // Zero damage still shows the damage bar but no number, and the HP text keeps its
            // current value.
            if (value != 0)
            {
                TextDamageOrHeal.color = Color.red;
                TextDamageOrHeal.text = "-" + value.ToString();
                TextCurPokeHp.text = nextBlood.ToString() + "/" + FormatMaxHp(_curPokeInfo.PokeMaxHp, _curPokeInfo.PokeOrginMaxHp);
            }
            else
                TextDamageOrHeal.text = string.Empty;
        }
        else
        {
            // Heals of zero or less show nothing.
            if (value <= 0)
                return;

            // The sum is not capped at max HP; the Slider clamps its fill to maxValue.
            nextBlood = currentBlood + value;

            SliderHeal.maxValue = 1.0f * _curPokeInfo.PokeMaxHp;
            SliderHeal.value = 1.0f * nextBlood;

            SliderHeal.fillRect.GetComponent<Image>().sprite = RecoverSprite;

            SliderHeal.gameObject.SetActive(true);

            if (value != 0)
            {
                TextDamageOrHeal.color = Color.green;
                TextDamageOrHeal.text = "+" + value.ToString();
                TextCurPokeHp.text = nextBlood.ToString() + "/" + FormatMaxHp(_curPokeInfo.PokeMaxHp, _curPokeInfo.PokeOrginMaxHp);
            }
            else
                TextDamageOrHeal.text = string.Empty;
        }
    }

    /// <summary>
    /// 重置所有Slider状态
    /// </summary>
    public void ResetAllSliderSta()
    {
        // Drops any preview and puts both bars and the text on the bound creature's real HP
        // without tweening.
        SliderBlood.value = 1.0f * _curPokeInfo.PokeHp;
        SliderBlood.fillRect.GetComponent<Image>().sprite = CommonSprite;
        SliderHPAnimation.maxValue = 1.0f * _curPokeInfo.PokeMaxHp;
        SliderHPAnimation.value = 1.0f * _curPokeInfo.PokeHp;
        TextCurPokeHp.text = _curPokeInfo.PokeHp.ToString() + "/" + FormatMaxHp(_curPokeInfo.PokeMaxHp, _curPokeInfo.PokeOrginMaxHp);

        SliderDamage.gameObject.SetActive(false);
        SliderHeal.gameObject.SetActive(false);
        TextDamageOrHeal.text = string.Empty;
    }

    /// <summary>
    /// Rebuilds the buff row: buffs are deduplicated by BuffTag keeping the first, at most three
    /// are shown, and each icon is keyed by InterCeptorTag and shows the longest duration for that
    /// tag.
    /// </summary>
    public void UpdatePokeBuffIcons(BattlePokeInfo info)
    {
        Util.ClearChild(BuffIconLayout);

        // The cache is emptied on every call, so CheckHasBuffItem only finds icons created earlier
        // in this same pass, which happens when two shown buffs share an InterCeptorTag.
        _cacheBuffItems.Clear();

        if (info.PokeBuffInfoList == null)
        {
            // A null list hides the overflow arrow and adds no icons.
            BuffArrowGO.SetActive(false);
            return;
        } 

        var showList = new List<PokeBuffInfo>();

        for (int i = 0; i < info.PokeBuffInfoList.Count; i++)
        {
            bool skip = false;
            for (int j = 0; j < showList.Count; j++)
            {
                if (showList[j].BuffTag == info.PokeBuffInfoList[i].BuffTag)
                {
                    skip = true;
                    break;
                }
            }

            if (!skip)
            {
                showList.Add(info.PokeBuffInfoList[i]);
            }
        }

        for (int i = 0; i < showList.Count; i++)
        {
            //这次版本只展示前三条BUFF图标
            if (i >= 3)
                break;

            var buffInfo = showList[i];
            var item = CheckHasBuffItem(buffInfo.InterCeptorTag,_cacheBuffItems);

            if (item != null)
            {
                item.UpdateItem(GetMaxRoundNum(buffInfo.InterCeptorTag, info));
                
            }
            else
            {
                var smallIconItem = UIManager.Instance.CreateUI<BuffSmallItem>(SmallIconPref, BuffIconLayout);
                smallIconItem.BuffTag = buffInfo.InterCeptorTag;
                smallIconItem.UpdateItem(GetMaxRoundNum(buffInfo.InterCeptorTag, info));
                _cacheBuffItems.Add(smallIconItem);
            }
        }

        // The arrow signals more than three distinct BuffTags; for example, five distinct tags
        // show three icons plus the arrow.
        BuffArrowGO.SetActive(showList.Count > 3);
    }

    /// <summary>
    /// Returns true as soon as any buff is marked Benefit; a null list gives false.
    /// </summary>
    private bool CheckHasBenefitBuff(BattlePokeInfo info)
    {
        if (info.PokeBuffInfoList == null)
            return false;

        for (int i = 0; i < info.PokeBuffInfoList.Count; i++)
        {
            if (info.PokeBuffInfoList[i].Benefit)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Linear search by tag that returns the first match or null.
    /// </summary>
    private BuffSmallItem CheckHasBuffItem(int tag,List<BuffSmallItem> items)
    {
        for (int i = 0; i < items.Count; i++)
        {
          
            if (items[i].BuffTag == tag)
                return items[i];
        }
        return null;
    }

    /// <summary>
    /// Largest duration among buffs with this InterCeptorTag, or 0 if there are none: durations 2
    /// and 5 give 5. Expects a non-null list.
    /// </summary>
    private int GetMaxRoundNum(int tag,BattlePokeInfo info)
    {
        var value = 0;
        for (int i = 0; i < info.PokeBuffInfoList.Count; i++)
        {
            if(info.PokeBuffInfoList[i].InterCeptorTag==tag)
            {
                value = Mathf.Max(value, info.PokeBuffInfoList[i].duration);
            }
        }
        return value;
    }

    /// <summary>
    /// 格挡卡牌中包含活动查看时播放卡牌活动动画
    /// </summary>
    public void StrokeCardActiveAni(Action onComplete)
    {
        // The flight runs only for a living creature owned by this player with a curve set; these
        // early returns skip onComplete.
        if (_curPokeInfo.IsDeath)
            return;

        var isSelfPoke = BattleUtil.Instance.IsSelfPoke(_curPokeInfo.PokeID);

        if (!isSelfPoke)
            return;

        if (CurBuzier == null)
            return;

        var battleUIRoot = BattleManager.Instance.Controller.BattleUIRoot;

        // The anger effect is spawned under the curve and becomes its moving object; the curve
        // ends at the creature's stroke card in hand.
        var eftGO = Util.Instantiate(battleUIRoot.AngerEftGO, CurBuzier.transform);
        CurBuzier.MoveTarget = eftGO;

        var item = battleUIRoot.HandCadCtrPanel.GetHandCardItemByPokeID(_curPokeInfo.PokeID);

        CurBuzier.EndPoint.position = item.CacheStrokeCard.RectTrans.position;

        CurBuzier.OnCompleted.RemoveAllListeners();
        CurBuzier.OnCompleted.AddListener(() => {

            // On arrival, the flying effect is destroyed and an activation effect is spawned on
            // the card; 0.2 s later, the card refreshes its effect state and the activation effect
            // is removed.
            GameObject.Destroy(eftGO);
            var activeEftGO = Util.Instantiate(item.CacheStrokeCard.KillActiveEftGO, item.CacheStrokeCard.transform);


            Loom.QueueOnMainThreadWithDely(() => {

                item.CacheStrokeCard.UpdateAvaEft();
                GameObject.Destroy(activeEftGO);

            }, 0.2f);

            // Earlier completion listeners are cleared before each flight, so only this one runs.
            CurBuzier.ResetMoveTarget();
            onComplete?.Invoke();
        });
        CurBuzier.StartAction();
    }

    private object OnCancelLockAllPoke(string eventName, params object[] args)
    {
        // Both handlers return null to match the event callback signature; cancel-lock also
        // restores the panel position.
        ResetPos();
        ResetAllSliderSta();
        return null;
    }

    private object OnEndDragCard(string eventName, params object[] args)
    {
        ResetAllSliderSta();
        return null;
    }

    private void Update()
    {
        // While enabled, the panel follows the creature each frame by projecting its spring origin
        // into UI space; going through UpdatePanelTrans also re-records the origin and arrow
        // positions every frame.
        if (_bloodContinueUpdate)
        {
            // Any exception thrown in the lookup or projection is swallowed, so the panel keeps
            // its last position for that frame.
            try
            {
                SpringDetail springDetail;
                BattleUtil.Instance.TryGetSpringDetailByPokeID(_curPokeInfo.PokeID, out springDetail);
                var uiPos = BattleUtil.Instance.WorldToUI(BattleManager.Instance.Controller.CanvasUI, springDetail.OriginTrans.position);
                UpdatePanelTrans(uiPos);
            }
            catch (Exception)
            {
            }
        }
    }
}
