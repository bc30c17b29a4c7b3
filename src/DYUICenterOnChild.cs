/*
 * Snaps a DYScrollRect so that one child ends up at a chosen point of the viewport, by tweening
 * the content's anchored position with a DOTweenPosition. Recenter picks the active child nearest
 * the viewport's pivot point. The public CenterOn overloads take a given child and either a
 * viewport pivot or a world point. All of them lead into the private CenterOn, which computes the
 * offset and starts the tween. Callbacks passed to CenterOn are cached, then run together with
 * onCenter when the tween completes, and the cache is cleared. While enabled, the component
 * registers itself on the scroll rect as CenterOnChildWidget.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 作用在一个组件上，使得ScrollView上面滑动之后，移动到按之前方向指定的位置。
/// </summary>
[RequireComponent(typeof(DYScrollRect))]
public class DYUICenterOnChild : ImplMonoBehaviour
{
    /// <summary>
    /// 回调函数
    /// </summary>
    /// <param name="centeredObject"></param>
    public delegate void OnCenterCallback(GameObject centeredObject);

    /// <summary>
    /// default tweener properties
    /// </summary>
    public float springDuration = 0.5f;
    public bool RecenterOnStart = true;
    /// <summary>
    /// If this is neither assigned nor found on the content object, one is added there with OutSine
    /// easing and no auto play, and it is reused for every later centering.
    /// </summary>
    public DOTweenPosition TweenerPos;

    /// <summary>
    /// 滑动停止后回调
    /// </summary>
    public OnCenterCallback onCenter;

    /// <summary>
    /// When unassigned, this is looked up on this object in Awake. That lookup also sets
    /// CenterOnChildWidget, and OnEnable sets it again each time the component is enabled.
    /// </summary>
    public DYScrollRect ControlingScrollRect;

    /// <summary>
    /// When set, disabling kills the running tween and fires the completion handler at once, so
    /// pending callbacks still run and IsCentering returns to false.
    /// </summary>
    public bool CancelOnDisable;

    /// <summary>
    /// 缓存回调函数
    /// </summary>
    private List<OnCenterCallback> _cachedCenterCallBack = new List<OnCenterCallback>();
    /// <summary>
    /// 目标对象
    /// </summary>
    private GameObject mCenteredObject = null;

    /// <summary>
    /// 是否在滑动
    /// </summary>
    private bool _centering = false;

    /// <summary>
    /// Get the currently centered object.
    /// </summary>
    /// <value>The centered object.</value>
    public GameObject centeredObject
    {
        get
        {
            return mCenteredObject;
        }
    }

    /// <summary>
    /// True from the moment a centering tween starts until its completion handler runs.
    /// </summary>
    public bool IsCentering
    {
        get { return _centering; }
    }

    #region LifeCycle Functions
    protected override void Awake()
    {
        base.Awake();
        CachedControlScroll();
    }
    /// <summary>
    /// If no DYScrollRect is found on this object, it logs a warning and disables the component.
    /// </summary>
    private void CachedControlScroll()
    {
        if (ControlingScrollRect == null)
        {
            ControlingScrollRect = GetComponent<DYScrollRect>();
            if (ControlingScrollRect == null)
            {
                DYLogger.LogWarning(GetType() + " requires " + typeof(DYScrollRect)
                    + " on a parent object in order to work", this);
                enabled = false;
                return;
            }
            else
            {
                if (ControlingScrollRect)
                    ControlingScrollRect.CenterOnChildWidget = this;
            }
        }
    }
    protected override void Start()
    {
        base.Start();
        if (RecenterOnStart)
        {
            Recenter();
        }
    }
    protected override void OnEnable()
    {
        base.OnEnable();

        if (ControlingScrollRect)
        {
            ControlingScrollRect.CenterOnChildWidget = this;

            // Recentering here as well as in Start snaps to the nearest child on every re-enable;
            // on the first enable it runs twice, since OnEnable comes before Start.
            if (RecenterOnStart)
            {
                Recenter();
            }
        }
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        if (ControlingScrollRect)
        {
            ControlingScrollRect.CenterOnChildWidget = null;
        }

        if (CancelOnDisable)
        {
            //stop the tweening immediately
            if (null != TweenerPos)
            {
                TweenerPos.DOKill(false);
            }

            // The killed tween will not raise its completion event, so the handler is called by
            // hand; cached callbacks still fire and the cache is cleared.
            OnTweerPosCompleteCallback();
        }
    }
    #endregion

    /// <summary>
    /// Tweens the active child whose world position is closest to the viewport's pivot point onto
    /// that point. Missing or empty content leaves everything untouched.
    /// </summary>
    [ContextMenu("Execute")]
    public void Recenter()
    {
        CachedControlScroll();

        if (ControlingScrollRect.content==null)//空列表
        {
            return;
        }

        Transform scollContenTransform = ControlingScrollRect.content;
        if (scollContenTransform.childCount==0)//空列表
        {
            return;
        }

        Vector3[] nConnerPointSet = new Vector3[4];
        ControlingScrollRect.RectTrans.GetWorldCorners(nConnerPointSet);
        Vector2 PivotPoint = ControlingScrollRect.RectTrans.pivot;
        // This is the bottom-left corner plus the span to the top-right corner, scaled by the pivot. With
        // pivot (0.5, 0.5) and corners (0,0) and (200,100) it gives the centre (100,50).
        Vector3 nRectTransCenterPoint = nConnerPointSet[2] - nConnerPointSet[0];
        nRectTransCenterPoint.x *= PivotPoint.x;
        nRectTransCenterPoint.y *= PivotPoint.y;
        nRectTransCenterPoint += nConnerPointSet[0];
        //Find the child closest to the center
        float mMinDistancePow = float.MaxValue;
        Transform mCenteredChild = null;

        int mChildCount = scollContenTransform.childCount;
        int nActiveChildCount = 0;
        // Squared distances keep the same order as real distances. Inactive children are skipped,
        // and if none is active the target stays null and CenterOn clears centeredObject.
        for (int index = 0; index < mChildCount; index++)
        {
            Transform t = scollContenTransform.GetChild(index);
            if (!t.gameObject.activeInHierarchy)
                continue;

            float dist = Vector3.SqrMagnitude(t.position - nRectTransCenterPoint);

            if (dist < mMinDistancePow)
            {
                mMinDistancePow = dist;
                mCenteredChild = t;
            }
            ++nActiveChildCount;
        }

        // Center on the child
        CenterOn(mCenteredChild, nRectTransCenterPoint);
    }

    /// <summary>
    /// Center on the specified target.
    /// </summary>
    private void CenterOn(Transform target, Vector3 panelCenter)
    {
        // A null target only clears centeredObject and starts no tween, so callbacks cached for it
        // wait until a later tween completes.
        if (target != null && ControlingScrollRect != null && ControlingScrollRect.content != null)
        {
            if (null != TweenerPos)
            {
                TweenerPos.DOKill(false);
            }

            // Figure out the difference between the chosen child and the panel's center point
            RectTransform scrollContent = ControlingScrollRect.content;
            // Zeroing velocity stops leftover scroll inertia from moving the content while the
            // tween runs.
            ControlingScrollRect.velocity = Vector2.zero;
            mCenteredObject = target.gameObject;
            // Both points are taken into the content's local space, so the offset is in the same
            // units as anchoredPosition3D. Example: a child at local x 300 and a viewport centre
            // at local x 100 give a distance of 200, so the content tweens 200 to the left and the
            // child lands on the centre.
            Vector3 worldTargetWorldPos = scrollContent.InverseTransformPoint(target.position);
            Vector3 worldCenterWorldPos = scrollContent.InverseTransformPoint(panelCenter);
            var distance = worldTargetWorldPos - worldCenterWorldPos;

            // Axes the scroll rect cannot move along are not shifted, and z is never changed.
            if (!ControlingScrollRect.horizontal) distance.x = 0f;
            if (!ControlingScrollRect.vertical) distance.y = 0f;
            distance.z = 0f;
            // Spring the panel to this calculated position
            Vector3 to = scrollContent.anchoredPosition3D - distance;

            if (null == TweenerPos)
            {
                TweenerPos = scrollContent.GetComponent<DOTweenPosition>();
                if (null == TweenerPos)
                {
                    TweenerPos = scrollContent.gameObject.AddComponent<DOTweenPosition>();
                    TweenerPos.AutoPlayOnEnable = false;
                    TweenerPos.EaseType = Ease.OutSine;
                }
            }

            TweenerPos.Duration = springDuration;
            TweenerPos.LoopTime = 1;
            TweenerPos.From = TweenerPos.Value;
            TweenerPos.To = to;

            // Removing the listener before adding it keeps exactly one registration however often
            // CenterOn runs, so the completion handler fires once per tween.
            TweenerPos.OnDOTweenComplete.RemoveListener(OnTweerPosCompleteCallback);
            TweenerPos.OnDOTweenComplete.AddListener(OnTweerPosCompleteCallback);
            TweenerPos.ApplyDOTweenSetup();
            TweenerPos.Play();

            _centering = true;
        }
        else
        {
            mCenteredObject = null;
        }
    }

    /// <summary>
    /// Defaults to the middle of the viewport, pivot (0.5, 0.5).
    /// </summary>
    public void CenterOn(Transform target, OnCenterCallback centerCallBack = null)
    {
        CenterOn(target, Vector2.one * 0.5f, centerCallBack);
    }
    /// <summary>
    /// The pivot is a fraction of the viewport's world rectangle, measured from its bottom-left
    /// corner: (0, 0) targets that corner, (1, 1) the top-right corner and (0.5, 1) the middle of
    /// the top edge.
    /// </summary>
    public void CenterOn(Transform target, Vector2 pivot, OnCenterCallback centerCallBack = null)
    {
        Vector3[] nConnerPointSet = new Vector3[4];
        ControlingScrollRect.RectTrans.GetWorldCorners(nConnerPointSet);
        Vector3 nRectTransCenterPoint = nConnerPointSet[2] - nConnerPointSet[0];
        nRectTransCenterPoint.x *= pivot.x;
        nRectTransCenterPoint.y *= pivot.y;
        nRectTransCenterPoint += nConnerPointSet[0];

        CenterOn(target, nRectTransCenterPoint, centerCallBack);
    }
    /// <summary>
    /// 将指定的子元素滚动到可视区域中心点
    /// </summary>
    public void CenterOn(Transform target, Vector3 centerWorldPos, OnCenterCallback centerCallBack = null)
    {
        // The callback is queued after the new tween is set up, and each delegate is stored once,
        // so passing the same delegate twice still calls it once.
        if (ControlingScrollRect != null && ControlingScrollRect.content != null)
        {
            if (null != TweenerPos)
            {
                TweenerPos.DOKill(false);
            }

            CenterOn(target, centerWorldPos);
            if (centerCallBack != null && !_cachedCenterCallBack.Contains(centerCallBack))
            {
                _cachedCenterCallBack.Add(centerCallBack);
            }
        }
        else
        {
            // With no scroll rect or content nothing can move, so the callback runs at once with
            // the current centered object instead of being cached.
            if (centerCallBack != null)
            {
                centerCallBack(centeredObject);
            }
        }
    }
    #region Callback

    /// <summary>
    /// onCenter runs first, then each cached callback in the order it was added. The cache is
    /// cleared afterwards, so each callback serves only one completion.
    /// </summary>
    private void OnTweerPosCompleteCallback()
    {
        _centering = false;
        if (onCenter != null)
        {
            onCenter(centeredObject);
        }
        for (int i = 0, imax = _cachedCenterCallBack.Count; i < imax; ++i)
        {
            if (_cachedCenterCallBack[i] == null)
            {
                continue;
            }
            _cachedCenterCallBack[i](centeredObject);
        }
        _cachedCenterCallBack.Clear();
    }
    #endregion
}
