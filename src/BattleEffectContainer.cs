/*
 * Battle-effect container that instantiates an effect by enum value or by number, takes its
 * BattleEffectElement component and calls Init on it before returning it.
 */
using UnityEngine;

public class BattleEffectContainer : AssetContainer
{
    public const string AssetContainerName = AssetBundleConst.kGamePrefabsAssetcontainerBattleeffectcontainer;
    public BattleEffectElement CreateEffect(BattleEffectName name ,Transform parent)
    {
        // The enum is cast to its integer value, so BattleEffectName values must match the
        // DYAssetTag values in AssetItems.
        GameObject effectGo = CreateAssetGO((int)name, parent);
        BattleEffectElement battleEffect = effectGo.GetComponent<BattleEffectElement>(true);
        battleEffect.Init();
        return battleEffect;
    }

    public BattleEffectElement CreateEffect(int effecctNumber,Transform parent)
    {
        GameObject effectGo = CreateAssetGO(effecctNumber, parent);
        BattleEffectElement battleEffect = effectGo.GetComponent<BattleEffectElement>(true);
        battleEffect.Init();
        return battleEffect;
    }

    public GameObject CreateEffectGO(int effectNum, Transform parent)
    {
        // Returns the bare GameObject, with no component lookup and no Init.
        return CreateAssetGO(effectNum,parent);
    }
}
