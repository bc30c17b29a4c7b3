/*
 * Drives the training screen. It lists the player's pokemon in sorted, pooled rows and lets the
 * player pick one pokemon and a difficulty. It also toggles a double-reward card, and opens
 * TrainPursePanel to buy one when none is owned. Awake stores the panel in
 * PockmonManager.Ins.CurTrainPanel, which is how TrainPokeItem rows and the purse panel call back
 * into it. Selection lives in CacheSltTrainPoke, CacheSltItem and _useDoubleCard, and
 * UpdateDoubelCardStuff recomputes the card tip and start label from them. Starting only opens
 * ExploreConfirmPanel; the training RPC is sent from TrainConfirmPokeSlt when kComfirmSlt is
 * dispatched.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainPanel : BaseUI
{
    public GameObject TrainItemPref;

    public GameObject TrainDifSltItemPref;

	public Button BtnClose;

    /// <summary>
    /// Supplies the full difficulty list (CurDifInfo) for the dropdown and the lookup by tag used
    /// to rebuild the saved choice.
    /// </summary>
    public TrainDifConfig CurDifConfig;

	#region LeftTrans
	[Header("LeftTrans")]
    public Text TextRemindNum;

    public Image ImageDIcon;

    public Transform ItemLayout;
	#endregion 


	#region RightTrans
	[Header("RightTrans")]
    public Text TextIntro;

    public Transform CacheSltTrans;

    public Transform SltLayout;

    public Button BtnUseTrainCard;

	public Button BtnHideDiftSltBG;

	public GameObject UseTrainCradTipGO;

    public GameObject HideDifSltBGGO;

	public Button BtnStartTrain;

	public Text TextBtnStart;

    /// <summary>
    /// Neither UpdatePanel nor Show resets this, so an enabled card stays enabled across refreshes
    /// and reopenings; it changes only through the card button, SetUseDoubleCard and the purchase
    /// flow.
    /// </summary>
    bool _useDoubleCard = false;

    public bool UseDoubleCard
    {
        get
        {
            return _useDoubleCard;
        }
    }

    /// <summary>
    /// Null until a row is clicked, and set back to null by every UpdatePanel, including one
    /// triggered by a player-info update.
    /// </summary>
    public TrainPokeItem CacheSltTrainPoke { get; private set; }
    #endregion


    #region CurPursePanel

    public TrainPursePanel CurPursePanel;

    #endregion

    /// <summary>
    /// Row pool reused by UpdatePokeItems; surplus rows are hidden, not destroyed.
    /// </summary>
    List<TrainPokeItem> _cachePokeItems = new List<TrainPokeItem>();

	List<TrainDifSltItem> _cacheDifSltItem = new List<TrainDifSltItem>();

	/// <summary>
	/// The single item showing the current difficulty; its CacheInfo.DifTag is what
	/// TrainConfirmPokeSlt sends.
	/// </summary>
	TrainDifSltItem CacheSltItem;

	protected override void Awake()
    {
        base.Awake();
		// Rows and the purse panel reach this panel only through this reference, so it must be set
		// before any of them is clicked.
		PockmonManager.Ins.CurTrainPanel = this;
	}

    protected override void InitUI()
    {
        base.InitUI();
        if (CurPursePanel != null)
        {
            CurPursePanel.Init(this);
        }
    }
    protected override void InitEvent()
    {
        base.InitEvent();
        
		BtnClose.onClick.AddListener(() =>
		{
			Show(false);
			InfoManager.Instance.SetMSPrimaryGO(true);
			EventDispatcher.Instance.DispatchEvent(GameEventConst.kDisableSiglePanelLauyotGO);
		});

		// Turning the card off always works. Turning it on needs at least one Double_Reward item;
		// otherwise the purchase panel opens and the flag stays false unless the purchase
		// succeeds.
		BtnUseTrainCard.onClick.AddListener(() =>
        {
            if (_useDoubleCard)
            {
                _useDoubleCard = false;
                UpdateDoubelCardStuff();
            }
            else
            {
                var hasDcard = InfoManager.Instance.GetPlayerItemByTag(ItemTag.Double_Reward).ItemNum > 0;
                if (hasDcard)
                {
					_useDoubleCard = true;
					UpdateDoubelCardStuff();
                }
                else
                {
                    CurPursePanel.Show(true);
				}
            }
		});

		// Needs a selected pokemon with a nonzero PokemonTag, else a tip is shown. With a
		// selection it only sets the confirm type to kTrain and opens ExploreConfirmPanel.
		BtnStartTrain.onClick.AddListener(() =>
		{
			//开始训练
			if (CacheSltTrainPoke == null || CacheSltTrainPoke.CurInfo.PokemonTag == 0)
			{
				Util.ShowDialogTips(GameMsgManager.GetMsg("train", "train_make_sure_poke"));
                return;
			}
            ExploreManager.Instance.CurConfirmType = ConfirmSltPanelType.kTrain;
            UIManager.Instance.ShowUI<ExploreConfirmPanel>();
		});

		// SltLayout's parent holds the difficulty dropdown and HideDifSltBGGO is its backdrop, so
		// both are closed together.
		BtnHideDiftSltBG.onClick.AddListener(() =>
		{
			SltLayout.parent.gameObject.SetActive(false);
			HideDifSltBGGO.SetActive(false);
		});
		EventDispatcher.Instance.RegistEvent(GameEventConst.kUpdatePalyerInfo, OnUpdatePalyerInfo);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kComfirmSlt, TrainConfirmPokeSlt);
    }
	protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kUpdatePalyerInfo, OnUpdatePalyerInfo);
		EventDispatcher.Instance.RemoveEvent(GameEventConst.kComfirmSlt, TrainConfirmPokeSlt);
	}
    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            // UpdatePanel rebuilds rows and clears the selection, then the current-difficulty item
            // is rebuilt. Last, highlight marks left on pooled rows from an earlier opening are
            // cleared.
            UpdatePanel();
            InitDifSltItem();
			ResetPokeItemSltStates();
		}
    }

    public void UpdatePanel()
    {
        //左
        CacheSltTrainPoke = null;
		UpdatePlayerInfo();
        TextRemindNum.text = string.Format(GameMsgManager.GetMsg("train", "train_remain_num_label"), InfoManager.Instance.CurPlayerInfo.TrainRemainCount);
        ImageDIcon.sprite = GenericResourceManager.Instance.GetTrainIcon(InfoManager.Instance.CurPlayerInfo.TrainPoolTag);
        UpdatePokeItems(PockmonManager.Ins.GetAllPokeInfosLimtByClient());
        //右
        UpdateDifItem(CurDifConfig.CurDifInfo);
        // Runs after the selection was cleared above, so the start label is hidden until a row is
        // picked.
        UpdateDoubelCardStuff();
        SltLayout.parent.gameObject.SetActive(false);
        HideDifSltBGGO.SetActive(false);
	}

	void InitDifSltItem()
	{
        Util.ClearChild(CacheSltTrans);
        // The chosen difficulty persists under this key, defaulting to 1; OnDiffSlt writes it.
        var cacheDifTag = Util.GetInt("train_panel_slt_difficult", 1);
        var info = CurDifConfig.GetDifInfoByDifTag(cacheDifTag);
        // ClearChild removed the previous item, so exactly one current-difficulty item exists,
        // built from that difficulty's own prefab.
        CacheSltItem = UIManager.Instance.CreateUI<TrainDifSltItem>(info.ItemPrefGO, CacheSltTrans);
        CacheSltItem.Init(this);
		CacheSltItem.SetSltType(DiftSltType.kTrainPanel);
		CacheSltItem.UpdateItem(info);
    }

    void UpdatePokeItems(List<PokemonInfo> infos)
    {
        int cacheCount = _cachePokeItems.Count;
        int infoCount = infos.Count;
        // List.Sort reorders the caller's list in place.
        if (infos.Count > 1)
        {
            infos.Sort(SortFunc);
        }
        // Runs to the larger of pool size and data count. With 5 pooled rows and 3 pokemon, rows
        // 0–2 are filled and shown and rows 3–4 hidden. With 2 rows and 4 pokemon, rows 2–3 are
        // created.
        for (int i = 0; i < Mathf.Max(cacheCount, infoCount); i++)
        {
            TrainPokeItem item;
            if (i < cacheCount)
            {
                item = _cachePokeItems[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<TrainPokeItem>(TrainItemPref, ItemLayout);
                _cachePokeItems.Add(item);
            }

            if (i < infoCount)
            {
                item.UpdateData(infos[i]);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Priority order: pokemon with a level above 0 before locked ones, then untrained before
    /// trained, then double-train pokemon first. Next comes ascending PokeIndex when both client
    /// configs exist, and finally descending PokeTag. Bool CompareTo puts false before true, which
    /// is why some pairs compare in reversed order.
    /// </summary>
    int SortFunc(PokemonInfo info1, PokemonInfo info2)
    {
        bool info1IsLv = info1.PokeLevel > 0;
        bool info2IsLv = info2.PokeLevel > 0;
        if (info1IsLv != info2IsLv)
        {
            return info2IsLv.CompareTo(info1IsLv);
        }
        bool info1IsTrained = PockmonManager.Ins.IsTrainedPoke(info1.PokemonTag);
        bool info2IsTrained = PockmonManager.Ins.IsTrainedPoke(info2.PokemonTag);
        if (info1IsTrained != info2IsTrained)
        {
            // Not reversed, so untrained (false) sorts first.
            return info1IsTrained.CompareTo(info2IsTrained);
        }

        bool info1IsDoubel = PockmonManager.Ins.IsDoubleTrainPoke(info1.PokemonTag);
        bool info2IsDoubel = PockmonManager.Ins.IsDoubleTrainPoke(info2.PokemonTag);
        if (info1IsDoubel != info2IsDoubel)
        {
            return info2IsDoubel.CompareTo(info1IsDoubel);
        }

        var info1Config = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info1.PokemonTag);
        var info2Config = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info2.PokemonTag);
        if (info1Config != null && info2Config != null)
        {
            if (info1Config.PokeIndex != info2Config.PokeIndex)
            {
                return info1Config.PokeIndex.CompareTo(info2Config.PokeIndex);
            }
        }
        return info2Config.PokeTag.CompareTo(info1Config.PokeTag);
    }
	void ResetPokeItemSltStates()
	{
        for (int i = 0; i < _cachePokeItems.Count; i++)
        {
            _cachePokeItems[i].SetSltGO(false);
        }
    }
    
    void UpdateDifItem(List<TrainDifConfig.TrainDifInfo> infos)
    {
        // Every earlier item is destroyed and the cache cleared, so cacheCount below is 0 and each
        // info gets a freshly created item in kNormal mode.
        if (_cacheDifSltItem.Count > 0)
        {
            for (int i = 0; i < _cacheDifSltItem.Count; i++)
            {
                Destroy(_cacheDifSltItem[i].gameObject);
            }
        }
        _cacheDifSltItem.Clear();
        
		int cacheCount = _cacheDifSltItem.Count;
		int infoCount = infos.Count;

		for (int i = 0; i < Mathf.Max(cacheCount, infoCount); i++)
		{
			TrainDifSltItem item;
			if (i < cacheCount)
			{
				item = _cacheDifSltItem[i];
			}
			else
			{
				item = UIManager.Instance.CreateUI<TrainDifSltItem>(infos[i].ItemPrefGO, SltLayout);
				_cacheDifSltItem.Add(item);
			}

			if (i < infoCount)
			{
                item.Init(this);
				item.SetSltType(DiftSltType.kNormal);
				item.UpdateItem(infos[i]);
				item.gameObject.SetActive(true);
			}
			else
			{
				item.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// With no selection the start label is hidden. For a double-train pokemon it shows
	/// train_three_times with the card and train_double_times without. For any other pokemon it
	/// shows train_double_times only when the card is on.
	/// </summary>
	public void UpdateDoubelCardStuff()
    {
        UseTrainCradTipGO.SetActive(_useDoubleCard);
        var dcardInfo = InfoManager.Instance.GetPlayerItemByTag(ItemTag.Double_Reward);
        if (dcardInfo != null)
        {
            int cardNum = InfoManager.Instance.GetPlayerItemByTag(ItemTag.Double_Reward).ItemNum;
            BtnUseTrainCard.GetComponentInChildren<Text>().text = GameMsgManager.GetMsg("train", "train_use_double_card", cardNum);
        }

		string temp1 = GameMsgManager.GetMsg("train", "train_three_times");
        string temp2 = GameMsgManager.GetMsg("train", "train_double_times");
        TextBtnStart.transform.parent.gameObject.SetActive(false);
        if (CacheSltTrainPoke != null)
        {
            bool isPokeDcardPoke = PockmonManager.Ins.IsDoubleTrainPoke(CacheSltTrainPoke.CurInfo.PokemonTag);
            if (isPokeDcardPoke)
            {
                TextBtnStart.transform.parent.gameObject.SetActive(true);
                TextBtnStart.text = _useDoubleCard ? temp1 : temp2;
            }
            else
            {
                if(_useDoubleCard)
                {
					TextBtnStart.transform.parent.gameObject.SetActive(true);
					TextBtnStart.text = temp2;
				}
            }
        }
        // Starting is disabled once no training runs remain, whatever is selected.
        BtnStartTrain.interactable = InfoManager.Instance.CurPlayerInfo.TrainRemainCount > 0;
    }

    /// <summary>
    /// Sets the flag without refreshing; TrainPursePanel follows it with UpdateDoubelCardStuff.
    /// </summary>
    public void SetUseDoubleCard(bool useCard)
    {
        _useDoubleCard = useCard;
    }

    public void SetHideSltBGGoState(bool show)
    {
        HideDifSltBGGO.SetActive(show);
    }

    /// <summary>
    /// Highlights only the clicked row and refreshes the start label for it.
    /// </summary>
    public void OnTrainPokeSlt(TrainPokeItem item)
    {
        CacheSltTrainPoke = item;
        UpdateDoubelCardStuff();
        for (int i = 0; i < _cachePokeItems.Count; i++)
        {
            _cachePokeItems[i].SetSltGO(_cachePokeItems[i] == item);
        }
    }

    /// <summary>
    /// Saves the picked tag, closes dropdown and backdrop, then rebuilds the current-choice item
    /// from the saved tag.
    /// </summary>
    public void OnDiffSlt(TrainDifSltItem slt)
    {
        SetHideSltBGGoState(false);
        Util.SetInt("train_panel_slt_difficult", slt.CacheInfo.DifTag);
        SltLayout.parent.gameObject.SetActive(false);
		InitDifSltItem();
	}
    object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        UpdatePanel();
        return null;
	}

    /// <summary>
    /// Sends the solo training RPC with the selected pokemon's tag, the current difficulty tag, the
    /// card flag and the adventure team data. Only a true result turns train mode on and records
    /// the pokemon's tag. The callback reads CacheSltTrainPoke when the response arrives.
    /// </summary>
    object TrainConfirmPokeSlt(string eventName, object[] args)
    {
        PockmonManager.Ins.RPCTrainStartSoloGame(
            CacheSltTrainPoke.CurInfo.PokemonTag,
            CacheSltItem.CacheInfo.DifTag,
            _useDoubleCard,
			Singleton<SiginResetManager>.Instance.GetAdventureTeamData(),
            (arg) =>
     {
         var rpcObj = arg as SprotoType.c2s.train_start_solo_game.response;

         if (rpcObj.result == true)
         {
             PockmonManager.Ins.TrainModeActive = true;
             PockmonManager.Ins.CurTrainCompletedPokeTag = CacheSltTrainPoke.CurInfo.PokemonTag;
		 }

     }
   );
        return null;
    }

	void UpdatePlayerInfo()
	{
        var playerInfo = InfoManager.Instance.CurPlayerInfo;
        if (playerInfo != null)
        {

		}
	}
}
