/*
 * Shows one bonus row: it looks up the library config entry for the row type and sets the icon,
 * localized description, number and text colors from it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StrenthDesItem : BaseUI
{
    public Image ImageAppear;

    public Text TextParDes;

    public Text TextNUm;

    


    public void UpdateItem(PockStrenPanelNew.StrenDesItemData data)
    {

        PokeLibrayConfig.LibraItemData  itemData = PockmonManager.Ins.PR.CurLibrayConfig.GetItemDataByLibrType(data.CurType);

        ImageAppear.sprite = GenericResourceManager.Instance.GetSkillDesIcon(itemData.SpriteName);

        TextParDes.text = GameMsgManager.GetMsg("pokemon_library_text",itemData.ParDesStr);

        // The number is printed exactly as stored in Result, with no sign or unit added.
        TextNUm.text = data.Result.ToString();

        TextNUm.color = itemData.NumTextColor;

        Outline Outline = TextNUm.transform.GetComponent<Outline>();
        // The outline is optional and is recolored only when the text carries one.
        if (Outline != null)
        {
            Outline.effectColor = itemData.NumTextOutlineColor;
        }

    }
}
