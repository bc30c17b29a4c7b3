/*
 * Drives a creature upgrade screen: it shows one creature's model, level, HP, power and skill
 * cards, and switches between five sub-layouts (cards, strengthen, equipment, awaken, evolve)
 * through a row of toggles. ShowCardUpgreatePanel or ShowPrefOrNextPoke sets the current
 * PokemonInfo, reloads its config rows, refreshes the info box and card area, then forces the card
 * tab on. Later refreshes come from dispatched events: player-info updates rerun UpdatePanel, and
 * a skill unlock plays a card effect and then raises a player-info update itself. The currently
 * loaded model id is kept so switching creatures or leaving the screen unloads the previous model
 * through the shared model controller.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class PokemonUpgreatePanel : BaseUI
{
	public RawImage ModelRawImage;

	[Space(10)]
	public Toggle TglCardUpdate;
	public Toggle TglPokeStrengh;
	public Toggle TglPokeStuff;
	public Toggle TglPokeAwake;
	public Toggle TglPokeEvolve;
	public Button BtnReturn;
	public Button BtnPokeHintObj;
	/// <summary>
	/// Sub-layout roots; the toggles in this class switch the card container and sub-panels
	/// directly through LayoutGOActive rather than through this array.
	/// </summary>
	public GameObject[] LayoutGO;

	//精灵Contaienr
	[Space(10)]
	[Header("精灵Contaienr")]
	public Text TextPokeLv;
	public Text TextPokeHp;
	public Text TextPokeName;
	public Text TextPokePower;
	public Image[] SurpSprite;
	public Transform ModelDragArea;
	public Button BtnPrefPoke;
	public Button BtnNextPoke;
	public GameObject EvoEftGO;
	public GameObject AwaEftGO;

	//解锁精灵
	[Header("解锁精灵烟花特效")]
	public GameObject UlockEftGO;
	public Transform UnLockPokeEftCotainer;

	[Space(10)]
	public GameObject EftGreenArrowGO;
	public Transform EftLvArrowTrans;
	public Transform EftBlodArrowTrans;

	//卡牌Container
	[Space(10)]
	[Header("卡牌区域")]
	public GameObject PokeCardUpItemPref;
	public Transform CardContainer;

	public GameObject PokeUnLockGO; //未解锁GO
	public GameObject PowerObjGO;   //能力对象GO
	public Text TextLock;
	public Button BtnUnClock;
	public Slider UnlockSlider;
	public Text UnlockItemName;
	public Image UnlockItemImage;


	//Private FiledsKey
	PokemonConfigData _pokeDataConfig;
	ClientPokeConfigData _pokeClientData;
	/// <summary>
	/// Index 0 to 4 of the tab last chosen through LayoutGOActive.
	/// </summary>
	int _cacheTglIndex;

	PokemonInfo _curPokeInfo;
	/// <summary>
	/// Id of the model now loaded (tag * 10 + rank); 0 means none. It is set only once a load
	/// finishes, so while a load is in flight it still holds the previous id.
	/// </summary>
	int _showedModleID = 0;

	public	PockmonStrenthPanel		PockStrengthPanel;
	public  PockStrenPanelNew 		PockStrenPanelNew;
	public  PockmonPropPanel 		PockPropPanel;
	public  PockmonAwakePanel 		PockAwakePanel;
	public  PockAwakePanelNew 		PockAwakePanekNew;
	public  PokeEvolvePanel 		PockEvoPanel;

	[Header("Tgl特效GO")]
	public       GameObject 		EftTglUpGO;
	public       GameObject 		EftTglStrenGO;
	public       GameObject 		EftTglStufGO;
	public       GameObject 		EftTglAwakeGO;
	public       GameObject 		EftTglEvoGO;

	[Header("系统tgl特效容器")]
	public       GameObject         UnlockTglEftGO;
	public       Transform 			UnlockPropTglCot;
	public       Transform 			UnlockAwakeTglCot;
	public       Transform 			UnlockEvoTglCot;

	/// <summary>
	/// Floor used for the displayed level and for HP lookups, so a locked creature (level -1) is
	/// shown and priced as level 4 with the default value.
	/// </summary>
	public int UnlockDisplayLevel = 4;

	public   PokemonConfigData 	PokeDataConfig
	{
		get { return this._pokeDataConfig; }
	}

	public   ClientPokeConfigData 	PokeClientData
	{
		get { return this._pokeClientData; }
	}

	public   PokeAwakeConfigData 	CurAwakeConfigData {get; private set;}

	//纪录当前tgl的index，供外部模块定位详情界面tgl跳转
	public   int 	CacheTglIndex
	{
		get { return this._cacheTglIndex; }
	}

	public   PokemonInfo 		CurPokeInfo
	{
		get { return this._curPokeInfo; }
	}

	//被点击到的解锁技能的信息--供quark特效播放成功后解锁使用
	public   PokemonSkillInfo 	CurUnlockSkillInfo {get;set;}

	/// <summary>
	/// Scene controller supplied through Init; the model transforms and the rotation camera are
	/// read from it, so Init must run before any creature is shown.
	/// </summary>
	MainSceneController 		_mainCtr;

	public void Init(MainSceneController ctr)
	{
		this._mainCtr = ctr;
	}

	/// <summary>
	/// Registers the pop-up and sub-panels with the UI manager so other code can reach them by
	/// type, for example ShowUI&lt;PokemonDetailPanel&gt; from the hint button.
	/// </summary>
	protected override void InitUI ()
	{
		base.InitUI ();

		UIManager.Instance.RegistUI<PopCardUpPanelNew>(this._popUpPanelNew);
		UIManager.Instance.RegistUI<PokemonDetailPanel> (this._popDetailPanel);

		UIManager.Instance.RegistUI<PopPropUpgratePanel>(this._propUpgratePanel);
		UIManager.Instance.RegistUI<PopAllPropShowPanel>(this._propAllShowPanel);
		UIManager.Instance.RegistUI<PockmonPropPanel>(this._pockPropPanel);
		UIManager.Instance.RegistUI<PockmonPropScanPanel>(this._pockPropScanPanbel);
	}

	/// <summary>
	/// Each tab toggle reacts only when it turns on; turning off is ignored because the newly
	/// selected toggle's own handler switches the layout.
	/// </summary>
	protected override void InitEvent ()
	{
		base.InitEvent ();

		if (this.TglCardUpdate != null)
		{
			this.TglCardUpdate.onValueChanged.AddListener ((val) => {
				if (val)
				{
					this.LayoutGOActive (0);

					//更新系统辅助引导--百木树辅助引导区域
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kMSetSysAssistantGuideView);

					//显示切换精灵按钮
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kShowSltPokeBtn);

				}
			});
		}

		if (this.TglPokeStrengh != null)
		{
			this.TglPokeStrengh.onValueChanged.AddListener ((val) => {
				if (val)
				{
					this.LayoutGOActive (1);

					//更新系统辅助引导--百木树辅助引导区域
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kMSetSysAssistantGuideView);

					//显示切换精灵按钮
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kShowSltPokeBtn);
				}
			});
		}

		if (this.TglPokeStuff != null)
		{
			this.TglPokeStuff.onValueChanged.AddListener ((val) => {
				if (val)
				{
					this.LayoutGOActive (2);
					// The equipment tab also pushes the current creature's equipment list into the
					// prop panel each time it is opened, so that panel reflects the latest gear.
					PockmonManager.Ins.PR._pockPropPanel.Show(true,CurPokeInfo.PokemonEquipInfos);

					//更新系统辅助引导--百木树辅助引导区域
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kMSetSysAssistantGuideView);

					//显示切换精灵按钮
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kShowSltPokeBtn);

				}
			});
		}

		if (this.TglPokeAwake != null)
		{
			this.TglPokeAwake.onValueChanged.AddListener ((val) => {
				if (val)
				{
					this.LayoutGOActive (3);

					//更新系统辅助引导--百木树辅助引导区域
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kMSetSysAssistantGuideView);

					//显示切换精灵按钮
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kShowSltPokeBtn);
				}
			});
		}

		if (this.TglPokeEvolve != null)
		{
			this.TglPokeEvolve.onValueChanged.AddListener ((val) => {
				if (val)
				{
					this.LayoutGOActive (4);

					//更新系统辅助引导--百木树辅助引导区域
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kMSetSysAssistantGuideView);

					//显示切换精灵按钮
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kShowSltPokeBtn);
				}
			});
		}

		// Leaving the screen hides it, restores the main scene layout, reopens the creature list,
		// asks Unity to unload unused assets and resets the card area and pop-up for the next
		// visit.
		this.BtnReturn.onClick.AddListener (() => {

			Show(false);
			InfoManager.Instance.SetMSPrimaryGO(true);
			EventDispatcher.Instance.DispatchEvent(GameEventConst.kEnableMainsceneOtherLayoutGO);
			EventDispatcher.Instance.DispatchEvent (GameEventConst.kShowSltPokeBtn);

			UIManager.Instance.ShowUI<PokemonPanel>();
			Resources.UnloadUnusedAssets();

			this.CardContainer.gameObject.SetActive(true);
			PockmonManager.Ins.PR._popUpPanelNew.gameObject.SetActive(false);

			_isCurPanelShow = false;


			//使用单例模型控制器，卸载当前的模型
			try
			{

				// Unloading and zeroing the id makes the next ShowCardUpgreatePanel load a fresh
				// model even for the same creature; any exception from the unload is swallowed so
				// the return still completes.
				if(this._showedModleID > 0)
				{
					USingleton<MainSceneModelController>.Instance.UnloadLibryUnuseModel(this._showedModleID);
					this._showedModleID = 0;
				}
			}
			catch(Exception e)
			{}

		});

		// The detail panel opens with a null argument.
		this.BtnPokeHintObj.onClick.AddListener (() => {

			UIManager.Instance.ShowUI<PokemonDetailPanel>(true, null);
		});

		//解锁精灵
		this.BtnUnClock.onClick.AddListener (() => {

			// Sends the unlock request for the current creature; the rest runs in the response
			// callback.
			PockmonManager.Ins.RPCGenerUnlockPoke(this._curPokeInfo.PokemonTag,(arg) => {

				var rev = arg as SprotoType.c2s.general_unlock_pokemon.response;

				// On success, navigation is locked for 1.5 seconds while the celebration animation
				// and firework effect play; the creature is marked unlocked in player data only
				// after that delay, while the unlock item is deducted at once.
				if(rev.result == true)
				{
					//播放解锁精灵特效
					this.HideOrActPokeBtnChange(false);

					USingleton<MainSceneModelController>.Instance.PlayModelCeleAni();
					this.PlayUnLockEftAni();

					Loom.QueueOnMainThreadWithDely(() => {
						this.HideOrActPokeBtnChange(true);

						//更新精灵信息
						InfoManager.Instance.CurPlayerInfo.UnlockAPoke(this._curPokeInfo.PokemonTag);

					},
					1.5f);

					//减少相关道具
					var info = PokemonUnlockCostConfig.Ins.GetPokeUnlockItemInfo(this._curPokeInfo.PokemonTag);

					// Removes the configured cost (item tag and count) from the player's item
					// store.
					InfoManager.Instance.CurPlayerInfo.SetPlayerItem(info.ItemTag,info.ItemCount,false);

					//解锁精灵的引导判定
					GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnSuccessUnLockPokemon);
				}
			});
		});

		// Previous/next buttons do nothing without the rotation component or while a model is
		// still loading, which keeps two model loads from overlapping and the id cache consistent.
		this.BtnPrefPoke.onClick.AddListener (() => {
			
			var ctr = this._mainCtr.PockSysCamera.GetComponent<PokeModelRotate> ();
			if (ctr == null)
			{
				return;
			}

			if (USingleton<MainSceneModelController>.Instance.IsInLoadModel)
			{
				return;
			}

			// Effects attached to the old model are cleared before the neighbour creature is
			// shown.
			ctr.CleanPokemonEffect();

			var info = PockmonManager.Ins.GetPrefOrNextPokeInfos(this._curPokeInfo.PokemonTag,false);
			this.ShowPrefOrNextPoke (info);

			this.CardContainer.gameObject.SetActive(true);
			PockmonManager.Ins.PR._popUpPanelNew.Show(false);
		});

		this.BtnNextPoke.onClick.AddListener (() => {

			var ctr = this._mainCtr.PockSysCamera.GetComponent<PokeModelRotate> ();
			if (ctr == null)
			{
				return;
			}

			if (USingleton<MainSceneModelController>.Instance.IsInLoadModel)
			{
				return;
			}

			ctr.CleanPokemonEffect();

			var info = PockmonManager.Ins.GetPrefOrNextPokeInfos(this._curPokeInfo.PokemonTag,true);
			this.ShowPrefOrNextPoke (info);

			this.CardContainer.gameObject.SetActive(true);
			PockmonManager.Ins.PR._popUpPanelNew.Show(false);
		});

		// Registrations here are paired one to one with removals in RemoveEvent; a new RegistEvent
		// needs a matching RemoveEvent there.
		EventDispatcher.Instance.RegistEvent (GameEventConst.kOnUpdatePlayerInfoSuccess, this.OnUpdatePalyerInfo);
		EventDispatcher.Instance.RegistEvent (GameEventConst.kPokeEvolutionedRspSuccess, this.OnPokeEvolutioned);
		EventDispatcher.Instance.RegistEvent (GameEventConst.kPokeUnlockASkillRspSuccess, this.OnPokeUnlockASkill);

		EventDispatcher.Instance.RegistEvent (GameEventConst.kHideSltPokeBtn, this.OnHideSltPokeBtn);
		EventDispatcher.Instance.RegistEvent (GameEventConst.kShowSltPokeBtn, this.OnActiveSltPokeBtn);

	}

	protected override void RemoveEvent ()
	{
		base.RemoveEvent ();

		EventDispatcher.Instance.RemoveEvent (GameEventConst.kOnUpdatePlayerInfoSuccess, this.OnUpdatePalyerInfo);
		EventDispatcher.Instance.RemoveEvent (GameEventConst.kPokeEvolutionedRspSuccess, this.OnPokeEvolutioned);
		EventDispatcher.Instance.RemoveEvent (GameEventConst.kPokeUnlockASkillRspSuccess, this.OnPokeUnlockASkill);

		EventDispatcher.Instance.RemoveEvent (GameEventConst.kHideSltPokeBtn, this.OnHideSltPokeBtn);
		EventDispatcher.Instance.RemoveEvent (GameEventConst.kShowSltPokeBtn, this.OnActiveSltPokeBtn);
	}

	/// <summary>
	/// Locks or unlocks the previous, next and return buttons together, so the unlock animation
	/// cannot be interrupted by navigation or leaving.
	/// </summary>
	public void HideOrActPokeBtnChange(bool interra)
	{
		this.BtnPrefPoke.interactable = interra;
		this.BtnNextPoke.interactable = interra;
		this.BtnReturn.interactable = interra;
	}

	/// <summary>
	/// Order matters: config data must be loaded before UpdatePokeContainer and
	/// UpdateCardLayoutPanel, which read _pokeDataConfig and _pokeClientData.
	/// </summary>
	public void ShowCardUpgreatePanel(PokemonInfo info)
	{

		this._curPokeInfo = info;
		this.UpdatePlayerInfo ();
		this.InitConfigData (info);
		this.UpdatePokeContainer (info);
		this.UpdateCardLayoutPanel (info);

		// Setting isOn fires the toggle listener only when the value changes, so LayoutGOActive(0)
		// is also called directly to select the card tab when it was already on.
		this.TglCardUpdate.isOn = true;
		this.TglPokeStrengh.isOn = false;
		this.TglPokeStuff.isOn = false;
		this.TglPokeAwake.isOn = false;
		this.TglPokeEvolve.isOn = false;
		this.LayoutGOActive (0);

		this.Show (true);

		// Hides the main scene's primary objects while this screen is open; the return button
		// turns them back on.
		InfoManager.Instance.SetMSPrimaryGO(false);

		//缓存状态
		this._isCurPanelShow = true;

		//tgl特效的刷新
		CheckTglEftState();

		//播放背景音乐
		AudioManager.Instance.SwitchBGM(LibraryBGM,true);

		// Shows the previous/next buttons and hides the pop-up's return button via
		// OnActiveSltPokeBtn.
		EventDispatcher.Instance.DispatchEvent (GameEventConst.kShowSltPokeBtn);
	}



	/// <summary>
	/// Refetches the current creature by tag so the panel works on the manager's latest data, then
	/// refreshes the info box, card area and all four sub-panels. With no current creature nothing
	/// past the player info runs.
	/// </summary>
	public void UpdatePanel()
	{
		this.UpdatePlayerInfo ();

		if (this._curPokeInfo == null) {
			return;
		}

		var info = PockmonManager.Ins.GetPokeInfoByTag (this._curPokeInfo.PokemonTag);
		if (info != null) {
			this._curPokeInfo = info;
			this.UpdatePokeContainer (info);
			this.UpdateCardLayoutPanel (info);

			//界面更新
			this.PockStrenPanelNew.UpdatePanel ();
			this.PockPropPanel.UpdatePokeProp ();
			this.PockAwakePanekNew.UpdateAwakePanel ();
			this.PockEvoPanel.UpdatePanel ();
		}

		// The one-time unlock tab effects are checked only while the screen is open.
		if (this._isCurPanelShow == true) {
			this.CheckTglEftState ();
		}
	}

	void UpdatePlayerInfo()
	{


	}

	/// <summary>
	/// Loads the three config rows for the creature's tag. If a lookup throws, the exception is
	/// swallowed and the remaining fields keep the values from the previous creature.
	/// </summary>
	void InitConfigData(PokemonInfo info)
	{
		try
		{
			this._pokeDataConfig = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(info.PokemonTag);
			this._pokeClientData = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info.PokemonTag);
			this.CurAwakeConfigData = PockmonAwakeConfig.Ins.GetConfgByTag(info.PokemonTag);
		}
		catch(Exception e)
		{
		}
	}

	//精灵基础信息框Var
	int _cacheLevel;
	/// <summary>
	/// Cached level, HP and tag from the last refresh; an arrow effect is spawned only when the
	/// value changes for the same creature, not on first show or on switching creatures.
	/// </summary>
	int _cacheBlood;
	int _cachePokemonTag;
	/// <summary>
	/// True between ShowCardUpgreatePanel and the return button.
	/// </summary>
	bool _isCurPanelShow;
	void UpdatePokeContainer(PokemonInfo info)
	{
		// Displayed level is at least UnlockDisplayLevel: level -1 shows "4", level 7 shows "7".
		this.TextPokeLv.text = Mathf.Max(info.PokeLevel,UnlockDisplayLevel).ToString ();

		// Example: cached level 5, new level 6, same tag gives a green arrow that destroys itself
		// after 1 second; the cache is updated either way.
		if (this._cacheLevel > 0 && this._cacheLevel != info.PokeLevel && this._cachePokemonTag == info.PokemonTag) {
			var arrowlv = Util.Instantiate (this.EftGreenArrowGO,this.EftLvArrowTrans);
			Loom.QueueOnMainThreadWithDely (() => {
				GameObject.Destroy (arrowlv);
			}, 1f);
			this._cacheLevel = info.PokeLevel;
		} else {
			this._cacheLevel = info.PokeLevel;
		}

		this.TextPokePower.text = InfoManager.CalculatePokemonPower (info).ToString();

		//使用单例模型控制器,进行模型加载
		var modeId = info.PokemonTag * 10 + info.PokemonRank;
		var tempPosition = this._mainCtr.PokeModelParTrans.GetComponent<PokeModelEftData>().GetModelOftData(info.PokemonTag, info.PokemonRank);

		// The model id packs tag and rank, e.g. tag 25 rank 3 gives 253, which assumes rank stays
		// a single digit. A different id unloads the old model and loads the new one; the same id
		// only repositions the loaded model.
		if(modeId != this._showedModleID)
		{
			if(this._showedModleID > 0)
			{
				USingleton<MainSceneModelController>.Instance.UnloadLibryUnuseModel(this._showedModleID);
			}

			// The id is stored inside the load callback, so it only records a model that finished
			// loading.
			USingleton<MainSceneModelController>.Instance.GetAndSetModel(modeId,tempPosition,this._mainCtr.ModelTrans,() => {
				this._showedModleID = modeId;
				EventDispatcher.Instance.DispatchEvent(GameEventConst.kForceSetQuadPosition);
			});
		}
		else
		{
			USingleton<MainSceneModelController>.Instance.SetModelToPokemonUpgradeTrans(modeId,tempPosition);
		}

		//使用表格数据
		if (this._pokeDataConfig != null) {
			// Displayed HP is the full sum from CountPokeBloodNum, while the arrow check compares
			// only the level part of HP, so strengthening or gear alone does not spawn the arrow.
			this.TextPokeHp.text = this.CountPokeBloodNum().ToString();

			if (this._cacheBlood > 0 && this._cacheBlood != this._pokeDataConfig.GetPokeHpByLv (Mathf.Max(info.PokeLevel,UnlockDisplayLevel)) && this._cachePokemonTag == info.PokemonTag)
			{
				var blodlv = Util.Instantiate (this.EftGreenArrowGO,this.EftBlodArrowTrans);
				Loom.QueueOnMainThreadWithDely (() => {
					GameObject.Destroy (blodlv);
				}, 1f);
				this._cacheBlood = this._pokeDataConfig.GetPokeHpByLv (Mathf.Max(info.PokeLevel,UnlockDisplayLevel));
			} else {
				this._cacheBlood = this._pokeDataConfig.GetPokeHpByLv (Mathf.Max(info.PokeLevel,UnlockDisplayLevel));
			}

		}

		// Updated after both arrow checks so they compare against the previous creature's tag.
		this._cachePokemonTag = info.PokemonTag;

		//属性显示
		if (this._pokeClientData != null) {
			this.TextPokeName.text = "name";

			// Fills icon slots only up to the shorter of the config list and the slot array; extra
			// slots keep their earlier sprites.
			for (int i = 0; i < Mathf.Min (this.PokeClientData.PokeIconSpecial.Count, this.SurpSprite.Length); i++) 
			{
				this.SurpSprite[i].sprite = GenericResourceManager.Instance.GetPokeSuperIcon ((GameConst.PokeIconTag)this.PokeClientData.PokeIconSpecial [i]);
			}
		}
	}

	/// <summary>
	/// Level -1 marks a locked creature: the unlock box replaces the power box and every tab but
	/// the card tab is disabled.
	/// </summary>
	public void UpdateCardLayoutPanel(PokemonInfo info)
	{
		bool flag = (info.PokeLevel == -1);

		this.PokeUnLockGO.SetActive (flag);
		this.PowerObjGO.SetActive (!flag);

		// Unlock progress example: 3 of 10 items gives text "3/10", slider 0.3 and a disabled
		// button; 12 of 10 gives "12/10", slider clamped to 1 and an enabled button. A missing
		// inventory entry counts as 0.
		var itempoke = PokemonUnlockCostConfig.Ins.GetPokeUnlockItemInfo (info.PokemonTag);

		bool canUnLock = false;
		if (itempoke != null)
		{
			var itemN = InfoManager.Instance.GetPlayerItemByTag (itempoke.ItemTag);
			var itempN = itemN == null ? 0 : itemN.ItemNum;

			this.TextLock.text = string.Format ("{0}/{1}",itempN,itempoke.ItemCount);
			canUnLock = itempN >= itempoke.ItemCount;

			this.UnlockSlider.value = Mathf.Min (1f, (float)itempN / (float)itempoke.ItemCount);

			var sysItem = BaseDataConfig.Instance.GetSysItemConfigDataByID (itempoke.ItemTag);
			if (sysItem != null)
			{
				this.UnlockItemName.text = sysItem.ItemName;
			}
			else
			{
				// A missing item config shows a fixed placeholder label followed by the item tag.
				this.UnlockItemName.text = "道具名称未配置" + itempoke.ItemTag;
			}
			this.UnlockItemImage.sprite = GenericResourceManager.Instance.GetSysItemIcon (itempoke.ItemTag);
		}
		else
		{
			// With no unlock cost configured, the counter shows a placeholder and the unlock
			// button stays disabled.
			int num = 0;
			this.TextLock.text = string.Format ("{0}/{1}",num,"xxxx");
		}


		this.BtnUnClock.interactable = canUnLock;

		//UI逻辑显示
		this.TglPokeStrengh.interactable = !flag && (info.PokeLevel < this._pokeClientData.StrenSysUnlockLv ? false : true);
		this.TglPokeStuff.interactable = !flag && (info.PokeLevel < this._pokeClientData.ItemSysUnLockLv ? false : true);
		this.TglPokeAwake.interactable = !flag && (info.PokeLevel < this._pokeClientData.AwakeSysUnLockLv ? false : true);
		this.TglPokeEvolve.interactable = !flag && (info.PokeLevel < this._pokeClientData.EvoSysUnLcokLv ? false : true);


		//技能卡
		this.UpdateSKillItems (this._cacheCardUpItems,info.PokemonSkillInfos,this.PokeCardUpItemPref,this.CardContainer);
	}

	/// <summary>
	/// 计算精灵实际血量数
	/// </summary>
	int CountPokeBloodNum()
	{
		// HP is the sum of four parts: level HP (using the display floor), strengthen bonus,
		// awaken bonus and the HP of every equipped item; a missing awaken or equipment row adds
		// 0.
		int blood = 0;

		//等级
		blood += this._pokeDataConfig.GetPokeHpByLv (Math.Max(this._curPokeInfo.PokeLevel,UnlockDisplayLevel));

		//强化
		blood += this._pokeDataConfig.GetStrenthHpData (this._curPokeInfo.PokemonStrenth);

		//觉醒
		var awakeData = this._pokeDataConfig.GetAwakeValue (this._curPokeInfo.PokeAwake);
		blood += awakeData == null ? 0 : awakeData.hpValue;

		//装备
		EquipmentConfigData temData = null;
		for (int i = 0; i < this._curPokeInfo.PokemonEquipInfos.Count; i++) {
			var pockEqupItem = this._curPokeInfo.PokemonEquipInfos [i];
			temData = EquipmentDataConfig.Ins.GetEquipConfigByTagLv (pockEqupItem.EquipTag, pockEqupItem.Level);
			blood += temData == null ? 0 : temData.Hp;
		}

		return blood;
	}


	/// <summary>
	/// Reuses pooled card items: with 3 pooled and 5 skills, two new items are created and added;
	/// with 5 pooled and 3 skills, items 3 and 4 are hidden, not destroyed.
	/// </summary>
	void UpdateSKillItems(List<PokemonCardUpItem> item,List<PokemonSkillInfo> skillInfos,GameObject pref,Transform parent)
	{
		//重新排序
		if (item == null)
		{
			item = new List<PokemonCardUpItem>();
		}

		// Sorting happens in place, so the creature's own skill list is reordered too.
		skillInfos.Sort (this.SortCard);

		//调整数目
		var itemCount = item.Count;
		var skilCount = skillInfos.Count;

		int tempMaxCount = Mathf.Max (itemCount, skilCount);
		PokemonCardUpItem itemTemp = null;
		for (int i = 0; i < tempMaxCount; i++) 
		{
			if (i < itemCount)
			{
				itemTemp = item[i];
			}
			else
			{
				itemTemp = UIManager.Instance.CreateUI<PokemonCardUpItem> (pref, parent);
				item.Add (itemTemp);
			}

			//显示还是隐藏
			if (i < skilCount)
			{
				itemTemp.UpdateData(skillInfos[i]);
				itemTemp.gameObject.SetActive (true);
			}
			else
			{
				itemTemp.gameObject.SetActive (false);
			}

		}
	}

	

	/// <summary>
	/// Orders cards by the rarity of each skill's first base value. Rarity 5 cards sort ahead of
	/// all others; the rest go by ascending rarity, then by skill tag. Example: rarities 3, 5, 2
	/// sort to 5, 2, 3. Each skill tag needs a config row with a non-empty base value list.
	/// </summary>
	int SortCard(PokemonSkillInfo info1,PokemonSkillInfo info2)
	{
		var tem1 = this._pokeDataConfig.GetSkillParValByTag (info1.SkillTag);
		var tem2 = this._pokeDataConfig.GetSkillParValByTag (info2.SkillTag);

		//这里通过1星的完成品质偏差判断
		int star1 = tem1.SkillBaseValueList [0].Rarity;
		int star2 = tem2.SkillBaseValueList [0].Rarity;

		//除被动之外，按品质排序
		if (star1 == 5 || star2 == 5) 
		{
			if (star1 == 5 && star2 != 5)
				return star2.CompareTo (star1);

			return star2.CompareTo (star1);
		}

		if (star2 == star1)
			return info1.SkillTag.CompareTo(info2.SkillTag);

		return star1.CompareTo(star2);

	}

	/// <summary>
	/// Hides the card area and all four sub-panels, then shows the one for the index; an index
	/// outside 0 to 4 leaves everything hidden. The index is cached for CacheTglIndex.
	/// </summary>
	public void LayoutGOActive(int index)
	{
		this._cacheTglIndex = index;

		this.CardContainer.parent.gameObject.SetActive(false);
		this.PockStrenPanelNew.Show (false);
		this.PockPropPanel.Show (false);
		this.PockAwakePanekNew.Show (false);
		this.PockEvoPanel.Show (false);

		switch (index) {
		case 0:
			this.CardContainer.parent.gameObject.SetActive(true);
			break;
		case 1:
			this.PockStrenPanelNew.Show (true);
			break;
		case 2:
			this.PockPropPanel.Show (true);
			break;
		case 3:
			this.PockAwakePanekNew.Show (true);
			break;
		case 4:
			this.PockEvoPanel.Show (true);
			break;
		default:
			break;
		}

		//UpdateTogleEft
		this.UpdateTglEftState();
	}

	void PokeEvolutioned()
	{
	}

	/// <summary>
	/// Same refresh as ShowCardUpgreatePanel but without showing the panel, the one-time tab
	/// effects or the music, since the screen is already open.
	/// </summary>
	void ShowPrefOrNextPoke(PokemonInfo info)
	{
		this._curPokeInfo = info;
		this.UpdatePlayerInfo ();
		this.InitConfigData (info);
		this.UpdatePokeContainer (info);
		this.UpdateCardLayoutPanel (info);

		this.TglCardUpdate.isOn = true;
		this.TglPokeStrengh.isOn = false;
		this.TglPokeStuff.isOn = false;
		this.TglPokeAwake.isOn = false;
		this.TglPokeEvolve.isOn = false;
		this.LayoutGOActive (0);
	}

	//状态更新放在一个函数里面，在tgl点击事件里面调用
	public void UpdateTglEftState()
	{
		//进阶播放，还是由技能是否可以解锁来
		bool flag = false;

		// The card tab glow turns on as soon as any one skill can be upgraded or broken through.
		for (int i = 0; i < this.CurPokeInfo.PokemonSkillInfos.Count; i++)
		{
			var sklInfo = this.CurPokeInfo.PokemonSkillInfos[i];

			if(PockmonManager.Ins.CanASkillUpOrBreak(this.CurPokeInfo,sklInfo) == true)
			{
				flag = true;
				break;
			}
		}

		// Each tab's glow follows the manager's readiness check for the current creature.
		this.EftTglUpGO.SetActive(flag);

		//增幅播放，由增幅相关接口提供方法
		this.EftTglStrenGO.SetActive(PockmonManager.Ins.CanAPokeStrenth(this.CurPokeInfo));

		//觉醒播放
		this.EftTglAwakeGO.SetActive(PockmonManager.Ins.CanAPokeAwake(this.CurPokeInfo));

		//进化播放
		this.EftTglEvoGO.SetActive(PockmonManager.Ins.CanAPokeEvo(this.CurPokeInfo));

		//装备播放
		this.EftTglStufGO.SetActive(PockmonManager.Ins.CanAPokeHasEquip(this.CurPokeInfo));
	}

	/// <summary>
	/// Spawns the unlock firework under its container; the layer settings make it sort relative to
	/// the inherited UI layer, and the effect switches itself on and off.
	/// </summary>
	void PlayUnLockEftAni()
	{
		var go = Util.Instantiate (this.UlockEftGO,this.UnLockPokeEftCotainer);
		var eft = Util.GetComponent<UIEffectItem>(go,true);


		var layer = Util.GetComponent<UILayer>(go,true);
		layer.InheritedLayer = true;
		layer.SetSortingOrder = true;
		layer.RelativeSortingOrder = true;


		eft.AutoActive = true;
		eft.AutoUnActive = true;
		eft.ShowEffect();
	}

	//tgl特效判断
	void CheckTglEftState()
	{
		// A system's tab plays its one-time effect once the level is strictly above its unlock
		// level; a flag keyed by creature tag stops it from replaying for that creature.
		var curPokeLv = this._curPokeInfo.PokeLevel;
		var itemSysLv = this._pokeClientData.ItemSysUnLockLv;
		var awakeSysLv = this._pokeClientData.AwakeSysUnLockLv;
		var evoSysLv = this._pokeClientData.EvoSysUnLcokLv;

		//如果解锁了相关系统,每只精灵只播放一次
		if(curPokeLv > itemSysLv && !Util.GetBool(string.Format("play_prop_tgl_eft_{0}",this._curPokeInfo.PokemonTag),false))
		{
			this.PlayUnlockSysTglEft(1);
			Util.SetBool(string.Format("play_prop_tgl_eft_{0}",this._curPokeInfo.PokemonTag),true);
		}

		if (curPokeLv > awakeSysLv && !Util.GetBool(string.Format("play_awake_tgl_eft{0}",this._curPokeInfo.PokemonTag),false))
		{
			this.PlayUnlockSysTglEft(2);
			Util.SetBool(string.Format("play_awake_tgl_eft{0}",this._curPokeInfo.PokemonTag),true);
		}

		if (curPokeLv > evoSysLv && !Util.GetBool(string.Format("play_evoe_tgl_eft{0}",this._curPokeInfo.PokemonTag),false))
		{
			this.PlayUnlockSysTglEft(3);
			Util.SetBool(string.Format("play_evoe_tgl_eft{0}",this._curPokeInfo.PokemonTag),true);
		}
	}

	/// <summary>
	/// Index 1, 2 and 3 pick the equipment, awaken and evolve tab containers; any other index
	/// spawns nothing.
	/// </summary>
	void PlayUnlockSysTglEft(int index)
	{
		Transform target = null;

		switch(index)
		{
		case 1:target = this.UnlockPropTglCot;break;
		case 2:target = this.UnlockAwakeTglCot;break;
		case 3:target = this.UnlockEvoTglCot;break;
		}

		if(target == null)
			return;

		var go = Util.Instantiate (this.UnlockTglEftGO,target);
		var eft = Util.GetComponent<UIEffectItem>(go,true);

		eft.AutoActive = true;
		eft.AutoUnActive = true;
		eft.ShowEffect();
	}

	//缓存卡牌item
	List<PokemonCardUpItem> _cacheCardUpItems = new List<PokemonCardUpItem>();
	/// <summary>
	/// Linear search of the card pool by skill tag, hidden items included; returns the first match
	/// or null.
	/// </summary>
	public   PokemonCardUpItem 	GetCardItemByTag(PokemonSkillInfo info)
	{
		for (int i = 0; i < this._cacheCardUpItems.Count; i++) 
		{
			var pcui = this._cacheCardUpItems[i];
			if (pcui.CacheInfo.SkillTag == info.SkillTag)
			{
				return pcui;
			}
		}

		return null;
	}

	/// <summary>
	/// UpdatePanel runs first so the glow states are computed from the refetched creature data.
	/// </summary>
	object OnUpdatePalyerInfo(string msg, params object[] args)
	{
		this.UpdatePanel ();

		if (this._curPokeInfo != null)
		{
			this.UpdateTglEftState();
		}

		return null;
	}

	object OnPokeEvolutioned(string msg, params object[] args)
	{
		this.PokeEvolutioned ();

		return null;
	}

	/// <summary>
	/// Plays the unlock effect on the card matching CurUnlockSkillInfo, which must be set before
	/// this event arrives; if no card matches, only the pop-up is closed and the card area shown.
	/// </summary>
	object OnPokeUnlockASkill(string msg, params object[] args)
	{
		EventDispatcher.Instance.DispatchEvent (GameEventConst.kOnUpdataPokemonPattern);

		PockmonManager.Ins.PR._popUpPanelNew.Show (false);
		this.CardContainer.gameObject.SetActive(true);

		var curCardItem = this.GetCardItemByTag (this.CurUnlockSkillInfo);
		if (curCardItem != null)
		{
			var eftobj = Util.Instantiate (curCardItem.CacheAvar.CardUnlockEftGO, curCardItem.CacheAvar.CardUnlockEftLayout);
			var eme = Util.GetComponent<UIEffectItem> (eftobj, true);
			eme.AutoActive		= true;
			eme.AutoUnActive	= true;
			eme.ShowEffect ();

			// After 1.7 seconds the skill is set to level 1 of 10 and the creature's level rises
			// by one, then the reward row for the selected creature's level is looked up.
			Loom.QueueOnMainThreadWithDely (() => {

				//修正被动技能的正确技能等级开启
				this.CurUnlockSkillInfo.SkillLevel = 1;
				this.CurUnlockSkillInfo.SkillMaxLv = 10;

				CurPokeInfo.PokeLevel++;
				curCardItem.CacheAvar.CardUnlockEftGO.SetActive(false);

				//如果技能被动技能等级，需要做响应的+1操作
				var oLvInfo = PockmonLevelRewardConfig.Ins.GetLvInfoByLv(PockmonManager.Ins.CurSltPokeInfo().PokemonTag,PockmonManager.Ins.CurSltPokeInfo().PokeLevel);
				if(oLvInfo != null)
				{
					var pSkilLTag = oLvInfo.skillTag;
					// A reward skill tag of 0 or less means no skill bonus; otherwise the matching
					// skill of rarity 5 gains one level.
					if(pSkilLTag > 0)
					{
						for (int i = 0; i < PockmonManager.Ins.CurSltPokeInfo().PokemonSkillInfos.Count; i++)
						{
							var pSkilInfo = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(PockmonManager.Ins.CurSltPokeInfo().PokemonTag).GetSkillParValByTag(PockmonManager.Ins.CurSltPokeInfo().PokemonSkillInfos[i].SkillTag);
							if(PockmonManager.Ins.CurSltPokeInfo().PokemonSkillInfos[i].SkillTag == pSkilLTag && pSkilInfo.SkillBaseValueList[0].Rarity == 5)
							{
								PockmonManager.Ins.CurSltPokeInfo().PokemonSkillInfos[i].SkillLevel ++;
							}	
						}
					}	
				}

				// Raises the player-info update, which reruns OnUpdatePalyerInfo and redraws the
				// panel with the new levels.
				EventDispatcher.Instance.DispatchEvent (GameEventConst.kOnUpdatePlayerInfoSuccess);
			}, 1.7f);
		}

		return null;
	}
		
	/// <summary>
	/// The neighbour buttons and the pop-up's return button are shown as opposites: this handler
	/// shows only the return button, OnActiveSltPokeBtn the reverse.
	/// </summary>
	object OnHideSltPokeBtn(string msg, params object[] args)
	{
		this.BtnPrefPoke.gameObject.SetActive (false);
		this.BtnNextPoke.gameObject.SetActive (false);
		PockmonManager.Ins.PR._popUpPanelNew.BtnReturnPar.gameObject.SetActive (true);

		return null;
	}

	object OnActiveSltPokeBtn(string msg, params object[] args)
	{
		this.BtnPrefPoke.gameObject.SetActive (true);
		this.BtnNextPoke.gameObject.SetActive (true);
		PockmonManager.Ins.PR._popUpPanelNew.BtnReturnPar.gameObject.SetActive (false);

		return null;
	}

	public GameObject PokemonCardAvaterGO;
	/// <summary>
	/// Builds a card avatar with the current creature's config; the overload takes another
	/// creature's config.
	/// </summary>
	public PokemonCardAvater CreatePokeAvaterCard(Transform par,PokemonSkillInfo info)
	{
		return this.CreatePokeAvaterCard (par,info,this.PokeDataConfig);
	}

	public PokemonCardAvater CreatePokeAvaterCard(Transform par,PokemonSkillInfo info,PokemonConfigData parVa)
	{
		var pokeCA = UIManager.Instance.CreateUI<PokemonCardAvater>(this.PokemonCardAvaterGO,par);
		pokeCA.UpdateAvater(info,parVa);
		return pokeCA;
	}

	#region 各个子面板配置数据
	public DYAudioItem 				LibraryBGM;

	[Header("Pop PanelGO")]
	public PokeLibrayConfig 		CurLibrayConfig;
	#endregion

	#region 各个子项界面
	public PopCardUpgratePanel 		_popUpdatePanel;
	public PopCardUpPanelNew 		_popUpPanelNew;
	public PopCardBreakPanel 		_popCardBreakPanel;
	public PokemonDetailPanel 		_popDetailPanel;
	public PopPropUpgratePanel 		_propUpgratePanel;
	public PopAllPropShowPanel 		_propAllShowPanel;
	public PockmonPropPanel 		_pockPropPanel;
	public PockmonPropScanPanel 	_pockPropScanPanbel;
	#endregion
}
