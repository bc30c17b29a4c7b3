/*
 * Places child items along a Slider. In Awake, if CreateItemCounts is positive, it gets or adds a
 * horizontal or vertical layout group and copies this component's options into it. From Start, a
 * repeating call moves one child every 0.1 s to a point on the slider taken from
 * NotSameDisItemList, and stops once every child has been placed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UISpaceLayoutGroup : ImplMonoBehaviour
{
    [Header("指定滑动条Slider")]
    public Slider SpaceSlider;

    [Header("间距是否相同")]
    public bool IsSameSpace;

    [Header("需要生成的Item对应个数")]
    public int CreateItemCounts;

    [SerializeField]
    private List<float> notSameDisItemList = new List<float>();

    [Header("指定的Y轴偏移量，默认为25")]
    public int yOffset = 25;

    public List<float> NotSameDisItemList
    {
        get
        {
            return notSameDisItemList;
        }
    }

    [Header("LayoutGroup选项")]
    public RectOffset padding = new RectOffset();
    public bool ChildControlWidth = true;
    public bool ChildControlHeight = true;
    public bool ChildForceExpandWidth = true;
    public bool ChildForceExpandHeight = true;

    [Header("是否是垂直布局")]
    public bool IsVertical = false;
    public TextAnchor ChildAlignment;

    protected override void Awake()
    {
        base.Awake();
        if (CreateItemCounts > 0)
        {
            if (!IsVertical)
            {
                var hLayoutGroup = Util.GetComponent<HorizontalLayoutGroup>(gameObject, true);
                UpdateLayout(hLayoutGroup);
            }
            else
            {
                var vLayoutGroup = Util.GetComponent<VerticalLayoutGroup>(gameObject, true);
                UpdateLayout(vLayoutGroup);
            }
        }
    }

    protected override void Start()
    {
        base.Start();

        InvokeRepeating("FixedItemPosition", 0, 0.1f);
    }

    private void UpdateLayout(HorizontalOrVerticalLayoutGroup layout)
    {
        // Spacing always uses the slider's width, even for a vertical layout. For example, a width
        // of 600 with 4 items gives a spacing of 150.
        layout.spacing = (SpaceSlider.transform as RectTransform).rect.width / CreateItemCounts;
        layout.padding = padding;
        layout.childAlignment = ChildAlignment;
        layout.childControlWidth = ChildControlWidth;
        layout.childControlHeight = ChildControlHeight;
        layout.childForceExpandWidth = ChildForceExpandWidth;
        layout.childForceExpandHeight = ChildForceExpandHeight;
    }

    public Vector3 GetSubItemPosByIndex(int index)
    {
        var tempItem = Vector3.zero;
        // An index with no entry in the list returns Vector3.zero, which moves that child to the
        // world origin.
        if (notSameDisItemList.Count > 0)
        {
            for (int i = 0; i < notSameDisItemList.Count; i++)
            {
                if (i == index)
                {
                    var tempValue = notSameDisItemList[i];
                    var tempSliderWidth = (SpaceSlider.transform as RectTransform).rect.width;
                    tempItem = Util.GetItemPositionByValue(SpaceSlider.transform.position, tempSliderWidth, tempValue, yOffset);
                }
            }
        }
        return tempItem;
    }

    private int tempItemIndex;
    private void FixedItemPosition()
    {
        // Only one child moves per call, so placing n children takes about n × 0.1 s.
        if (tempItemIndex < transform.childCount)
        {
            var tempItem = transform.GetChild(tempItemIndex);
            tempItem.position = GetSubItemPosByIndex(tempItemIndex);
            tempItemIndex++;
        }
        else if (tempItemIndex >= transform.childCount && transform.childCount > 0)
        {
            CancelInvoke();
        }
    }
}
