/*
 * Lays children out in a single row or column (column when IsVertical is set), mirroring the
 * min/preferred/flexible sizing of Unity's horizontal and vertical layout groups, and positions
 * children through SetChildAlongAxis with the tween, auto-move and scale flags. Before each input
 * and layout pass it can recompute spacing from the container length and the active child count,
 * either spreading items evenly (kAverage) or overlapping them when they overflow (kStack).
 * DefaultSpacing holds the configured spacing, so each automatic value is computed from it rather
 * than from the previous result.
 */
using UnityEngine;
using UnityEngine.UI;

public class DYDirectionLayoutGroup : DYLayoutGroup
{

    public enum AutoAdjustSpaceType
    {
        /// <summary>
        /// With kNone, GetAutoAdjustSpace falls through and returns DefaultSpacing.
        /// </summary>
        kNone,
        kAverage,
        kStack
    }

    [SerializeField] protected float m_Spacing = 0;

    public bool IsVertical;
    public bool IsMoveTween;
    public bool IsAutoMove;

    public bool IsAutoAdjustSpace=false;

    /// <summary>
    /// Baseline spacing captured in Awake and on edit-mode assignments; kStack and kNone fall back
    /// to it.
    /// </summary>
    protected float DefaultSpacing;

    public float spacing
    {
        get { return m_Spacing; }
        set {
            SetProperty(ref m_Spacing, value);

            // In play mode auto-adjust writes spacing on every pass, so only edit-mode assignments
            // update the baseline.
            if (!Application.isPlaying)
            {
                DefaultSpacing = spacing;
            }
        }
    }

    [SerializeField] protected bool m_ChildForceExpandWidth = true;
    [SerializeField] protected bool m_ChildForceExpandHeight = true;
    public bool IsIgnoreScale = true;
    /// <summary>
    /// Assumed length of each child along the stacking axis for auto spacing; 0 makes kAverage
    /// measure the active children instead, and kStack only adjusts when it is positive.
    /// </summary>
    public float ItemLength = 100;

    public AutoAdjustSpaceType LayoutAutoAdjustSpaceType = AutoAdjustSpaceType.kAverage;

    public bool childForceExpandWidth
    {
        get { return m_ChildForceExpandWidth; }
        set { SetProperty(ref m_ChildForceExpandWidth, value); }
    }

    public bool childForceExpandHeight
    {
        get { return m_ChildForceExpandHeight; }
        set { SetProperty(ref m_ChildForceExpandHeight, value); }
    }

    protected override void Awake()
    {
        base.Awake();

        DefaultSpacing = spacing;
    }


    /// <summary>
    /// Along the stacking axis, sums the children's sizes with spacing between them; across it,
    /// takes the largest child. Padding is counted once, and force-expand raises each child's
    /// flexible size to at least 1.
    /// </summary>
    protected void CalcAlongAxis(int axis, bool isVertical)
    {
        float combinedAdditionalSize = (axis == 0 ? padding.horizontal : padding.vertical);
        float totalMin = combinedAdditionalSize;
        float totalPreferred = combinedAdditionalSize;
        float totalFlexible = 0;

        // True when axis is the cross axis: width (0) in a vertical group, or height (1) in a
        // horizontal group.
        bool alongOtherAxis = (isVertical ^ (axis == 1));
        for (int i = 0; i < rectChildren.Count; i++)
        {
            RectTransform child = rectChildren[i];
            float min = LayoutUtility.GetMinSize(child, axis);
            float preferred = LayoutUtility.GetPreferredSize(child, axis);
            float flexible = LayoutUtility.GetFlexibleSize(child, axis);

            if (axis == 0 ? childForceExpandWidth : childForceExpandHeight)
                flexible = Mathf.Max(flexible, 1);

            if (alongOtherAxis)
            {
                totalMin = Mathf.Max(min + combinedAdditionalSize, totalMin);
                totalPreferred = Mathf.Max(preferred + combinedAdditionalSize, totalPreferred);
                totalFlexible = Mathf.Max(flexible, totalFlexible);
            }
            else
            {
                totalMin += min + spacing;
                totalPreferred += preferred + spacing;

                // Increment flexible size with element's flexible size.
                totalFlexible += flexible;
            }
        }

        // The loop added spacing after every child, so the trailing gap is removed: 3 children
        // with spacing 10 contribute 20, not 30.
        if (!alongOtherAxis && rectChildren.Count > 0)
        {
            totalMin -= spacing;
            totalPreferred -= spacing;
        }

        // Keeps preferred at least as large as min.
        totalPreferred = Mathf.Max(totalMin, totalPreferred);

        SetLayoutInputForAxis(totalMin, totalPreferred, totalFlexible, axis);
    }

