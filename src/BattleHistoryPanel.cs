/*
 * Keeps a sliding panel of recent battle cards and its open and close controls. AddHistoryCard
 * creates an entry, appends it to a list, and then trims the oldest entry once the list is longer
 * than CacheHistoryCardCount. The toggle plays a position tween and reveals a background button.
 * Clicking that button turns the toggle off and hides the button again. ShowCardDesc records which
 * entry is showing its details and turns scrolling off while it does.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BattleHistoryPanel : BaseUI
{
	[HeaderAttribute("当前历史界面最大记录数量")]
    public int CacheHistoryCardCount = 15;

    public GameObject HistoryCardPref;

    public Transform HistoryCardContainer;

    public Toggle TglShow;

    public Button BtnBGClose;
	public DOTweenPosition TweenPosWidght;


    public ScrollRect HistoryCardScroll;

    private List<BattleHistoryCardItem> _cachedHistoryCardItemList = new List<BattleHistoryCardItem>();

    private BattleHistoryCardItem _showingCardDescItem;
    /// <summary>
    /// 当前正在呈现的CardDesc
    /// </summary>
    public BattleHistoryCardItem ShowingCardDescItem
    {
        get
        {
            return _showingCardDescItem;
        }
    }

	protected override void InitEvent()
	{
		base.InitEvent ();
		this.TglShow.onValueChanged.AddListener(this.OnTglShowClick);
		this.BtnBGClose.onClick.AddListener(OnBGClose);
	}

    protected override void RemoveEvent()
    {
        base.RemoveEvent();

    }

    /// <summary>
    /// 展示历史卡牌
    /// </summary>
    /// <param name="item"></param>
    public void ShowCardDesc(BattleHistoryCardItem item, bool show)
    {
        // When show is false the stored item is cleared whichever item was passed, and scrolling
        // is turned back on.
        _showingCardDescItem = show ? item : null;

        SetScrollEnable(!show);
    }

    /// <summary>
    /// 设置ScrollView 是否启用
    /// </summary>
    /// <param name="value"></param>
    private void SetScrollEnable(bool value)
    {
        HistoryCardScroll.enabled = value;
    }

    /// <summary>
    /// 把一张历史卡片加入到历史列表
    /// </summary>
    private void AddHistoryCard(BattleCardInfo info)
    {
        var item = UIManager.Instance.CreateUI<BattleHistoryCardItem>(HistoryCardPref, HistoryCardContainer);

        // Moving the entry to the last sibling keeps the newest card last in the container's
        // layout, matching its place at the end of the list.
        item.transform.SetAsLastSibling();

        this._cachedHistoryCardItemList.Add(item);

        CheckHistoryItemCount();
    }

    /// <summary>
    /// 检查当前卡牌数量是否达到上限,如果达到上限，
    /// 销毁掉最先加入历史记录的那张卡片
    /// </summary>
    private void CheckHistoryItemCount()
    {
        // Entries are appended, so index 0 is the oldest. Because each add checks once, the list
        // never grows past the cap. Example: with a cap of 15, adding the 16th entry destroys the
        // first.
        if (_cachedHistoryCardItemList.Count > CacheHistoryCardCount)
        {
            GameObject.Destroy(_cachedHistoryCardItemList[0].gameObject);

            _cachedHistoryCardItemList.RemoveAt(0);
        }
    }

	private void OnTglShowClick(bool value)
	{
        bool isMoveLeft = true;
		// Passes true when the toggle turns on and false when it turns off, which picks the tween
		// direction.
		TweenPosWidght.Play(value == isMoveLeft);
		if (value)
		{
            this.BtnBGClose.gameObject.SetActive(true);
		}
	}
    private void OnBGClose()
    {
        // Setting isOn raises onValueChanged, so OnTglShowClick runs with false and plays the
        // tween back.
        this.TglShow.isOn = false;
        this.BtnBGClose.gameObject.SetActive(false);
    }
    private void OnBtnCloseClick()
    {
        this.Show(false);
    }
}
