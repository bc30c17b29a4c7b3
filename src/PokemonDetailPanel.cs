/*
 * A popup that shows three traits of the selected pokemon, each as an icon plus a localized
 * description. Each time the popup opens, it reads the pokemon's special icon list and fills three
 * slots from its first three entries. The close button hides it.
 */
using UnityEngine.UI;

//pokemon详情界面
public class PokemonDetailPanel : BasePopupPanel
{
    public Button BtnClose;

    public Text TextDes1;

    public Text TextDes2;

    public Text TextDes3;

    public Image Image1;

    public Image Image2;

    public Image Image3;

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnClose.onClick.AddListener(() => { Show(false); });
    }

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);

        if (show)
        {
            //更新界面
            UpdatePanelShow(DetailType.kSpecial);
        }
    }

    /// <summary>
    /// The type argument is not read; only the special icon list is used.
    /// </summary>
    private void UpdatePanelShow(DetailType type)
    {
        var clientPokeData = PockmonManager.Ins.CurClientSltPokeInfo();
        var poseIcons = clientPokeData.PokeIconSpecial;
        var targetStr = "special_";

        // A missing or empty list, or one with 1 or 2 entries, logs an error and returns early.
        // The slots then keep whatever they showed before. Entries beyond the third are ignored.
        if (poseIcons == null || poseIcons.Count <= 0)
        {
            UnityEngine.Debug.LogError("当前优劣势没有配置!请完成配置!");
            return;
        }
        if (poseIcons.Count > 0 && poseIcons.Count < 3)
        {
            UnityEngine.Debug.LogError("当前优劣势配置数量有误!请完成配置!");
            return;
        }
        Image1.sprite = GenericResourceManager.Instance.GetPokeSuperIcon((GameConst.PokeIconTag)poseIcons[0]);
        // The description key is "special_" followed by the icon id; for example, id 4 gives
        // "special_4".
        string tempStr = string.Format("{0}{1}", targetStr, poseIcons[0]);
        TextDes1.text = GameMsgManager.GetMsg("pokemon_characteristic", tempStr);

        Image2.sprite = GenericResourceManager.Instance.GetPokeSuperIcon((GameConst.PokeIconTag)poseIcons[1]);
        string tempStr2 = string.Format("{0}{1}", targetStr, poseIcons[1]);
        TextDes2.text = GameMsgManager.GetMsg("pokemon_characteristic", tempStr2);

        Image3.sprite = GenericResourceManager.Instance.GetPokeSuperIcon((GameConst.PokeIconTag)poseIcons[2]);
        string tempStr3 = string.Format("{0}{1}", targetStr, poseIcons[2]);
        TextDes3.text = GameMsgManager.GetMsg("pokemon_characteristic", tempStr3);
    }
}
