/*
 * Sets up the battle scene. InitController registers this controller with BattleManager, fetches
 * each sub-controller component from its assigned GameObject and initialises it, queues model
 * loading and sends the standby request. It also starts async loads of card avatar info for each
 * tag from GetBattlePokemonList. After that, Update drains a message queue of IQueueble items, but
 * only while the animation queue is empty and BattleManager's stop flags are clear, so queued 3D
 * animation finishes before the next message is handled. The camera helpers fire triggers on the
 * scene's Animator and run a callback 0.1 seconds after the clip length. ExitGame resets
 * BattleManager and either continues the adventure or loads MainScene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;
using SprotoType;
using DG.Tweening;
using Scene = SprotoType.c2s.scene;

/// <summary>
/// The GameObject fields are where InitController fetches each controller component from; public
/// fields with Header are edited in the Unity inspector.
/// </summary>
public class BattleSceneController : BaseSceneController
{
    //有多种情况的UI Content panel 挂这里  战败 战斗奖励,掉宝 
    public Transform PopPanelLayout;
    public Camera CamDefault;
    public Canvas CanvasUI;
    public Camera SkillEXCamera;
    public Transform CameraDefayltPos;
    public Transform CameraOriginPos;

    [Header("出生特效持续时间")]
    public float BornEftTime = 0.7f;
    [Header("精灵出生后滞留时间")]
    public float PokeStayTime = 1.0f;
    [Header("大小受击动画临界值")]
    [Range(0.2f, 2.0f)]
    public float DmgMaxOrMinAniModify = 0.2f;
    [Header("非循环特效队列时间")]
    public float NotLopEftDura = 0.5f;
    [Header("大招相关")]
    public GameObject SkillEftGO;
    public GameObject SceneEvnGO;
    [Header("controllers")]
    public GameObject BattleAnimationControllerGO;
    public GameObject BattleEffectControllerGO;
    public GameObject BattleAudioControllerGO;
    public GameObject BattleCameraControllerGO;
    public GameObject BattleArrowControllerGO;
    public GameObject BattleModelControllerGO;
    public GameObject BattleConfigContainerGO;

    private BattleAnimateController _animateController;
    private BattleEffectController _effectController;
    private BattleAudioController _audioController;
    private BattleCameraController _cameraController;
    private BattleArrowController _arrowController;
    private BattleModelController _modelController;
    private BattleAniConfigContainer _aniConfig;

    public GameObject BattleAreaGO;
    public GameObject BattleUIRootGO;

    /// <summary>
    /// 消息队列轮询器
    /// </summary>
    private BaseQueueLooper _messageQueueLopper = new BaseQueueLooper();
    private BattleArea3D _battleArea;
    private BattleUIRoot _battleUICtro;

    [Header("面板时间")]
    public float StartPanelTime = 1.5f;
    public float StagePanelTime = 1.5f;
    public float RoundTime = 1.5f;
    [Header("手牌面板和能量面板队列时间")]
    public float CardLayoutStayTime = 1.0f;

    public RawImage EffectImage;
    public Camera EffectCamera;
    public Animator EffectAnimator;


    [Header("手牌展示动画指引index")]
    public List<int> CardShowGuideIndex;

    private Animator _globalAnimator;
    private RuntimeAnimatorController _defaultAnimatorController;
    /// <summary>
    /// Filled by InitController's async asset callbacks, keyed by tag. Entries appear only as each
    /// load completes, so lookups made earlier find nothing.
    /// </summary>
    private Dictionary<int, PokemonCardAvatarInfo> _preLoadAvatar = new Dictionary<int, PokemonCardAvatarInfo>();
    private AnimatorStateInfo _defaultAnimatorControllerState = new AnimatorStateInfo();

    public BattleAnimateController AnimateController { get { return _animateController; } }
    public BattleEffectController EffectController { get { return _effectController; } }
    public BattleAudioController AudioController { get { return _audioController; } }
    public BattleCameraController CameraController { get { return _cameraController; } }
    public BattleArrowController ArrowController { get { return _arrowController; } }
    public BattleModelController ModelController { get { return _modelController; } }
    public BattleAniConfigContainer AniConfig { get { return _aniConfig; } }
    public BattleArea3D BattleArea { get { return _battleArea; } }
    public BattleUIRoot BattleUIRoot { get { return _battleUICtro; } }

    #region BGM
    [Header("BGM")]
    public DYAudioItem BattleBGM_1;
    public DYAudioItem BattleBGM_2;
    public DYAudioItem BattleBGM_3;
    #endregion

    [Header("伤害抖屏阈值")]
    public float DamageThreshold = 500.0f;
    [Header("伤害阶段延时")]
    public float DamageParseDely = 0.5f;

    protected override void InitController()
    {
        BattleManager.Instance.IsInMainScene = false;
        BattleManager.Instance.RegistController(this);
        BattleManager.Instance.pokeBuffTextStates.Clear();

        // The render texture matches the current screen size and has a 24-bit depth buffer. It is
        // set both as the camera's target and as the RawImage's texture, so the effect camera's
        // view shows up in the UI. EffectImage has to be assigned whenever EffectCamera is.
        if (EffectCamera != null)
        {
            RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
            EffectCamera.targetTexture = rt;
            EffectImage.texture = rt;
        }
        // The camera animation methods below use _globalAnimator directly, so they need an
        // Animator on this GameObject.
        _globalAnimator = GetComponent<Animator>();
        if (_globalAnimator != null)
        {
            _defaultAnimatorController = _globalAnimator.runtimeAnimatorController;
        }
        
        if(BattleConfigContainerGO != null)
        {
            _aniConfig = BattleConfigContainerGO.GetComponent<BattleAniConfigContainer>();
        }

        // BattleUtil and PokeLocalAction receive this controller before any sub-controller is
        // initialised.
        BattleUtil.Instance.Init(this);
        PokeLocalAction.Ins.SetController(this);

        // StartGame, called after these blocks, enqueues straight into _animateController, so that
        // controller has to exist by then.
        if(BattleAnimationControllerGO != null)
        {
            _animateController = BattleAnimationControllerGO.GetComponent<BattleAnimateController>();
            _animateController.Init(this);
        }

        if(BattleEffectControllerGO != null)
        {
            _effectController = BattleEffectControllerGO.GetComponent<BattleEffectController>();
            _effectController.Init(this);
        }

        // Unlike the other controllers, audio is fetched without a null check, so
        // BattleAudioControllerGO has to be assigned.
        _audioController = BattleAudioControllerGO.GetComponent<BattleAudioController>();
        _audioController.InitAutio();

        if(BattleCameraControllerGO != null)
        {
            _cameraController = BattleCameraControllerGO.GetComponent<BattleCameraController>();
            _cameraController.Init(this);
        }

        if(BattleAreaGO != null)
        {
            _battleArea = BattleAreaGO.GetComponent<BattleArea3D>();
            _battleArea.Init(this);
        }

        if(BattleUIRootGO != null)
        {
            _battleUICtro = BattleUIRootGO.GetComponent<BattleUIRoot>();
            _battleUICtro.Init(this);
        }

        if(BattleArrowControllerGO != null)
        {
            _arrowController = BattleArrowControllerGO.GetComponent<BattleArrowController>();
            _arrowController.Init(this);
        }

        if(BattleModelControllerGO != null)
        {
            _modelController = BattleModelControllerGO.GetComponent<BattleModelController>();
            _modelController.InitModleCtr();
        }

        StartGame();
        // Clearing IsStopAniQue lets Update process messages once the animation queue is empty. A
        // guide hold set by StartGame through IsStopMessageQueue stays in place.
        BattleManager.Instance.IsStopAniQue = false;
        UIManager.Instance.GlobalCanvas.SetGlobalClickIgnore(false);

        //是否打过完整的总面板,用于断线重连时设置小面板
        BattleManager.Instance._firstStageStart = false;
        BattleManager.Instance._secStageStart = false;
        BattleManager.Instance._thirdStageStart = false;

        //load avatar
        CardContainer container = GenericResourceManager.Instance.GetCardContainer();
        // Avatars are requested only when GetCardContainer returns a container; the container
        // itself is not used past this check.
        if (container != null)
        {
            List<int> battlePokemonList = BattleManager.Instance.GetBattlePokemonList();
            foreach (int pokemonTag in battlePokemonList)
            {
                // foreach gives each iteration its own pokemonTag, so each callback logs and
                // stores the tag it was started for.
                AssetManager.Instance.GetAssetAsync<CardContainer>(pokemonTag, (go, arg2) =>
                {
                    if (go == null)
                    {
                        DYLogger.LogError("get card info fail! poke tag:" + pokemonTag);
                        return;
                    }

                    PokemonCardAvatarInfo info = go.GetComponent<PokemonCardAvatarInfo>();
                    // Dictionary.Add throws on a duplicate key, so a tag listed twice makes the
                    // second callback throw.
                    _preLoadAvatar.Add(pokemonTag, info);
                });
            }
        }

        base.InitController();
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        // A round-pass event goes to OnQuitRound, which sends the continue request through
        // BattlePass.
        EventDispatcher.Instance.RegistEvent(EventDefine.BattleRoundPass, OnQuitRound);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(EventDefine.BattleRoundPass, OnQuitRound);
        // Restores normal time scale when events are removed, so any scale the battle set does not
        // carry over.
        Util.SetTimeScale(1.0f);
    }

    /// <summary>
    /// Returns null both for an unknown tag and for a tag whose load has not completed or returned
    /// nothing.
    /// </summary>
    public PokemonCardAvatarInfo GetPreloadAvatarInfo(int pokemonTag)
    {
        PokemonCardAvatarInfo info = null;
        if(_preLoadAvatar.TryGetValue(pokemonTag, out info))
        {
            return info;
        }

        return null;
    }

    /// <summary>
    /// 游戏开始主流程
    /// </summary>
    void StartGame()
    {
        //开始入栈
        _animateController.BattleAnimEnQueue(new ModelLoadQueue());
        // When the guide is on and its current step is listed in CardShowGuideIndex,
        // IsStopMessageQueue is set and Update processes no messages until something clears it.
        // Model loading has already been queued.
        if(GuideManager.Instance.IsGuideEnable 
            && CardShowGuideIndex.Contains(GuideManager.Instance.CurGuideIndex)){
            Debug.LogWarning("新手需要,暂时阻塞消息队列!!! 当前 GuideIndex" + GuideManager.Instance.CurGuideIndex);
            BattleManager.Instance.IsStopMessageQueue = true;
        }

        PlayerStandby();
    }

    // 开始 或 重连 都需要发送standby
    void PlayerStandby()
    {
        // The request goes out 0.2 seconds later on the main thread. The local standby flag is set
        // right after sending, without waiting for the response.
        Loom.QueueOnMainThreadWithDely(() =>
        {
            Debug.Log("Gameplay Send Standby");
            BattleManager.Instance.RPCGameplayStandbyReq(new RpcRspHandler((rpcRsp) =>
            {
                var rspVal = rpcRsp as SprotoType.c2s.gameplay_standby.response;
                // A false result exits through ExitGame(0, false), unless BattleRecordMgr reports
                // that a replay is playing.
                if (rspVal.result == false && !BattleRecordMgr.Instance.IsPlaying)
                {
                    // 结束场景
                    ExitGame(0, false);
                }
            }));
            BattleManager.Instance.SetLocalIsStandBy(true);
        }, 0.2f);
    }

    public void BattleContinue(RpcRspHandler onResponse)
    {
        //可能服务器没有直接断开,我们不做判断
        BattleManager.Instance.RPCGameplayContinueReq(onResponse);
    }

    public void BattlePass()
    {
        // Only a true result raises BattlePassEvent; a false result is dropped silently.
        this.BattleContinue(rpcRsp =>
        {
            var rspVal = rpcRsp as SprotoType.c2s.gameplay_continue.response;
            if (rspVal.result == true)
            {
                EventDispatcher.Instance.DispatchEvent(EventDefine.BattlePassEvent, null, true);
            }
        });
    }

    //发送弃权room_continue
    object OnQuitRound(string eventName, params object[] args)
    {
        BattlePass();
        return null;
    }

    public void ExitGame(int gameMode, bool isWin)
    {
        // gameMode is not read in this method; only isWin is passed on, in adventure mode.
        BattleManager.Instance.Reset();
        // A battle of an adventure run goes back to its map; only a PvP battle counts as one of its matches.
        if (!Singleton<ExploreModel>.Instance.IsNotExploreMode && !Singleton<ExploreModel>.Instance.IsStepOut)
        {
            // Both flags are set before AdventureContinueGameHandle is called, and the return
            // skips loading MainScene.
            Singleton<ExploreModel>.Instance.IsBackFromBattle = true;
            Singleton<ExploreModel>.Instance.IsLastPVEWin = isWin;
            ExploreManager.Instance.AdventureContinueGameHandle(Singleton<ExploreModel>.Instance.HasPvPGameMode);
            return;
        }
        // Reached outside adventure mode, or when IsStepOut is set.
        SceneManager.Instance.LoadSceneAsync("MainScene");
    }

    /// <summary>
    /// The Animator is turned off first so it cannot take back the transform set next;
    /// ResetCameraPos turns it on again.
    /// </summary>
    public void SetCameraToOfiginPos()
    {
        GetComponent<Animator>().enabled = false;
        CamDefault.transform.position = CameraOriginPos.position;
        CamDefault.transform.rotation = CameraOriginPos.rotation;
    }

    public void ResetCameraPos()
    {
        GetComponent<Animator>().enabled = true;
        CamDefault.transform.position = CameraDefayltPos.position;
        CamDefault.transform.rotation = CameraDefayltPos.rotation;
    }

    public void PlayStarCameraAni(Action hander)
    {
        _globalAnimator.SetTrigger("Start");
        // Example: a 2-second "Start" clip fires the handler 2.1 seconds after the trigger. The
        // length is looked up by clip name, so the clip has to share the trigger's name.
        float time = BattleUtil.Instance.GetClipLengthByClipName(_globalAnimator, "Start");
        Debug.Log(string.Format("当前相机转动动画时长:{0}", time));
        Loom.QueueOnMainThreadWithDely(() =>
        {
            if (hander != null)
            {
                hander();
            }
        }, time + 0.1f);
    }

    public void PlayReconnectCameraAni()
    {
        // Unlike the other camera methods, this one sets no wait and no callback.
        _globalAnimator.SetTrigger("AppearPanel");
    }

    public void PlayFinishCameraAni()
    {
        //在UI中设置事件
        Debug.Log("PlayFinishCameraAni");
        _globalAnimator.SetTrigger("End");
    }

    public void PlaySkillEXStandCameraAni(Action handler)
    {
        _globalAnimator.SetTrigger("skillex_standing");
        float eftTime = BattleUtil.Instance.GetClipLengthByClipName(_globalAnimator, "skillex_standing");
        Loom.QueueOnMainThreadWithDely(() =>
        {
            if (handler != null)
            {
                handler();
            }
        }, eftTime + 0.1f);
    }
    /// <summary>
    /// Same pattern as the forward skill animations: set the trigger, read the length of the clip
    /// with the same name, then run the handler 0.1 seconds after it ends.
    /// </summary>
    public void PlaySkillExStandCameraAniBack(Action handler)
    {
        _globalAnimator.SetTrigger("skillex_standing_back");
        float eftTime = BattleUtil.Instance.GetClipLengthByClipName(_globalAnimator, "skillex_standing_back");
        Loom.QueueOnMainThreadWithDely(() =>
        {
            if (handler != null)
            {
                handler();
            }
        }, eftTime + 0.1f);
    }

    public void PlaySkillEXRunCameraAni(Action handler)
    {
        _globalAnimator.SetTrigger("skillex_run");
        float eftTime = BattleUtil.Instance.GetClipLengthByClipName(_globalAnimator, "skillex_run");
        Loom.QueueOnMainThreadWithDely(() =>
        {
            if (handler != null)
            {
                handler();
            }
        }, eftTime + 0.1f);
    }

    public void PlaySkillExRunCameraAniBack(Action handler)
    {
        _globalAnimator.SetTrigger("skillex_run_back");
        float eftTime = BattleUtil.Instance.GetClipLengthByClipName(_globalAnimator, "skillex_run_back");
        Loom.QueueOnMainThreadWithDely(() =>
        {
            if (handler != null)
            {
                handler();
            }
        }, eftTime + 0.1f);
    }

    public void SwapAnimatorController(RuntimeAnimatorController controller)
    {
    }

    public void ResetAnimatorController()
    {
    }

    public void ShowSkillEXEft(bool show)
    {
    }

    /// <summary>
    /// Queued items only run from Update, so anything added while animations are queued waits.
    /// </summary>
    public void EnqueueMessageQueue(IQueueble queue)
    {
        _messageQueueLopper.Enqueue(queue, true);
    }

    private void Update()
    {
        // 战斗3D动画队列未执行完成,消息队列不会执行
        // 2D面板动画会执行
        if (BattleManager.Instance.IsStopAniQue)
            return;
        if (BattleManager.Instance.IsStopMessageQueue)
            return;

        // The message queue advances only when the animation looper holds no data; if there is no
        // animate controller, it never advances.
        if(_animateController != null
           && _animateController.GetAnimQueueLooper().QueueDataCount <= 0)
        {
            _messageQueueLopper.UpdateLooper();
        }
    }
}
