/*
 * Recycles a fixed set of child items so that a DYScrollRect can scroll past them endlessly, or
 * within a bounded index range. Children are laid out one step apart along the scroll axis. On
 * every scroll move, any child that drifts more than half the total span from the viewport centre
 * jumps by the whole span to the other end. After each jump, onInitializeItem is called so the
 * owner can refill that child for its new real index. Children outside the viewport can be
 * deactivated, and their render order can be set outward from the centre item. Start caches and
 * lays out the children before the first wrap and subscribes to scroll moves.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Auto-wrap the contents of a scroll view so that they loop endlessly.
/// Usage: simply attach this script underneath your scroll view where you would normally place a UIGrid.
/// </summary>
public class DYUIWrapContent : ImplMonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex, int minCenterIndex);

    /// <summary>
    /// This is the step along the scroll axis before layout spacing is added; see mItemSize.
    /// </summary>
    public float itemSize = 100;
    /// <summary>
    /// When set, children outside the viewport plus one step on each side are deactivated, and an
    /// enabled layout group is switched off.
    /// </summary>
    public bool cullContent = true;

    public bool AdjustRenderOrder;
    public string AdjustRenderOrderLayer = "Default";

    /// <summary>
    /// These bound the real index a recycled child may jump to. When they are equal, wrapping is
    /// unbounded, and OnValidate never lets maxIndex fall below minIndex.
    /// </summary>
    public int minIndex;
    public int maxIndex;
    public OnInitializeItem onInitializeItem;

    protected Transform mTrans;
    /// <summary>
    /// Stays true until the end of Start, so the first WrapContent also reports every child that
    /// did not jump to onInitializeItem.
    /// </summary>
    protected bool mFirstTime = true;
    protected DYScrollRect mScroll;
    protected bool mHorizontal;

    protected List<Transform> mChildren = new List<Transform>();

    protected DYDirectionLayoutGroup mLayoutGroup;
    protected ContentSizeFitter mContentSizeFitter;

    Vector3[] mCorners = new Vector3[4];

    /// <summary>
    /// Spacing from an attached DYDirectionLayoutGroup is added to the step: itemSize 100 with
    /// spacing 10 gives 110.
    /// </summary>
    private float mItemSize
    {
        get
        {
            return itemSize + ((null != mLayoutGroup) ? mLayoutGroup.spacing : 0);
        }
    }

    #region LifeCircle Functions
    /// <summary>
    /// The order matters: children are cached and laid out before the first wrap, and the move
    /// handler is attached only after that.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        SortBasedOnScrollMovement();
        WrapContent();

        if (null != mScroll)
        {
            mScroll.AddOnMoveEvent(OnMove);
        }
        mFirstTime = false;
    }

    protected override void OnDestroy()
    {
        if (null != mScroll)
        {
            mScroll.RemoveOnMoveEvent(OnMove);
        }

        base.OnDestroy();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (null == mLayoutGroup)
        {
            mLayoutGroup = GetComponent<DYDirectionLayoutGroup>();
        }

        if (null == mContentSizeFitter)
        {
            mContentSizeFitter = GetComponent<ContentSizeFitter>();
        }
    }
    #endregion

    protected void OnMove()
    {
        OnScrollMove();
    }

    /// <summary>
    /// Cache the scroll view and its parameters
    /// </summary>
    [ContextMenu("Sort Based on Scroll Movement")]
    public virtual void SortBasedOnScrollMovement()
    {
        SortBasedOnScrollMovement(true);
    }
    /// <summary>
    /// Does nothing if no DYScrollRect is found among the parents or if it scrolls on neither axis.
    /// Children are kept in hierarchy order, and that position becomes the wrap index given to
    /// onInitializeItem.
    /// </summary>
    public virtual void SortBasedOnScrollMovement(bool resetPos)
    {
        if (!CacheScrollView()) return;

        // Cache all children and sort them by distance
        mChildren.Clear();
        for (int i = 0, imax = mTrans.childCount; i < imax; ++i) mChildren.Add(mTrans.GetChild(i));

        if (resetPos)
        {
            ResetChildPositions();
        }
    }
    protected bool CacheScrollView()
    {
        mTrans = transform;
        if (null == mScroll)
        {
            mScroll = GetComponentInParent<DYScrollRect>();
        }
        if (mScroll == null) return false;
        mScroll.CachedChildItem();

        // Horizontal wins when both axes are enabled.
        if (mScroll.horizontal) mHorizontal = true;
        else if (mScroll.vertical) mHorizontal = false;
        else return false;
        return true;
    }
    /// <summary>
    /// Immediately reposition all children, sorting them alphabetically.
    /// </summary>
    protected virtual void ResetChildPositions()
    {
        // Only the scrolling axis of this transform's local position is zeroed; the other axis is
        // kept.
        mTrans.localPosition = mTrans.localPosition - (mHorizontal ? mTrans.localPosition.x * Vector3.right : mTrans.localPosition.y * Vector3.up);
        for (int i = 0, imax = mChildren.Count; i < imax; ++i)
        {
            Transform t = mChildren[i];
            // With a step of 110, the children land at 0, 110 and 220 to the right, or at 0, -110
            // and -220 downward in a vertical list.
            t.localPosition = mHorizontal ? new Vector3(i * mItemSize, 0f, 0f) : new Vector3(0f, -i * mItemSize, 0f);
            UpdateItem(t, i);
        }
        WrapContent();
        mScroll.UpdateChildTransform();
    }

    /// <summary>
    /// Recalculate positions when the scroll view changes.
    /// </summary>

    protected virtual void OnScrollMove()
    {
        if (!enabled)
            return;

        WrapContent();
        UpdateContentRenderOrder();
    }

    public virtual void WrapContent()
    {
        if (null == mScroll || null == mScroll.content)
        {
            return;
        }
        // This is half the span of all children: 5 children at step 110 give extents 275 and
        // clipLen 550.
        float extents = mItemSize * mChildren.Count * 0.5f;

        // Scroll view's corners in world space
        mScroll.RectTrans.GetWorldCorners(mCorners);
        for (int i = 0; i < 4; i++)
        {
            Vector3 v = mCorners[i];
            // The corners are brought into this transform's space so they can be compared directly
            // with the children's localPosition.
            v = mTrans.InverseTransformPoint(v);	// To local space
            mCorners[i] = v;
        }
        // World scroll view's center
        Vector3 CornersCenterPoint = Vector3.Lerp(mCorners[0], mCorners[2], 0.5f);
        float clipLen = extents * 2;

        if (mHorizontal)
        {
            float boundMin = mCorners[0].x - mItemSize;
            float boundMax = mCorners[2].x + mItemSize;

            for (int i = 0, imax = mChildren.Count; i < imax; ++i)
            {
                Transform t = mChildren[i];
                if (null == t)
                {
                    continue;
                }
                float childCenter = t.localPosition.x - CornersCenterPoint.x;
                int realIndex = 0;//根据中心点获取实际索引
                // A child more than extents behind the viewport centre jumps forward by the whole
                // span, into the slot past the last child. Example: with the centre at 0 and
                // extents 275, a child at -300 moves to 250, and realIndex is 250/110 rounded,
                // which is 2.
                if (childCenter < -extents)
                {
                    Vector3 vec = t.localPosition;
                    vec.x += clipLen;

                    childCenter = vec.x - CornersCenterPoint.x;
                    realIndex = Mathf.RoundToInt(vec.x / mItemSize);
                    // When minIndex equals maxIndex, any realIndex is allowed. Otherwise a child
                    // whose new index falls outside the range stays where it is and is not
                    // refreshed.
                    if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
                    {
                        t.localPosition = vec;
                        UpdateItem(t, i);
                    }
                }
                else if (childCenter > extents)
                {
                    Vector3 vec = t.localPosition;
                    vec.x -= clipLen;

                    childCenter = vec.x - CornersCenterPoint.x;
                    realIndex = Mathf.RoundToInt(vec.x / mItemSize);
                    if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
                    {
                        t.localPosition = vec;
                        UpdateItem(t, i);
                    }
                }
                else if (mFirstTime)
                {
                    UpdateItem(t, i);
                }
                if (cullContent)
                {
                    childCenter = t.localPosition.x;
                    // A child stays active up to one step beyond either viewport edge, so a child
                    // entering view is already shown.
                    bool nSetActive = !(childCenter < boundMin || childCenter > boundMax);
                    t.gameObject.SetActive(nSetActive);//CullContent 自动关闭显示
                }
                else
                {
                    t.gameObject.SetActive(true);
                }
                // This acts only while the layout group is enabled: with culling it switches the
                // group off, and it then stays off on later passes; without culling it stays on.
                if (null != mLayoutGroup && mLayoutGroup.enabled)
                    mLayoutGroup.enabled = !cullContent;

                if (null != mContentSizeFitter && mContentSizeFitter.enabled)
                    mContentSizeFitter.enabled = true;
            }
        }
        else
        {
            float boundBottom = mCorners[0].y - mItemSize;
            float boundTop = mCorners[2].y + mItemSize;

            for (int i = 0, imax = mChildren.Count; i < imax; ++i)
            {
                Transform t = mChildren[i];
                // The vertical pass mirrors the horizontal one on y. Because children are laid out
                // downward, their initial realIndex values are zero or negative, and minIndex and
                // maxIndex are compared against those values.
                float childCenter = t.localPosition.y - CornersCenterPoint.y;
                int realIndex = 0;//根据中心点获取实际索引
                if (childCenter < -extents)
                {
                    Vector3 vec = t.localPosition;
                    vec.y += clipLen;

                    childCenter = vec.y - CornersCenterPoint.y;
                    realIndex = Mathf.RoundToInt(vec.y / mItemSize);
                    if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
                    {
                        t.localPosition = vec;
                        UpdateItem(t, i);
                    }
                }
                else if (childCenter > extents)
                {
                    Vector3 vec = t.localPosition;
                    vec.y -= clipLen;

                    childCenter = vec.y - CornersCenterPoint.y;
                    realIndex = Mathf.RoundToInt(vec.y / mItemSize);
                    if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
                    {
                        t.localPosition = vec;
                        UpdateItem(t, i);
                    }
                }
                else if (mFirstTime)
                {
                    UpdateItem(t, i);
                }
                if (null != mLayoutGroup && mLayoutGroup.enabled)
                    mLayoutGroup.enabled = !cullContent;

                if (null != mContentSizeFitter && mContentSizeFitter.enabled)
                    mContentSizeFitter.enabled = true;
                if (cullContent)
                {
                    childCenter = t.localPosition.y;
                    bool nSetActive = !(childCenter < boundBottom || childCenter > boundTop);
                    t.gameObject.SetActive(nSetActive);//CullContent 自动关闭显示
                }
                else
                {
                    t.gameObject.SetActive(true);
                }
            }
        }
        // Unrestricted lets the content move past its own bounds, which the endless wrapping
        // relies on.
        mScroll.movementType = ScrollRect.MovementType.Unrestricted;
    }

    /// <summary>
    /// 根据中心元素更新RenderOrder
    /// </summary>
    public virtual void UpdateContentRenderOrder()
    {
        if (!AdjustRenderOrder)
        {
            return;
        }
        if (null == mScroll)
        {
            return;
        }
        Transform nCenteredTransform;
        int wrapIndex = 0;
        float anchoredPosX;
        float anchoredPosY;
        // Render order is set outward from the centre item's wrap index. For i from 0 to
        // halfTotal, the two children halfTotal - i steps on either side get order i; later values
        // overwrite earlier ones, so the centre ends up highest. Example: 5 children with the
        // centre at 2 give halfTotal 3, so children 0 and 4 get order 1, children 1 and 3 get
        // order 2, and child 2 gets order 3.
        mScroll.GetCenterItem(out nCenteredTransform, out wrapIndex, out anchoredPosX, out anchoredPosY);
        if (nCenteredTransform != null && null != nCenteredTransform)
        {
            Transform t;
            int total = mChildren.Count;
            if (total <= 0)
            {
                return;
            }
            var halfTotal = (int)(total / 2.0f);
            halfTotal += 1;//加1会多处理一倍,防止被中心点遮住1/3
            int realIndex;
            for (int i = 0; i <= halfTotal; i++)
            {
                //防溢出处理
                realIndex = (wrapIndex - halfTotal + i + total) % total;
                // Adding total before the modulo keeps the dividend non-negative for a centre
                // index inside the list, so both computed indices stay in range.
                if (realIndex >= 0)
                {
                    t = mChildren[realIndex];
                    Util.SetWidgetRenderOrder(t.gameObject, i, AdjustRenderOrderLayer);
                }
                //防溢出处理
                realIndex = (wrapIndex + halfTotal - i + total) % total;
                if (realIndex < total)
                {
                    t = mChildren[realIndex];
                    Util.SetWidgetRenderOrder(t.gameObject, i, AdjustRenderOrderLayer);
                }
            }
        }
    }

    /// <summary>
    /// Keeps the range from being inverted in the inspector by raising maxIndex to minIndex.
    /// </summary>
    private void OnValidate()
    {
        if (maxIndex < minIndex)
        {
            maxIndex = minIndex;
        }
        if (minIndex > maxIndex)
        {
            maxIndex = minIndex;
        }
    }

    protected virtual void UpdateItem(Transform item, int index)
    {
        if (onInitializeItem != null)
        {
            // The real index is the position along the axis divided by the step, rounded: a local
            // x of 220 with a step of 110 gives 2.
            int realIndex = !mHorizontal ? Mathf.RoundToInt(item.localPosition.y / mItemSize) : Mathf.RoundToInt(item.localPosition.x / mItemSize);

            float anchoredPosX;
            float anchoredPosY;
            int minCenterIndex;
            Transform nCenteredTransform;
            // The scroll rect's current centre item index is queried on every refresh and passed
            // on together with the wrap index and the real index.
            mScroll.GetCenterItem(out nCenteredTransform, out minCenterIndex, out anchoredPosX, out anchoredPosY);
            onInitializeItem(item.gameObject, index, realIndex, minCenterIndex);
        }
    }
}
