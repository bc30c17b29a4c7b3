/*
 * Main-scene hub panel that turns button clicks into opening feature panels and keeps a one-line
 * preview of the newest global chat message. Most click handlers wrap their panel-opening work in
 * an action and pass it, with the panel type, to GeneralMainUITweenHandle. That method runs the
 * action at once, or, when the UI manager allows a main-UI scale tween for that type, dispatches
 * event 15006 and runs it after the scene controller's open delay. Init must supply the controller
 * before the friend or chat buttons are clicked. InitEvent and RemoveEvent add and remove the same
 * four dispatcher subscriptions as a pair.
 */
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using SprotoType;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inherits BaseUI; its InitEvent and RemoveEvent overrides call the base versions first, so the
/// base hooks keep running.
/// </summary>
public class MainScenePanel : BaseUI
{
    /// <summary>
    /// Every button field is optional: InitEvent attaches a listener only to those assigned in the
    /// inspector, and an unassigned button is skipped.
    /// </summary>
    [Header("Left Btns")]
    public Button BtnVipOutLet;
    public Button BtnFirstRecharge;
    public Button BtnTrainPlan;
    public Button BtnActivity;
    public Button BtnMail;
    public Button BtnOption;
    public Button BtnTestSysItem;

    [Header("Bottom Btns")]
    public Button BtnTradeUnion;
    public Button BtnAchievement;
    public Button BtnShop;
    public Button BtnFriend;

    [Header("Oth Btns")]
    public Button BtnChat;
    public Button BtnSigin;
    public Button BtnEntrusBoard;

    [Header("game")]
    public Button BtnEnterTestGameScene;
    public Button BtnBeginNormalMatch;
    public Button BtnPokemon;
    public Button BtnTask;
    public Button BtnSingmode;

    public Button BtnTrain;
    public Button BtnPractice;


    public Button BtnToShellScene;


    [Header("RedPoint")]
    [Header("签到")]
    public GameObject SignInRedPointGO;

    [Header("首充")]
    public GameObject FirstChargeRedPointGO;

    [Header("活动-新手七天")]
    public GameObject ActivitySevenDayRedPointGO;

    [Header("每日任务")]
    public GameObject TaskRedPointGO;

    [Header("邮件")]
    public GameObject MailRedPointGO;

    [Header("聊天")]
    public GameObject ChatRedPointGO;

    [Header("图鉴")]
    public GameObject PokemonViewRedPointGO;

    [Header("公会")]
    public GameObject UnionRedPointGO;

    [Header("成就")]
    public GameObject AchieveRedPointGO;

    [Header("商城")]
    public GameObject MallRedPointGO;

    [Header("好友")]
    public GameObject FriendRedPointGO;

    [Header("公告板")]
    public GameObject BoardQuestRedPointGO;

    [Header("排位")]
    public GameObject RankingRedPointGO;

    [Header("培养计划")]
    public GameObject TrainPlanRedPointGO;

    public GameObject TimeLimitGO;

    [Header("Vip折扣")]
    public GameObject VipOutLetRedPointGO;

    [Header("训练场/模拟战")]
    public GameObject TrainGroundRedPointGO;

	/// <summary>
	/// Set by Init and read only by the friend and chat click actions; if Init has not run, those
	/// actions dereference a null controller.
	/// </summary>
	private MainSceneController _controller;
	/// <summary>
	/// Selects which chat history OnReveiveMessage previews; that handler sets it to Global on
	/// every call before switching on it.
	/// </summary>
	private GlobalChatShowType CurChatShowType = GlobalChatShowType.Global;
	/// <summary>
	/// Preview labels filled by OnReveiveMessage with the sender name followed by a colon, and with
	/// the message body.
	/// </summary>
	public Text TextChatName;
	public Text TextChatContent;

