/*
 * Matchmaking waiting screen. On open it fills the team icons, requests a predicted match time and
 * resets the elapsed counters. Update then prints the elapsed time about once per second. A server
 * confirm-match message, registered in InitEvent and removed in RemoveEvent, hides this panel and
 * opens RankingSuccessPanel at most once per open. The cancel button resets the timer, asks the
 * server to leave the queue and hides immediately. The popup button toggles the checked state and
 * the animator's MoveUp flag.
 */
using UnityEngine;
using UnityEngine.UI;
using SprotoType;

public class RankingWaitingPanel : BaseUI
{
    public Text MatchedTimeText;         // 已经等待时间
    public Text EstimateMatchTimeText;   // 预估匹配时间
    // 取消匹配
    public Button EndMatchBtn;
    // 悬浮按钮
    public Button PopupButton;
    // 悬浮物体
    public GameObject UnCheckedGO;
    public GameObject CheckedGO;

    // Image
    public Image[] ExplorePokemonImgs;
    public Image[] ExploreNoPokemonImgs;
    // 动效
    public Animator RankingWaitAnim;

    // 每多少秒更新一次时间
    private float intervalTime = 1f;

    private float startWaitingTime = 0f;
    private float matchedWaitingTime = 0f;

    private bool hasMatchedSuccess = false;

    bool isAlredayChecked = false;

    /// <summary>
    /// Setting the property keeps the popup visuals in sync: exactly one of UnCheckedGO and
    /// CheckedGO is active.
    /// </summary>
    private bool IsAlredayChecked
    {
        get { return isAlredayChecked; }
        set
        {
            isAlredayChecked = value;
            UnCheckedGO.SetActive(!value);
            CheckedGO.SetActive(value);
            
        }
    }

    public override void Init()
    {
        base.Init();
    }

    private static RpcRspHandler matchRpcHandler;

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            // 更新探索队伍精灵Sprite
            var poks = ExploreTeamModel.Instance.GetConfirmInfosByID();
            // All placeholders are shown first, then one placeholder per confirmed pokemon is
            // hidden and its icon set. ExplorePokemonImgs is indexed by team position, so the team
            // must not be larger than that array.
            for (int i = 0; i < ExploreNoPokemonImgs.Length; i++)
            {
                ExploreNoPokemonImgs[i].gameObject.SetActive(true);
            }
            for (int i = 0; i < poks.Count; i++)
            {
                // The icon key is the tag followed directly by the rank with no separator. For
                // example, tag 25 and rank 3 give 253.
                string spName = string.Format("{0}{1}", poks[i].PokemonTag, poks[i].PokemonRank);
                ExplorePokemonImgs[i].sprite = GenericResourceManager.Instance.GetIcon(spName);
                ExploreNoPokemonImgs[i].gameObject.SetActive(false);
            }

            // Reset on each open, so the next confirm-match message is accepted again.
            hasMatchedSuccess = false;

            RankingManager.Instance.RPCGetPredictMatchTime(rpcRsp =>
            {
                // 预计匹配时间
                var data = rpcRsp as SprotoType.c2s.adventure_get_predict_match_time.response;
                if (data.result)
                {
                    EstimateMatchTimeText.text = string.Format(GameMsgManager.GetMsg("common", "RankingWaitingPanel_time_desc"),Util.GetFormatTime((int)data.predict_time, false, true, true));
                }
            });
        }
        // 初始化
        startWaitingTime = 0f;
        matchedWaitingTime = 0f;
        IsAlredayChecked = false;
    }

    protected override void InitEvent()
    {
        EndMatchBtn.onClick.AddListener(OnEndNormalMatch);
        // Checking sets MoveUp to false and unchecking sets it to true, so the state and the
        // animation flip together on every press.
        PopupButton.onClick.AddListener(() => {
            if (IsAlredayChecked)
            {
                IsAlredayChecked = false;
                PlayMoveTweenBackward();
            }
            else
            {
                IsAlredayChecked = true;
                PlayMoveTweenForward();
            }
        });

        // 收到消息
        EventDispatcher.Instance.RegistEvent<SprotoType.s2c.matchmaking_normal_require_confirm_match>(OnBeginMatchCountDown);
    }

    protected override void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEvent<SprotoType.s2c.matchmaking_normal_require_confirm_match>(OnBeginMatchCountDown);
    }

    private void Update()
    {
        startWaitingTime += Time.deltaTime;
        // Elapsed time grows by whole accumulated intervals, including each one's small overshoot.
        // For example, frames summing to 1.02 s add 1.02, and the text shows the truncated
        // seconds.
        if (startWaitingTime >= intervalTime)
        {
            matchedWaitingTime += startWaitingTime;
            MatchedTimeText.text = Util.GetFormatTime((int)matchedWaitingTime, false, true, true);
            startWaitingTime = 0;
        }
    }

    void OnEndNormalMatch()
    {
        startWaitingTime = 0f;
        matchedWaitingTime  = 0f;
        MatchedTimeText.text = Util.GetFormatTime(0, false, true, true);
        // The panel hides without waiting for the response. IsStartRanking is cleared only when
        // the leave succeeds.
        ExploreManager.Instance.RPCAdventureEndMatch(rpcRsp => {
            var data = rpcRsp as SprotoType.c2s.matchmaking_normal_leave_match.response;
            if (data.result)
            {
                RankModel.Instance.IsStartRanking = false;
                DYLogger.Log("离开匹配队列");
            }
        });
        Show(false);
    }

    object OnBeginMatchCountDown(string eventName, object[] args)
    {
        // Only the first confirm message per open switches panels. A repeat during the same open
        // is only logged.
        if (!hasMatchedSuccess)
        {
            Show(false);
            UIManager.Instance.ShowUI<RankingSuccessPanel>(true);
            hasMatchedSuccess = true;
            MatchedTimeText.text = Util.GetFormatTime(0, false, true, true);
        }
        else
        {
            DYLogger.LogError("已经触发两次协议！-s2c.matchmaking_normal_require_confirm_match");
        }
        return null;
    }

    private void PlayMoveTweenBackward()
    {
        if(RankingWaitAnim != null)
        {
            RankingWaitAnim.SetBool("MoveUp", true);
        }
    }

    private void PlayMoveTweenForward()
    {
        if(RankingWaitAnim != null)
        {
            RankingWaitAnim.SetBool("MoveUp", false);
        }
    }
}
