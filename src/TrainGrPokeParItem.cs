/*
 * Holds one row of pokemon cells and refreshes them from a list, with the cell prefab supplied by
 * the caller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainGrPokeParItem : BaseUI
{
    public Transform Layout;

    private List<TrainGrPokeItem> _cachePokeItems = new List<TrainGrPokeItem>();

    /// <summary>
    /// Cached cells are reused by index, missing ones are created under Layout, and the rest are
    /// hidden; with 5 cached and 3 infos, cells 3 and 4 are hidden.
    /// </summary>
    public void UpdatePokeItems(List<PokemonInfo> infos, GameObject pref)
    {
        int oldCount = _cachePokeItems.Count;
        int newCount = infos.Count;
        int maxCount = Mathf.Max(oldCount, newCount);

        TrainGrPokeItem pokeItem;
        for (int i = 0; i < maxCount; i++)
        {
            if (i < oldCount)
            {
                pokeItem = _cachePokeItems[i];
            }
            else
            {
                pokeItem = UIManager.Instance.CreateUI<TrainGrPokeItem>(pref,Layout);
                _cachePokeItems.Add(pokeItem);
            }

            if (i < newCount)
            {
                pokeItem.UpdateData(infos[i]);
                pokeItem.gameObject.SetActive(true);
            }
            else
            {
                pokeItem.gameObject.SetActive(false);
            }
        }
    }
}
