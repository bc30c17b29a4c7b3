/*
 * Shows a popup for breaking a card skill's level cap. It previews the current cap and a cap ten
 * levels higher, shows the copper and item costs from PokemonBreakCostConfig, and enables the
 * break button only when the player holds both. Show(true, info) refreshes everything from the
 * PokemonSkillInfo in args[0] and keeps the skill and cost entry for the click handler. A click
 * re-checks the costs and sends the break request. On a true result it plays the break effects,
 * then deducts copper and items locally, marks the skill broken, announces the close and hides the
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopCardBreakPanel : BasePopupPanel
{
    public Text TextDes;
    [Space(5f)]
    public Text TextCardLv;
    public Slider SliderBreak;

    public Text TextGoldCost;
    public Text TextSliderCost;
    public Button BtnBreak;
    public Button BtnClose;

    [Space(5f)]
    public Transform AvaCardTrans;
    [Header("其他特效")]
    public GameObject EftBtn;
    public GameObject EftSlider;
    public Transform  BreakStarEftTrans;
    public GameObject BlackGO;

    public Image ImageAnoCost;
   

    #region 成员变量
    private PokemonSkillInfo _skillInfo;
    /// <summary>
    /// Created once under AvaCardTrans on the first refresh and reused on later shows.
    /// StartBreakEftAni spawns its effects from this avatar's prefabs and anchors.
    /// </summary>
    private PokemonCardAvater _cacheAvar;

    private List<ItemInfo> _costInfos;

    /// <summary>
    /// Cost entry looked up for the skill's current level on each refresh. OnBreakClick and its
    /// success callback read this same entry.
    /// </summary>
    private PokemonCardBreakCostInfo breakInfo;

    private List<PokeTextItem> _cacheTextItems = new List<PokeTextItem>();

    public Color ColorNormal = Color.blue;
    public Color ColorHolight = Color.green;

    #endregion

    #region 事件方法

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnBreak.onClick.AddListener(OnBreakClick);
        // Closing by the button announces ePopCardUpgratePanelClosed before hiding, pairing with
        // the Open event sent from Show.
        BtnClose.onClick.AddListener(()=> 
        {
            EventDispatcher.Instance.DispatchEvent((int)EventEnum.ePopCardUpgratePanelClosed);
            Show(false);
        });

        EventDispatcher.Instance.RegistEvent((int)EventEnum.eUpdatePlayerInfo, OnUpdatePalyerInfo);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent((int)EventEnum.eUpdatePlayerInfo, OnUpdatePalyerInfo);
    }

    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            // args[0] must be a PokemonSkillInfo, and the panel is refreshed before base.Show
            // makes it visible.
            PokemonSkillInfo info = args[0] as PokemonSkillInfo;
            UpdatePopCardBreakPanel(info);
            EventDispatcher.Instance.DispatchEvent((int)EventEnum.ePopCardUpgratePanelOpen);
        }
        base.Show(show, args);
    }

    #endregion

    #region 业务方法

    private void UpdatePopCardBreakPanel(PokemonSkillInfo info)
    {
        _skillInfo = info;

        if (_cacheAvar == null)
        {
            _cacheAvar = PockmonManager.Ins.PR.CreatePokeAvaterCard(AvaCardTrans, info);
        }
        _cacheAvar.UpdateAvater(info, PockmonManager.Ins.PR.PokeDataConfig);
        _cacheAvar.ShowSliderObj(false);
        _cacheAvar.ShowStrokeObj(false);

        if (info !=null)
        {
            TextCardLv.text = info.SkillLevel.ToString();
        }

        // Example: SkillLevel 20 gives a normal-coloured label ending in "20>>", followed by a
        // highlighted "30".
        int curPokLevMax = info.SkillLevel;
        int targetMax = curPokLevMax + 10;

        string colorstr1 = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHolight), targetMax);
        string colorstr2 = string.Format("<color=#{0}>{1}{2}>></color>", Util.RGBColorToHex(ColorNormal), "卡牌等级上限", curPokLevMax);
        TextDes.text = colorstr2 + colorstr1;

        bool  curInteractable = false;

        breakInfo = PokemonBreakCostConfig.Instance.GetPokeCardBreakInfo(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, info.SkillTag, info.SkillLevel);
       
        if (breakInfo !=null )
        {
            
            // The copper label pairs the player's current copper with the icon cost, e.g.
            // "500/300".
            TextGoldCost.text = string.Format("{0}/{1}", InfoManager.Instance.CurPlayerInfo.Copper, breakInfo.GetIconCost().ItemCount);

            if (ImageAnoCost !=null)
            {
                ImageAnoCost.sprite = GenericResourceManager.Instance.GetSysItemIcon(breakInfo.GetIconCost().ItemTag);
            }

            ItemInfo anoCost              = breakInfo.GetAnotherCost();
            PlayerItemInfo playerItemInfo = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(anoCost.ItemTag);

            int numAnoCost =0;

            if (anoCost==null)
            {
                numAnoCost = 0;
            }
            else
            {
                if (playerItemInfo ==null)
                {
                    numAnoCost = 0;
                }
                else
                {
                    numAnoCost = playerItemInfo.ItemNum;
                }
            }

            // Example: holding 4 of the 5 needed items shows "4/5" and a slider value of 0.8.
            TextSliderCost.text = string.Format("{0}/{1}", numAnoCost, breakInfo.GetAnotherCost().ItemCount);
            SliderBreak.value = (1.0f*numAnoCost)/breakInfo.GetAnotherCost().ItemCount;

            // The button is enabled only when copper is at least the icon cost and held items are
            // at least the other cost. Without a cost entry it stays disabled.
            curInteractable = (InfoManager.Instance.CurPlayerInfo.Copper >= (breakInfo.GetIconCost().ItemCount)) && numAnoCost >= (breakInfo.GetAnotherCost().ItemCount);
        }
        BtnBreak.interactable = curInteractable;

        // The glow effects follow CanASkillBreak rather than the local cost check, so they can
        // differ from the button's state.
        bool canUp = PockmonManager.Ins.CanASkillBreak(PockmonManager.Ins.PR.CurPokeInfo,info);
        EftBtn.SetActive(canUp);
        EftSlider.SetActive(canUp);
    }

   
    public void SetCostInfos(List<ItemInfo> infos)
    {
        // Set by the upgrade panel right after it opens this panel, with the break cost items of
        // the matching level.
        _costInfos = infos;
    }

    #region 按钮动画

    private void StartBreakEftAni(System.Action handler)
    {
        // Without an avatar the method returns before showing anything, and the handler is never
        // called.
        if (_cacheAvar ==null)
        {
            return;
        }
        BlackGO.SetActive(true);

        //向上的火焰
        GameObject curEftGo    = Util.Instantiate(_cacheAvar.EftBreakOranUp,_cacheAvar.EftBreakUpTrans);
        UIEffectItem curEftCom = Util.GetComponent<UIEffectItem>(curEftGo, true);
        UILayer curUILayer     = Util.GetComponent<UILayer>(curEftGo, true);
       
        
        // Each spawned effect inherits the parent's layer with a sorting order relative to it, and
        // activates and deactivates itself.
        curUILayer.InheritedLayer    = true;
        curUILayer.SetSortingOrder   = true;
        curUILayer.RelativeSortingOrder = true;
        curEftCom.AutoActive         = true;
        curEftCom.AutoUnActive       = true;

        curEftCom.ShowEffect();

        //向下的火焰
        GameObject downEftGo     = Util.Instantiate(_cacheAvar.EftBreakOranDowm, _cacheAvar.EftBreakDownTrans);
        UIEffectItem downEftCom  = Util.GetComponent<UIEffectItem>(downEftGo, true);
        UILayer downUILayer      = Util.GetComponent<UILayer>(downEftGo, true);
        downUILayer.InheritedLayer      = true;
        downUILayer.SetSortingOrder     = true;
        downUILayer.RelativeSortingOrder= true;
        downEftCom.AutoActive           = true;
        downEftCom.AutoUnActive         = true;

        downEftCom.ShowEffect();

        //星光
        GameObject starGo       = Util.Instantiate(_cacheAvar.EftBrealStar, BreakStarEftTrans);
        UIEffectItem starEftCom = Util.GetComponent<UIEffectItem>(starGo, true);
        UILayer starUILayer     = Util.GetComponent<UILayer>(starGo, true);

        starUILayer.InheritedLayer   = true;
        starEftCom.AutoActive        = true;
        starEftCom.AutoUnActive      = true;
        starUILayer.SetSortingOrder  = true;
        starUILayer.RelativeSortingOrder = true;
        starEftCom.ShowEffect();
        

        // After 2.5 seconds, on the main thread, the handler runs first and then the BlackGO
        // overlay is hidden.
        Loom.QueueOnMainThreadWithDely(() => {
           
            if (handler !=null)
            {
                handler();
            }

            BlackGO.SetActive(false);
        },2.5f);

    }
    #endregion

    #region 按钮响应

    void OnBreakClick()
    {

        if (PockmonManager.Ins.CurSltPokeInfo() ==null || _skillInfo ==null)
        {
            return;
        }

        //判断金钱是不是够
        if (breakInfo !=null)
        {
            // These booleans are true when something is lacking. A player with no record of the
            // other item counts as lacking it, because checkItemNum starts true.
            bool checkCopper    = InfoManager.Instance.CurPlayerInfo.Copper < breakInfo.GetIconCost().ItemCount;
            PlayerItemInfo info = InfoManager.Instance.GetPlayerItemByTag(breakInfo.GetAnotherCost().ItemTag);

            bool checkItemNum = true;

            if (info!=null)
            {
                checkItemNum = info.ItemNum < breakInfo.GetAnotherCost().ItemCount;
            }

            // Either shortage shows the general failure tip and sends no request. With no cost
            // entry the checks are skipped and the request is sent.
            if (checkCopper || checkItemNum)
            {
                Util.ShowDialogTips(GameMsgManager.GetMsg("pokemon_library", "text_failure_general"));
                return;
            }
        }

        // The callback's object is cast to the break response. Only a true result plays the
        // animation and changes local state; a false one just logs.
        PockmonManager.Ins.RPCGenerBreakPokeSkill(PockmonManager.Ins.CurSltPokeInfo().PokemonTag, _skillInfo.SkillTag, (can) => {

            SprotoType.c2s.general_break_pokemon_skill.response result = can as SprotoType.c2s.general_break_pokemon_skill.response;
            if (result.result == true)
            {
                StartBreakEftAni(() => {


                    // Local copper, item and skill state change only after the 2.5 second effect,
                    // and then the panel announces its close and hides.
                    InfoManager.Instance.CurPlayerInfo.SetCopper(breakInfo.GetIconCost().ItemCount, false, false);

                    InfoManager.Instance.CurPlayerInfo.SetPlayerItem(breakInfo.GetAnotherCost().ItemTag, breakInfo.GetAnotherCost().ItemCount, false, false);

                    InfoManager.Instance.CurPlayerInfo.BreakeASkill(PockmonManager.Ins.CurSltPokeInfo().PokemonTag, _skillInfo.SkillTag, true);
                    
                    EventDispatcher.Instance.DispatchEvent((int)EventEnum.ePopCardUpgratePanelClosed);
                    Show(false);
                });

               
            }
            else
            {
                DYLogger.Log("突破失败!GG");
            }
        });
    }

    #endregion

    #region 事件响应
    /// <summary>
    /// Registered in InitEvent and removed in RemoveEvent. It returns null without refreshing the
    /// panel.
    /// </summary>
    object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        return null;
    }

    #endregion

    #endregion
}
