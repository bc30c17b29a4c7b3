/*
 * Binds battle pokemon data to the 3D stand slots on each side of the battle scene and drives
 * scene-level effects. ApplyPokemonNum runs once to pick each side's center slot, moving slot
 * contents when a side has a single active pokemon. UpdateBattleArea then pairs slots with each
 * side's poke info list in order, refreshes models and blood bars, and on its first run also
 * refreshes hand card costs and buff states. Stroke card events switch between the scene
 * environment and skill effect objects, and CreateBornEft spawns birth effects before running a
 * callback.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One stand slot: a saved origin transform, the root the pokemon model sits under, and the area
/// and poke info that UpdateBattleArea binds to it.
/// </summary>
[System.Serializable]
public class SpringDetail
{
	//备份默认点
	public Transform OriginTrans;

	//精灵的根节点
	public Transform SelfRootTrans;

	private BattleArea3D _battleArea;

	private BattlePokeInfo _pokeInfo;

	private SpringItem _curSpringItem;

	public BattleArea3D BattleArea
	{
		get
		{
			return _battleArea;
		}
	}

	public BattlePokeInfo PokeInfo
	{
		get
		{
			return _pokeInfo;
		}
	}

	public SpringItem CurSpringItem
	{
		get
		{
			// The item is found lazily among the children of SelfRootTrans and cached. When none
			// exists, the error is logged and null is returned, and the next access searches again
			// because the cache stays null.
			if (_curSpringItem == null)
			{
				_curSpringItem = SelfRootTrans.GetComponentInChildren<SpringItem>();
				if (_curSpringItem == null)
				{
					Debug.LogError("精灵未挂载 SpringItem 脚本!!!");
				}
			}

			return _curSpringItem;
		}
	}

	public void SetBattleArea(BattleArea3D area)
	{
		_battleArea = area;
	}

	public void SetBattlePokeInfo(BattlePokeInfo info)
	{
		_pokeInfo = info;
	}

	/// <summary>
	/// Snaps the root back to the saved origin in world space, both position and rotation.
	/// </summary>
	public void ResetPos()
	{
		SelfRootTrans.position = OriginTrans.position;
		SelfRootTrans.rotation = OriginTrans.rotation;
	}

}

public class BattleArea3D : ImplMonoBehaviour
{
	[Header("精灵出生特效")]
	public GameObject PokeBornEftPref;
	public DYAudioItem BornAudio;
	public Transform[] PokeBornPosArray;

	[Space(10)]

	public Transform SelfFrontTrans;

	public Transform EnermyFrontTrans;

	public Transform SelfStrokeEffectTrans;

	public Transform EnermyStrokeEeffectTrans;

	/// <summary>
	/// Slot order matters: in UpdateBattleArea, index i receives the i-th poke info from the
	/// matching side's list.
	/// </summary>
	public List<SpringDetail> SelfSprings = new List<SpringDetail>();

	public List<SpringDetail> EnermySprings = new List<SpringDetail>();

	private BattleSceneController _controller;

	private SpringDetail _curLockSpringDetail;

	private bool _initBooldPanel;

	/// <summary>
	/// Set after the first UpdateBattleArea, so the hand card cost and buff state pass runs only
	/// once.
	/// </summary>
	private bool _initPokemonStatus = false;

	/// <summary>
	/// Guards ApplyPokemonNum so the swaps below happen once; a second swap would undo the first.
	/// </summary>
	private bool _applyPokemonNum = false;

	public SpringDetail CurLockSpringDetail
	{
		get
		{
			return _curLockSpringDetail;
		}
	}

	private int _selfActivePokemonNum;

	public int SelfActivePokemonNum
	{
		get
		{
			return _selfActivePokemonNum;
		}
		set
		{
			_selfActivePokemonNum = value;
		}
	}

	private int _enemyActivePokemonNum;

	public int EnemyActivePokemonNum
	{
		get
		{
			return _enemyActivePokemonNum;
		}
		set
		{
			_enemyActivePokemonNum = value;
		}
	}

	private SpringDetail _selfCenterPokemon;

	public SpringDetail SelfCenterPokemon
	{
		get
		{
			return _selfCenterPokemon;
		}
	}

	private SpringDetail _enemyCenterPokemon;

	public SpringDetail EnemyCenterPokemon
	{
		get
		{
			return _enemyCenterPokemon;
		}
	}

	public void Init(BattleSceneController col)
	{
		_controller = col;
	}

	/// <summary>
	/// Handlers are registered on start and removed on destroy, so they stay paired with this
	/// object's lifetime.
	/// </summary>
	protected override void Start()
	{
		InitEvent();
		base.Start();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		RemoveEvent();
	}

	/// <summary>
	/// With exactly one active pokemon on a side, slot 0 is swapped with the middle slot, so the
	/// lone pokemon bound to index 0 stands at the center. For example, with 3 slots Count/2 is 1,
	/// so slots 0 and 1 trade places and the former center slot becomes slot 0. Otherwise the
	/// center is simply the middle slot.
	/// </summary>
	public void ApplyPokemonNum()
	{
		if (_applyPokemonNum)
		{
			return;
		}
		if (_selfActivePokemonNum == 1)
		{
			SpringDetail cur = SelfSprings[0];
			SelfSprings[0] = SelfSprings[SelfSprings.Count / 2];
			SelfSprings[SelfSprings.Count / 2] = cur;

			// Born positions are swapped the same way, so CreateBornEft, which starts at index 0,
			// plays the effect at the center for a single self pokemon.
			Transform curTrans = PokeBornPosArray[0];
			PokeBornPosArray[0] = PokeBornPosArray[PokeBornPosArray.Length / 2];
			PokeBornPosArray[PokeBornPosArray.Length / 2] = curTrans;

			_selfCenterPokemon = SelfSprings[0];
		}
		else
		{
			_selfCenterPokemon = SelfSprings[SelfSprings.Count / 2];
		}

		// The enemy side swaps only its slots; the born position array is handled on the self side
		// alone.
		if (_enemyActivePokemonNum == 1)
		{
			SpringDetail cur = EnermySprings[0];
			EnermySprings[0] = EnermySprings[EnermySprings.Count / 2];
			EnermySprings[EnermySprings.Count / 2] = cur;

			_enemyCenterPokemon = EnermySprings[0];
		}
		else
		{
			_enemyCenterPokemon = EnermySprings[EnermySprings.Count / 2];
		}
		_applyPokemonNum = true;
	}

	#region Evnet Methods
	public void InitEvent()
	{
		EventDispatcher.Instance.RegistEvent(GameEventConst.kBeginUseStrokeCard, OnBeginUseStrokeCard);
		EventDispatcher.Instance.RegistEvent(GameEventConst.kEndUseStrokeCard, OnEndUseStrokeCard);
	}

	private void RemoveEvent()
	{
		
		EventDispatcher.Instance.RemoveEvent(GameEventConst.kBeginUseStrokeCard, OnBeginUseStrokeCard);
		EventDispatcher.Instance.RemoveEvent(GameEventConst.kEndUseStrokeCard, OnEndUseStrokeCard);
	}
	#endregion

	/// <summary>
	/// Returns early when there is no battle info. Slots beyond the poke list count have their item
	/// object hidden; for example, 3 slots and 2 pokemon hides slot 2.
	/// </summary>
	public void UpdateBattleArea()
	{
		if (BattleManager.Instance.CurBattleInfo == null)
		{
			return;
		}
		ApplyPokemonNum();

		List<BattlePokeInfo> selfEnvPokeList = BattleUtil.Instance.GetAllPorAreaPokeInfo(true);
		for (int i = 0; i < SelfSprings.Count; i++)
		{
			if (i < selfEnvPokeList.Count)
			{
				SelfSprings[i].SetBattleArea(this);
				SelfSprings[i].SetBattlePokeInfo(selfEnvPokeList[i]);
				SelfSprings[i].CurSpringItem.SetCurSpringDetail(SelfSprings[i]);
				// On a reconnect, the model is loaded again from the poke info's model id before
				// the pokemon is reinitialised.
				if (Kernel.Instance.IsReconnectBattle)
				{
					SelfSprings[i].CurSpringItem.LoadModle(BattleUtil.Instance.GetPokeMoidleID(selfEnvPokeList[i]));
				}

				SelfSprings[i].CurSpringItem.ReInitPoke();
				_controller.BattleUIRoot.InitAndUpdateBloodInfo(selfEnvPokeList[i]);

			}
			else
			{
				SelfSprings[i].CurSpringItem.gameObject.SetActive(false);
			}
		}

		List<BattlePokeInfo> enermyEnvPokeList = BattleUtil.Instance.GetAllPorAreaPokeInfo(false);
		for (int i = 0; i < EnermySprings.Count; i++)
		{
			if (i < enermyEnvPokeList.Count)
			{
				EnermySprings[i].SetBattleArea(this);
				EnermySprings[i].SetBattlePokeInfo(enermyEnvPokeList[i]);
				EnermySprings[i].CurSpringItem.SetCurSpringDetail(EnermySprings[i]);

				if (Kernel.Instance.IsReconnectBattle)
				{
					EnermySprings[i].CurSpringItem.LoadModle(BattleUtil.Instance.GetPokeMoidleID(enermyEnvPokeList[i]));
				}

				EnermySprings[i].CurSpringItem.ReInitPoke();
				_controller.BattleUIRoot.InitAndUpdateBloodInfo(enermyEnvPokeList[i]);

			}
			else
			{
				EnermySprings[i].CurSpringItem.gameObject.SetActive(false);
			}
		}

		if (!_initPokemonStatus)
		{
			// The null check sits in the loop condition, so the loop does not run when there is no
			// hand card panel.
			for (int i = 0; BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel != null && i < selfEnvPokeList.Count; i++)
			{
				BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.UpdateCardsFeiCost(selfEnvPokeList[i]);
			}

			if (BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel != null)
			{
				BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.UpdatePanel(BattleManager.Instance.CurBattleInfo.PlayerInfoSelf);
			}
			CheckPokeBuffAniState();
			_initPokemonStatus = true;
		}
	}

	/// <summary>
	/// Refreshes the state of each pokemon's slot item. Each slot is looked up by poke id through
	/// BattleUtil rather than through this area's own lists.
	/// </summary>
	public void CheckPokeBuffAniState()
	{
		List<BattlePokeInfo> pokList = BattleUtil.Instance.PokeMonList;
		for(int i = 0; i < pokList.Count; i++)
		{
			SpringDetail value;
			BattleUtil.Instance.TryGetSpringDetailByPokeID(pokList[i].PokeID, out value);
			value.CurSpringItem.UpdatePokeState();
		}
	}

	/// <summary>
	/// Collects one side's slot items in slot order. Each access may trigger the lazy lookup in
	/// SpringDetail.
	/// </summary>
	public List<SpringItem> GetAllSpringItems(bool isSelf)
	{
		List<SpringItem> items = new List<SpringItem>();
		if (isSelf)
		{
			for (int i = 0; i < SelfSprings.Count; i++)
			{
				items.Add(SelfSprings[i].CurSpringItem);
			}
		}
		else
		{
			for (int i = 0; i < EnermySprings.Count; i++)
			{
				items.Add(EnermySprings[i].CurSpringItem);
			}
		}
		return items;
	}

	public List<SpringDetail> GetAllSpringDetail()
	{
		List<SpringDetail> springs = new List<SpringDetail>();
		springs.AddRange(SelfSprings);
		springs.AddRange(EnermySprings);

		return springs;
	}



	public void SetCurLockSpringDetail(SpringDetail detail)
	{
		_curLockSpringDetail = detail;
	}

	#region Event Handler

	/// <summary>
	/// While a stroke card is in use, the scene environment is hidden and the skill effect object
	/// is shown; the end event reverses both.
	/// </summary>
	private object OnBeginUseStrokeCard(string eventName, params object[] args)
	{
		_controller.SceneEvnGO.SetActive(false);
		_controller.SkillEftGO.SetActive(true);
		return null;
	}

	private object OnEndUseStrokeCard(string eventName, params object[] args)
	{
		_controller.SceneEvnGO.SetActive(true);
		_controller.SkillEftGO.SetActive(false);
		return null;
	}

	#endregion

	#region Born Eft
	
	/// <summary>
	/// Spawns one effect per born position, up to the self active count. For example, 3 positions
	/// and 1 active pokemon give one effect at index 0. Each effect is destroyed 2 seconds later.
	/// The handler runs after the controller's BornEftTime on its own timer, not when the effects
	/// end.
	/// </summary>
	public void CreateBornEft(Action handler)
	{
		for (int i = 0; i < Mathf.Min(PokeBornPosArray.Length, BattleManager.Instance.Controller.BattleArea.SelfActivePokemonNum); i++)
		{
			GameObject tempEftGO = Util.Instantiate(PokeBornEftPref, PokeBornPosArray[i]);
			Loom.QueueOnMainThreadWithDely(
				delegate ()
				{
					GameObject.Destroy(tempEftGO);
				}
				, 2f);
		}

		Loom.QueueOnMainThreadWithDely(
			delegate ()
			{
				if (handler != null)
				{
					handler();
				}
			}
			, BattleManager.Instance.Controller.BornEftTime);
	}
	#endregion
}
