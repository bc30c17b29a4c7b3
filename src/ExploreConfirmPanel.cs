/*
 * Team picker: slot items, each linked to a 3D slot object, sit above a list of every owned
 * member, with the scene drawn through a team camera into a RawImage. ExploreTeamModel holds the
 * shared state: CurNormalTeamItem is the slot the next pick fills, and ConfirmPokemonID lists the
 * chosen tags. Picking a member writes its tag into the target slot and the ID list, loads the
 * slot's model and moves the glow to the next open slot. Confirm rewrites the ID list in slot
 * order, unloads the preview models, saves the team and raises the event for the current confirm
 * type.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ExploreConfirmPanel : BasePopupPanel
{
    #region 字段

    /// <summary>
    /// 选择宝可梦预制
    /// </summary>
    public GameObject SelectPokemonPrefab;

    /// <summary>
    /// 选择宝可梦节点
    /// </summary>
    public Transform SelectPokemonTrans;

    /// <summary>
    /// 提示
    /// </summary>
    public Text HintText;

    /// <summary>
    /// 确定
    /// </summary>
    public Button ConfirmBtn;

    /// <summary>
    /// 取消
    /// </summary>
    public Button CloseBtn;

    /// <summary>
    /// 队伍的背景
    /// </summary>
    public RawImage TeamBGRawImage;

    /// <summary>
    /// 队伍item
    /// </summary>
    public ExploreNormalTeamItem[] TeamItems;

    /// <summary>
    /// 未使用的宝可梦列表
    /// </summary>
    private List<int> unUsedPokemonList = new List<int>();

    /// <summary>
    /// 玩家所有的宝可梦的数量
    /// </summary>
    private List<PokemonInfo> totalPokemonList
    {
        get { return InfoManager.Instance.CurPlayerInfo.PlayerSelfPokemonInfo; }
    }

    /// <summary>
    /// 已经上阵的宝可梦ID
    /// </summary>
    private List<int> confirmPokemonList
    {
        get { return Singleton<ExploreTeamModel>.Instance.ConfirmPokemonID; }
    }

    #endregion

    #region 方法
    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            // The team camera is aimed at the RawImage before the slots are refreshed.
            USingleton<MainSceneModelController>.Instance.SetTeamCamera(TeamBGRawImage);
            UpdatePanel();
        }
        else
        {
            USingleton<MainSceneModelController>.Instance.HideAllThings();
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        ConfirmBtn.onClick.AddListener(() =>
        {
            Show(false);

            // Rebuilt from the slots in slot order, replacing the order left by single picks; an
            // unfilled slot adds its ModelTag as it stands.
            confirmPokemonList.Clear();
            for (int i = 0; i < TeamItems.Length; i++)
            {
                confirmPokemonList.Add(TeamItems[i].ModelTag);
            }

            // true unloads every model under the model root, picked or not.
            ClearUnusedModel(true);

            Singleton<SiginResetManager>.Instance.SaveAdventureTeamData(confirmPokemonList);
            switch (ExploreManager.Instance.CurConfirmType)
            {
                case ConfirmSltPanelType.kSinglePanel:
                    EventDispatcher.Instance.DispatchEvent(ExploreEvtType.kTeamSelectConfirm);
                    break;
                // Adventure raises two events, in this order.
                case ConfirmSltPanelType.kAdventure:
                    EventDispatcher.Instance.DispatchEvent(ExploreEvtType.kExploreReady);
                    EventDispatcher.Instance.DispatchEvent(ExploreEvtType.KTodayStart);
                    break;
                case ConfirmSltPanelType.kTrain:
                    EventDispatcher.Instance.DispatchEvent(ExploreEvtType.kTrainConfirmTeam);
                    break;
                default:
                    break;
            }

            unUsedPokemonList.Clear();
        });

        CloseBtn.onClick.AddListener(() =>
        {
            Show(false);
            // Without a stored team the picks are discarded; with one, slot tags and the ID list
            // are kept for the next opening.
            if (!Singleton<ExploreTeamModel>.Instance.HasStorageTeamKey)
            {
                for (int i = 0; i < TeamItems.Length; i++)
                {
                    TeamItems[i].ModelNameText.text = string.Empty;
                    TeamItems[i].ModelTag = 0;
                    TeamItems[i].IsChecked = false;
                    TeamItems[i].ShowShineEffect = false;
                }
                confirmPokemonList.Clear();
            }

            ClearUnusedModel(true);
            unUsedPokemonList.Clear();
        });

        // 给宝可梦显示Item添加点击逻辑
        for (int i = 0; i < TeamItems.Length; i++)
        {
            // Per-iteration copy so each listener captures its own slot, not the shared loop
            // variable.
            ExploreNormalTeamItem teamItem = TeamItems[i];
            teamItem.ChangeBtn.onClick.AddListener(() =>
            {

                // Locked slots cannot become the target.
                if (teamItem.IsLocked)
                {
                    Util.ShowDialogTips(GameMsgManager.GetMsg("common", "team_seat_lock_desc"));
                    return;
                }
                for (int j = 0; j < TeamItems.Length; j++)
                {
                    TeamItems[j].ShowArrow = false;
                    TeamItems[j].ShowShineEffect = false;
                }
                teamItem.ShowArrow = false;
                // Only this slot keeps the glow, and it becomes the slot the next list pick fills.
                teamItem.ShowShineEffect = true;
                HintText.gameObject.SetActive(true);

                Singleton<ExploreTeamModel>.Instance.CurNormalTeamItem = teamItem;
            });
        }
    }
    protected override void RemoveEvent()
    {
        base.RemoveEvent();

    }
    /// <summary>
    /// 刷新Panel
    /// </summary>
    void UpdatePanel()
    {
        LoadPokemonModel();
        LoadPokemonSelectTeamItem();
        // Confirm unlocks at three picks, or, with three or fewer owned, once all owned are
        // picked: 2 owned needs 2, 5 owned needs 3.
        ConfirmBtn.interactable = totalPokemonList.Count > 3 ? confirmPokemonList.Count >= 3 : confirmPokemonList.Count >= totalPokemonList.Count;
    }

    /// <summary>
    /// 预加载模型回调
    /// </summary>
    /// <returns></returns>
    private object OnPreloadedPokeModel(string eventName, params object[] args)
    {
        // Reruns only the slot and model setup, not the member list.
        LoadPokemonModel();

        return null;
    }

    /// <summary>
    /// 预加载已经设置的模型
    /// </summary>
    void PreLoadedModel()
    {
        // Entries are matched to slots by position; a null entry leaves that slot as it was.
        List<PokemonInfo> preLoadPokemonList = Singleton<ExploreTeamModel>.Instance.GetConfirmInfosByID();
        for (int t = 0; t < preLoadPokemonList.Count; t++)
        {
            if (preLoadPokemonList[t] == null)
                continue;
            ExploreNormalTeamItem confirmItem = TeamItems[t];
            GameObject[] ItemsGO = USingleton<MainSceneModelController>.Instance.SelTeamItems3D;
            ExploreNormalTeamItem3D item3d = ItemsGO[t].GetComponent<ExploreNormalTeamItem3D>();

            // The 3D link is set before the flags below because each setter forwards to it only
            // when it is present.
            confirmItem.TeamItem3D = item3d;
            confirmItem.ModelTag = preLoadPokemonList[t].PokemonTag;  //记录ModelTag(暂时等于 Tag)
            // A slot at or past the owned count is locked: with 2 owned, slot 2 is locked.
            confirmItem.IsLocked = t >= totalPokemonList.Count;
            confirmItem.IsChecked = true;
            confirmItem.UpdateItem(preLoadPokemonList[t]);
        }
    }

    void LoadPokemonModel()
    {
        if (Singleton<ExploreTeamModel>.Instance.HasStorageTeamKey)
        {
            PreLoadedModel();
        }
        else
        {
            // Fixed at three, so TeamItems and SelTeamItems3D need at least three entries.
            for (int i = 0; i < 3; i++)
            {
                ExploreNormalTeamItem teamItem = TeamItems[i];
                GameObject[] ItemsGO = USingleton<MainSceneModelController>.Instance.SelTeamItems3D;
                ExploreNormalTeamItem3D item3d = ItemsGO[i].GetComponent<ExploreNormalTeamItem3D>();
                teamItem.TeamItem3D = item3d;
                // 超出拥有数量的位置进入锁定状态
                teamItem.IsLocked = i >= totalPokemonList.Count;
                // Set after IsLocked: on a locked slot the IsChecked setter leaves the 3D object
                // alone, so the locked visuals stay.
                teamItem.IsChecked = false;
                teamItem.ShowArrow = false;
            }
        }
    }

    void LoadPokemonSelectTeamItem()
    {
        OnCheckTeamItemArrowStatus();

        Util.ClearChild(SelectPokemonTrans);
        // 为了避免在排序的时候影响正常的显示，所以新建一个数组怼进去排序
        List<PokemonInfo> afterSortPokeList = new List<PokemonInfo>();
        totalPokemonList.ForEach(tempInfo =>
        {
            afterSortPokeList.Add(tempInfo);
        });
        afterSortPokeList.Sort(OnSortByPokemonIndex);

        for (int i = 0; i < afterSortPokeList.Count; i++)
        {
            ExploreSelectTeamItem selectItem = ItemManager.Instance.CreateSelectTeamItem(afterSortPokeList[i], SelectPokemonPrefab, SelectPokemonTrans);
            // Shown as selected when the member's tag is already in the ID list.
            selectItem.IsSelected = Singleton<ExploreTeamModel>.Instance.ConfirmPokemonID.Contains(selectItem.info.PokemonTag);
            // Leaves this button with only the listener added next.
            selectItem.SelectedBtn.onClick.RemoveAllListeners();
            selectItem.SelectedBtn.onClick.AddListener(() =>
            {
                ExploreNormalTeamItem readyToChangeItem = Singleton<ExploreTeamModel>.Instance.CurNormalTeamItem;
                // Picking a member already in the team does not move it: with no target slot, the
                // slot holding it becomes the target; with a target, a tip is shown.
                if (selectItem.IsSelected)
                {
                    if (readyToChangeItem == null)
                    {
                        for (int j = 0; j < TeamItems.Length; j++)
                        {
                            if (TeamItems[j].ModelTag == selectItem.info.PokemonTag)
                            {
                                readyToChangeItem = TeamItems[j];
                                readyToChangeItem.ShowShineEffect = true;
                                Singleton<ExploreTeamModel>.Instance.CurNormalTeamItem = readyToChangeItem;
                                break;
                            }
                        }
                    }
                    else
                    {
                        Util.ShowDialogTips(GameMsgManager.GetMsg("ranking", "ranking_select_pokemon_already_select"));
                    }
                    return;
                }
                // Swap in the ID list: a slot holding 25 with list [25, 4], given member 7, leaves
                // [4, 7]. Remove drops only the first equal entry, and nothing when the tag is
                // absent.
                confirmPokemonList.Remove(readyToChangeItem.ModelTag);
                readyToChangeItem.ModelTag = selectItem.info.PokemonTag;
                confirmPokemonList.Add(readyToChangeItem.ModelTag);
                readyToChangeItem.UpdateItem(selectItem.info);
                if (ConfirmBtn != null)
                {
                    // This check follows the small-roster rule used in UpdatePanel.
                    ConfirmBtn.interactable = totalPokemonList.Count > 3 ? confirmPokemonList.Count >= 3 : confirmPokemonList.Count >= totalPokemonList.Count;
                }
                HintText.gameObject.SetActive(false);

                // Re-derives every list flag from the ID list, then picks the next open slot to
                // glow.
                OnClearStatus();
                OnCheckTeamItemArrowStatus();
            });

        }
    }

    void OnClearStatus()
    {
        for (int i = 0; i < SelectPokemonTrans.childCount; i++)
        {
            ExploreSelectTeamItem item = SelectPokemonTrans.GetChild(i).GetComponent<ExploreSelectTeamItem>();
            item.IsSelected = Singleton<ExploreTeamModel>.Instance.ConfirmPokemonID.Contains(item.info.PokemonTag);
        }
        for (int j = 0; j < TeamItems.Length; j++)
        {
            TeamItems[j].ShowArrow = false;
            TeamItems[j].ShowShineEffect = false;
        }
    }
    /// <summary>
    /// 检测队伍角色选项的箭头状态
    /// </summary>
    void OnCheckTeamItemArrowStatus()
    {
        // Targets the first slot that is neither checked nor locked: for [checked, unchecked,
        // locked], slot 1 becomes the target.
        for (int i = 0; i < TeamItems.Length; i++)
        {
            ExploreNormalTeamItem teamItem = TeamItems[i];
            if (!teamItem.IsChecked && !teamItem.IsLocked)
            {
                teamItem.ShowShineEffect = true;
                HintText.gameObject.SetActive(true);
                Singleton<ExploreTeamModel>.Instance.CurNormalTeamItem = teamItem;
                break;
            }
        }
        // With every slot filled the earlier target is kept; slot 0 is used only when no target
        // was ever set.
        if (Singleton<ExploreTeamModel>.Instance.CurNormalTeamItem == null)
        {
            Singleton<ExploreTeamModel>.Instance.CurNormalTeamItem = TeamItems[0];
        }
        Singleton<ExploreTeamModel>.Instance.CurNormalTeamItem.ShowShineEffect = true;
        // The hint is shown in every outcome.
        HintText.gameObject.SetActive(true);
    }

    /// <summary>
    /// 移除未使用的宝可梦
    /// </summary>
    void ClearUnusedModel(bool isClearAll)
    {
        // Rebuilt from the children of the model root; each child's name yields its numeric model
        // ID, with duplicates folded.
        unUsedPokemonList.Clear();
        Transform modelTrans = USingleton<MainSceneModelController>.Instance.PockmonModelTrans;
        for (int i = 0; i < modelTrans.childCount; i++)
        {
            string goName = modelTrans.GetChild(i).name;
            int goID = Util.GetAllNumberOfStr(goName);
            if (!unUsedPokemonList.Contains(goID))
            {
                unUsedPokemonList.Add(goID);
            }
        }
        for (int i = 0; i < unUsedPokemonList.Count; i++)
        {
            if (!isClearAll)
            {
                //如果模型ID/10 不在 上阵的队伍中，则删除
                if (!confirmPokemonList.Contains(unUsedPokemonList[i] / 10))
                {
                    USingleton<MainSceneModelController>.Instance.UnloadUnusedModel(unUsedPokemonList[i]);
                }
            }
            else
            {
                USingleton<MainSceneModelController>.Instance.UnloadUnusedModel(unUsedPokemonList[i]);
            }
        }
    }


    /// <summary>
    /// 根据宝可梦的index排序
    /// </summary>
    private int OnSortByPokemonIndex(PokemonInfo x, PokemonInfo y)
    {
        ClientPokeConfigData config1 = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(x.PokemonTag);
        ClientPokeConfigData config2 = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(y.PokemonTag);
        // Ascending PokeIndex from client config: 3 sorts before 12. Every PokemonTag needs a
        // config entry.
        return config1.PokeIndex.CompareTo(config2.PokeIndex);
    }
    #endregion
}
