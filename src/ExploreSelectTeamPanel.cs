/*
 * Declares a popup's fields only: a preview team item, a pick area with its confirm button, the
 * current PokemonInfo choice and a list of ExploreSelectTeamItem tiles.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Sproto;
using SprotoType;
using c2s = SprotoType.c2s;
using s2c = SprotoType.s2c;

public class ExploreSelectTeamPanel : BasePopupPanel
{
    #region Public Variables

    public ExplorePreviewTeamItem PreviewTeamItem;
    public GameObject SelectPokemonGO;
    public Transform SelectPokemonTrans;
    public Button SelSureBtn;

    #endregion

    #region Private Variables


    private PokemonInfo curSelectPokemonInfo;
    private List<ExploreSelectTeamItem> selectItems = new List<ExploreSelectTeamItem>();

    #endregion
}
