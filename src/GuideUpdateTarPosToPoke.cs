/*
 * Moves a UI element onto the on-screen position of a battle creature, found by tag and side, plus
 * an offset; SetTarPosToPokeScreenPos does the lookup, converts the creature's world position
 * through the battle canvas and writes the result as an anchored position.
 */
using UnityEngine;


/// <summary>
/// 同步位置，将场景上的一个UI指定位置跟随Poke
/// </summary>
public class GuideUpdateTarPosToPoke : ImplMonoBehaviour
{
    [Header("目标位置")]
    public Transform Target;

    [Header("精灵ID，如:101")]
    public int PokeTag;

    [Header("检索对象是否是己方精灵")]
    public bool IsSelfPoke;

    [Header("Offset")]
    public Vector2 PosOffset = Vector2.zero;

    /// <summary>
    /// 设置UI与精灵同步，将位置设置为屏幕UI指定位置;屏幕位置参考分辨率为 1136 × 640
    /// </summary>
    public void SetTarPosToPokeScreenPos()
    {
        if(null == Target)
        {
            Debug.LogError("当前需要同步精灵位置的目标位置为 null!");
            return;
        }

        SpringDetail detail;
        bool springExist = BattleUtil.Instance.TryGetSpringDetailByPokeTag(PokeTag, out detail, this.IsSelfPoke);
        if (!springExist)
        {
            string sideStr = this.IsSelfPoke ? "己方精灵" : "敌方精灵";
            Debug.LogError("战斗场景找不到对应Tag的精灵检索目标为" + sideStr);
            return;
        }
        Vector2 pokeScreenPos = BattleUtil.Instance.WorldToUI(BattleManager.Instance.Controller.CanvasUI, detail.OriginTrans.position);
        
        // Target must be a RectTransform, since the next lines use the cast result directly.
        RectTransform tarRectTrans = Target as RectTransform;
        // Centring pivot and both anchors makes anchoredPosition an offset from the parent's
        // centre; the converted point plus PosOffset, e.g. (100, -40) + (0, 60) = (100, 20), is
        // written there.
        tarRectTrans.pivot = Vector2.one * 0.5f;
        tarRectTrans.anchorMin = tarRectTrans.anchorMax = Vector2.one * 0.5f; //记得sceneMap中text的Anchor设置为居中
        Vector2 destPos = new Vector2(pokeScreenPos.x + this.PosOffset.x, pokeScreenPos.y + this.PosOffset.y);
        tarRectTrans.anchoredPosition = destPos;
    }
}
