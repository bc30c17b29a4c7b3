/*
 * A singleton that keeps the main screen's red-dot badges in step with the flags in RedPointModel.
 * Start registers a handler for event 13004 and then calls Init. Init takes the badge objects from
 * the current MainScenePanel, marks every SysTag value as checkable and fires the event once per
 * tag. Checks go through the event dispatcher: CheckUpdateRedPoint dispatches event 13004 carrying
 * the tag, and OnUpdateRedPoint reads the matching RedPointModel flags and shows or hides the
 * badge. Update repeats the check for a short list of tags on a 30-second timer.
 */
using System;
using System.Collections.Generic;
using SprotoType;
using UnityEngine;

public class RedPointController : USingleton<RedPointController> {

    /// <summary>
    /// Every SysTag value built by InitRedPointStatus; CheckUpdateAllRedPoint walks this list.
    /// </summary>
    private List<GameConst.SysTag> totalModEDatas = new List<GameConst.SysTag>();
    /// <summary>
    /// The tags that Update re-checks each time its 30-second timer fires.
    /// </summary>
    private List<GameConst.SysTag> autoCheckModEDatas = new List<GameConst.SysTag> { GameConst.SysTag.kBoard, GameConst.SysTag.kArena, GameConst.SysTag.KTrainPlan};
    /// <summary>
    /// A per-tag switch: true lets CheckUpdateRedPoint dispatch for that tag. UnCheckUpdateRedPoint
    /// turns it off, and no code in this class turns it back on.
    /// </summary>
    private Dictionary<GameConst.SysTag, bool> modRedPointCheckDic = new Dictionary<GameConst.SysTag, bool>();

    private float autoStartCheckTime = 0.0f;

    /// <summary>
    /// 红点检测的物体缓存
    /// </summary>
    #region RedPoint GameObject
    private GameObject SignInRedPointGO     = null;         // 每日签到
    private GameObject FirstChargeRedPointGO= null;         // 首充    
    private GameObject ActivitySevenDayRedPointGO = null ;   // 七日活动
    private GameObject TaskRedPointGO       = null;         // 任务        
    private GameObject MailRedPointGO       = null;         // 邮件

    private GameObject ChatRedPointGO       = null;         // 聊天
    private GameObject PokemonViewRedPointGO= null;         // 图鉴
    private GameObject UnionRedPointGO      = null;
    private GameObject AchieveRedPointGO    = null;         // 成就
    private GameObject MallRedPointGO       = null;         // 商城

    private GameObject FriendRedPointGO     = null;         // 好友
    private GameObject BoardQuestRedPointGO = null;         // 公告板委托
    private GameObject RankingRedPointGO    = null;         // 排名            
    private GameObject TrainPlanRedPointGO  = null;         // 练习计划
    private GameObject TrainPlanTimeLimitGO = null;         // 练习计划在基金开启时出现倒计时

    private GameObject VipOutLetRedPointGO  = null;         // Vip折扣商店

    private GameObject TrainGroundRedPointGO = null;        // 练习场红点

    // 主界面
    private MainScenePanel _mainScenePanel;


    #endregion


    /// <summary>
    /// The handler is registered before Init, because InitRedPointStatus inside Init dispatches
    /// event 13004 for every tag.
    /// </summary>
    void Start() {
        InitEvent();
        Init();
    }



    /// <summary>
    /// Unregisters the handler so the dispatcher stops calling into this destroyed controller.
    /// </summary>
    protected override void OnDestroy() {
        base.OnDestroy();
        RemoveEvent();
    }

   

    public void Init() {
        // A null panel leaves every badge field null, and each case in OnUpdateRedPoint then skips
        // its update.
        _mainScenePanel = InfoManager.Instance.CurMainScCtr.MainScenePanel;
        InitRedPointGO();
        InitRedPointStatus();
    }

    #region 事件处理
    private void InitEvent() {
        EventDispatcher.Instance.RegistEvent(13004, OnUpdateRedPoint);
    }

    private void RemoveEvent() {
        EventDispatcher.Instance.RemoveEvent(13004, OnUpdateRedPoint);
    }

    #endregion

