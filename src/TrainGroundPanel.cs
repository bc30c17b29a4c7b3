/*
 * Shows every pokemon that has at least one practice class, sorted by its config index and laid
 * out in rows of five. InitUI registers this panel as the manager's current training ground panel,
 * which the cells and the class panel use to reach it. Choosing a cell opens the class panel for
 * that pokemon, and that panel records the chosen class here through SetSltClassItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainGroundPanel : BaseUI
{
    public GameObject PokeItemParPref;
    public GameObject PokeItemPref;
    public Transform PokeLayout;
    public Button BtnClose;
    public TrainGrAllClassPanel _allClassPanel;

    public TrainGrPokeItem CachePokeItem { get; private set; }
    public TrainGrClassItem CacheClassItem { get; private set; }

    private List<TrainGrPokeParItem> _cachePokeParItem = new List<TrainGrPokeParItem>();

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnClose.onClick.AddListener(()=> {
            Show(false);
            // Mirrors the SetSltMSPrimaryGO(false) call made when the player info panel opens from
            // the top banner.
            InfoManager.Instance.SetMSPrimaryGO(true);
        });
    }

    protected override void InitUI()
    {
        base.InitUI();
        // Until this runs, PockmonManager.Ins.CurTrainGrPanel does not point at this panel.
        PockmonManager.Ins.CurTrainGrPanel = this;
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public override void Show(bool show)
    {
        base.Show(show);
        if(show)
        {
            UpdatePanel();
        }
    }

    public void UpdatePanel()
    {
        List<PokemonInfo> pokeInfos = PockmonManager.Ins.GetAllPokeInfosLimtByClient();
        List<PokemonInfo> pokeInfos2 = new List<PokemonInfo>();
        for (int i = 0; i < pokeInfos.Count; i++)
        {
            // Pokemon with no practice classes are left out.
            if (PockmonManager.Ins.GetPractiAllClass(pokeInfos[i].PokemonTag).Count > 0)
            {
                pokeInfos2.Add(pokeInfos[i]);
            }
        }
        pokeInfos2.Sort(SortPoke);

        UpdateAllPokeItems(pokeInfos2);
    }

    private int SortPoke(PokemonInfo info1,PokemonInfo info2)
    {
        ClientPokeConfigData data1 = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info1.PokemonTag);
        ClientPokeConfigData data2 = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info2.PokemonTag);

        // Ascending by PokeIndex from the client config of each pokemon.
        return data1.PokeIndex.CompareTo(data2.PokeIndex);
    }

    private void UpdateAllPokeItems(List<PokemonInfo> infos)
    {
        // The row count is rounded up: 12 pokemon give 12 / 5 + 1 = 3 rows, 10 give 2, and 0 give
        // no rows.
        int rowCount = infos.Count % 5 == 0 ? infos.Count / 5 : infos.Count / 5 + 1;

        int cacheCount = _cachePokeParItem.Count;

        for (int i = 0; i < rowCount; i++)
        {
            TrainGrPokeParItem parItem;
            if (i < cacheCount)
            {
                parItem = _cachePokeParItem[i];
            }
            else
            {
                parItem = UIManager.Instance.CreateUI<TrainGrPokeParItem>(PokeItemParPref, PokeLayout);
                _cachePokeParItem.Add(parItem);
            }

            // A full last row ends at (i + 1) * 5 - 1, and a partial one ends at the last info;
            // for 12 pokemon, row 2 covers indices 10 to 11.
            bool bisTrue = infos.Count % 5 == 0;
            int starIndex = i * 5;
            int endIndex = 0;
            if(bisTrue)
            {
                endIndex = (i + 1) * 5 - 1;
            }
            else
            {
                if (i == rowCount - 1)
                {
                    endIndex = infos.Count - 1;
                }
                else
                {
                    endIndex = (i + 1) * 5 - 1;
                }
            }

            List<PokemonInfo> parInfo = new List<PokemonInfo>();
            for (int j = starIndex; j <= endIndex; j++)
            {
                parInfo.Add(infos[j]);
            }

            if (i < rowCount)
            {
                parItem.UpdatePokeItems(parInfo,PokeItemPref);
                parItem.gameObject.SetActive(true);
            }
            else
            {
                parItem.gameObject.SetActive(false);
            }
        }
    }

    public void OnPokeItemSlt(TrainGrPokeItem item)
    {
        CachePokeItem = item;
        // The class panel reads this PokemonInfo from its first Show argument.
        _allClassPanel.Show(true,CachePokeItem.CacheInfo);
    }

    public void SetSltClassItem(TrainGrClassItem item)
    {
        // The class panel's start button reads the practice tag of this item.
        CacheClassItem = item;
    }
}