    protected void SetChildrenAlongAxis(int axis, bool isVertical)
    {
        float size = rectTransform.rect.size[axis];
        bool alongOtherAxis = (isVertical ^ (axis == 1));
        if (alongOtherAxis)
        {
            float innerSize = size - (axis == 0 ? padding.horizontal : padding.vertical);
            for (int i = 0; i < rectChildren.Count; i++)
            {
                RectTransform child = rectChildren[i];
                float min = LayoutUtility.GetMinSize(child, axis);
                float preferred = LayoutUtility.GetPreferredSize(child, axis);
                float flexible = LayoutUtility.GetFlexibleSize(child, axis);

                if (axis == 0 ? childForceExpandWidth : childForceExpandHeight)
                    flexible = Mathf.Max(flexible, 1);

                // Cross axis: the inner size is clamped between the child's min and either the
                // full rect size (when flexible) or its preferred size. For example, inner size 80
                // with min 20, preferred 50 and no flexibility gives 50, which GetStartOffset then
                // aligns.
                float requiredSpace = Mathf.Clamp(innerSize, min, flexible > 0 ? size : preferred);
                float startOffset = GetStartOffset(axis, requiredSpace);
                SetChildAlongAxis(child, axis, startOffset, requiredSpace, IsMoveTween, IsAutoMove,IsIgnoreScale);
            }
        }
        else
        {
            float pos = (axis == 0 ? padding.left : padding.top);

            // When nothing can stretch and the content is smaller than the rect, the start is
            // shifted by child alignment instead of starting at the padding.
            if (GetTotalFlexibleSize(axis) == 0 && GetTotalPreferredSize(axis) < size)
                pos = GetStartOffset(axis, GetTotalPreferredSize(axis) - (axis == 0 ? padding.horizontal : padding.vertical));

            float minMaxLerp = 0;
            // Blends children between min and preferred when the rect falls between the two
            // totals: min 100, preferred 200, size 150 gives 0.5. It is skipped when the totals
            // are equal, which avoids dividing by zero.
            if (GetTotalMinSize(axis) != GetTotalPreferredSize(axis))
                minMaxLerp = Mathf.Clamp01((size - GetTotalMinSize(axis)) / (GetTotalPreferredSize(axis) - GetTotalMinSize(axis)));

            float t = 0;
            // Extra space per flexible unit once preferred is met: size 300, preferred 200 and
            // total flexible 4 give 25 per unit.
            if (size > GetTotalPreferredSize(axis))
            {
                var totalFlexibleSize = GetTotalFlexibleSize(axis);
                if (totalFlexibleSize > 0)
                    t = (size - GetTotalPreferredSize(axis)) / totalFlexibleSize;
            }

            for (int i = 0; i < rectChildren.Count; i++)
            {
                RectTransform child = rectChildren[i];
                float min = LayoutUtility.GetMinSize(child, axis);
                float preferred = LayoutUtility.GetPreferredSize(child, axis);
                float flexible = LayoutUtility.GetFlexibleSize(child, axis);

                if (axis == 0 ? childForceExpandWidth : childForceExpandHeight)
                    flexible = Mathf.Max(flexible, 1);

                float childSize = Mathf.Lerp(min, preferred, minMaxLerp);
                childSize += flexible * t;
                SetChildAlongAxis(child, axis, pos, childSize, IsMoveTween, IsAutoMove,IsIgnoreScale);
                // Advances past this child plus one gap; spacing may be negative after kStack,
                // which overlaps neighbours.
                pos += childSize + spacing;
            }
        }
    }

