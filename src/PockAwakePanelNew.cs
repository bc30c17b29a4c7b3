/*
 * Shows the awakening stages of the Pokémon selected in PockmonManager and drives the actions that
 * advance them. Show(true) calls UpdateAwakePanel, which resets the browsed stage to the Pokémon's
 * real awake level. It then shows either the awake button, when an awake score has been reached,
 * or the current awake quest with its requirement rows and complete button. The arrow buttons only
 * change the previewed stage in CacheAwake, cycling through 0 to 6, and redraw the comparison
 * through UpdateCurAwakeDes. The awake and complete-quest buttons send RPCs through
 * PockmonManager. On success they update the local player data themselves: the awake change is
 * applied after the effect played by PlayAwakeEft, and the quest's costs are deducted on the spot.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class PockAwakePanelNew : BaseUI
{
    public Text TextTittle;
    public Button BtnArrowL;
    public Button BtnArrowR;
    [Space(10)]
    public Image ImageHeadIcon1;
    public Image ImageHeadIcon2;
    public Image FrameOrigin;
    public Image FrameNext;
    public Text TextLifeOrigon;
    public Text TextLifeNext;
    public Button BtnShowDetail;
    public GameObject TextRightParGO;
    public GameObject TextMaxGO;

    [Space(10)]
    public GameObject TaskItemPref;
    public Transform TaskLayout;

    [Space(5)]
    public Button BtnAwake;
    public Button BtnCompleteQuest;
    public Button BtnGOStrenth;
    public GameObject AwakeDoneGO;
    public GameObject MaxAwakeGO;
    public GameObject LockUnObject;
    public GameObject StrenthLessGO;
    public Text TextUnLock;

    [Space(10)]
    public PopAwakeGetPanel CueAwakeGetPanel;

    public GameObject[] PointGOs;


    [Header("Effect")]
    public GameObject AwakeEft;
    public Transform EftAwakeContainer;

    /// <summary>
    /// The stage being previewed. UpdateAwakePanel sets it to the Pokémon's PokeAwake, the arrows
    /// move it within 0..6, and it also picks which PointGOs dot is lit.
    /// </summary>
    public int CacheAwake { get; private set; }

    /// <summary>
    /// Quest reported for the selected Pokémon during the last UpdateAwakePanel; it stays unchanged
    /// when the awake button path is taken.
    /// </summary>
    PokeAwakeQuestInfo CurAQustInfo;

    protected override void InitEvent()
    {
        base.InitEvent();


        BtnArrowL.onClick.AddListener(() =>
        {
            // Stepping left from 0 wraps to 6.
            CacheAwake--;
            if (CacheAwake < 0)
            {
                CacheAwake = 6;
            }
            UpdateCurAwakeDes(CacheAwake);
        });

        BtnArrowR.onClick.AddListener(() =>
        {
            // Stepping right from 6 wraps to 0.
            CacheAwake++;
            if (CacheAwake > 6)
            {
                CacheAwake = 0;
            }
            UpdateCurAwakeDes(CacheAwake);
        });

        BtnShowDetail.onClick.AddListener(() =>
        {
            // The popup is handed this panel before it is shown.
            CueAwakeGetPanel.IntParPanel(this);
            CueAwakeGetPanel.Show(true);
        });


        // 打开突破
        BtnAwake.onClick.AddListener(() =>
        {
            // 联网通知
            PockmonManager.Ins.RPCGerAwakePokemon(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, (arg) =>
            {
                // The awake request is sent for PR.CurPokeInfo's tag, and nothing changes unless
                // the response reports success.
                var result = arg as SprotoType.c2s.general_awake_pokemon.response;
                if (result.result)
                {
                    // 1.按钮状态变化
                    BtnAwake.interactable = false;
                    // Disabling the button and hiding the Pokémon buttons keeps further input out
                    // while the effect plays; the effect callback shows the buttons again.
                    PockmonManager.Ins.PR.HideOrActPokeBtnChange(false);


                    // The local awake change and the model celebration wait until the effect's
                    // before-finish event fires.
                    PlayAwakeEft(() =>
                    {
                        // 本地记录
                        InfoManager.Instance.CurPlayerInfo.PokeAwake(PockmonManager.Ins.CurSltPokeInfo().PokemonTag);
                        // 模型变化
                        USingleton<MainSceneModelController>.Instance.PlayModelCeleAni();
                        PockmonManager.Ins.PR.HideOrActPokeBtnChange(true);
                    });

                }
            });

        });



        BtnCompleteQuest.onClick.AddListener(() =>
        {
            // Tag and ID are copied before the request so the callback acts on the quest that was
            // sent, even if UpdateAwakePanel reassigns CurAQustInfo in the meantime.
            int originQuestTag = CurAQustInfo.QuesetTag;
            int originQuestID = CurAQustInfo.QuestID;
            PockmonManager.Ins.RPCGerFinishPokemonAwakeQuest(CurAQustInfo.QuestID, (arg) =>
            {
                var result = arg as SprotoType.c2s.general_finish_pokemon_awake_quest.response;
                if (result.result)
                {

                    // Looks up the quest's config again by its tag to learn what it cost.
                    PokeAwakeConfigData.AwakeMarkData dataTag = PockmonManager.Ins.CurSltAwakeInfo().GetDataByQuestTag(originQuestTag);

                    if (dataTag != null && dataTag.QuestItems.Count > 0)
                    {
                        for (int i = 0; i < dataTag.QuestItems.Count; i++)
                        {
                            PokeAwakeConfigData.QuestItemData item = dataTag.QuestItems[i];
                            // Only quest items of progress type 5 have their CostItems deducted
                            // locally; copper and gold go through their own setters, and every
                            // other tag through SetPlayerItem.
                            if (item.ProgrsTagType == 5)
                            {
                                for (int j = 0; j < item.CostItems.Count; j++)
                                {
                                    ItemInfo cost = item.CostItems[j];
                                    // 扣除本地的金币或铜币
                                    if (cost.ItemTag == (int)SystemItemTags.Copper)
                                    {
                                        InfoManager.Instance.CurPlayerInfo.SetCopper(cost.ItemCount, false, false);
                                    }
                                    else if (cost.ItemTag == (int)SystemItemTags.Gold)
                                    {
                                        InfoManager.Instance.CurPlayerInfo.SetGold(cost.ItemCount, false, false);
                                    }
                                    else
                                    {
                                        InfoManager.Instance.CurPlayerInfo.SetPlayerItem(cost.ItemTag, cost.ItemCount, false, false);
                                    }
                                }
                            }
                        }
                        // The player-info event is sent only when the config had quest items, even
                        // if none of them were of type 5.
                        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
                    }

                    // The quest is dropped by ID and the Pokémon is marked as having completed a
                    // quest, whether or not any cost config was found.
                    InfoManager.Instance.CurPlayerInfo.RemoveQuestByID(originQuestID);
                    InfoManager.Instance.CurPlayerInfo.CompletedPokeQuest(PockmonManager.Ins.CurSltPokeInfo().PokemonTag);
                }
            });
        });

        BtnGOStrenth.onClick.AddListener(() =>
        {
            // Leaves only the strengthen toggle on, then switches PR to layout 1.
            PockmonManager.Ins.PR.TglCardUpdate.isOn = false;
            PockmonManager.Ins.PR.TglPokeStrengh.isOn = true;
            PockmonManager.Ins.PR.TglPokeStuff.isOn = false;
            PockmonManager.Ins.PR.TglPokeAwake.isOn = false;
            PockmonManager.Ins.PR.TglPokeEvolve.isOn = false;
            PockmonManager.Ins.PR.LayoutGOActive(1);
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    /// <summary>
    /// Pool of quest rows; UpdateQuestItems reuses and hides these rather than destroying them.
    /// </summary>
    List<PockmonQueTextItem> _cacheQueTextItems = new List<PockmonQueTextItem>();

    public override void Show(bool show)
    {
        if (show)
        {
            // Refreshed before base.Show so the panel appears already filled.
            UpdateAwakePanel();
        }


        base.Show(show);
    }

    public void UpdateAwakePanel()
    {
        int unlockLv = PockmonManager.Ins.PR.PokeClientData.AwakeSysUnLockLv;
        // Awakening unlocks once the Pokémon's level reaches PokeClientData.AwakeSysUnLockLv;
        // below that level, LockUnObject is shown.
        bool isLvFit = PockmonManager.Ins.CurSltPokeInfo().PokeLevel >= unlockLv;

        if (LockUnObject != null)
        {
            LockUnObject.SetActive(!isLvFit);
        }

        if (TextUnLock != null)
        {
            TextUnLock.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_unlock_awake"), unlockLv);
        }


        if (StrenthLessGO != null)
        {
            // The strength hint only appears once the level requirement is met and strength is
            // below 5.
            StrenthLessGO.SetActive(isLvFit && PockmonManager.Ins.CurSltPokeInfo().PokemonStrenth < 5);
        }

        CacheAwake = PockmonManager.Ins.CurSltPokeInfo().PokeAwake;


        UpdateCurAwakeDes(CacheAwake);






        bool isAwakeScore = false;
        BtnAwake.gameObject.SetActive(false);
        // The button is re-enabled here because a successful awake request leaves it
        // non-interactable.
        BtnAwake.interactable = true;

        List<int> allScore = PockmonAwakeScoreConfig.Ins.GetAllScores();
        // The score that belongs to the Pokémon's current awake level; a matching awake score
        // means that stage is already taken.
        int curOpenAweake = PockmonAwakeScoreConfig.Ins.GetAwakeScoreByAwakeLv(PockmonManager.Ins.CurSltPokeInfo().PokeAwake);


        for (int i = 0; i < allScore.Count; i++)
        {
            // The awake button shows only for a non-zero awake score that appears in the config
            // list and differs from the current level's score. For example, if the current level
            // maps to 100 and the Pokémon holds 200, which is listed, the button shows.
            if (PockmonManager.Ins.CurSltPokeInfo().PokemonAwakeScore != 0 && PockmonManager.Ins.CurSltPokeInfo().PokemonAwakeScore == allScore[i]
                 && curOpenAweake != PockmonManager.Ins.CurSltPokeInfo().PokemonAwakeScore)
            {
                BtnAwake.gameObject.SetActive(true);
                isAwakeScore = true;
                break;
            }
        }


        if (!isAwakeScore)
        {
            // With no pending awake, the panel falls back to the quest path, and the quest area
            // shows only if a quest exists.
            CurAQustInfo = PockmonManager.Ins.GetCurSltPokeAwakeQuestInfo();

            if (CurAQustInfo != null)
            {
                var progressData = PockmonManager.Ins.CurSltAwakeInfo().GetDataByQuestTag(CurAQustInfo.QuesetTag);
                UpdateQuestItems(progressData.QuestItems, CurAQustInfo);
                // The complete button stays visible but is interactable only when PockmonManager
                // judges every requirement of the quest met.
                BtnCompleteQuest.interactable = PockmonManager.Ins.CurQuestCompleted(CurAQustInfo, progressData, PockmonManager.Ins.CurSltPokeInfo());
                BtnCompleteQuest.gameObject.SetActive(true);
                TaskLayout.parent.gameObject.SetActive(true);
            }
            else
            {
                BtnCompleteQuest.gameObject.SetActive(false);
                TaskLayout.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            BtnCompleteQuest.gameObject.SetActive(false);
            TaskLayout.parent.gameObject.SetActive(false);
        }





        bool isAwakeMax = (PockmonManager.Ins.CurSltPokeInfo().PokeAwake == 6);
        MaxAwakeGO.SetActive(isAwakeMax);




        // At stage 6 this block runs last, so it overrides the lock, hint and quest visibility set
        // above.
        if (isAwakeMax)
        {
            AwakeDoneGO.SetActive(false);
            LockUnObject.SetActive(false);
            StrenthLessGO.SetActive(false);
            TaskLayout.parent.gameObject.SetActive(false);
        }


        // The go-strengthen shortcut shows when the Pokémon is not maxed, IsNeedToAwake is false
        // and strength is not 30.
        bool isAwaking = (!PockmonManager.Ins.IsNeedToAwake && (PockmonManager.Ins.CurSltPokeInfo().PokemonStrenth != 30));
        BtnGOStrenth.gameObject.SetActive(!isAwakeMax && isAwaking);
    }

    /// <summary>
    /// Draws the current-versus-next comparison for a given stage. Stages 0..5 show both columns,
    /// and stage 6 shows a single frame with the max marker instead of a next column.
    /// </summary>
    void UpdateCurAwakeDes(int awake)
    {
        PokemonInfo info = PockmonManager.Ins.CurSltPokeInfo();
        PokemonConfigData Data = PockmonManager.Ins.PR.PokeDataConfig;


        int textureTag = info.PokemonTag * 10 + info.PokemonRank;
        ImageHeadIcon1.sprite = GenericResourceManager.Instance.GetIcon(textureTag.ToString());
        // Both heads show the Pokémon's own icon; only the frames and HP differ between the
        // columns.
        ImageHeadIcon2.sprite = GenericResourceManager.Instance.GetIcon(textureTag.ToString());


        if (awake >= 0 && awake <= 5)
        {
            // The title number is one-based: stage 2 reads the key "num_3".
            string strKey = string.Format("num_{0}", (awake + 1));
            string str = GameMsgManager.GetMsg("number_pattern", strKey);
            TextTittle.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_awake_in_level"), str);
            FrameOrigin.sprite = GenericResourceManager.Instance.GetPokeAwakeFrame(awake);
            FrameNext.sprite = GenericResourceManager.Instance.GetPokeAwakeFrame(awake + 1);


            // A stage with no awake entry shows 0 HP on the current side.
            TextLifeOrigon.text = string.Format("{0}", Data.GetAwakeValue(awake) == null ? 0 : Data.GetAwakeValue(awake).hpValue);
            TextLifeNext.text = string.Format("{0}", Data.GetAwakeValue(awake + 1).hpValue);



            TextRightParGO.SetActive(true);
            TextMaxGO.SetActive(false);


        }

        if (awake == 6)
        {
            TextTittle.text = GameMsgManager.GetMsg("pokemon_library", "text_awake_done");
            FrameOrigin.sprite = GenericResourceManager.Instance.GetPokeAwakeFrame(awake);
            FrameNext.sprite = GenericResourceManager.Instance.GetPokeAwakeFrame(awake);
            TextLifeOrigon.text = string.Format("{0}", Data.GetAwakeValue(awake).hpValue);

            TextRightParGO.SetActive(false);
            TextMaxGO.SetActive(true);
        }

        // Lights the dot at index CacheAwake; every caller passes CacheAwake as awake, so the dot
        // matches the drawn stage.
        for (int i = 0; i < PointGOs.Length; i++)
        {
            PointGOs[i].SetActive(CacheAwake == i);
        }



    }

    /// <summary>
    /// Sizes the pooled row list to infos. For example, with 4 pooled rows and 2 infos, rows 0-1
    /// are filled and 2-3 hidden; with 1 pooled row and 3 infos, 2 rows are created.
    /// </summary>
    void UpdateQuestItems(List<PokeAwakeConfigData.QuestItemData> infos, PokeAwakeQuestInfo awakwInfo)
    {
        int curItemOwnCount = _cacheQueTextItems.Count;
        int curUpdateCount = infos.Count;
        int maxCount = Mathf.Max(curItemOwnCount, curUpdateCount);



        for (int i = 0; i < maxCount; i++)
        {
            PockmonQueTextItem curItem;
            if (i < curItemOwnCount)
            {
                curItem = _cacheQueTextItems[i];
            }
            else
            {
                // New rows are created under TaskLayout only when the pool runs short, and they
                // are kept for later updates.
                curItem = UIManager.Instance.CreateUI<PockmonQueTextItem>(TaskItemPref, TaskLayout);
                _cacheQueTextItems.Add(curItem);
            }




            if (i < curUpdateCount)
            {
                curItem.UpdateItem(infos[i], i, awakwInfo);
                curItem.gameObject.SetActive(true);
            }
            else
            {
                // Extra rows are hidden, not removed, so a later longer list can reuse them.
                curItem.gameObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Spawns a new copy of AwakeEft in EftAwakeContainer on each call and runs handler from the
    /// effect's before-finish event.
    /// </summary>
    public void PlayAwakeEft(System.Action handler)
    {
        GameObject curEftGO = Util.Instantiate(AwakeEft, EftAwakeContainer);
        UIEffectItem eftItem = Util.GetComponent<UIEffectItem>(curEftGO, true);


        // The effect switches itself on when shown and off when done.
        eftItem.AutoActive = true;
        eftItem.AutoUnActive = true;
        eftItem.ShowEffect();
        eftItem.BeforeFinsihEventTriggerTime = 0.1f;
        eftItem.BeforeFinsihEvent.AddListener((args) =>
        {
            // A null handler is allowed; the effect then only plays.
            if (handler != null) { handler(); }
        });

    }
}
