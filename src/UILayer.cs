using UnityEngine;

/// <summary>
/// Puts an object's canvas and renderers (particle effects inside UI) into the sorting layer of
/// the canvas above it, at a sorting order that is either fixed or relative to that canvas.
/// </summary>
public class UILayer : ImplMonoBehaviour
{
    [Header("使用父Canvas的SortingLayer")]
    public bool InheritedLayer = true;

    [Header("是否设置SortingOrder")]
    public bool SetSortingOrder = true;

    [Header("SortingOrder是否相对父Canvas")]
    public bool RelativeSortingOrder = true;

    [SerializeField]
    private int _sortingOrder;

    /// <summary>
    /// Setting it applies the order at once.
    /// </summary>
    public int SortingOrder
    {
        get { return _sortingOrder; }
        set
        {
            _sortingOrder = value;
            SyncSortingLayer();
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        SyncSortingLayer();
    }

    /// <summary>
    /// Applies the layer and order again, for children added since (effects, list rows).
    /// </summary>
    public void SyncSortingLayer()
    {
        Canvas parentCanvas = null;
        if (null != transform.parent)
        {
            parentCanvas = transform.parent.GetComponentInParent<Canvas>();
        }

        // With order 2 relative to a canvas at 100, the object draws at 102.
        int order = _sortingOrder;
        if (RelativeSortingOrder && null != parentCanvas)
        {
            order += parentCanvas.sortingOrder;
        }

        Canvas canvas = GetComponent<Canvas>();
        if (null != canvas)
        {
            canvas.overrideSorting = true;
            if (InheritedLayer && null != parentCanvas)
            {
                canvas.sortingLayerName = parentCanvas.sortingLayerName;
            }
            if (SetSortingOrder)
            {
                canvas.sortingOrder = order;
            }
        }

        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            if (InheritedLayer && null != parentCanvas)
            {
                renderers[i].sortingLayerName = parentCanvas.sortingLayerName;
            }
            if (SetSortingOrder)
            {
                renderers[i].sortingOrder = order;
            }
        }
    }
}