	/// <summary>
	/// Stores the controller and hides the shell-scene button, so OnToShellSceneClick is reachable
	/// only if something else shows that button again.
	/// </summary>
	public void Init(MainSceneController controller)
	{
		_controller = controller;
        if (BtnToShellScene != null)
        {
            BtnToShellScene.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Wires each assigned button, then subscribes to matchmaking, chat-sync and player-info
	/// events; RemoveEvent undoes exactly these four subscriptions, so any event added here needs a
	/// matching removal there.
	/// </summary>
	protected override void InitEvent()
	{
		base.InitEvent();
        if (BtnVipOutLet != null)
        {
            BtnVipOutLet.onClick.AddListener(OnBtnVipOutLetClick);
        }
        if (BtnFirstRecharge != null)
        {
            BtnFirstRecharge.onClick.AddListener(OnBtnFirstRechargeClick);
        }
        if (BtnTrainPlan != null)
        {
            BtnTrainPlan.onClick.AddListener(OnBtnTrainPlanClick);
        }
        if (BtnActivity != null)
        {
            BtnActivity.onClick.AddListener(OnBtnActivityClick);
        }
        if (BtnMail != null)
        {
            BtnMail.onClick.AddListener(OnBtnMailClick);
        }
        if (BtnOption != null)
        {
            // The options button opens no panel; it restarts the whole client directly, with no
            // tween check or delay.
            BtnOption.onClick.AddListener(() => { Kernel.Instance.RestartClient(); });
        }
        if (BtnTestSysItem != null)
        {
            BtnTestSysItem.onClick.AddListener(() =>
            {
                // Sends the request with no payload; the callback casts the reply to the typed
                // response and only logs whether result was true, changing no UI.
                NetworkManager.Instance.SendRpcMsg<Protocol.c2s.system_get_test_item>(null, (rpcRsp) =>
                {
                    SprotoType.c2s.system_get_test_item.response rsp = rpcRsp as SprotoType.c2s.system_get_test_item.response;
                    if (rsp.result)
                    {
                        DYLogger.Log("刷新系统道具成功");
                    }
                    else
                    {
                        DYLogger.Log("刷新系统道具失败");
                    }
                });
            });
        }
        if (BtnTradeUnion != null)
        {
            BtnTradeUnion.onClick.AddListener(OnBtnTradeUnionClick);
        }
        if (BtnAchievement != null)
        {
            BtnAchievement.onClick.AddListener(OnBtnAchievementClick);
        }
        if (BtnShop != null)
        {
            BtnShop.onClick.AddListener(OnBtnShopClick);
        }
        if (BtnFriend != null)
        {
            BtnFriend.onClick.AddListener(OnBtnFriendClick);
        }
        if (BtnChat != null)
        {
            BtnChat.onClick.AddListener(OnBtnChatClick);
        }
        if (BtnSigin != null)
        {
            BtnSigin.onClick.AddListener(OnBtnSiginClick);
        }
        if (BtnEntrusBoard != null)
        {
            BtnEntrusBoard.onClick.AddListener(OnEntrusClick);
        }
        if (BtnEnterTestGameScene != null)
        {
            BtnEnterTestGameScene.onClick.AddListener(OnEmterGameClick);
        }
        if (BtnBeginNormalMatch != null)
        {
            BtnBeginNormalMatch.onClick.AddListener(OnBeginNromalMatchClick);
        }
        if (BtnPokemon != null)
        {
            BtnPokemon.onClick.AddListener(OnBtnpokemonClick);
        }
        if (BtnSingmode != null)
        {
            BtnSingmode.onClick.AddListener(OnSingleModeClick);
        }
        if (BtnTrain != null)
        {
            BtnTrain.onClick.AddListener(OnTrainClick);
        }
        if (BtnPractice != null)
        {
            BtnPractice.onClick.AddListener(OnPractiClick);
        }
        if (BtnTask != null)
        {
            BtnTask.onClick.AddListener(OnDailyTaskClick);
        }
        if (BtnToShellScene != null)
        {
            BtnToShellScene.onClick.AddListener(OnToShellSceneClick);
        }

        // These handlers use the (eventName, args) signature and return null as their result to
        // the dispatcher.
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.matchmaking_normal_enter_match_queue>(OnMatchmakingEnterMatchQueue);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.matchmaking_normal_leave_match_queue>(OnMatchmakingLeaveMatchQueue);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.msgserver_sync_message>(OnReveiveMessage);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnUpdatePlayerInfoSuccess, OnUpdateLibrary);

	}

	protected override void RemoveEvent()
	{
		base.RemoveEvent();
		EventDispatcher.Instance.RemoveEvent<Protocol.s2c.matchmaking_normal_enter_match_queue>(OnMatchmakingEnterMatchQueue);
		EventDispatcher.Instance.RemoveEvent<Protocol.s2c.matchmaking_normal_leave_match_queue>(OnMatchmakingLeaveMatchQueue);
		EventDispatcher.Instance.RemoveEvent<Protocol.s2c.msgserver_sync_message>(OnReveiveMessage);
		EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnUpdatePlayerInfoSuccess, OnUpdateLibrary);
	}
    