    /// <summary>
    /// Spacing is recomputed first so the totals here and the positions in the SetLayout passes use
    /// the same value.
    /// </summary>
    public override void CalculateLayoutInputHorizontal()
    {
        CalculateAutoAdjustSpace(IsVertical);

        base.CalculateLayoutInputHorizontal();
        CalcAlongAxis(0, IsVertical);
    }

    public override void CalculateLayoutInputVertical()
    {
        CalculateAutoAdjustSpace(IsVertical);

        CalcAlongAxis(1, IsVertical);
    }

    public override void SetLayoutHorizontal()
    {
        CalculateAutoAdjustSpace(IsVertical);

        SetChildrenAlongAxis(0, IsVertical);
    }

    public override void SetLayoutVertical()
    {
        CalculateAutoAdjustSpace(IsVertical);

        SetChildrenAlongAxis(1, IsVertical);
    }

    /// <summary>
    /// Measures the rect along the stacking axis and writes the result through the spacing
    /// property; any exception is swallowed, leaving spacing as it was.
    /// </summary>
    protected virtual void CalculateAutoAdjustSpace(bool isVertical)
    {
        if(!IsAutoAdjustSpace)
        {
            return;
        }

        try
        {
            var contentLength = isVertical ? rectTransform.rect.height : rectTransform.rect.width;
            var itemLength = ItemLength;
            spacing=GetAutoAdjustSpace(contentLength, itemLength, isVertical, LayoutAutoAdjustSpaceType);
        }
        catch { }
    }

    protected virtual float GetAutoAdjustSpace(float contentLength, float itemLength, bool isVertical,AutoAdjustSpaceType adjustSpaceType)
    {
        var space = DefaultSpacing;

        float childTotalLength=0f;
        int childCount = 0;

        // Counts children by activeSelf alone, which can differ from the rectChildren that the
        // layout itself positions.
        for (var i = rectTransform.childCount - 1; i >= 0; i--)
        {
            var transform = rectTransform.GetChild(i);

            if (!transform.gameObject.activeSelf)
                continue;

            ++childCount;
        }

        if(adjustSpaceType==AutoAdjustSpaceType.kAverage)
        {
            //若ItemLength为0,就根据配置的物品的长宽来计算
            if (itemLength == 0f)
            {
                for (var i = rectTransform.childCount - 1; i >= 0; i--)
                {
                    var transform = rectTransform.GetChild(i);

                    if (!transform.gameObject.activeSelf)
                        continue;


                    var elementRT = transform as RectTransform;

                    childTotalLength += isVertical ? elementRT.rect.height : elementRT.rect.width;
                }
            }
            else
            {
                childTotalLength = itemLength * childCount;
            }


            // Equal gaps before, between and after items: content 500 with 3 items of 100 gives
            // (500-300)/4 = 50. If the items overflow, the result is negative.
            space = (contentLength - childTotalLength) / (childCount+1);
        }
        else if (adjustSpaceType == AutoAdjustSpaceType.kStack)
        {
            space =  DefaultSpacing;

            if (itemLength > 0f)
            {
                childTotalLength = itemLength * childCount;

                // Only overflow changes spacing: content 300 with 4 items of 100 gives (300-400)/3
                // ≈ -33.3, so items overlap and the last one ends at the edge. A single item, or
                // items that fit, keep DefaultSpacing.
                if(childTotalLength> contentLength && childCount > 1)
                {
                    space = (contentLength - childTotalLength) / (childCount - 1);
                }
            }
        }

        return space;
    }

}
