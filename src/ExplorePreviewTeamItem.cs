/*
 * Preview card for one team member showing its level, its name with strength and its model; the
 * skill button opens ExploreCardPanel for the stored member.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExplorePreviewTeamItem : BaseUI
{
    #region 字段
    /// <summary>
    /// 等级
    /// </summary>
    public Text PokemonLevelText;

    /// <summary>
    /// 名字
    /// </summary>
    public Text PokemonDetailText;

    public GameObject CheckedGO;
    public GameObject UnCheckedGO;
    public RawImage ModelShowImg;

    public Button PokemonSkillBtn;

    private PokemonInfo previewInfo;
    #endregion

    private bool isChecked;
    public bool IsChecked
    {
        get
        {
            return isChecked;
        }

        set
        {
            isChecked = value;
            CheckedGO.SetActive(value);
            UnCheckedGO.SetActive(!value);
        }
    }
    public void UpdateItem(PokemonInfo info)
    {
        IsChecked = true;
        string pokemonName = info.GetPokemonName();
        int level = info.PokeLevel;
        // Name and PokemonStrenth joined by a plus sign.
        PokemonDetailText.text = string.Format("{0}+{1}", pokemonName, info.PokemonStrenth);
        PokemonLevelText.text = level.ToString();
        this.previewInfo = info;
        PokemonSkillBtn.onClick.AddListener(OnSearchPokemonSkillInfo);
        ShowPokemonModel(info);
    }

    /// <summary>
    /// 显示宝可梦模型
    /// </summary>
    /// <param name="info"></param>
    private void ShowPokemonModel(PokemonInfo info)
    {
        // Digits of tag then rank are joined: tag 25 and rank 3 give 253, equal to tag * 10 + rank
        // while rank is a single digit.
        int pokemonRankId = int.Parse(info.PokemonTag.ToString() + info.PokemonRank.ToString());
        USingleton<MainSceneModelController>.Instance.GetModel(pokemonRankId, 100f, -8f, true);
        Singleton<ExploreTeamModel>.Instance.CheckModelDataInQueue();
        Singleton<ExploreTeamModel>.Instance.ForceShowTeamModelByID(pokemonRankId);
    }

    /// <summary>
    /// 查看宝可梦的技能信息
    /// </summary>
    void OnSearchPokemonSkillInfo()
    {
        // previewInfo goes in as args[0], which ExploreCardPanel.Show casts to PokemonInfo;
        // nothing opens before UpdateItem has run.
        if (previewInfo != null)
            UIManager.Instance.ShowUI<ExploreCardPanel>(true, previewInfo);
    }
}
