/*
 * Shows one PokemonInfo as a selectable tile. The IsSelected setter shows or hides SelectedFrame
 * along with the flag. UpdateItem redraws the tile from info: the head icon, the awake-based frame
 * and corner sprites, the level text and its outline color, and the name with its strength suffix
 * and color. The frame, corner, outline and name colors all come from AnnounceModel using the same
 * PokeAwake value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class ExploreSelectTeamItem : BaseUI
{
    #region Public Variables

    public GameObject SelectedFrame;
    public PokemonInfo info;
    public Image PokemonHead;
    public Image PokemonAwakeFrame;
    public Image PokemonCornerMark;
    public Text PokemonLevelLabel;
    public Text PokemonName;
    public Button SelectedBtn;

    #endregion

    #region Private Variables

    /// <summary>
    /// The frame is not touched until IsSelected is first set, so the prefab's own frame state
    /// shows until then.
    /// </summary>
    private bool isSelected = false;

    #endregion

    #region Properties

    public bool IsSelected
    {
        get
        {
            return isSelected;
        }
        set
        {
            isSelected = value;
            SelectedFrame.SetActive(value);
        }
    }

    #endregion

    #region Public Functions

    public void UpdateItem()
    {
        // With no info, the tile keeps whatever it showed before.
        if (info == null)
            return;
        // The icon key is the tag times ten plus the rank, so tag 3 with rank 2 gives "32".
        PokemonHead.sprite = GenericResourceManager.Instance.GetIcon(((int)(info.PokemonTag) * 10 + info.PokemonRank).ToString());
        PokemonAwakeFrame.sprite = GenericResourceManager.Instance.GetSprite(AnnounceModel.Instance.GetCurrentColorFrame(info.PokeAwake));
        PokemonCornerMark.sprite = GenericResourceManager.Instance.GetSprite(AnnounceModel.Instance.GetCurrentColorCorner(info.PokeAwake));
        PokemonLevelLabel.text = info.PokeLevel.ToString();
        // Shows the name and strength joined by '+', so strength 5 shows as "Name+5".
        PokemonName.text = string.Format("{0}+{1}", info.GetPokemonName(), info.PokemonStrenth);
        PokemonLevelLabel.GetComponent<Outline>().effectColor = AnnounceModel.Instance.GetNumberOutLineColor(info.PokeAwake);
        PokemonName.color = AnnounceModel.Instance.GetPokeNameColor(info.PokeAwake);
    }

    #endregion
}
