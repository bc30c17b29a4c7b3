/*
 * Lets the player turn the current model by dragging over the upgrade panel's drag area, and tap
 * it to play a random skill animation with effects. Start registers this component with
 * BattleManager, hooks click and drag on the drag area, listens for the card-upgrade panel opening
 * and closing to block and allow dragging, and creates two effect containers. A tap picks a random
 * skill of the selected pokemon and sets its animator bool. For non-special skills it also spawns
 * the attack effect after a delay, clears the bool halfway through the clip and clears the playing
 * flag when the clip ends. CleanPokemonEffect destroys spawned effects and swaps the containers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using DG.Tweening;


/// <summary>
/// 旋转和创建特效播放逻辑脚本
/// </summary>
public class PokeModelRotate : MonoBehaviour
{
    [Header("拖拽倍率限定")]
    [Range(0.1f, 2f)]
    public float xMoveDisAbs = 1f;
    [Header("拖拽距离限定")]
    public float XDisLim = 0.15f;
    private float x;

    private bool _isPlayAni;                            //是否播放动画标记
    public bool IsPlayingAni
    {
        get { return _isPlayAni; }
    }
    private bool _canDrag = true;                       //是否可以拖拽

    private int _playAniPokemonTag;                     //播放动画的精灵tag
    public int PlayAniPokemonTag
    {
        get { return _playAniPokemonTag; }
    }

    //私有变量
    private GameObject _pokeEffectContainer;            //精灵特效容器
    public GameObject PokeEffectContainer
    {
        get { return _pokeEffectContainer; }
    }

    /// <summary>
    /// Kept inactive; CleanPokemonEffect swaps it with the active container.
    /// </summary>
    private GameObject _pokeEffectContainerBackup;            //精灵特效容器

    private MainSceneController mainCtr;
    public MainSceneController MainCtr
    {
        get { return mainCtr; }
    }

    private List<BattleEffectElement> _pokemonEffectList = new List<BattleEffectElement>();
    public List<BattleEffectElement> PokemonEffectList
    {
        get { return _pokemonEffectList; }
    }

    /// 当前正在播放动画的数据
    public Animator CurAni { get; private set; }
    public string CurAniTriggerName { get; private set; }

    private void Start()
    {
        // Registers this instance on BattleManager; a later instance started the same way replaces
        // it.
        BattleManager.Instance.CurModeRotate = this;

        mainCtr = USingleton<MainSceneModelController>.Instance._mainCtr;

        //生命相应事件
        LongPressEventTrigger.Get(mainCtr.PokeupgreatePanel.ModelDragArea.gameObject).OnClick += OnClick;
        LongPressEventTrigger.Get(mainCtr.PokeupgreatePanel.ModelDragArea.gameObject).OnDraging += OnDraging;
        // Opening the card-upgrade panel blocks dragging and closing it allows dragging again.
        EventDispatcher.Instance.RegistEvent(EventEnum.ePopCardUpgratePanelClosed, OnEnableDrag);
        EventDispatcher.Instance.RegistEvent(EventEnum.ePopCardUpgratePanelOpen, OnDisEnableDrag);

        //生成容器
        _pokeEffectContainer = new GameObject("PokemonEffectContainer_1");
        _pokeEffectContainerBackup = new GameObject("PokemonEffectContainer_2");
        // Only the active container shows its effects; the other stays hidden until the next swap.
        _pokeEffectContainerBackup.SetActive(false);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kForceSetQuadPosition, LoadDone);
    }

    public void SetXVal(float val)
    {
        x = val;
    }

    private void OnDraging(PointerEventData eventData)
    {
        var targetObj = mainCtr.PokeupgreatePanel.ModelDragArea;
        // The hit test needs a RectTransform; any other kind of transform makes dragging do
        // nothing.
        RectTransform rt = targetObj as RectTransform;
        if (rt == null)
        {
            return;
        }

        //没有触摸到区域
        bool isInTragArea = RectTransformUtility.RectangleContainsScreenPoint(rt, Util.GetPointerPos(), mainCtr.UICanvas.worldCamera);
        if (isInTragArea && _canDrag)
        {
            var model = USingleton<MainSceneModelController>.Instance.CurActiveModel;
            if (model == null)
            {
                return;
            }

            //拖放
            if (Mathf.Abs(eventData.delta.x) < XDisLim)
            {
                return;
            }

            // ModelTrans is turned, not the model itself. Example: delta.x 10 with xMoveDisAbs 1
            // rotates it by -10 degrees about its local up axis.
            mainCtr.ModelTrans.transform.Rotate(Vector3.up * eventData.delta.x * -1f * xMoveDisAbs);
        }
    }


    private void OnClick(PointerEventData eventData)
    {
        var model = USingleton<MainSceneModelController>.Instance.CurActiveModel;
        if (model == null)
        {
            return;
        }

        //正在播放动画而且点击的是正在播放动画的精灵
        if (_isPlayAni && _playAniPokemonTag == mainCtr.PokeupgreatePanel.CurPokeInfo.PokemonTag)
        {
            // A tap is ignored only while the same pokemon is still animating; after switching
            // pokemon, a tap starts a new skill at once.
            return;
        }

        //获取精灵信息
        PokemonConfigData pokemonConfig = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(mainCtr.PokeupgreatePanel.CurPokeInfo.PokemonTag);
        // Sorting descending before the random pick means a given index always maps to the same
        // skill, whatever order GetSkillTags returns.
        List<int> skillList = pokemonConfig.GetSkillTags();
        _playAniPokemonTag = mainCtr.PokeupgreatePanel.CurPokeInfo.PokemonTag;
        skillList.Sort(SortSkillTag);
        // Random.Range with ints excludes the upper bound, so idx runs from 0 to Count-1.
        int idx = UnityEngine.Random.Range(0, skillList.Count);
        int randomSkillTag = skillList[idx];

        //根据精灵tag和矿区表获取特效，并播放
        BattleEffectAndAniConfig.SkillItem skillItem = mainCtr.AniConfigGo.GetComponent<BattleAniConfigContainer>()
            .GetSkillItemByID(mainCtr.PokeupgreatePanel.CurPokeInfo.PokemonTag * 10 + mainCtr.PokeupgreatePanel.CurPokeInfo.PokemonRank,
                randomSkillTag);
        // The skill item was found by the key tag*10+rank, the same packing PokeModelEftData uses;
        // for example tag 25 at rank 3 gives 253.
        BattleManager.Instance.CurSkillTag = randomSkillTag;
        BattleManager.Instance.CurSkillItem = skillItem;
        Animator ani = model.GetComponentInChildren<Animator>();
        string aniName = skillItem.SkillAniTrigger;
        CurAni = ani;
        CurAniTriggerName = aniName;
        // The trigger name is used as a bool parameter, so it must be reset; for non-special
        // skills the delayed call below does that.
        ani.SetBool(aniName, true);

        // Special skills set the playing flag but schedule no reset here, so _isPlayAni stays true
        // until SetIsPlayAni(false) is called.
        if (skillItem.IsSpecial)
        {
            _isPlayAni = true;
            BattleManager.Instance.HasEnterSkillNode = false;
        }
        else
        {
            _isPlayAni = true;
            if (skillItem.GongjiEffectDelay > 0f)
            {
                // Tag and container are captured now: if another pokemon is tapped before the
                // delay ends, the effect is dropped; if CleanPokemonEffect ran meanwhile, it goes
                // into the container that was active at tap time, which is then hidden.
                int localPokemonCache = _playAniPokemonTag;
                GameObject cacheContainer = _pokeEffectContainer;
                Loom.QueueOnMainThreadWithDely(() =>
                {
                    if (_playAniPokemonTag != localPokemonCache)
                    {
                        return;
                    }

                    // The rank is read when the delay fires, from the pokemon selected at that
                    // moment.
                    int effectTag = BattleUtil.Instance.GetEffectNumber(randomSkillTag,mainCtr.PokeupgreatePanel.CurPokeInfo.PokemonRank, GameConst.SkillEffectPrefix.kGongJi);
                    // Any exception from ShowEffect or the parenting is swallowed, and that effect
                    // is then skipped.
                    try
                    {
                        BattleEffectElement bee = mainCtr.EftCtr.ShowEffect(effectTag, model.transform.position);
                        bee.transform.SetParent(cacheContainer.transform);
                        _pokemonEffectList.Add(bee);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }, skillItem.GongjiEffectDelay);
            }

            //播放自带的固有特效
            var modelElement = model.GetComponent<BattleModleElement>();
            if (modelElement != null)
            {
                modelElement.ShowSkillFixedEftBySkillTag(randomSkillTag);
            }

            //把播放时长除2算走到半路设为false
            float aniDur = BattleUtil.Instance.GetClipLengthByClipName(ani, aniName);
            Loom.QueueOnMainThreadWithDely(() =>
            {
                ani.SetBool(aniName, false);
            }, aniDur / 2.0f);

            //动画播放完毕，设置精灵播放动画标记
            Loom.QueueOnMainThreadWithDely(() =>
            {
                _isPlayAni = false;
            }, aniDur + 0.01f);
        }
    }

    /// <summary>
    /// 清除精灵特效
    /// </summary>

    public void CleanPokemonEffect()
    {
        // A failure while destroying one entry is swallowed, so the rest of the list is still
        // processed.
        foreach (var vObj in _pokemonEffectList)
        {
            try
            {
                Destroy(vObj.gameObject);
            }
            catch(Exception)
            {
                // ignored 
            }
        }

        //交换两个容器，避免Remove时的 half remove

        _pokeEffectContainer.SetActive(false);
        // After the swap the old container is inactive, so effects whose delay is still running
        // land there hidden and are destroyed by the next clean.
        GameObject temp = _pokeEffectContainer;

        _pokeEffectContainer = _pokeEffectContainerBackup;
        _pokeEffectContainerBackup = temp;
        _pokeEffectContainer.SetActive(true);

        // The list is cleared only after the destroy loop, so each effect goes through it once.
        _pokemonEffectList.Clear();
    }

    private object OnEnableDrag(string msg, params object[] args)
    {
        _canDrag = true;
        return null;
    }

    private object OnDisEnableDrag(string msg, params object[] args)
    {
        _canDrag = false;
        return null;
    }

    /// <summary>
    /// 实现降序排序
    /// </summary>
    /// <param name="tag1"></param>
    /// <param name="tag2"></param>
    /// <returns></returns>
    private int SortSkillTag(int tag1, int tag2)
    {
        // Reversed comparison sorts descending: 3, 7, 1 becomes 7, 3, 1.
        return tag2.CompareTo(tag1);
    }

    private void OnDestroy()
    {
        // Both containers were created as separate root objects, not children of this one, so they
        // have to be destroyed here.
        Destroy(_pokeEffectContainer);
        Destroy(_pokeEffectContainerBackup);
         EventDispatcher.Instance.RemoveEvent(GameEventConst.kForceSetQuadPosition, LoadDone);
    }

    /// <summary>
    /// After a special skill, this is the only way shown here to clear the playing flag.
    /// </summary>
    public void SetIsPlayAni(bool isPlay)
    {
        _isPlayAni = isPlay;

    }

    private object LoadDone(string msg, params object[] args)
    {
        return null;
    }
}
