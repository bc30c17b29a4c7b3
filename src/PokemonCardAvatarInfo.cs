/*
 * Holds inspector-filled name-to-sprite tables for creature art and card art. Each lookup scans
 * its table in order and returns the first sprite whose name matches exactly; if none matches, it
 * logs a warning and returns null. The int overloads turn the ID into its decimal string, so an
 * entry for ID 25 must be named "25".
 */
using System;
using UnityEngine;

/// <summary>
/// 精灵卡牌头像信息
/// </summary>
public class PokemonCardAvatarInfo : ImplMonoBehaviour
{
    /// <summary>
    /// Marked Serializable so the name and sprite pairs can be edited as arrays in the inspector.
    /// </summary>
    [Serializable]
    public struct GenericSpriteItem
    {
        public string name;
        public Sprite sprite;
    }

    [Header("精灵原画")]
    public GenericSpriteItem[] PokemonModleImage;

    [Header("卡牌原画")]
    public GenericSpriteItem[] PokemonCardImage;

    /// <summary>
    /// 获取精灵原画
    /// </summary>
    /// <param name="modeID"></param>
    /// <returns></returns>
    public Sprite GetPokemonModleImage(int modeID)
    {
        return GetPokemonModleImage(modeID.ToString());
    }

    public Sprite GetPokemonModleImage(string name)
    {
        foreach (var item in PokemonModleImage)
        {
            if (item.name == name)
            {
                return item.sprite;
            }
        }

        DYLogger.LogWarning("GetPokemonModleImage not found name: " + name);
        return null;
    }

    /// <summary>
    /// 获取卡牌原画
    /// </summary>
    /// <param name="skillTag"></param>
    /// <returns></returns>
    public Sprite GetPokemonCardImage(int skillTag)
    {
        return GetPokemonCardImage(skillTag.ToString());
    }

    public Sprite GetPokemonCardImage(string name)
    {
        foreach (var item in PokemonCardImage)
        {
            if (item.name == name)
            {
                return item.sprite;
            }
        }

        DYLogger.LogWarning("GetPokemonCardImage not found name: " + name);
        return null;
    }
}
