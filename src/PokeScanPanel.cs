/*
 * Lists the Pokémon unlocked at the player's current level. When PokeScanPanel is shown, it picks
 * the config for the player's level. For each unlocked Pokémon tag it builds a temporary
 * PokemonInfo and hands it to a pooled PokeScanItem, which draws the icon and name. Rows beyond
 * the list are hidden and kept for reuse.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PokeScanItem : BaseUI
{
    public Image ImgageSprite;
    public Text TextName;
    public Button BtnSlt;

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnSlt.onClick.AddListener(() =>
        {

        });

    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public void UpdateItem(PokemonInfo info)
    {
        // The icon key is tag times 10 plus rank, so tag 25 with rank 0 gives "250".
        int textureTag = info.PokemonTag * 10 + info.PokemonRank;
        ImgageSprite.sprite = GenericResourceManager.Instance.GetIcon(textureTag.ToString());
        TextName.text = info.GetPokemonName();
    }
}

public class PokeScanPanel : BasePopupPanel
{
    public GameObject PokeScanItemPref;
    public Transform ItemLayout;
    public Button BtnClose;

    List<PokeScanItem> _cacheScanItems = new List<PokeScanItem>();

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnClose.onClick.AddListener(() =>
        {
            Show(false);
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public override void Show(bool show)
    {
        if (show)
        {
            UpdateScanItems();
        }
        base.Show(show);
    }

    private void UpdateScanItems()
    {
        // The config is chosen by the player's level; when none is found, the existing rows are
        // left exactly as they were.
        PerInfoConfigData configInfo = PersonalInfoConfig.Instance.GetNearConfigInfo(InfoManager.Instance.CurPlayerInfo.GetPlayerLv());

        if (configInfo != null)
        {
            int curItemOwnCount = _cacheScanItems.Count;
            int curUpdateCount = configInfo.UnLockPokes.Count;
            // The pool grows to the longest list seen and never shrinks.
            int maxCount = Mathf.Max(curItemOwnCount, curUpdateCount);



            for (int i = 0; i < maxCount; i++)
            {
                PokeScanItem curItem;
                if (i < curItemOwnCount)
                {
                    curItem = _cacheScanItems[i];
                }
                else
                {
                    curItem = UIManager.Instance.CreateUI<PokeScanItem>(PokeScanItemPref, ItemLayout);
                    _cacheScanItems.Add(curItem);
                }


                if (i < curUpdateCount)
                {
                    // Only the tag, level 1 and awake 0 are set; the other fields keep the
                    // defaults of a new PokemonInfo.
                    PokemonInfo pokeInfo = new PokemonInfo();
                    pokeInfo.PokemonTag = configInfo.UnLockPokes[i];
                    pokeInfo.PokeLevel = 1;
                    pokeInfo.PokeAwake = 0;


                    curItem.UpdateItem(pokeInfo);
                    curItem.gameObject.SetActive(true);
                }
                else
                {
                    curItem.gameObject.SetActive(false);
                }
            }

        }

    }

}
