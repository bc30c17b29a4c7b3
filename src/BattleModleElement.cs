/*
 * Gives a model its buff anchor points and skill effects, and keeps the buff effects on the model
 * in line with a poke's buff list. Init hides every skill effect, and the ShowSkill methods turn
 * on the part for one tag and play its clip after a delay. UpdatePokeBuffEft keeps looping buff
 * effects cached per tag and switches them on or off. For non-looping buffs it counts each tag and
 * compares the count with BattleManager's stored previous count. Each new buff is queued on a
 * per-poke BaseQueueLooper that Update drives, and the current state is written back to
 * BattleManager at the end.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// 接受buff提供的显示位置基准
/// </summary>
public class BattleModleElement : ImplMonoBehaviour
{
    #region buff位置参数

    /// <summary>
    /// The four anchors are chosen by GetTranByBuffTag. Any that is unset falls back to this
    /// model's own transform.
    /// </summary>
    [Header("buff头顶位置")]
    public Transform HeadUp;  //buff头顶位置

    [Header("buff脚底位置")]
    public Transform FootPos;   //buff脚底位置

    [Header("buff身体位置")]
    public Transform BodyPos;   //buff身体位置

    [Header("buff全身大")]
    public Transform BodyAll;   //buff全身大

    #endregion

    /// <summary>
    /// 技能特效挂载类
    /// </summary>
    [System.Serializable]
    public class EffectPart
    {
        public int SkillTag;
        public GameObject[] EffectGO;
        [Header("挂点音效")]
        public AudioClip CurClip;
        public float StartDelay;
    }

    [Header("挂载在模型特殊部位的技能特效")]
    public EffectPart[] CurEffects;

    [Header("特殊不是辅助的技能的挂点特效")]
    public EffectPart[] SpecialCurEffects;


    /// <summary>
    /// 模型初始化
    /// </summary>
    public void Init()
    {
        // Hides both the regular and the special skill effect groups.
        HideAllSkillFixedEft();
        HideAllSkillSpecialFixedEft();
    }

    /// <summary>
    /// 隐藏模型身上所有技能的特效
    /// </summary>
    public void HideAllSkillFixedEft()
    {
        for (int i = 0; i < CurEffects.Length; i++)
        {
            for (int j = 0; j < CurEffects[i].EffectGO.Length; j++)
            {
                if (CurEffects[i].EffectGO[j] != null)
                {
                    CurEffects[i].EffectGO[j].SetActive(false);
                }
            }
        }
    }

    public void HideAllSkillSpecialFixedEft()
    {
        for (int i = 0; i < SpecialCurEffects.Length; i++)
        {
            for (int j = 0; j < SpecialCurEffects[i].EffectGO.Length; j++)
            {
                if (SpecialCurEffects[i].EffectGO[j] != null)
                {
                    SpecialCurEffects[i].EffectGO[j].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 显示相应技能的模型特效
    /// </summary>
    public void ShowSkillFixedEftBySkillTag(int skillTag)
    {
        // Returns quietly when no part matches the tag.
        EffectPart curPart = GetEfftctPartBySklillTag(skillTag);

        if (curPart == null)
        {
            return;
        }

        // Each non-null object is switched off and then on again, so one that is already active
        // goes through a disable and enable cycle.
        for (int i = 0; i < curPart.EffectGO.Length; i++)
        {
            if (curPart.EffectGO[i] != null)
            {
                curPart.EffectGO[i].SetActive(false);
            }

            if (curPart.EffectGO[i] != null)
            { 
                curPart.EffectGO[i].SetActive(true);
            }
        }

        if(curPart.CurClip != null)
        {
            // The clip is not played at once; it is queued through Loom with the part's
            // StartDelay.
            Loom.QueueOnMainThreadWithDely(() =>
            {
                AudioManager.Instance.PlayAudio(curPart.CurClip, false);
            },curPart.StartDelay);
        }
    }

    /// <summary>
    /// 显示特殊的特效 不区分战斗中的技能类型
    /// </summary>
    public void ShowSpecialSkillFixedEftBySkillTag(int skillTag)
    {
        // Same flow as ShowSkillFixedEftBySkillTag, but looks in SpecialCurEffects.
        EffectPart curPart = GetSpecialEfftctPartBySklillTag(skillTag);

        if (curPart == null)
        {
            return;
        }

        for (int i = 0; i < curPart.EffectGO.Length; i++)
        {
            if (curPart.EffectGO[i] != null)
            {
                curPart.EffectGO[i].SetActive(false);
            }

            if (curPart.EffectGO[i] != null)
            {
                curPart.EffectGO[i].SetActive(true);
            }
        }

        if (curPart.CurClip != null)
        {
            Loom.QueueOnMainThreadWithDely(() =>
            {
                AudioManager.Instance.PlayAudio(curPart.CurClip, false);
            }, curPart.StartDelay);
        }

    }

    /// <summary>
    /// 根据技能的tag 查找指定的特效挂件
    /// </summary>
    private EffectPart GetEfftctPartBySklillTag(int skillTag)
    {
        // Returns the first part whose SkillTag matches, or null.
        for (int i = 0; i < CurEffects.Length; i++)
        {
            if (CurEffects[i].SkillTag == skillTag)
            {
                return CurEffects[i];
            }
        }


        return null;
    }


    private EffectPart GetSpecialEfftctPartBySklillTag(int skillTag)
    {
        for (int i = 0; i < SpecialCurEffects.Length; i++)
        {
            if (SpecialCurEffects[i].SkillTag == skillTag)
            {
                return SpecialCurEffects[i];
            }
        }


        return null;
    }


    /// <summary>
    /// 缓存buff信息，不重复生成
    /// </summary>
    private Dictionary<GameConst.BuffTag, BuffEftGOData> _cacheBuffEftDic = new Dictionary<GameConst.BuffTag, BuffEftGOData>();

    public class BuffEftGOData
    {
        public GameObject EftGO;
        /// <summary>
        /// Used as a mark during UpdatePokeBuffEft: cleared for every entry, then set for tags
        /// still present, then unmarked entries are hidden.
        /// </summary>
        public bool IsInInfoList;
    }

    public void UpdatePokeBuffEft(BattlePokeInfo pokeInfo)
    {
        // Keyed by the first PokeBuffInfo seen for each non-looping tag, with the count of buffs
        // of that tag as the value. For example, two entries with the same non-looping tag give
        // one key with value 2.
        Dictionary<PokeBuffInfo, int> tempnotLopEft = new Dictionary<PokeBuffInfo, int>();
        //保障一个战斗口袋 每次只能有一条buff非循环特效在播放
        if (!_cachePokeBufLopper.ContainsKey(pokeInfo.PokeID))
        {
            _cachePokeBufLopper.Add(pokeInfo.PokeID, new BaseQueueLooper());
        }


        foreach (BuffEftGOData data in _cacheBuffEftDic.Values)
        {
            data.IsInInfoList = false;
        }

        // With no list, nothing is shown, nothing is queued, and BattleManager's stored state is
        // still updated.
        if (pokeInfo.PokeBuffInfoList == null)
        {
            // With a null list every cached looping effect is hidden and the counts are still stored.
            foreach (BuffEftGOData data in _cacheBuffEftDic.Values)
            {
                data.EftGO.SetActive(false);
            }
            BattleManager.Instance.UpdatePokePrefBuffState(pokeInfo);
            return;
        }

        for (int i = 0; i < pokeInfo.PokeBuffInfoList.Count; i++)
        {
            PokeBuffInfo tempInfo = pokeInfo.PokeBuffInfoList[i];

            BattleEffectController.EftGOData tempData = GetBuffDataByTag(tempInfo.BuffTag);

            // Buffs whose tag has no configured entry are skipped.
            if(tempData == null)
            {
                continue;
            }
            if (tempData.IsEftLoop)
            {
                //当前信息已经缓存
                if (_cacheBuffEftDic.ContainsKey(tempInfo.BuffTag))
                {
                    _cacheBuffEftDic[tempInfo.BuffTag].EftGO.SetActive(true);
                    _cacheBuffEftDic[tempInfo.BuffTag].IsInInfoList = true;

                    // The pop text for a buff is queued only the first time its BuffID appears in
                    // BattleManager.pokeBuffTextStates, so a lasting buff does not repeat its
                    // text.
                    if(!BattleManager.Instance.pokeBuffTextStates.ContainsKey(tempInfo.BuffID))
                    {
                        BattleManager.Instance.pokeBuffTextStates.Add(tempInfo.BuffID, true);
                        _cachePokeBufLopper[pokeInfo.PokeID].Enqueue(new FunctionQueueble(delegate ()
                        {
                            ShowBuffPopValueText(tempInfo);
                        }, BattleManager.Instance.Controller.NotLopEftDura));
                    }
                }
                else if (GetTranByBuffTag(tempInfo.BuffTag) != null && tempData != null)
                {
                    GameObject tempGO = Util.Instantiate(tempData.BuffGO, GetTranByBuffTag(tempInfo.BuffTag));
                    BuffEftGOData tempGOData = new BuffEftGOData();
                    tempGOData.EftGO = tempGO;
                    tempGOData.IsInInfoList = true;
                    _cacheBuffEftDic.Add(tempInfo.BuffTag, tempGOData);
                    if (!BattleManager.Instance.pokeBuffTextStates.ContainsKey(tempInfo.BuffID))
                    {
                        BattleManager.Instance.pokeBuffTextStates.Add(tempInfo.BuffID, true);
                        _cachePokeBufLopper[pokeInfo.PokeID].Enqueue(new FunctionQueueble(delegate ()
                        {
                            ShowBuffPopValueText(tempInfo);
                        }, BattleManager.Instance.Controller.NotLopEftDura));
                    }
                }
            }
            else 
            {
                bool hasinKey = false;
                // Looks for a key with the same tag and adds one to its count when found, so
                // duplicates of a tag count rather than adding new keys.
                foreach (var buffInfo in tempnotLopEft.Keys)
                {
                    //只要有一个特效存在就不用重新播放了
                    if (buffInfo.BuffTag == tempInfo.BuffTag)
                    {
                        hasinKey = true;
                        tempnotLopEft[buffInfo] += 1;
                        break;
                    }
                }

                if (!hasinKey)
                {
                    tempnotLopEft.Add(tempInfo, 1);
                }
            }
        }

        //设置不在显存list上的特效不显示
        foreach (BuffEftGOData data in _cacheBuffEftDic.Values)
        {
            if (data.IsInInfoList)
            {
                continue;
            }
            else
            {
                data.EftGO.SetActive(false);
            }
        }


        //对显示的增加buff的非循环特效做显示
        foreach (PokeBuffInfo buffInfo in tempnotLopEft.Keys)
        {
            int prefBuffNum = BattleManager.Instance.GetPrefBuffCount(pokeInfo.PokeID, buffInfo.BuffTag);//原有的buffCount 待比较只能显示特效数量
            int curBuffNum = tempnotLopEft[buffInfo];//当前的buffCount  待比较buffCount 可显示特效数量

            //新增的buff生成一个特效和一个飘字
            if (curBuffNum > prefBuffNum)
            {
                // Each entry takes NotLopEftDura on the looper, and the prefab is looked up again
                // when the entry actually runs.
                _cachePokeBufLopper[pokeInfo.PokeID].Enqueue(new FunctionQueueble(delegate ()
                {
                    BattleEffectController.EftGOData tmpData = GetBuffDataByTag(buffInfo.BuffTag);
                    if (tmpData != null && tmpData.BuffGO != null)
                    {
                        var go = Util.Instantiate(tmpData.BuffGO, GetTranByBuffTag(buffInfo.BuffTag));
                        var eft = Util.GetComponent<EffectElement>(go);
                        if (eft != null)
                        {
                            // With AutoActive and AutoUnActive set, the spawned one-shot effect
                            // shows itself and is switched off when it ends.
                            eft.AutoActive = true;
                            eft.AutoUnActive = true;
                            eft.ShowEffect();
                        }
                    }
                    ShowBuffPopValueText(buffInfo);
                }, BattleManager.Instance.Controller.NotLopEftDura));
            }

        }

        // Stores this update's buffs so the next update can compare counts against them.
        BattleManager.Instance.UpdatePokePrefBuffState(pokeInfo);
    }

    private BattleEffectController.EftGOData GetBuffDataByTag(GameConst.BuffTag tag)
    {
        return BattleManager.Instance.Controller.EffectController.GetBuffEftGOByTag(tag);
    }

    /// <summary>
    /// Picks the anchor by buff tag, falling back to this transform when that anchor is unset.
    /// Returns null for tags not listed.
    /// </summary>
    private Transform GetTranByBuffTag(GameConst.BuffTag tag)
    {
        switch (tag)
        {
            case GameConst.BuffTag.kBuffArmorDown:
            case GameConst.BuffTag.kBuffPowerUp:
            case GameConst.BuffTag.kBuffShiled:
            case GameConst.BuffTag.kBuffDaze:
            case GameConst.BuffTag.kBuffMaxHpUp:
            case GameConst.BuffTag.kBuffDisabled:
            case GameConst.BuffTag.kBuffStealth:
            case GameConst.BuffTag.kBuffArmorUp:
            case GameConst.BuffTag.kBuffPowerDown:
            case GameConst.BuffTag.kBuffHealDown:
            case GameConst.BuffTag.kBuffHealUp:
            case GameConst.BuffTag.kBuffSilence:
                return HeadUp == null ? transform : HeadUp;
            case GameConst.BuffTag.kBuffFrightfulPersence:
            case GameConst.BuffTag.kBuffTaunt:
            case GameConst.BuffTag.kBuffRecover:
                return FootPos == null ? transform : FootPos;
            case GameConst.BuffTag.kBuffPosion:
            case GameConst.BuffTag.kBuffReflectDamage:
            case GameConst.BuffTag.kBuffInviolability:
            case GameConst.BuffTag.kBuffCurse:
                return BodyPos == null ? transform : BodyPos;
            case GameConst.BuffTag.kBuffInvincicle:
            case GameConst.BuffTag.kBuffImmune:
            case GameConst.BuffTag.kBuffDoubleAttack:
                return BodyAll == null ? transform : BodyAll;
            default:
                return null;
        }
    }

    /// <summary>
    /// 显示战斗buff相关文本
    /// </summary>
    public void ShowBuffPopValueText(PokeBuffInfo buffInfo)
    {
        // Pop text appears at the foot anchor, or at the model's position when there is no foot
        // anchor.
        Vector3 tmpPos = (FootPos == null) ? transform.position : FootPos.position;
        BattleManager.Instance.Controller.BattleUIRoot.AddBattleBuffValPopText(tmpPos,buffInfo);
    }

    public void DestroyAllPokeBuffEftGO()
    {
        // Destroys every cached looping buff effect object, skipping null entries and null
        // objects.
        foreach (BuffEftGOData data in _cacheBuffEftDic.Values)
        {
            if (data != null && data.EftGO != null)
            {
                Destroy(data.EftGO);
            }
        }
    }

    //保障一个战斗口袋 每次只能有一条buff非循环特效在播放
    private Dictionary<int,BaseQueueLooper> _cachePokeBufLopper = new Dictionary<int, BaseQueueLooper>();
    /// <summary>
    /// Advances each poke's looper once per frame, which is what runs the queued buff effects and
    /// texts.
    /// </summary>
    private void Update()
    {
        foreach(int pokeID in _cachePokeBufLopper.Keys)
        {
            if(_cachePokeBufLopper[pokeID] != null)
            {
                _cachePokeBufLopper[pokeID].UpdateLooper();
            }
        }
    }
}
