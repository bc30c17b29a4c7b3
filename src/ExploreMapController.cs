/*
 * Runs the exploration map scene. Awake builds and registers the UI panels, then Start prepares
 * the model and effect controllers before Init. Init spawns the player, the event, portal and
 * PvP-center triggers from ExploreModel data and MapPointSettings, and places the player. Each
 * frame, unless locked or transferring, Update redraws the path markers, turns a tap into a
 * NavMeshAgent destination, drives the move animation, drains vigor, and checks the triggers. A
 * tap sets the current event, portal and center triggers, which later checks and the arrival test
 * read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class ExploreMapController : USingleton<ExploreMapController>
{

  #region Scene
  public GameObject PlayerPrefab;
  public Transform PlayerParent;

  public GameObject WalkingPointPrefab;
  public Transform OtherContainer;

  public GameObject MapConfigGO;
  public Transform EventContainer;

  public Transform PortalContainer;

  public Transform PvPCenterContainer;

  GameObject curPlayer;
  NavMeshAgent curAgent;
  Animator curPlayerAnim;
  MapPointSettings curMapSettings;

  bool isMoving;
  bool isActivingEvent;
  bool isTransfering;
  bool isLocking;

  Vector3 fingerPos;
  Vector3 destPos;
  Vector3 globalClickPressedScreenPos;

  float calcStartTime;
  int travelDist;
  Vector3 oldFramePos;

  ExploreEventTrigger curEventTrigger;
  ExplorePortalTrigger curPortalTrigger;
  ExplorePvPCenterTrigger centerTrigger;

  public GameObject CurPlayer { get { return curPlayer; } }
  public NavMeshAgent CurAgent { get { return curAgent; } }
  public Animator CurPlayerAnim { get { return curPlayerAnim; } }
  public MapPointSettings CurMapSettings { get { return curMapSettings; } }
  public Camera CurCamera { get { return Camera.main; } }
  private GlobalCanvas GlobalCanva { get { return UIManager.Instance.GlobalCanvas; } }

  public bool IsMoving { get { return isMoving; } set { isMoving = value; } }
  public bool IsActivingEvent { get { return isActivingEvent; } set { isActivingEvent = value; } }
  public bool IsTransfering { get { return isTransfering; } set { isTransfering = value; } }
  public bool IsLocking { get { return isLocking; } set { isLocking = value; } }

  public ExploreEventTrigger CurEventTrigger { get { return curEventTrigger; } set { curEventTrigger = value; } }
  public List<ExploreEventTrigger> AllEventTrigger { get { return allEventTrigger; } }
  public ExplorePortalTrigger CurPortalTrigger { get { return curPortalTrigger; } set { curPortalTrigger = value; } }
  public List<ExplorePortalTrigger> TotalPortalTrigger { get { return allPortalTrigger; } }
  /// <summary>
  /// When no center trigger has been set, the getter searches PvPCenterContainer each time without
  /// storing the result. Init never assigns the spawned center object to the field, so that search
  /// is how callers reach it.
  /// </summary>
  public ExplorePvPCenterTrigger CenterTrigger { get { return centerTrigger == null ? PvPCenterContainer.GetComponentInChildren<ExplorePvPCenterTrigger>() : centerTrigger; } set { centerTrigger = value; } }

  /// <summary>
  /// Arrival counts when the agent is enabled and either less than 0.1 units of path remain or the
  /// player is already inside the area of the selected event, PvP center or portal.
  /// DrawWayPointForMoving uses it to clear the markers early.
  /// </summary>
  bool isReachTargetPosition
  {
    get
    {
      return curAgent != null && curAgent.enabled && (Mathf.Abs(curAgent.remainingDistance) < 0.1f
                                                      || (curEventTrigger != null && curEventTrigger.IsInEventArea)
                                                      || (centerTrigger != null && centerTrigger.IsNearPvPCenter)
                                                      || (curPortalTrigger != null && curPortalTrigger.IsInPortalCenter));
    }
  }

  /// <summary>
  /// Both fields carry over between frames: smoothDeltaPosition is the running blend in
  /// CalculateSomthMove, and velocity keeps its last value on frames with a near-zero deltaTime.
  /// </summary>
  Vector2 smoothDeltaPosition = Vector2.zero;
  Vector2 velocity = Vector2.zero;

  List<ExploreEventTrigger> allEventTrigger = new List<ExploreEventTrigger>();
  List<ExplorePortalTrigger> allPortalTrigger = new List<ExplorePortalTrigger>();

  [Header("自动寻路速度-手动探索")]
  public float manualFindPathSpeed = 1.5f;

  [Header("传送门统一传送速度-摄像机")]
  public float portalGeneralSpeed = 5;

  [Header("传送门离开特效延迟操作时间")]
  public float portalLeaveTime = 0.8f;

  [Header("传送门出现特效延迟操作时间")]
  public float portalAppearTime = 0.8f;

  [Header("需要重置的行走距离（越大体力消耗越慢）")]
  public int travelDistReset = 50;

  [Header("计算消耗精力的间隔时间（越大体力消耗越慢）")]
  public float calcInterval = 0.1f;

  [Header("PvP对战中心传送速度-摄像机")]
  public float pvpCenterSpeed = 10;

  [Header("寻路时最近两点间的固定距离")]
  public float twoPointFixedDist = 0.47f;

  #endregion

  #region Panel

  [Header("面板位置")]
  public Transform UILayout;
  public Transform PopupLayout;

  [Header("注册UI面板")]
  public GameObject basePanelGO;
  public GameObject hintPanelGO;
  public GameObject autoHintPanelGO;
  public GameObject exploreTeamPanelGO;
  public GameObject exploreSelPanelGO;
  public GameObject exploreExRewardGO;
  public GameObject exploreRewardGO;
  public GameObject explorePurchaseVigorGO;
  public GameObject exploreFullPowerHintGO;
  public GameObject exploreFinishPanelGO;
  public GameObject exploreQstPanelGO;
  public GameObject exploreSelOptionsPanelGO;
  public GameObject exploreStarRewardPanelGO;
  public GameObject exploreMapBannerGO;
  public GameObject explorePVPBannerGO;
  public GameObject explorePVEBannerGO;


  ExplorePanel basePanel;
  ExploreHintPanel hintPanel;
  AutoExplorePanel autoIconPanel;
  ExploreConfirmPanel exploreConPanel;
  ExploreSelectTeamPanel exploreSelPanel;
  ExploreExtraRewardPanel exploreExRewardPanel;
  ExploreRewardEventPanel exploreRewardEventPanel;
  ExplorePurchaseVigorPanel explorePurchaseVigorPanel;
  ExploreFullPowerHintPanel exploreFullPowerHintPanel;
  ExploreFinishPanel explofinishPanel;
  ExploreQuestionEventPanel exploreQstEventPanel;
  ExploreSelOptionsEventPanel exploreSelOptEventPanel;
  ExploreStarRewardPanel exploreStarRewardPanel;
  ExploreMapBanner exploreMapBanner;
  ExplorePVEBanner explorePVEBanner;
  ExplorePVPBanner explorePVPBanner;
  public ExplorePanel BasePanel { get { return basePanel; } }
  public AutoExplorePanel AutoPanel { get { return autoIconPanel; } }

  protected override void Awake()
  {
    base.Awake();
    InitController();
  }
  void Start()
  {
    USingleton<MainSceneModelController>.Instance.Init();
    USingleton<ExploreEffectController>.Instance.Init();
    Init();
  }

  #endregion

  #region 管理模块
  public void Init()
  {
    GlobalCanva.SetGlobalClickIgnore(true);

    curPlayer = Util.Instantiate(PlayerPrefab, PlayerParent);
    curMapSettings = MapConfigGO.GetComponent<MapPointSettings>();

    curPlayerAnim = curPlayer.GetComponent<Animator>();
    curAgent = Util.GetComponent<NavMeshAgent>(curPlayer, true);
    curAgent.angularSpeed = 360;
    curAgent.acceleration = 100;

    Util.GetComponent<CapsuleCollider>(curPlayer, true);

    // The loop runs in reverse, so allEventTrigger ends up in the reverse order of CurEventInfos.
    // An event whose tag has no prefab in the map settings is skipped and never gets a trigger.
    for (int i = Singleton<ExploreModel>.Instance.CurEventInfos.Count - 1; i >= 0; i--)
    {
      var infomation = Singleton<ExploreModel>.Instance.CurEventInfos[i];
      var eventPointTrans = curMapSettings.GetEventPrefab(infomation.eventTag.ToString());

      if (eventPointTrans != null)
      {
        var obj = Util.Instantiate<ExploreEventTrigger>(eventPointTrans, EventContainer);
        obj.eventInfo = infomation;
        obj.InitTrigger(curMapSettings);
        allEventTrigger.Add(obj);
      }
    }

    for (int i = Singleton<ExploreModel>.Instance.CurPortalInfos.Count - 1; i >= 0; i--)
    {
      var infomation = Singleton<ExploreModel>.Instance.CurPortalInfos[i];
      // The portal position here only decides whether to spawn. The new portal is not moved to it
      // in this method.
      var eventPoint = curMapSettings.GetPortalPos(infomation.portalID);

      if (eventPoint != null && curMapSettings.MapPortalPrefab != null)
      {
        var obj = Util.Instantiate<ExplorePortalTrigger>(curMapSettings.MapPortalPrefab, PortalContainer);
        obj.portalInfo = infomation;
        obj.InitTrigger(curMapSettings);
        obj.SetGeneralPortalSpeed(portalGeneralSpeed);
        allPortalTrigger.Add(obj);
      }
    }

    // The PvP center is spawned only when both its point and its prefab are set. It is not stored
    // in centerTrigger.
    if (curMapSettings.PvPCenterPoint != null && curMapSettings.PvPCenterPrefab != null)
    {
      var obj = Util.Instantiate<ExplorePvPCenterTrigger>(curMapSettings.PvPCenterPrefab, PvPCenterContainer);
      obj.transform.position = curMapSettings.PvPCenterPoint.transform.position;
      obj.SetGeneralPortalSpeed(pvpCenterSpeed);
    }

    // Start from the origin point, then override. Stepping out or returning from battle restores
    // RealTimePos and clears only IsStepOut. A reconnect prefers the locally stored position when
    // a storage key exists and otherwise uses the server position.
    curPlayer.transform.position = curMapSettings.OriginPlayerPoint.transform.position;
    if (Singleton<ExploreModel>.Instance.IsStepOut || Singleton<ExploreModel>.Instance.IsBackFromBattle)
    {
      curPlayer.transform.position = Singleton<ExploreModel>.Instance.RealTimePos;
      Singleton<ExploreModel>.Instance.IsStepOut = false;
    }
    else if (Singleton<ExploreModel>.Instance.IsReconnected)
    {
      if (Singleton<ExploreModel>.Instance.HasStorageInfoKey)
      {
        DYLogger.Log("读取本地记录的坐标数据");
        Vector3 routePos = Singleton<SiginResetManager>.Instance.GetAdventureRTPos();
        curPlayer.transform.position = routePos;
        DYLogger.Log("本地记录玩家位置:" + curPlayer.transform.position);
      }
      else
      {
        DYLogger.Log("读取服务器坐标数据");
        curPlayer.transform.position = Singleton<ExploreModel>.Instance.RealTimePos;
      }
    }
    // Seeding oldFramePos with the final position makes the first movement delta zero, so a
    // teleport does not read as motion. Seeding destPos keeps the target from pointing at the
    // world origin.
    oldFramePos = curPlayer.transform.position;
    destPos = curPlayer.transform.position;
    Util.GetComponent<ExploreCameraForArt>(CurCamera.gameObject, true).InitCamera();
  }

  /// <summary>
  /// Called from Awake, so every panel exists and is registered before Start runs Init. The base
  /// panel is created visible and the popups hidden. The auto panel is taken from an existing
  /// object rather than created.
  /// </summary>
  public void InitController()
  {
    basePanel = UIManager.Instance.CreateUI<ExplorePanel>(basePanelGO, UILayout.transform, true);
    UIManager.Instance.RegistUI(basePanel);

    autoIconPanel = autoHintPanelGO.GetComponent<AutoExplorePanel>();
    UIManager.Instance.RegistUI(autoIconPanel);

    hintPanel = UIManager.Instance.CreateUI<ExploreHintPanel>(hintPanelGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(hintPanel);

    exploreConPanel = UIManager.Instance.CreateUI<ExploreConfirmPanel>(exploreTeamPanelGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(exploreConPanel);

    exploreSelPanel = UIManager.Instance.CreateUI<ExploreSelectTeamPanel>(exploreSelPanelGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(exploreSelPanel);

    exploreExRewardPanel = UIManager.Instance.CreateUI<ExploreExtraRewardPanel>(exploreExRewardGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(exploreExRewardPanel);

    exploreRewardEventPanel = UIManager.Instance.CreateUI<ExploreRewardEventPanel>(exploreRewardGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(exploreRewardEventPanel);

    explorePurchaseVigorPanel = UIManager.Instance.CreateUI<ExplorePurchaseVigorPanel>(explorePurchaseVigorGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(explorePurchaseVigorPanel);

    exploreFullPowerHintPanel = UIManager.Instance.CreateUI<ExploreFullPowerHintPanel>(exploreFullPowerHintGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(exploreFullPowerHintPanel);

    explofinishPanel = UIManager.Instance.CreateUI<ExploreFinishPanel>(exploreFinishPanelGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(explofinishPanel);

    exploreQstEventPanel = UIManager.Instance.CreateUI<ExploreQuestionEventPanel>(exploreQstPanelGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(exploreQstEventPanel);

    exploreSelOptEventPanel = UIManager.Instance.CreateUI<ExploreSelOptionsEventPanel>(exploreSelOptionsPanelGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(exploreSelOptEventPanel);

    exploreStarRewardPanel = UIManager.Instance.CreateUI<ExploreStarRewardPanel>(exploreStarRewardPanelGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(exploreStarRewardPanel);

    exploreMapBanner = UIManager.Instance.CreateUI<ExploreMapBanner>(exploreMapBannerGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(exploreMapBanner);

    explorePVEBanner = UIManager.Instance.CreateUI<ExplorePVEBanner>(explorePVEBannerGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(explorePVEBanner);

    explorePVPBanner = UIManager.Instance.CreateUI<ExplorePVPBanner>(explorePVPBannerGO, PopupLayout.transform, false);
    UIManager.Instance.RegistUI(explorePVPBanner);
  }
  #endregion

  #region 控制器
  public void StopMoving()
  {
    curAgent.isStopped = true;
  }

  public void ContinueMoving()
  {
    curAgent.isStopped = false;
  }


  /// <summary>
  /// The order matters: markers are drawn from the path set on the previous tap, and the trigger
  /// checks read the triggers that CheckPlayerMoving may have replaced this frame. While locked or
  /// transferring, none of this runs, so no vigor is drained and no trigger fires.
  /// </summary>
  void Update()
  {
    if (isLocking || isTransfering)
    {
      return;
    }

    DrawWayPointForMoving();
    CheckPlayerMoving();
    CheckMonsterPatrol();
    CheckEventStatus();
    CheckPortalStatus();
    CheckPvPCenterStatus();
  }

  void CheckPlayerMoving()
  {
    // Speed is forced back to manualFindPathSpeed every frame, so any speed set on the agent
    // elsewhere lasts at most until the next frame.
    if (curAgent.isActiveAndEnabled)
    {
      CalculateSomthMove();
    }

    curAgent.speed = manualFindPathSpeed;

    //射线判断是否触碰到UI
    if (Util.IsTouchedUI())
    {
      // A tap over UI never sets a destination. It can only show the global click effect.
      CheckShowGlobalClickEffectUpdate();
      return;
    }

    if (Util.GetPointerUp())
    {
      fingerPos = Util.GetPointerPos();

      var ray = Camera.main.ScreenPointToRay(fingerPos);
      RaycastHit raycast;
      if (Physics.Raycast(ray, out raycast))
      {
        destPos = raycast.point;
        // The look target uses the player's own height, so the player turns only about the
        // vertical axis.
        Vector3 destPosLock = new Vector3(raycast.point.x, curPlayer.transform.position.y, raycast.point.z);
        curPlayer.transform.LookAt(destPosLock);
        curAgent.SetDestination(destPos);
        isMoving = true;

        // curEventTrigger is replaced only when the hit has the ExploreEvent tag, so tapping plain
        // ground keeps the previous event selected. The portal and center triggers are overwritten
        // on every hit and become null when the hit object lacks the component.
        if (raycast.collider.CompareTag("ExploreEvent"))
        {
          curEventTrigger = raycast.collider.GetComponent<ExploreEventTrigger>();
        }

        curPortalTrigger = raycast.collider.GetComponent<ExplorePortalTrigger>();
        centerTrigger = raycast.collider.GetComponent<ExplorePvPCenterTrigger>();
      }
    }

    // The tap can set isMoving after CalculateSomthMove ran, so vigor starts draining on the tap
    // frame. The next frame recomputes isMoving from the actual motion.
    if (isMoving)
    {
      CalculateVigor();
    }
  }

  /// <summary>
  /// Motion is split into the player's right and forward axes, so vertical movement is ignored.
  /// Example at deltaTime 0.016: smooth is about 0.107. Starting from zero, a forward step of 0.024
  /// gives a smoothed y of 0.00256 and a velocity of 0.16, which is above 0.1, so the move
  /// animation turns on if more than 0.1 of the path remains.
  /// </summary>
  void CalculateSomthMove()
  {
    //根据agent的速度矢量方向（世界坐标）分解出角色前进方向和右方向的归一化速度向量
    var worldDelatPosition = curPlayer.transform.position - oldFramePos;
    float x = Vector3.Dot(curPlayer.transform.right, worldDelatPosition);
    float y = Vector3.Dot(curPlayer.transform.forward, worldDelatPosition);
    Vector2 deltaPosition = new Vector2(x, y);
    //通过将速度进行平滑插值处理解决最终加速度不连续（突变）的问题
    float smooth = Mathf.Min(1, Time.deltaTime / 0.15f);
    smoothDeltaPosition = Vector2.Lerp(smoothDeltaPosition, deltaPosition, smooth);
    //计算角色的速度∨=距离/时间
    if (Time.deltaTime > 1e-15)
    {
      velocity = smoothDeltaPosition / Time.deltaTime;
    }

    isMoving = velocity.magnitude > 0.1 && curAgent.remainingDistance > 0.1;
    curPlayerAnim.SetBool("move", isMoving);
    oldFramePos = curPlayer.transform.position;
  }

  /// <summary>
  /// Each calcInterval of moving adds one to travelDist, and every travelDistReset ticks cost one
  /// vigor, clamped to the range 0 to OriginVigor. With the defaults of 0.1 and 50, that is one
  /// vigor per 5 seconds of movement. The timer resets to zero rather than carrying the overshoot,
  /// so at low frame rates there is at most one tick per frame.
  /// </summary>
  void CalculateVigor()
  {
    calcStartTime += Time.deltaTime;
    if (calcStartTime >= calcInterval)
    {
      travelDist++;
      if (travelDist >= travelDistReset)
      {
        Singleton<ExploreModel>.Instance.CurVigor--;
        Singleton<ExploreModel>.Instance.CurVigor = Mathf.Clamp(Singleton<ExploreModel>.Instance.CurVigor, 0,
          Singleton<ExploreModel>.Instance.OriginVigor);
        EventDispatcher.Instance.DispatchEvent(SceneEventDef.Explore_UpdateAdventureGO);
        travelDist = 0;
      }
      calcStartTime = 0;
    }
  }

  /// <summary>
  /// Fires a manual event once its trigger reports IsChecked. isActivingEvent then blocks further
  /// firing until another caller resets it through the public setter.
  /// </summary>
  void CheckEventStatus()
  {
    if (curEventTrigger != null && !isActivingEvent && !curEventTrigger.IsAutoTrigger && curEventTrigger.IsChecked)
    {
      curEventTrigger.OnTriggerNoProtocolHandle();
      isActivingEvent = true;
    }
  }

  /// <summary>
  /// The hint appears when the buff reward count has reached the number of reward infos, including
  /// when both are zero. Clearing centerTrigger makes this run once per tap on the center.
  /// </summary>
  void CheckPvPCenterStatus()
  {
    if (centerTrigger != null && centerTrigger.IsNearPvPCenter)
    {
      if (Singleton<ExploreModel>.Instance.CurBuffRewardCount >= Singleton<ExploreModel>.Instance.CurRewardInfos.Count)
      {
        UIManager.Instance.ShowUI<ExploreFullPowerHintPanel>(true, new object[0]);
      }
      centerTrigger = null;
    }
  }

  /// <summary>
  /// Only active portals send the player, and only once the player is at the portal center.
  /// curPortalTrigger is not cleared here.
  /// </summary>
  void CheckPortalStatus()
  {
    if (curPortalTrigger != null && curPortalTrigger.portalInfo.portalActived && curPortalTrigger.IsInPortalCenter)
    {
      curPortalTrigger.SendToPortalDestnation();
    }
  }

  /// <summary>
  /// Patrol runs only for unfinished events that have a patrol value. The name display is refreshed
  /// for every trigger on every frame.
  /// </summary>
  void CheckMonsterPatrol()
  {
    for (int i = 0; i < allEventTrigger.Count; i++)
    {
      if (!string.IsNullOrEmpty(allEventTrigger[i].eventInfo.eventPatrol) && !allEventTrigger[i].eventInfo.eventFinished)
      {
        allEventTrigger[i].OnTriggerMonsterPatrol();
      }
      allEventTrigger[i].OnTriggerShowEventName(allEventTrigger[i].IsShowEventName);
    }
  }

  /// <summary>
  /// This overload can only show the panel. When show is false it does nothing.
  /// </summary>
  public void ShowExploreFinishPanel(bool show, bool isAuto, int oldStarRank, List<AdventureCompleteRewardInfo> tempRewards)
  {
    if (explofinishPanel != null && show)
      explofinishPanel.Show(show, isAuto, oldStarRank, tempRewards);
  }

  /// <summary>
  /// Unlike the overload above, this one passes false through, so it is the way to hide the panel.
  /// </summary>
  public void ShowExploreFinishPanel(bool show)
  {
    if (explofinishPanel != null)
      explofinishPanel.Show(show);
  }

  #endregion

  #region 路径生成

  /// <summary>
  /// Markers are rebuilt from scratch every frame from the agent's current path, and a path with
  /// fewer than two corners leaves the old markers in place. The end-point arrow effect is cached
  /// through SaveEffect and reactivated on later frames instead of being recreated.
  /// </summary>
  void DrawWayPointForMoving()
  {
    var path = curAgent.path;
    if (path == null || path.corners.Length < 2)
    {
      return;
    }

    Util.ClearChild(OtherContainer);

    //一定显示终点方向箭头
    var arrow = USingleton<ExploreEffectController>.Instance.GetUsualEffect(ExploreEffectName.kTargetArrow);
    if (arrow != null)
    {
      arrow.gameObject.SetActive(true);
      arrow.transform.position = path.corners[path.corners.Length - 1];
    }
    else
    {
      arrow = USingleton<ExploreEffectController>.Instance
        .ShowEffect(ExploreEffectName.kTargetArrow, path.corners[path.corners.Length - 1]);
      USingleton<ExploreEffectController>.Instance.SaveEffect(ExploreEffectName.kTargetArrow, arrow);
    }

    // 根据拐点画箭头
    // 差值点计算
    float lenth = 0;    // 每段长度
    float lenX = 0;
    float lenY = 0;
    float lenZ = 0;
    int spaceNum = 0; // 每段中间断的差值点个数

    // lastPoint starts at the final corner, so no walking point is drawn on the corner where the
    // arrow sits.
    Vector3 lastPoint = curAgent.path.corners[curAgent.path.corners.Length - 1];

    //定义最前面那个点不动
    for (int i = curAgent.path.corners.Length - 2; i >= 0; i--)
    {
      var p0 = curAgent.path.corners[i];
      var p1 = curAgent.path.corners[i + 1];

      lenX = p0.x - p1.x;
      lenY = p0.y - p1.y;
      lenZ = p0.z - p1.z;

      lenth = Mathf.Sqrt(lenX * lenX + lenY * lenY + lenZ * lenZ);

      // spaceNum计算差值间距个数
      spaceNum = Mathf.CeilToInt(lenth / twoPointFixedDist);

      // Any point closer than half the spacing to the last placed point is dropped, which keeps
      // markers from bunching at corners.
      if ((p1 - lastPoint).magnitude > twoPointFixedDist / 2f)
      {
        var g = Util.Instantiate(WalkingPointPrefab, OtherContainer);
        g.transform.position = p1;
        lastPoint = p1;
      }

      for (int j = 0; j < spaceNum; j++)
      {
        float x = p1.x + j * twoPointFixedDist * lenX / lenth;
        float y = p1.y + j * twoPointFixedDist * lenY / lenth;
        float z = p1.z + j * twoPointFixedDist * lenZ / lenth;

        var newPos = new Vector3(x, y, z);

        if ((newPos - lastPoint).magnitude > twoPointFixedDist / 2f)
        {
          var g = Util.Instantiate(WalkingPointPrefab, OtherContainer);
          g.transform.position = newPos;
          lastPoint = newPos;
        }
      }

      if ((p0 - lastPoint).magnitude > twoPointFixedDist / 2f)
      {
        var g = Util.Instantiate(WalkingPointPrefab, OtherContainer);
        g.transform.position = p0;
        lastPoint = p0;
      }
    }

    // While the arrival test holds, the markers are cleared and the arrow is hidden at the end of
    // each frame's rebuild.
    if (isReachTargetPosition)
    {
      Util.ClearChild(OtherContainer);
      arrow.gameObject.SetActive(false);
    }
  }

  /// <summary>
  /// The effect shows only when the release position exactly equals the press position. Any drag
  /// suppresses it. The press position persists from the last press over UI.
  /// </summary>
  void CheckShowGlobalClickEffectUpdate()
  {

    if (Util.GetPointerDown())
    {
      globalClickPressedScreenPos = Util.GetPointerPos();
    }

    if (Util.GetPointerUp())
    {
      var touchPos = Util.GetPointerPos();
      if (globalClickPressedScreenPos == touchPos)
      {
        GlobalCanva.ShowGlobalClickEffect(touchPos);
      }
    }
  }
  #endregion

}
