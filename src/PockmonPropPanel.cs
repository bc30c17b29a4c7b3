/*
 * Shows the prop slots of the currently selected pet, plus a lock overlay when the pet's level is
 * below the prop system's unlock level. Each refresh reuses pooled PockmonPropItem instances and
 * creates more only when the pet has more slots than the pool holds. Surplus items are hidden, so
 * the pool only grows. Slot state is pushed into each item in the order SetPosIndex,
 * SetHasEquiped, UpdateItemShow, because the last call reads the flag set by the second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary> 宠物卡牌道具页面 </summary>
public class PockmonPropPanel : BaseUI
{

    [Header("道具预设")]
    public GameObject PropItemPref;
    public Transform PropItemContainer;
    public Button BtnShowAllProp;
    public GameObject LockUnObject;
    public Text TextUnLock;
    /// <summary>
    /// Pool of slot items in display order; after a refresh, item i shows infos[i].
    /// </summary>
    private List<PockmonPropItem> _cachePropItem = new List<PockmonPropItem>();
    protected override void InitEvent()
    {
        base.InitEvent();
        this.BtnShowAllProp.onClick.AddListener(() => {
            UIManager.Instance.ShowUI<PockmonPropScanPanel>(true, PropAllShowFrom.ShowAll);
        });
    }
    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

	public override void Show(bool show, params object[] args)
	{
		base.Show(show, args);
		if (show)
		{
			this.UpdatePokeProp();
		}
	}

	/// <summary> 更新道具显示 </summary>
    public void UpdatePokeProp()
    {
        List<PockmonEquipItemInfo> infos = PockmonManager.Ins.CurSltPokeInfo().PokemonEquipInfos;

        int cacheLen = this._cachePropItem.Count;
        int dataLen = infos.Count;
        // Looping to the larger count handles both growing and hiding. For example, 2 pooled items
        // and 4 slots creates 2 new items, while 5 pooled items and 3 slots hides the last 2.
        int cur = Mathf.Max(cacheLen, dataLen);

        PockmonPropItem tempObj = null;
        for (int i = 0; i < cur; i++)
        {
            //从预设创建
            if (i < cacheLen)
            {
                tempObj = this._cachePropItem[i];
            }
            else
            {
                tempObj = UIManager.Instance.CreateUI<PockmonPropItem>(PropItemPref, this.PropItemContainer);
                this._cachePropItem.Add(tempObj);
            }

            //界面刷新
            if (i < dataLen)
            {
                tempObj.SetPosIndex(infos[i].Index);

                //装备是否为空  空为未解锁
                if (infos[i].EquipTag != 0)
                {
                    // A non-zero tag marks an equipped slot. A tag of 0 makes the item clear
                    // itself in UpdateItemShow.
                    tempObj.SetHasEquiped(true);
                }
                else
                {
                    tempObj.SetHasEquiped(false);
                }

                tempObj.UpdateItemShow(infos[i]);
                tempObj.gameObject.SetActive(true);
            }
            else
            {
                tempObj.gameObject.SetActive(false);
            }
        }

        //重新 update layout
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(this.PropItemContainer as RectTransform);

        int unLockLv = PockmonManager.Ins.PR.PokeClientData.ItemSysUnLockLv;
        // An equal level counts as unlocked: a level-5 pet with unlock level 5 hides the overlay.
        bool displayNews = PockmonManager.Ins.CurSltPokeInfo().PokeLevel >= unLockLv;

        if (this.LockUnObject != null) this.LockUnObject.SetActive(!displayNews);
        if (this.TextUnLock != null) this.TextUnLock.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_unlock_item"), unLockLv);

        return;
    }

    /// <summary> 根据index获取对应index的道具 </summary>
    private PockmonPropItem GetPosIndexProp(int index)
    {
        // Searches by the slot Index taken from the data, not by list position. It returns the
        // first match, or null when no item has that index.
        for (int i = 0; i < this._cachePropItem.Count; i++)
        {
            if (this._cachePropItem[i].CurIndex == index)
            {
                return this._cachePropItem[i];
            }
        }
        return null;
    }
}