    #region 数据初始化
    private void InitRedPointGO() {
        if (_mainScenePanel != null) {
            SignInRedPointGO        = _mainScenePanel.SignInRedPointGO;
            FirstChargeRedPointGO   = _mainScenePanel.FirstChargeRedPointGO;
            ActivitySevenDayRedPointGO = _mainScenePanel.ActivitySevenDayRedPointGO;
            TaskRedPointGO          = _mainScenePanel.TaskRedPointGO;     
            MailRedPointGO          = _mainScenePanel.MailRedPointGO;    

            ChatRedPointGO          = _mainScenePanel.ChatRedPointGO;
            PokemonViewRedPointGO   = _mainScenePanel.PokemonViewRedPointGO; 
            UnionRedPointGO         = _mainScenePanel.UnionRedPointGO;    
            AchieveRedPointGO       = _mainScenePanel.AchieveRedPointGO;
            MallRedPointGO          = _mainScenePanel.MallRedPointGO;

            FriendRedPointGO        = _mainScenePanel.FriendRedPointGO;
            BoardQuestRedPointGO    = _mainScenePanel.BoardQuestRedPointGO;
            RankingRedPointGO       = _mainScenePanel.RankingRedPointGO;       
            TrainPlanRedPointGO     = _mainScenePanel.TrainPlanRedPointGO;   
            TrainPlanTimeLimitGO    = _mainScenePanel.TimeLimitGO;

            VipOutLetRedPointGO     = _mainScenePanel.VipOutLetRedPointGO;

            TrainGroundRedPointGO   = _mainScenePanel.TrainGroundRedPointGO;
        }
    }

    private void InitRedPointStatus() {
        // Tags are made by casting indexes 0 to N-1, where N is the number of enum names. For
        // example, 15 names give tags 0 through 14, so SysTag members must be numbered
        // contiguously from 0 to all be covered.
        int count = Enum.GetNames(typeof(GameConst.SysTag)).Length;
        for (int i = 0; i < count; i++) {
            totalModEDatas.Add((GameConst.SysTag)i);
            // Dictionary.Add throws on a key that is already present, so InitRedPointStatus can
            // run only once per controller instance.
            modRedPointCheckDic.Add((GameConst.SysTag)i, true);
        }
        CheckUpdateAllRedPoint();
    }

    #endregion

    /// <summary>
    /// 检测刷新全部红点
    /// </summary>
    public void CheckUpdateAllRedPoint() {
        // Dispatches for each tag whose switch is still true; tags that are switched off are
        // filtered inside CheckUpdateRedPoint.
        foreach (var item in totalModEDatas) {
            CheckUpdateRedPoint(item);
        }
    }
    /// <summary>
    ///    检测刷新红点状态
    /// </summary>
    public void CheckUpdateRedPoint(GameConst.SysTag mod) {
        bool ok;
        // Tags that are unknown or switched off are ignored. The tag travels as the event's first
        // argument to OnUpdateRedPoint.
        if (modRedPointCheckDic.TryGetValue(mod, out ok)) {
            if (ok) {
                EventDispatcher.Instance.DispatchEvent(13004, null, mod);
            }
        }
    }
    /// <summary>
    /// 是否不检测更新热点
    /// </summary>
    public void UnCheckUpdateRedPoint(GameConst.SysTag mod) {
        // Only tags already in the dictionary are switched off, so calling this before Init has no
        // effect.
        if (modRedPointCheckDic.ContainsKey(mod)){
            modRedPointCheckDic[mod] = false;
        }
    }

