/*
 * Turns an effect identifier into a live effect object. The enum and name overloads both reduce to
 * an integer tag, which CreateEffect passes to CreateAssetGO under the given parent. The spawned
 * object's ExploreEffectElement is initialised before it is returned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExploreEffectContainer :AssetContainer
{
    public const string AssetContainerName = AssetBundleConst.kGamePrefabsAssetcontainerExploreeffectcontainer;
    /// <summary>
    /// 在指定的父节点下创建一个指定的表现
    /// </summary>
    /// <param name="name">表现名称</param>
    /// <param name="parent">父节点transform</param>
    /// <returns></returns>
    public ExploreEffectElement CreateEfffect(ExploreEffectName name, Transform parent)
    {
        // The enum value is used directly as the asset tag, so enum members have to line up with
        // the tags in AssetItems.
        return CreateEffect((int) name, parent);
    }

    public ExploreEffectElement CreateEffect(int effectNumber, Transform parent)
    {
        GameObject go = CreateAssetGO(effectNumber, parent);
        ExploreEffectElement effectItem = Util.GetComponent<ExploreEffectElement>(go, true);
        effectItem.Init();
        return effectItem;
    }

    /// <summary>
    /// 获取名字相应的特效
    /// </summary>
    /// <param name="effectName"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public ExploreEffectElement CreateEffectByName(string effectName, Transform parent)
    {
        int tag = GetEffectTagByName(effectName);
        return CreateEffect(tag, parent);
    }

    public int GetEffectTagByName(string effectName)
    {
        // Linear search that takes the first item whose name matches; if none does, the tag stays
        // 0 and CreateEffectByName passes 0 on.
        int tag = 0;
        for (int i = 0; i < AssetItems.Length; i++)
        {
            AssetItem item = AssetItems[i];
            if (null != item.DYAssetName && item.DYAssetName == effectName)
            {
                tag = item.DYAssetTag;
                break;
            }
        }
       
        return tag;
    }
}