    /// <summary>
    /// Each handler of this shape builds an open action that shows its panel and then calls
    /// SetMSPrimaryGO(false), and passes it to GeneralMainUITweenHandle with that same panel type,
    /// so the tween check matches the panel being opened.
    /// </summary>
    private void OnBtnVipOutLetClick()
    {
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<VipOutLetPanel>(true);

            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(VipOutLetPanel), fc);
    }
    
    private void OnBtnFirstRechargeClick()
    {
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<FirstRechargeRewardPanel>(true);

            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(FirstRechargeRewardPanel), fc);
    }

    private void OnBtnTrainPlanClick()
    {
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<TrainPlanPanel>(true);

            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(TrainPlanPanel), fc);
    }

    private void OnBtnActivityClick()
    {
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<SevenDayMissionPanel>(true);
            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(SevenDayMissionPanel), fc);
    }

    private void OnBtnMailClick()
    {
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<MailPanel>(true);

            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(MailPanel), fc);
    }
    private void OnBtnTradeUnionClick()
	{
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<CRecordPlayPanel>(true);
            
            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(CRecordPlayPanel), fc);
    }

	private void OnBtnAchievementClick()
	{
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<AchiPanelNew>(true);
            
            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(AchiPanelNew), fc);
    }

    /// <summary>
    /// The shop action opens nothing itself: it dispatches event 15001, while MallPanel is passed
    /// only to decide whether the tween and delay apply.
    /// </summary>
    private void OnBtnShopClick()
    {
        System.Action fc = delegate
        {
            EventDispatcher.Instance.DispatchEvent(15001);
        };
        GeneralMainUITweenHandle(typeof(MallPanel), fc);
    }

	/// <summary>
	/// The board action shows the announcement panel but, unlike most neighbours, does not call
	/// SetMSPrimaryGO(false).
	/// </summary>
	private void OnEntrusClick()
	{
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<AnnouncementPanel>(true);
        };
        GeneralMainUITweenHandle(typeof(AnnouncementPanel), fc);
    }

    /// <summary>
    /// Friend and chat both go through the controller's ShowChatPanel, passing 2 and 1
    /// respectively; the type given to the tween check is FriendPanel or GlobalChatPanel.
    /// </summary>
    private void OnBtnFriendClick()
    {
        System.Action fc = delegate
        {
            _controller.ShowChatPanel(true, 2);
        };
        GeneralMainUITweenHandle(typeof(FriendPanel), fc);
    }

    private void OnBtnChatClick()
    {
        System.Action fc = delegate
        {
            _controller.ShowChatPanel(true, 1);
        };
        GeneralMainUITweenHandle(typeof(GlobalChatPanel), fc);
    }

    private void OnBtnSiginClick()
    {
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<SignInPanelNew>(true);
            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(SignInPanelNew), fc);
    }

    #region 比赛相关
    /// <summary>
    /// Both matchmaking queue handlers are subscribed in InitEvent but do nothing and return null.
    /// </summary>
    object OnMatchmakingEnterMatchQueue(string eventName, params object[] args)
    {
        return null;
    }
    object OnMatchmakingLeaveMatchQueue(string eventName, params object[] args)
    {
        return null;
    }
    #endregion

	/// <summary>
	/// Shows the newest global chat message in the preview labels. Because the mode is set to
	/// Global first, the Global case is the one taken; with an empty history the labels keep their
	/// previous text. Example: a history of three messages shows list[2] as "name:" plus its
	/// content.
	/// </summary>
	object OnReveiveMessage(string eventName, params object[] args)
	{
		CurChatShowType = GlobalChatShowType.Global;
		List<ChatMessageInfo> list = null;
		switch (CurChatShowType)
		{
			case GlobalChatShowType.Global:
				list = RelationManager.Instance.GlobalChatHistory;
				if (list.Count > 0)
				{
					ChatMessageInfo last = list[list.Count - 1];
					TextChatName.text = string.Format("{0}:", last.sendName);
					TextChatContent.text = last.content;
					// The layout rebuild is queued 0.1 seconds later on the main thread,
					// rebuilding the labels' parent first and then the name label so their sizes
					// follow the new text.
					Loom.QueueOnMainThreadWithDely(delegate
					{
						RectTransform Parent = TextChatName.transform.parent.gameObject.transform as RectTransform;
						LayoutRebuilder.ForceRebuildLayoutImmediate(Parent);
                        LayoutRebuilder.ForceRebuildLayoutImmediate(TextChatName.transform as RectTransform);
                    }, 0.1f);
				}
				break;
			case GlobalChatShowType.Union:
				break;
		}
		return null;
	}

    /// <summary>
    /// On a successful player-info update, asks the red point controller to re-check the library
    /// tag.
    /// </summary>
    object OnUpdateLibrary(string eventName, params object[] args)
    {
        USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kLibrary);
        return null;
    }

	void OnEmterGameClick()
	{
        // When the explore model reports IsStepOut, the click resumes the adventure and returns
        // without opening level select or running the tween check.
        if (Singleton<ExploreModel>.Instance.IsStepOut)
        {
            ExploreManager.Instance.AdventureContinueGameHandle();
            return;
        }
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<ExploreLevelSelectPanel>(true);

            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(ExploreLevelSelectPanel), fc);
	}

	void OnBeginNromalMatchClick()
	{
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<RankingPanel>(true);
            
            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(RankingPanel), fc);
	}

    void OnBtnpokemonClick()
    {
        System.Action fc = delegate
        {
            // Order inside the action: primary objects hidden, event 15004 and the layout-enable
            // event dispatched, panel shown, then the guide trigger fired last.
            InfoManager.Instance.SetMSPrimaryGO(false);

            EventDispatcher.Instance.DispatchEvent(15004);

            EventDispatcher.Instance.DispatchEvent(GameEventConst.kEnableMainsceneOtherLayoutGO);
            UIManager.Instance.ShowUI<PokemonPanel>(true);

            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnClickPokemonPanel);
        };
        GeneralMainUITweenHandle(typeof(PokemonPanel), fc);
    }

    void OnSingleModeClick()
    {
        System.Action fc = delegate
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kEnableSiglePanelLauyotGO);

            UIManager.Instance.ShowUI<SigPanelNew>(true);

            InfoManager.Instance.SetMSPrimaryGO(false);

            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnPlaySingleModeEntry);
        };
        GeneralMainUITweenHandle(typeof(SigPanelNew), fc);

		// This guide event fires immediately on click. When the tween is allowed the action is
		// delayed, so kOnEnterSingleModeNew precedes kOnPlaySingleModeEntry; when it is not, the
		// action runs synchronously inside GeneralMainUITweenHandle and the order is reversed.
		GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnEnterSingleModeNew);
	}
    void OnTrainClick()
    {
        System.Action fc = delegate
        {
            // Train dispatches the same layout event as single mode before showing its own panel.
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kEnableSiglePanelLauyotGO);

            UIManager.Instance.ShowUI<TrainPanel>(true);

            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(TrainPanel), fc);
    }
    void OnPractiClick()
    {
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<TrainGroundPanel>(true);

            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(TrainGroundPanel), fc);
    }

    void OnDailyTaskClick()
    {
        System.Action fc = delegate
        {
            UIManager.Instance.ShowUI<DailyMissionPanel>(true);

            InfoManager.Instance.SetMSPrimaryGO(false);
        };
        GeneralMainUITweenHandle(typeof(DailyMissionPanel), fc);

    }

    void OnToShellSceneClick()
    {
        // Loads the scene by its name string asynchronously; no tween check applies to this
        // button.
        SceneManager.Instance.LoadSceneAsync("ShellScene");
    }

    /// <summary>
    /// Runs action now or later. If IsAllowMainUIScaleTween(type) is true, event 15006 is
    /// dispatched, the type is logged, and action is queued on the main thread after
    /// CurMainScCtr.DelayUIOpenTime; otherwise action runs synchronously. A null action is skipped
    /// in both branches, though 15006 is still dispatched when the tween is allowed.
    /// </summary>
    private void GeneralMainUITweenHandle(System.Type type, System.Action action)
    {
        if (UIManager.Instance.IsAllowMainUIScaleTween(type))
        {
            EventDispatcher.Instance.DispatchEvent(15006);
            Debug.Log("type =" + type);
            if (action != null)
            {
                Loom.QueueOnMainThreadWithDely(action, InfoManager.Instance.CurMainScCtr.DelayUIOpenTime);
            }
        }
        else if (action != null)
        {
            action();
        }
    }
}