    /// <summary>
    ///    接收数据通知，并刷新红点
    /// </summary>
    private object OnUpdateRedPoint(string eventName,object[] args) {
        // args[0] must be a boxed SysTag, and an empty args array updates nothing.
        if (args.Length > 0){
            // Each case shows its badge when its RedPointModel flag is true. Some cases also show
            // or hide the badge's parent entry according to a separate open flag.
            switch ((GameConst.SysTag)args[0]){
                case GameConst.SysTag.kSign:    // 每日签到
                    if (SignInRedPointGO != null) 
                        SignInRedPointGO.SetActive(RedPointModel.Instance.CheckSignInRP);
                    break;
                case GameConst.SysTag.kFirstRecharge:  //首充
                    if (FirstChargeRedPointGO != null) {
                        FirstChargeRedPointGO.SetActive(RedPointModel.Instance.CheckFirstChargeRP);
                        FirstChargeRedPointGO.transform.parent.gameObject.SetActive(RedPointModel.Instance.CheckRechargeOpen);
                    }
                    break;

                case GameConst.SysTag.kDailyMission:  //任务
                    if (TaskRedPointGO != null) 
                        TaskRedPointGO.SetActive(RedPointModel.Instance.CheckTaskRP);
                    break;
                case GameConst.SysTag.kMail:          //邮件
                    if (MailRedPointGO != null) 
                        MailRedPointGO.SetActive(RedPointModel.Instance.CheckMailRP);
                    break;

                // kFriend, kTradeUnion and kShop still arrive here, but their cases change
                // nothing.
                case GameConst.SysTag.kFriend: //好友
                    break;

                case GameConst.SysTag.kLibrary:  //图鉴
                    if (PokemonViewRedPointGO != null) 
                        PokemonViewRedPointGO.SetActive(RedPointModel.Instance.CheckPokemonRP);
                    break;

                case GameConst.SysTag.kTradeUnion: //交易行
                    break;

                case GameConst.SysTag.kAchievement: //成就
                    if (AchieveRedPointGO != null) 
                        AchieveRedPointGO.SetActive(RedPointModel.Instance.CheckAchievementRP);
                    break;

                case GameConst.SysTag.kArena: //竞技场
                    if (RankingRedPointGO != null) 
                        RankingRedPointGO.SetActive(RedPointModel.Instance.CheckRankRP);
                    break;

                case GameConst.SysTag.KTrainPlan: 
                    if (TrainPlanRedPointGO != null) {
                        TrainPlanRedPointGO.SetActive(RedPointModel.Instance.CheckTrainPlanRP);
                        TrainPlanRedPointGO.transform.parent.gameObject.SetActive(RedPointModel.Instance.CheckTrainPlanOpen);
                        // 该功能开启 且没有开启 基金计划
                        TrainPlanTimeLimitGO.SetActive(RedPointModel.Instance.CheckTrainPlanOpen && !InfoManager.Instance.CurPlayerInfo.IsGameFundOpen);
                    }
                    break;

                case GameConst.SysTag.kShop: //Vip限时商店
                    break;

                case GameConst.SysTag.kBoard: //公告板
                    if (BoardQuestRedPointGO != null) 
                        BoardQuestRedPointGO.SetActive(RedPointModel.Instance.CheckBoardQuest);
                    break;

                case GameConst.SysTag.kNewHand: //七日活动
                    if (ActivitySevenDayRedPointGO != null) {
                        ActivitySevenDayRedPointGO.SetActive(RedPointModel.Instance.CheckSevenDayRP);
                        ActivitySevenDayRedPointGO.transform.parent.gameObject.SetActive(RedPointModel.Instance.CheckSevenDayOpen);
                    }
                    break;
                case GameConst.SysTag.kVipOutlet:   // Vip折扣商店
                    if (VipOutLetRedPointGO != null) {
                        VipOutLetRedPointGO.SetActive(RedPointModel.Instance.CheckVipDiscountRP);
                        VipOutLetRedPointGO.transform.parent.gameObject.SetActive(RedPointModel.Instance.CheckVipDiscountOpen);
                    }
                    break;
                case GameConst.SysTag.kPratics: //练习场
                    if (TrainGroundRedPointGO != null) {
                        TrainGroundRedPointGO.SetActive(RedPointModel.Instance.CheckTrainGroundRP);
                    }
                    break;
            }
        }
        // The method returns null for every tag; its only effect is on badge visibility.
        return null;
    }

    /// <summary>
    /// 定时刷新红点状态
    /// </summary>
    private void Update() {
        //定时刷新红点状态
        autoStartCheckTime += Time.deltaTime;
        // The timer resets to 0 instead of subtracting 30, so the overshoot of the crossing frame
        // is dropped. For example, a total of 30.02 restarts counting from 0.
        if (autoStartCheckTime >= 30.0f) {
            for (int i = 0; i < autoCheckModEDatas.Count; i++) {
                CheckUpdateRedPoint(autoCheckModEDatas[i]);
            }
            // Unused assets are unloaded on the same 30-second cycle as the badge re-checks.
            Resources.UnloadUnusedAssets();
            autoStartCheckTime = 0.0f;
        }
    }
}
