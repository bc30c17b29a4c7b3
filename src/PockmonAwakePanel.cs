/*
 * Drives the awakening page for the selected creature. It shows a row of markers lit up to the
 * current awakening, a list of description items, and either the awaken button or the current
 * quest with its complete button. Show rebuilds all of this through UpdateAwakePanel, which reuses
 * pooled items, then forces a layout rebuild at the end of the frame. Both buttons send server
 * requests and, on success, update the local player info; the awaken path also plays an effect
 * whose callback finishes the sequence. UpdateAwakePanel sets CurAQustInfo, and the quest button
 * reads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PockmonAwakePanel : BaseUI {

    public GameObject TextItemPref;
    public Transform TextTrans;

    public GameObject TextQuestItemPref;
    public Transform TextQuestTrans;

    [Space(10)]
    public GameObject ObjPref;
    public Transform ObjPrefTrans;
    /// <summary>
    /// Number of markers InitSliderObjs creates; marker i, counted from 0, stands for awakening
    /// i+1.
    /// </summary>
    public int ObjPrfCOunt = 6;


    public GameObject BrforeAwakeGO;
    public Text TextAwakeLvDes;

    public Button BtnCompleteQuest;

    public Button BtnAwake;
    private List<PockmonAwakeSliderObj> _cacheObjs;

    public GameObject LockUnObject;
    public Text TextUnLock;


    [Header("特效")]
    public GameObject EftBtnGO;

    /// <summary>
    /// Pools of created items. They only grow and are reused by UpdateTextItems and
    /// UpdateQuestItems.
    /// </summary>
    private List<PockAwakeTextItem> _cacheTextItems = new List<PockAwakeTextItem>();
    private List<PockmonQueTextItem> _cacheQueTextItems = new List<PockmonQueTextItem>();

    /// <summary>
    /// The quest shown by the last UpdateAwakePanel; the complete button sends its QuestID. It
    /// keeps its old value while the awaken button is shown instead, but the complete button is
    /// hidden then.
    /// </summary>
    private PokeAwakeQuestInfo CurAQustInfo;

    protected override void InitUI() {
        base.InitUI();
        InitSliderObjs();
    }

    protected override void InitEvent() {
        base.InitEvent();
        // The request goes out only when CanAwake allows it, and every UI change waits for a
        // successful response.
        BtnAwake.onClick.AddListener(() => {
            if (CanAwake()) {
                PockmonManager.Ins.RPCGerAwakePokemon(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, delegate (Sproto.SprotoTypeBase arg) {
                    var dd = arg as SprotoType.c2s.general_awake_pokemon.response;

                    if (dd.result) {
                        // The creature buttons are hidden while the effect plays and shown again
                        // inside the effect callback.
                        PockmonManager.Ins.PR.HideOrActPokeBtnChange(false);
                        GameObject eftGo = PockmonManager.Ins.PR.AwaEftGO;
                        eftGo.SetActive(true);

                        var ele = Util.GetComponentInChild<UIEffectItem>(eftGo,true);
                        if (ele != null) {
                            
                            // The effect object is set to turn itself on and stay on.
                            // BeforeFinsihEventTriggerTime is set to 0.4, and the listener reuses
                            // it as the delay before hiding the effect object.
                            ele.AutoUnActive = false;
                            ele.AutoActive = true;
                            ele.BeforeFinsihEventTriggerTime = 0.4f;
                            // Listeners from earlier awakenings are cleared before one is added
                            // for this awakening.
                            ele.BeforeFinsihEvent.RemoveAllListeners();
                            ele.BeforeFinsihEvent.AddListener((x) => {
                                // The local awakening is recorded only here, when the effect event
                                // fires, not when the response arrives.
                                InfoManager.Instance.CurPlayerInfo.PokeAwake(PockmonManager.Ins.CurSltPokeInfo().PokemonTag);
                                
                                USingleton<MainSceneModelController>.Instance.PlayModelCeleAni();
                                Loom.QueueOnMainThreadWithDely(() => {
                                    eftGo.SetActive(false);
                                },ele.BeforeFinsihEventTriggerTime);
                                PockmonManager.Ins.PR.HideOrActPokeBtnChange(true);
                            });
                        }
                    }

                });
            }
        });

        BtnCompleteQuest.onClick.AddListener( () => {
            // Relies on CurAQustInfo from the last UpdateAwakePanel. This button is only shown
            // when that value was non-null.
            PockmonManager.Ins.RPCGerFinishPokemonAwakeQuest(CurAQustInfo.QuestID, delegate (Sproto.SprotoTypeBase arg) {
                var dd = arg as SprotoType.c2s.general_finish_pokemon_awake_quest.response;

                if (dd.result) {
                    InfoManager.Instance.CurPlayerInfo.CompletedPokeQuest(PockmonManager.Ins.CurSltPokeInfo().PokemonTag);
                }
            });
        });
    }

    protected override void RemoveEvent() {
        base.RemoveEvent();
    }

    /// <summary>
    /// UpdateAwakePanel runs before the base show so the content is ready when the panel appears.
    /// The coroutine starts afterwards because Unity cannot start a coroutine on an inactive
    /// GameObject.
    /// </summary>
    public override void Show(bool show) {
        if (show) {
            UpdateAwakePanel();
        }
        base.Show(show);
        if (show) {
            StartCoroutine(BuildLayout());
        }
    }

    private IEnumerator BuildLayout() {
        // Waits for the end of the frame so newly created or toggled items are in place. It then
        // rebuilds both list layouts at once so their sizes are right.
        yield return new WaitForEndOfFrame();
        RectTransform trans = TextTrans as RectTransform;
        LayoutRebuilder.ForceRebuildLayoutImmediate(trans);

        RectTransform transQues = TextQuestTrans as RectTransform;
        LayoutRebuilder.ForceRebuildLayoutImmediate(transQues);
    }

    public void UpdateAwakePanel() {
        UpdateRedPoint();

        int nUnlockLv = PockmonManager.Ins.PR.PokeClientData.AwakeSysUnLockLv;
        // The lock overlay shows while the creature's level is below the unlock level; the unlock
        // text is refreshed every time.
        bool bUnlockLv = PockmonManager.Ins.CurSltPokeInfo().PokeLevel >= nUnlockLv;

        if (LockUnObject != null) {
            LockUnObject.SetActive(!bUnlockLv);
        }
        if (TextUnLock != null) {
            TextUnLock.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_unlock_awake"), nUnlockLv);
        }

        List<StrIntObj> skillDes = PockmonManager.Ins.GetAllSkillDes(PockmonManager.Ins.PR.PokeDataConfig);
        // The list is sorted by awakening number in ascending order and the lowest entry is
        // dropped. It must hold at least one entry, or RemoveAt throws
        // ArgumentOutOfRangeException.
        skillDes.Sort(SortFunc);
        skillDes.RemoveAt(0);

        UpdateTextItems(skillDes);

        bool theQustFinished = false;

        // The awaken button and its effect start hidden, and only the score check below turns them
        // on.
        BtnAwake.transform.parent.gameObject.SetActive(false);
        EftBtnGO.SetActive(false);
        //这里需要检测积分只有是规定积分的时候才显示
        List<int> allScores = PockmonAwakeScoreConfig.Ins.GetAllScores();
        var curAwakeScore = PockmonAwakeScoreConfig.Ins.GetAwakeScoreByAwakeLv(PockmonManager.Ins.CurSltPokeInfo().PokeAwake);
        // The awaken button shows when the creature's score is nonzero, equals one of the
        // configured scores and differs from the score for its current awakening. Example: with
        // scores 100, 200 and 300, and awakening 1 worth 100, a score of 200 shows the button but
        // a score of 100 does not.
        for (int i =0; i < allScores.Count; i ++) {
            if (PockmonManager.Ins.CurSltPokeInfo().PokemonAwakeScore != 0 && PockmonManager.Ins.CurSltPokeInfo().PokemonAwakeScore == allScores[i] && (curAwakeScore != PockmonManager.Ins.CurSltPokeInfo().PokemonAwakeScore)) {
                BtnAwake.transform.parent.gameObject.SetActive(true);
                EftBtnGO.SetActive(true);
                theQustFinished = true;
                break;
            }
        }

        // Otherwise the current quest, if there is one, is listed, and its button is enabled only
        // when every condition is met. With no quest the whole quest area is hidden.
        if (!theQustFinished) {
            CurAQustInfo = PockmonManager.Ins.GetCurSltPokeAwakeQuestInfo();
            if (CurAQustInfo != null) {
                var awakeData = PockmonManager.Ins.CurSltAwakeInfo().GetDataByQuestTag(CurAQustInfo.QuesetTag);
                UpdateQuestItems(awakeData.QuestItems, CurAQustInfo);
                BtnCompleteQuest.interactable = CurQuestCompleted(CurAQustInfo, awakeData);
                BtnCompleteQuest.transform.parent.gameObject.SetActive(true);
                TextQuestTrans.gameObject.SetActive(true);
            } else {
                BtnCompleteQuest.transform.parent.gameObject.SetActive(false);
                TextQuestTrans.gameObject.SetActive(false);
            }
        } else {
            BtnCompleteQuest.transform.parent.gameObject.SetActive(false);
            TextQuestTrans.gameObject.SetActive(false);
        }
        

        
    }

    /// <summary>
    /// Pools items: it reuses cached ones, creates more when the list is longer, and hides the rest
    /// instead of destroying them. Example: with 5 cached items and 3 entries, items 0 to 2 are
    /// updated and items 3 and 4 are hidden.
    /// </summary>
    private void UpdateTextItems(List<StrIntObj> skillDes) {
        int cachCount = _cacheTextItems.Count;
        int tarCount = skillDes.Count;

        int maxCount = Mathf.Max(cachCount, tarCount);
        PockAwakeTextItem item = null;
        for (int i = 0; i < maxCount; i ++) {
            if (i < cachCount) {
                item = _cacheTextItems[i];
            } else {
                item = UIManager.Instance.CreateUI<PockAwakeTextItem>(TextItemPref, TextTrans);
                _cacheTextItems.Add(item);
            }
            if (i < tarCount) {
                item.UpdateItem(skillDes[i]);
                item.gameObject.SetActive(true);
            } else {
                item.gameObject.SetActive(false);
            }
        }
    }

    private int SortFunc(StrIntObj obj1, StrIntObj obj2) {
        return obj1.tarInt.CompareTo(obj2.tarInt);
    }

    /// <summary>
    /// Same pooling as UpdateTextItems; each item also receives its index and the quest info.
    /// </summary>
    private void UpdateQuestItems(List<PokeAwakeConfigData.QuestItemData> infos, PokeAwakeQuestInfo awakwInfo) {
        int cachCount = _cacheQueTextItems.Count;
        int tarCount = infos.Count;

        int maxCount = Mathf.Max(cachCount, tarCount);
        PockmonQueTextItem item = null;
        for (int i = 0; i < maxCount; i++) {
            if (i < cachCount) {
                item = _cacheQueTextItems[i];
            } else {
                item = UIManager.Instance.CreateUI<PockmonQueTextItem>(TextQuestItemPref, TextQuestTrans);
                _cacheQueTextItems.Add(item);
            }
            if (i < tarCount) {
                item.UpdateItem(infos[i], i, awakwInfo);
                item.gameObject.SetActive(true);
            } else {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// True only when every quest item passes, stopping at the first failure. Item types outside 1
    /// to 5 count as passed.
    /// </summary>
    private bool CurQuestCompleted(PokeAwakeQuestInfo info, PokeAwakeConfigData.AwakeMarkData data) {
        bool ret = true;
        for (int i = 0; i < data.QuestItems.Count; i ++) {
            bool resItem = true;
            var cacheData = data.QuestItems[i];
            switch (cacheData.ProgrsTagType) {
                case 1:
                    // Type 1 reads progress at the same index as the item, so QuestItemProgress
                    // must be at least as long as QuestItems.
                    int curProgbar = info.QuestItemProgress[i];
                    int ProData = cacheData.MaxProgress;
                    resItem = curProgbar>= ProData;
                    break;
                case 2:
                    // Type 2 checks only the first LimitSkill entry: tarInt is the skill tag and
                    // tarInt2 the level needed.
                    int skillLv = (PockmonManager.Ins.GetPokeSkillInfoByTag(cacheData.LimitSkill[0].tarInt)).SkillLevel;
                    resItem = skillLv >= cacheData.LimitSkill[0].tarInt2;
                    break;
                case 3:
                    resItem = PockmonManager.Ins.CurSltPokeInfo().PokemonRank >= cacheData.LimitRank;
                    break;
                case 4:
                    resItem = PockmonManager.Ins.CurSltPokeInfo().PokemonStrenth >= cacheData.LimitStrenth;
                    break;
                case 5:
                    bool resCost = true;

                    // Type 5 needs every cost item covered. Item tag 2 reads Gold, tag 1 reads
                    // Copper and any other tag reads the inventory count; the loop stops at the
                    // first shortfall.
                    for (int j =0; j < cacheData.CostItems.Count; j ++) {
                        int itemCountNum = 0;
                        if (cacheData.CostItems[j].ItemTag == 2) {
                            itemCountNum = InfoManager.Instance.CurPlayerInfo.Gold;
                        } else if (cacheData.CostItems[j].ItemTag == 1) {
                            itemCountNum = InfoManager.Instance.CurPlayerInfo.Copper;
                        } else {
                            itemCountNum = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(cacheData.CostItems[j].ItemTag).ItemNum;
                        }
                        resCost = itemCountNum>= cacheData.CostItems[j].ItemCount;
                        if (!resCost) break;
                    }
                    resItem = resCost;
                    break;
            }
            if (!resItem) {
                ret = false;
                break;
            }
        }
        return ret;
    }

    private void InitSliderObjs() {
        // Existing markers are cleared before a fresh set is created, so calling this again does
        // not duplicate them.
        Util.ClearChild(ObjPrefTrans);
        _cacheObjs = new List<PockmonAwakeSliderObj>();
        for (int i = 0; i < ObjPrfCOunt; i ++) {
            var obj = UIManager.Instance.CreateUI<PockmonAwakeSliderObj>(ObjPref, ObjPrefTrans);
            obj.Init(this);
            _cacheObjs.Add(obj);
        }
    }

    private void UpdateRedPoint() {
        // Builds the markers here if InitUI has not run yet. Marker i is on when PokeAwake ≥ i+1,
        // so awakening 3 lights the first three.
        if (_cacheObjs == null) InitSliderObjs();
        for (int i = 0; i < _cacheObjs.Count; i ++) {
            int index = i + 1;
            _cacheObjs[i].UpdateObj(PockmonManager.Ins.CurSltPokeInfo().PokeAwake >= index);
        }
    }

    /// <summary>
    /// Clicking any marker only clears the awakening-level text.
    /// </summary>
    public void OnSliderObjClick(PockmonAwakeSliderObj obj) {
        TextAwakeLvDes.text = string.Empty;
    }


    private bool CanAwake() {
        return true;
    }


}
