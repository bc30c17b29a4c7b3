/*
 * Draws the curved targeting arrow shown while a card is dragged out of the hand toward a target.
 * Card-drag events turn drawing on or off. Lock events decide whether the arrow's end follows the
 * mouse or snaps to the locked target. Each frame, Update moves EndPos and shows or hides the
 * arrow group, then rebuilds a three-knot spline from StartPos and EndPos. Init must supply the
 * scene controller before drawing is enabled, because Update reads its camera and battle area.
 * Handlers are registered in Start and removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleArrowController : MonoBehaviour
{
    /// <summary>
    /// Arrow segment objects. SetAllAlphaZero only touches those that carry an AnimUnit, while
    /// SetAllUnitColor expects every one to have a MeshRenderer.
    /// </summary>
    public GameObject[] m_karrow;
    public Transform EndPos;
    public Transform StartPos;
    public GameObject m_kPath;

    /// <summary>
    /// Parent that Update shows or hides to match _drawRenderPath, calling SetActive only when the
    /// state differs.
    /// </summary>
    public GameObject ArrowGroup;

    [Header("指示箭头中央高度")]
    public float CurveMidHight = 0.5f;

    /// <summary>
    /// Spline component taken from m_kPath in Start and rewritten by MyRenderPath every frame.
    /// </summary>
    private MegaShapeArc _kPath;

    /// <summary>
    /// True between the lock and release-lock events. While it is set, Update pins EndPos to the
    /// locked target instead of the mouse hit point.
    /// </summary>
    private bool _isLockTarget;
    /// <summary>
    /// Master switch for the arrow. It is enabled when a targeted card leaves the hand area and
    /// cleared by CancelAllState.
    /// </summary>
    private bool _drawRenderPath;

    private BattleSceneController _controller;

    public void Init(BattleSceneController col)
    {
        _controller = col;
    }

    private void Start()
    {
        _kPath = m_kPath.GetComponent<MegaShapeArc>();
        InitEvent();
    }

    private void OnDestroy()
    {
        RemoveEvent();
    }

    #region 事件相关
    private void InitEvent()
    {
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCardDragOutHandArea, OnCardDragOutOfArea);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCardDragInHandArea, OnCardDragInArea);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnArrowLockPoke, OnArrowLockPoke);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnArrowReleaseLockPoke, OnArrowReleaseLockPoke);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCardEndDrag, OnCardEndDrag);
    }

    private void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCardDragOutHandArea, OnCardDragOutOfArea);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCardDragInHandArea, OnCardDragInArea);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnArrowLockPoke, OnArrowLockPoke);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnArrowReleaseLockPoke, OnArrowReleaseLockPoke);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCardEndDrag, OnCardEndDrag);
    }

    /// <summary>
    /// Shared by the drag-back-into-hand and drag-end handlers. It hides the arrow, calls
    /// ResetAllPokeSltSta with both true and false, and broadcasts the cancel-lock event.
    /// </summary>
    public void CancelAllState()
    {
        SetEnableDrawRenderPath(false);
        BattleUtil.Instance.ResetAllPokeSltSta(true);
        BattleUtil.Instance.ResetAllPokeSltSta(false);
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnCancelLockAllPoke);
    }

    public void SetStartPos(Transform startPos)
    {
        // Copies only the world position; the rotation and the passed Transform are left
        // untouched.
        StartPos.position = startPos.position;
    }

    public void SetEndPos(Transform endPos)
    {
        EndPos.position = endPos.position;
    }

    public void SetEnableDrawRenderPath(bool show)
    {
        _drawRenderPath = show;
    }

    public void SetAllAlphaZero()
    {
        for (int i = 0; i < m_karrow.Length; i++)
        {
            if (m_karrow[i].GetComponent<AnimUnit>() != null)
            {
                m_karrow[i].GetComponent<AnimUnit>().SetAllAlphaZero();
            }
        }
    }

    public void SetAllUnitColor(Color cor)
    {
        if (m_karrow.Length > 0)
        {
            for (int i = 0; i < m_karrow.Length; i++)
            {
                // Renderer.material gives each renderer its own material instance, so the colour
                // applies to each arrow object rather than to a shared asset.
                m_karrow[i].GetComponent<MeshRenderer>().material.SetColor("_BlendColor", cor);
            }
        }
    }
    #endregion

    #region 事件相关
    private object OnCardDragOutOfArea(string eventName, params object[] args)
    {
        // Nothing happens unless a card is actually being dragged when the pointer leaves the hand
        // area.
        if (BattleManager.Instance.TryGetCurDragingCard() != null)
        {
            BattleActionInfo acInfo;
            BattleUtil.Instance.HasBattleAction(GameConst.BattleAction.kIdleUse, out acInfo);
            PokeSkillInfo nSkillInfo;
            BattleUtil.Instance.TryGetSkillInfoByCardSkillID(BattleManager.Instance.TryGetCurDragingCard().CardInfo.SkillID, out nSkillInfo);

            SkillConfigData csd = BattleUtil.Instance.GetSkillConfigDataBySkillTag(nSkillInfo.SkillTag);

            SpringDetail detail;
            bool hasDetail = BattleUtil.Instance.TryGetSpringDetailByPokeID(nSkillInfo.PokemonID, out detail);

            // Skills that need a target start the arrow at the caster's spring origin. Other
            // skills go straight to the performance check and only highlight the caster's item,
            // with no arrow.
            if (csd.IsNeedSltTarget())
            {
                if (hasDetail)
                {
                    SetStartPos(detail.OriginTrans);
                    var targetPokeIDs = acInfo.GetSkillTargetPokes(nSkillInfo.SkillTag);

                    bool hasInit = false;

                    List<BattlePokeInfo> allowList = BattleUtil.Instance.GetAllPorAreaPokeInfo(true);

                    if (targetPokeIDs.Count > 0)
                    {
                        for(int i = 0; i < allowList.Count; i++)
                        {
                            if(allowList[i].PokeID == targetPokeIDs[0])
                            {
                                hasInit = true;
                                break;
                            }
                        }
                    }

                    // From the next frame, Update begins tracking the mouse and shows the arrow
                    // group.
                    SetEnableDrawRenderPath(true);
                }
            }
            else
            {
                BattleBlodPanelMgr.Instance.JudgeSkillPerformance(csd, nSkillInfo);
                if (hasDetail)
                {
                    detail.CurSpringItem.SetSltGOState(true);
                }
            }

        }

        return null;
    }

    private object OnCardDragInArea(string eventName, params object[] args)
    {
        CancelAllState();

        return null;
    }

    private object OnArrowLockPoke(string eventName, params object[] args)
    {
        _isLockTarget = true;
        return null;
    }

    private object OnArrowReleaseLockPoke(string eventName, params object[] args)
    {
        _isLockTarget = false;
        return null;
    }

    private object OnCardEndDrag(string eventName, params object[] args)
    {
        CancelAllState();
        return null;
    }
    #endregion

    void Update()
    {
        //箭头追踪鼠标
        if (_drawRenderPath)
        {
            // The ray runs from the default camera through the mouse position, and its hit point
            // becomes the free end of the arrow.
            Ray ray = _controller.CamDefault.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            Physics.Raycast(ray, out hit);
            if (!_isLockTarget)
            {
                EndPos.transform.position = hit.point;
            }
            else if (_isLockTarget)
            {
                // While locked, the end follows the locked spring's origin, which is read again
                // from the battle area every frame.
                SetEndPos(_controller.BattleArea.CurLockSpringDetail.OriginTrans);
            }

            if(!ArrowGroup.activeSelf)
            {
                ArrowGroup.SetActive(true);
            }
        }
        else
        {
            if(ArrowGroup.activeSelf)
            {
                ArrowGroup.SetActive(false);
            }
        }

        // Runs whether or not the arrow is visible, so the spline always matches the current
        // StartPos and EndPos.
        MyRenderPath();
    }

    public void MyRenderPath()
    {
        // Builds the curve as three knots in the order end, middle, start, each with two handle
        // points.
        Vector3 CE = EndPos.position;
        Vector3 CS = StartPos.position;

        Vector3 CMid = (CE + CS) / 2;

        CMid += new Vector3(0, CurveMidHight, 0);
        // Worked example: CE=(0,0,0), CS=(4,0,0) and CurveMidHight 0.5 give CMid=(2,0.5,0). After
        // the quarter division dir=(1,0,0), so the middle handles sit at (1,0.5,0) and (3,0.5,0).
        Vector3 dir = CS - CE;

        dir = dir / 4;

        // End and start handles are offset vertically by CMid.y/3, which is the midpoint's world
        // height and not just the lift. In the example this is 0.5/3≈0.167, but with both ends at
        // y=3 it becomes 3.5/3≈1.167.
        Vector3 CEp3 = CE + new Vector3(0, -(CMid.y / 3), 0);
        Vector3 CEp2 = CE + new Vector3(0, (CMid.y / 3), 0);
        Vector3 CSp2 = CS + new Vector3(0, (CMid.y / 3), 0);
        Vector3 CSP3 = CS + new Vector3(0, -(CMid.y / 3), 0);
        Vector3 CMidL = CMid - dir;
        Vector3 CMidR = CMid + dir;

        // All three calls write spline 0, knots 0 to 2. Each passes the knot position followed by
        // its two handle points.
        _kPath.SetKnotEx(0, 0, CE, CEp3, CEp2);
        _kPath.SetKnotEx(0, 1, CMid, CMidL, CMidR);
        _kPath.SetKnotEx(0, 2, CS, CSp2, CSP3);
    }
}
