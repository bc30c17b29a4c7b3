/*
 * A popup where the player assigns owned pokemon to three slots for the board quest held in
 * AnnounceModel.CurBoardQuestItem, then sends that party to the server. Show points the entrust
 * camera at the background image and calls UpdatePanel, which creates or reuses the reward, slot
 * and pokemon items and wires their click handlers once, at creation. Clicking a slot makes it the
 * target (AnnounceModel.CurEntrusPokeSlotItem); clicking a pokemon then fills or empties a slot,
 * loads its 3D model at that slot's position and keeps entrusQstInfo.QuestPokemonTag in step.
 * Sending posts the slot tags by RPC and on success resets slots and unloads models; closing does
 * the same resets without sending.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class EntrusPanel : BasePopupPanel {

	public GameObject EntrusRewardPrefab;
	public Transform EntrusRewardContainer;
	public GameObject EntrusSlotPrefab;
	public Transform EntrusSlotContainer;
	public GameObject EntrusPokemonPrefab;
	public GameObject EntrusPokemonNullPrefab;
	public Transform EntrusPokemonContainer;

	public RawImage EntrusBGRawImage;
	public Button CloseBtn;
	public Button SendPartyBtn;

	public Text DemandLevelText;
	public Text DemandStrengthText;
	public Text HintText;
	public Text PokeLimitText;
	public Image PokeLimitImg;
	public Vector3[] OriginModelLocalPos;

	EntrusPokemonSpeItem entrusPokeSpeItem;
	List<AnnounceRewardItem> entrusRewardList = new List<AnnounceRewardItem> ();
	List<EntrusSlotItem> entrusSlotItemList = new List<EntrusSlotItem> ();
	List<EntrusPokemonItem> entrusPokeList = new List<EntrusPokemonItem> ();

	/// <summary>
	/// Read through the model on every access, so it always reflects the currently chosen board
	/// quest. Its QuestPokemonTag list is edited in place by this panel.
	/// </summary>
	AnnounceQuestInfo entrusQstInfo {
		get { 
			return AnnounceModel.Instance.CurBoardQuestItem.announceQstInfo;
		}
	}

	/// <summary>
	/// The config lookup by quest tag runs on every access, including each comparison made while
	/// sorting.
	/// </summary>
	GlobalQuestConfig.GlobalBoardQuestConfigData data {
		get {
			return GlobalQuestConfig.Instance.GetBoardQuestDataByTag (entrusQstInfo.QuestTag);
		}
	}

	/// <summary>
	/// The owned pokemon whose tag equals the config's limit tag, or null when none matches. The
	/// panel uses it for the special slot's name and icon.
	/// </summary>
	PokemonInfo localPokeInfo {
		get {
			return InfoManager.Instance.CurPlayerInfo.CurPokemonInfo.Find (info => 
				{
					return info.PokemonTag == data.GetLimitPokemonTag();
				});
		}
	}

	/// <summary>
	/// Counts filled regular slots and needs at least two. For example, slots 0 and 1 filled gives
	/// 2 and returns true, while slot 0 plus the special slot gives 1 and returns false. The result
	/// drives SendPartyBtn.interactable.
	/// </summary>
	bool CheckPartyEntrus
	{
		get {
			int slotNum = 0;
			for (int i = 0; i < entrusSlotItemList.Count; i++)
			{
				EntrusSlotItem item = entrusSlotItemList[i];
				if (!item.IsSpecialSlot && item.HasPokemonSlot) slotNum += 1;
			}
			return slotNum >= 2;
		}
	}

	/// <summary>
	/// Also needs the special slot filled. OnReadySendParty uses it to decide between sending at
	/// once and asking for confirmation.
	/// </summary>
	bool CheckExtraPartyEntrus
	{
		get {
			int slotNum = 0;
			for (int i = 0; i < entrusSlotItemList.Count; i++)
			{
				EntrusSlotItem item = entrusSlotItemList[i];
				if (item.IsSpecialSlot && item.HasPokemonSlot) slotNum += 1;
			}
			return CheckPartyEntrus && slotNum >= 1;
		}
	}

	public override void Show (bool show, params object[] args)
	{
		base.Show (show, args);

		if (show) 
		{
			// The camera is bound before UpdatePanel so the 3D slots and models render into
			// EntrusBGRawImage.
			MainSceneModelController.Instance.SetEntrusCamera (EntrusBGRawImage);

			UpdatePanel ();
		}
	}

	protected override void InitEvent ()
	{
		base.InitEvent ();

		SendPartyBtn.onClick.AddListener (OnReadySendParty);
		CloseBtn.onClick.AddListener (OnClose);
	}

	void  UpdatePanel ()
	{
		// Stays disabled until a pokemon click re-evaluates CheckPartyEntrus, even when the slots
		// still hold pokemon.
		SendPartyBtn.interactable = false;

		// Entrust Pokemon
		List<PokemonInfo> pokeInfos = InfoManager.Instance.CurPlayerInfo.PlayerSelfPokemonInfo;

		// Entrust Rewards
		List<int> rewardTags = data.GetLimitRewardTags ();

		// Reward i pairs reward tag i with slot i's RewardNum, so only the shorter of the two
		// lists is shown. For example, 3 slot infos and 2 tags show 2 rewards.
		int min = Mathf.Min (entrusQstInfo.SlotInfos.Count, rewardTags.Count);
		PokeLimitText.transform.parent.gameObject.SetActive (true);
		PokeLimitText.text = string.Format (GameMsgManager.GetMsg ("announcement", "SP_Pokemon_desc"), localPokeInfo.GetPokemonName ());
		// The icon key is tag*10+rank, for example tag 25 at rank 3 gives "253". This is the same
		// scheme used for model IDs below.
		PokeLimitImg.sprite = GenericResourceManager.Instance.GetIcon ((localPokeInfo.PokemonTag * 10 + localPokeInfo.PokemonRank).ToString ());
		for (int i = 0; i < min; i++) 
		{
			// Existing reward items are reused by index and only missing ones are created.
			if (i >= entrusRewardList.Count) 
			{
				SystemItemInfo sysItemInfo = new SystemItemInfo (rewardTags [i], entrusQstInfo.SlotInfos [i].RewardNum);
				AnnounceRewardItem rewardItem = ItemManager.Instance.CreateBoardQuestRewardItem (sysItemInfo, EntrusRewardPrefab, EntrusRewardContainer);

				rewardItem.UpdateItem (sysItemInfo);
				entrusRewardList.Add (rewardItem);
			} else {
				SystemItemInfo sysItemInfo = new SystemItemInfo (rewardTags [i], entrusQstInfo.SlotInfos [i].RewardNum);
				AnnounceRewardItem rewardItem = entrusRewardList [i];
				rewardItem.UpdateItem (sysItemInfo);
			}
		}
		// The third reward is flagged as the extra part, matching the third slot being the special
		// one.
		if (entrusRewardList.Count >= 3) {
			entrusRewardList [0].HasExtraPart = false;
			entrusRewardList [1].HasExtraPart = false;
			entrusRewardList [2].HasExtraPart = true;
		}

		// Entrust Slot
		for (int i = 0; i < 3; i++) 
		{
			EntrusSlotItem slotItem = null;
			// Slots are created only while fewer than three exist, so this runs on the first show
			// and does nothing afterwards. Slot i binds to the i-th 3D slot and to
			// OriginModelLocalPos[i], so that array needs at least three entries.
			if (entrusSlotItemList.Count < 3) 
			{
				slotItem = ItemManager.Instance.CreateEntrusSlotItem (EntrusSlotPrefab, EntrusSlotContainer);
				EntrusSlotItem tempSlotItem = slotItem;
				tempSlotItem.SlotItem3D = MainSceneModelController.Instance.EntrusItems3D[i].GetComponent<EntrusSlotItem3D>();
				tempSlotItem.ShowArrow = false;
				slotItem.SlotPosition = OriginModelLocalPos [i];
				// The handler captures the slotItem declared inside the loop, so each button
				// selects its own slot. It makes that slot the target for the next pokemon click,
				// clears arrows and highlights on every slot, highlights this one and shows the
				// hint.
				slotItem.ChangeBtn.onClick.AddListener (() => {
					AnnounceModel.Instance.CurEntrusPokeSlotItem = slotItem;

					entrusSlotItemList.ForEach(tempItem => tempItem.ShowArrow = false);
					entrusSlotItemList.ForEach(tempItem => tempItem.ShowSelectedEffect = false);
					slotItem.ShowSelectedEffect = true;
					HintText.gameObject.SetActive(true);
				});

				entrusSlotItemList.Add (slotItem);
			} 
		}
		// Picks the first empty slot as the default target and highlights it.
		OnCheckSlotItemArrowStatus ();
		// The special flag is fixed to the third slot. Its 3D slot switches to the special look
		// through the setter.
		if (entrusSlotItemList.Count >= 3) {
			entrusSlotItemList [0].IsSpecialSlot = false;
			entrusSlotItemList [1].IsSpecialSlot = false;
			entrusSlotItemList [2].IsSpecialSlot = true;
		}

		// Poke
		pokeInfos.Sort(OnSortByPokemonIndex);
		// pokeInfos is the player's own list, sorted in place so that qualified pokemon come
		// first. Items map to pokemon by index, so a reused item may now show a different pokemon
		// and is refreshed with UpdateItem.
		for (int i = 0; i < pokeInfos.Count; i++) 
		{
			EntrusPokemonItem pokeItem = null;
			if (i >= entrusPokeList.Count) 
			{
				pokeItem = ItemManager.Instance.CreateEntrusPokemonItem (pokeInfos [i], EntrusPokemonPrefab, EntrusPokemonContainer);

				// The order matters. A pokemon is marked selected only if its tag is in the quest
				// list and it meets both limits. Setting IsLockedByAnyCase to false for an
				// already-sent pokemon also clears its low-level and low-strength flags, so only
				// the sent lock shows.
				pokeItem.IsLockedBySend = AnnounceModel.Instance.CurTotalEntrusPokemons.Contains (pokeItem.entrusPokemonInfo.PokemonTag);
				pokeItem.IsLockedByLowLevel = pokeItem.entrusPokemonInfo.PokeLevel < data.GetLimitPokemonLevel();
				pokeItem.IsLockedByLowStrength = pokeItem.entrusPokemonInfo.PokemonStrenth < data.GetLimitPokemonStrength();
				pokeItem.IsLockedByAnyCase = pokeItem.IsLockedByLowLevel || pokeItem.IsLockedByLowStrength;
				pokeItem.IsSelected = entrusQstInfo.QuestPokemonTag.Contains (pokeItem.entrusPokemonInfo.PokemonTag) && !pokeItem.IsLockedByAnyCase;
				if (pokeItem.IsLockedBySend) pokeItem.IsLockedByAnyCase = false;
				// Already-sent and under-qualified pokemon are rejected with a tip before any slot
				// is touched.
				pokeItem.EntrusSelectBtn.onClick.AddListener (() => {
					EntrusSlotItem curPokeSlotItem = AnnounceModel.Instance.CurEntrusPokeSlotItem;
					if (pokeItem.IsLockedBySend) {
						Util.ShowDialogTips(GameMsgManager.GetMsg ("announcement", "announce_select_desc_already_use"));
						return;
					}
					if (pokeItem.IsLockedByLowLevel || pokeItem.IsLockedByLowStrength) {
						Util.ShowDialogTips(GameMsgManager.GetMsg ("announcement", "announce_select_desc_lv_false"));
						return;
					}

					// Clicking a selected pokemon empties its slot. The handler finds the slot
					// holding its tag, drops the tag from the quest list, resets that slot and
					// makes it the highlighted target.
					if (pokeItem.IsSelected) 
					{
						entrusSlotItemList.ForEach(slotItem => slotItem.ShowSelectedEffect = false);

						// Checkout a slotitem
						curPokeSlotItem = entrusSlotItemList.Find(slotItem => slotItem.SlotPokemonID == pokeItem.entrusPokemonInfo.PokemonTag);
						if (entrusQstInfo.QuestPokemonTag.Contains (curPokeSlotItem.SlotPokemonID)) {
							entrusQstInfo.QuestPokemonTag.Remove (curPokeSlotItem.SlotPokemonID);
						}

						curPokeSlotItem.ShowSelectedEffect = true;
						curPokeSlotItem.HasPokemonSlot = false;
						curPokeSlotItem.SlotPokemonID = 0;

						AnnounceModel.Instance.CheckModelDataInQueue(entrusQstInfo.QuestPokemonTag);
						AnnounceModel.Instance.CurEntrusPokeSlotItem = curPokeSlotItem;
						pokeItem.IsSelected = false;
						SendPartyBtn.interactable = CheckPartyEntrus;

						// The special slot is empty again, so the hint naming the required pokemon
						// is shown.
						if (curPokeSlotItem.IsSpecialSlot) 
						{
							PokeLimitText.transform.parent.gameObject.SetActive (true);
						}
						return;
					}
					// After each successful placement the target is cleared. When every slot is
					// full, OnCheckSlotItemArrowStatus sets no new target, so this tip appears
					// until a slot is clicked.
					if (curPokeSlotItem == null) {
						Util.ShowDialogTips(GameMsgManager.GetMsg ("announcement", "announce_select_desc"));
						return; 
					}

					// 固定槽判定
					if (curPokeSlotItem.IsSpecialSlot && pokeItem.entrusPokemonInfo.PokemonTag != data.GetLimitPokemonTag ()) {
						string dialogStr = string.Format (GameMsgManager.GetMsg ("announcement", "announce_select_desc_guding"), localPokeInfo.GetPokemonName ());
						Util.ShowDialogTips (dialogStr);
						return;
					}

					// The model ID follows the icon scheme, for example tag 25 at rank 3 gives
					// 253. OldPokeModelID starts at 0, so a slot's first placement unloads
					// nothing, and a different model replacing an earlier one is unloaded.
					int modelID = pokeItem.entrusPokemonInfo.PokemonTag * 10 + pokeItem.entrusPokemonInfo.PokemonRank;
					if (curPokeSlotItem.OldPokeModelID != modelID && curPokeSlotItem.OldPokeModelID > 0) {
						MainSceneModelController.Instance.UnloadUnusedModel (curPokeSlotItem.OldPokeModelID);						
					}
					curPokeSlotItem.OldPokeModelID = modelID;

					// The callback places the model inside the capture camera's view, at the
					// slot's position with zero rotation and a scale of 50.
					MainSceneModelController.Instance.GetModel (modelID, (GameObject modelGO) => {
						MainSceneModelController.Instance.ResetModelToBaseParentTrans(modelID);

						modelGO.transform.localEulerAngles = Vector3.zero;
						modelGO.transform.localPosition = curPokeSlotItem.SlotPosition;
						modelGO.transform.localScale = Vector3.one * 50f;
					});

					// The slot's previous tag is replaced in the quest list by the new pokemon's
					// tag.
					if (entrusQstInfo.QuestPokemonTag.Contains (curPokeSlotItem.SlotPokemonID)) {
						entrusQstInfo.QuestPokemonTag.Remove (curPokeSlotItem.SlotPokemonID);
					} 
					entrusQstInfo.QuestPokemonTag.Add (pokeItem.entrusPokemonInfo.PokemonTag);

					curPokeSlotItem.SlotPokemonID = pokeItem.entrusPokemonInfo.PokemonTag;
					curPokeSlotItem.ShowSelectedEffect = false;
					curPokeSlotItem.HasPokemonSlot = true;

					SendPartyBtn.interactable = CheckPartyEntrus;

					// The target is cleared so that OnCheckSlotItemArrowStatus can move it to the
					// next empty slot.
					AnnounceModel.Instance.CurEntrusPokeSlotItem = null;
					AnnounceModel.Instance.CheckModelDataInQueue (entrusQstInfo.QuestPokemonTag);

					OnCheckSlotItemArrowStatus ();
					// The limit hint is hidden only when the slot just filled is the special one.
					PokeLimitText.transform.parent.gameObject.SetActive (!curPokeSlotItem.IsSpecialSlot);

					// Every item's mark is recomputed from the quest list, so a pokemon displaced
					// from a slot loses its selected mark.
					entrusPokeList.ForEach(entrusPokeItem => entrusPokeItem.IsSelected = entrusQstInfo.QuestPokemonTag.Contains(entrusPokeItem.entrusPokemonInfo.PokemonTag));
				});
				entrusPokeList.Add (pokeItem);
			} else {
				pokeItem = entrusPokeList [i];
				pokeItem.UpdateItem (pokeInfos [i]);
				pokeItem.IsLockedByLowLevel = pokeItem.entrusPokemonInfo.PokeLevel < data.GetLimitPokemonLevel();
				pokeItem.IsLockedByLowStrength = pokeItem.entrusPokemonInfo.PokemonStrenth < data.GetLimitPokemonStrength();
				pokeItem.IsLockedBySend = AnnounceModel.Instance.CurTotalEntrusPokemons.Contains (pokeItem.entrusPokemonInfo.PokemonTag);
				pokeItem.IsLockedByAnyCase = pokeItem.IsLockedByLowStrength || pokeItem.IsLockedByLowLevel;
				pokeItem.IsSelected = entrusQstInfo.QuestPokemonTag.Contains (pokeItem.entrusPokemonInfo.PokemonTag) && !pokeItem.IsLockedByAnyCase;
				if (pokeItem.IsLockedBySend) pokeItem.IsLockedByAnyCase = false;
			}

		}
		DemandLevelText.text = string.Format (GameMsgManager.GetMsg ("announcement", "pockmon_lv_demand1"), data.GetLimitPokemonLevel());
		DemandStrengthText.text = string.Format (GameMsgManager.GetMsg ("announcement", "pockmon_lv_demand2"), data.GetLimitPokemonStrength());
	}

	/// <summary>
	/// Scans slots in order and makes the first empty one the highlighted target, then stops. When
	/// all slots are full, neither the target nor the hint changes.
	/// </summary>
	void OnCheckSlotItemArrowStatus()
	{
		for (int i = 0; i < entrusSlotItemList.Count; i++)
		{
			EntrusSlotItem slotItem = entrusSlotItemList[i];
			if (!slotItem.HasPokemonSlot) 
			{
				slotItem.ShowSelectedEffect = true;

				HintText.gameObject.SetActive(true);
				AnnounceModel.Instance.CurEntrusPokeSlotItem = slotItem;
				break;
			}
		}
	}

	void OnReadySendParty()
	{
		// With two regular slots and the special slot filled, the party is sent at once; otherwise
		// the player confirms first.
		if (CheckExtraPartyEntrus) 
		{     
			OnReadySendPartyProtocol ();
		} else {
			Util.ShowDialogConfirmable (GameMsgManager.GetMsg ("announcement", "announce_comfirm_desc"), () => 
				{
					OnReadySendPartyProtocol();
				});
		}
	}

	/// <summary>
	/// Discards unsent choices, unloads models and resets all slots. Clearing the target lets the
	/// next UpdatePanel choose the first empty slot again.
	/// </summary>
	void OnClose()
	{
		Show (false);
		entrusQstInfo.QuestPokemonTag.Clear ();
		ReleaseAllPokeModels ();

		entrusSlotItemList.ForEach (item => {
			item.SlotPokemonID = 0;
			item.HasPokemonSlot = false;
			item.ShowSelectedEffect = false;
			item.ShowArrow = false;
		});
		entrusPokeList.ForEach (item => item.Show(true));

		AnnounceModel.Instance.CurEntrusPokeSlotItem = null;
	}

	void OnReadySendPartyProtocol()
	{
		// Rebuilds the tag list from the slots in slot order, skipping empty slots (ID 0), so the
		// request matches exactly what is shown.
		entrusQstInfo.QuestPokemonTag.Clear ();
		entrusSlotItemList.ForEach (item => {
			if (item.SlotPokemonID != 0) entrusQstInfo.QuestPokemonTag.Add(item.SlotPokemonID);
		});
		AnnounceManager.Instance.RPCProcessEntrusQuest (entrusQstInfo.QuestID, entrusQstInfo.QuestPokemonTag, rpcRsp => 
			{
				SprotoType.c2s.general_process_new_quest.response response = rpcRsp as SprotoType.c2s.general_process_new_quest.response;

				if (response.result) 
				{
					// On success the sent tags are recorded, so later UpdatePanel calls lock those
					// pokemon as sent. On failure only an error is logged and the panel keeps its
					// state.
					AnnounceModel.Instance.CurTotalEntrusPokemons.AddRange (entrusQstInfo.QuestPokemonTag);

					entrusSlotItemList.ForEach (item => {
						item.SlotPokemonID = 0;
						item.HasPokemonSlot = false;
						item.ShowSelectedEffect = false;
						item.ShowArrow = false;
					});
					entrusPokeList.ForEach (item => item.Show(true));

					Show (false);
					EventDispatcher.Instance.DispatchEvent (EventEnum.QuestChange);

					ReleaseAllPokeModels ();
				}
				else
				{
					Debug.LogError("执行委托有误，请重新检查配置");
				}
			});
	}

	/// <summary>
	/// Passes the number that Util.GetAllNumberOfStr returns for each child name under
	/// PockmonModelTrans to UnloadUnusedModel, then hides the scene's models.
	/// </summary>
	void ReleaseAllPokeModels()
	{
		Transform pokeModelTrans = MainSceneModelController.Instance.PockmonModelTrans;
		for (int i = 0; i < pokeModelTrans.childCount; i++) {
			string str = pokeModelTrans.GetChild (i).name;
			int num = Util.GetAllNumberOfStr (str);
			MainSceneModelController.Instance.UnloadUnusedModel (num);
		}
		MainSceneModelController.Instance.HideAllThings ();
	}

	/// <summary>
	/// Pokemon that meet both the level and the strength limit sort before those failing either
	/// one. Within each group they sort by ascending client PokeIndex, and count as equal when
	/// either has no client data. For example, with limits of level 30 and strength 5, a level-40
	/// strength-6 pokemon precedes a level-20 one whatever their indexes.
	/// </summary>
	int OnSortByPokemonIndex(PokemonInfo x, PokemonInfo y)
	{
		bool hasLowStrOrLvX = x.PokemonStrenth < data.GetLimitPokemonStrength () || x.PokeLevel < data.GetLimitPokemonLevel ();
		bool hasLowStrOrLvY = y.PokemonStrenth < data.GetLimitPokemonStrength () || y.PokeLevel < data.GetLimitPokemonLevel ();
		var xClientData = ClientPokeDataConfig.Ins.GetClientDataByPokeTag (x.PokemonTag);
		var yClientData = ClientPokeDataConfig.Ins.GetClientDataByPokeTag (y.PokemonTag);
		if (hasLowStrOrLvX) 
		{
			if (hasLowStrOrLvY) 
			{
				if (xClientData != null && yClientData != null) return xClientData.PokeIndex.CompareTo (yClientData.PokeIndex);
				else return 0;
			} else {
				return 1;
			}
		} else if (hasLowStrOrLvY) {
			return -1;
		} else {
			if (xClientData != null && yClientData != null) return xClientData.PokeIndex.CompareTo (yClientData.PokeIndex);
			else return 0;
		}
	} 
}
