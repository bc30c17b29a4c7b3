/*
 * Shows one formation slot: a head icon keyed by tag times ten plus rank, and a localized level
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainGrClassPokeItem : BaseUI
{
    public Image ImageHead;
    public Text TextLv;

    public void UpdateItem(PokemonInfo info)
    {
        int key = info.PokemonTag * 10 + info.PokemonRank;
        ImageHead.sprite = GenericResourceManager.Instance.GetIcon(key.ToString());
        TextLv.text = GameMsgManager.GetMsg("practice_ground", "lv_des", info.PokeLevel);
    }
}
