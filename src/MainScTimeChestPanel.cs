/*
 * Keeps a row of time-chest items in step with the current player's research slots. At init it
 * collects every TimeChestItem among its children. It refreshes them at Start and again whenever
 * the kOnUpdatePlayerInfo event fires. Item i always shows ResearchSolt[i], so the order of the
 * child items decides which slot each one displays.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class MainScTimeChestPanel : BaseUI
{
    private TimeChestItem[] _cacheItems;

    protected override void InitUI()
    {
        base.InitUI();

        _cacheItems = GetComponentsInChildren<TimeChestItem>();
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnUpdatePlayerInfo, OnUpdatePalyerInfo);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnUpdatePlayerInfo, OnUpdatePalyerInfo);
    }

    protected override void Start()
    {
        base.Start();

        UpdatePanel();
    }

    /// <summary>
    /// The loop is bounded by the item count, so ResearchSolt must hold at least as many entries as
    /// there are TimeChestItem children.
    /// </summary>
    public void UpdatePanel()
    {
        for (int i = 0; i < _cacheItems.Length; i++)
        {           
            _cacheItems[i].UpdateItem(InfoManager.Instance.CurPlayerInfo.ResearchSolt[i]);
        }
    }

    /// <summary>
    /// The handler ignores the message and its arguments and re-reads every slot from
    /// CurPlayerInfo.
    /// </summary>
    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        UpdatePanel();
        return null;
    }
}
