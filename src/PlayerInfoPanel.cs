/*
 * Fills a popup with a player's profile: skin, level and experience bar, strongest Pokémon,
 * achievement level and ranked record. ShowNormal renders the logged-in player from
 * InfoManager.Instance.CurPlayerInfo through UpdateLeftTrans and UpdateRightTrans. ShowOverView
 * renders a PlayerOverviewInfo instead, and falls back to the local path when that overview's ID
 * is the player's own. Both paths write into the same widgets, so anything a path does not set
 * keeps the value from the previous render. The buttons wired in InitEvent open the fashion panel,
 * close the popup, or log out and return to the login scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfoPanel : BasePopupPanel
{
    /// <summary>
    /// Achievement table shared by both render paths; it turns an achievement score into the level
    /// text, the icon and the next score threshold.
    /// </summary>
    public AchiClientData CurClientData;


    public Image ImgageSkin;
    public Text TextGoldAdd;
    public Text TextCardAdd;
    public Text TextExpAdd;
    public Text TextEvolAdd;
    public Button BtnChangeFashin;
    public Button BtnLogout;


    [Header("PlayerInfo")]
    public Text TextLv;
    public Text TextExp;
    public Text TextPlayerName;
    public Text TextPlayerID;
    public Slider ExpSlider;
    public GameObject IsVipActiveGO;
    public Button BtnClose;
    public Button BGImageClose;

    [Header("Best Poke")]
    public Text TextPokeName;
    [Header("Best Poke")]
    public Text TextPokePower;
    public Image ImageFrame;
    public Image ImageHeadIcon;

    [Header("Achi")]
    public Text TextAchiLv;
    [Header("Achi")]
    public Text TextSliderValue;
    public Image ImageAchiIcon;
    public Slider SliderAchi;

    [Header("Rank")]
    public Image RankImage;
    public Text TextCurScore;
    public Text TextTotalNum;
    public Text TextWinNum;
    public Text TextWinPer;


    /// <summary>
    /// The FashionPanel component on this object is looked up on the first fashion-button click and
    /// cached in _cacheFashionPanel.
    /// </summary>
    public GameObject FashionPanelGO;
    private FashionPanel _cacheFashionPanel;


    protected override void InitEvent()
    {
        base.InitEvent();

        BtnChangeFashin.onClick.AddListener(() =>
        {
            // Resolve the component once; later clicks reuse the cached reference.
            if (_cacheFashionPanel == null)
            {
                _cacheFashionPanel = FashionPanelGO.GetComponent<FashionPanel>();
            }
            _cacheFashionPanel.Show(true);
        });


        BtnClose.onClick.AddListener(() =>
        {
            Show(false);
            InfoManager.Instance.SetMSPrimaryGO(true);
        });
        BtnLogout.onClick.AddListener(() =>
        {
            // Logout acts only when FBSdkHelper reports a login: it logs out first, then loads
            // LoginScene with no callbacks.
            if (FBSdkHelper.Ins.IsLogined())
            {
                FBSdkHelper.Ins.FBLogout();
                SceneManager.Instance.LoadSceneAsync("LoginScene", null, null);
            }
        });

        // Visibility follows the login state at the moment events are wired; neither update method
        // changes it later.
        BtnLogout.gameObject.SetActive(FBSdkHelper.Ins.IsLogined());
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }


    /// <summary>
    /// The panel is filled before Show, so it becomes visible with current data.
    /// </summary>
    public void ShowNormal()
    {
        UpdatePanel();
        Show(true);
    }


    public void ShowOverView(PlayerOverviewInfo curInfo)
    {
        UpdatePanel(curInfo);
        Show(true);
    }

    /// <summary>
    /// Both halves read the same CurPlayerInfo: the left half shows bonuses and skin, the right
    /// half shows profile, best Pokémon, achievement and rank.
    /// </summary>
    public void UpdatePanel()
    {
        UpdateLeftTrans(InfoManager.Instance.CurPlayerInfo);
        UpdateRightTrans(InfoManager.Instance.CurPlayerInfo);
    }


    private void UpdateLeftTrans(PlayerInfo curPlayerInfo)
    {
        // Only the gold and experience bonuses come from InfoManager; the card and evolution lines
        // are always formatted with a factor of 0.
        float goldFactor = InfoManager.Instance.GetPlayerFactorByItemTag((int)SystemItemTags.Gold);
        float cardFactor = 0;
        float expFactor = InfoManager.Instance.GetPlayerFactorByItemType(4);
        float evolFactor = 0;

        TextGoldAdd.text = GameMsgManager.GetMsg("playerinfo", "player_gold_add", goldFactor);
        TextCardAdd.text = GameMsgManager.GetMsg("playerinfo", "player_card_add", cardFactor);
        TextExpAdd.text = GameMsgManager.GetMsg("playerinfo", "player_exp_add", expFactor);
        TextEvolAdd.text = GameMsgManager.GetMsg("playerinfo", "player_evol_add", evolFactor);

        ImgageSkin.sprite = GenericResourceManager.Instance.GetPlayerMat(curPlayerInfo.PlayerSkinTag);

    }

    private void UpdateRightTrans(PlayerInfo info)
    {
        TextPlayerName.text = info.PlayerName;
        TextPlayerID.text = info.PlayerID.ToString();
        IsVipActiveGO.SetActive(info.Vip > 0);

        TextLv.text = info.GetPlayerLv().ToString();
        // The bar spans from the threshold of the previous level to the threshold of this level.
        // For example, thresholds 600 and 1000 with 750 exp give the text 150/400 and a slider
        // value of 0.375.
        int nearExp = PlayerLevelConfig.Instance.GetNearExp(info.GetPlayerLv());
        int lastExp = PlayerLevelConfig.Instance.GetNearExp(info.GetPlayerLv() - 1);

        TextExp.text = string.Format("{0}/{1}", info.PlayerEXP - lastExp, nearExp - lastExp);
        ExpSlider.value = (float)(info.PlayerEXP - lastExp) / (float)(nearExp - lastExp);




        // The best Pokémon comes from PockmonManager, not from info; when it is null, none of the
        // best-Pokémon widgets are touched.
        PokemonInfo bestInfo = PockmonManager.Ins.GetTheBestPokeInfo();

        if (bestInfo != null)
        {
            ImageFrame.sprite = GenericResourceManager.Instance.GetPokeAwakeBGSec(bestInfo.PokeAwake);
            // The icon key packs tag and rank together: tag 25 with rank 3 gives "253".
            int textureTag = bestInfo.PokemonTag * 10 + bestInfo.PokemonRank;
            ImageHeadIcon.sprite = GenericResourceManager.Instance.GetIcon(textureTag.ToString());



            ClientPokeConfigData clientData = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(bestInfo.PokemonTag);
            // Without client config the name text is left as it was, but the power is still
            // written.
            if (clientData != null)
            {
                string nameKey = clientData.GetNameByRank(bestInfo.PokemonRank);
                TextPokeName.text = GameMsgManager.GetMsg("pockmon_name", nameKey);
            }

            // Power is computed locally here, whereas the overview path shows the PokePower value
            // it was sent.
            TextPokePower.text = InfoManager.CalculatePokemonPower(bestInfo).ToString();
        }

        // The score is read from CurPlayerInfo rather than the info parameter; UpdatePanel always
        // passes CurPlayerInfo, so the two agree.
        int curGetScore = InfoManager.Instance.CurPlayerInfo.TaslAchievementScore;
        TextAchiLv.text = GameMsgManager.GetMsg("playerinfo", "player_achi_lv", CurClientData.GetLvByScore(curGetScore));
        ImageAchiIcon.sprite = CurClientData.GetSpriteByScore(curGetScore);

        int nextNeedScore = CurClientData.GetNearScore(curGetScore);

        // The 1f forces float division: a score of 30 out of 50 gives 0.6, where integer division
        // would give 0.
        SliderAchi.value = 1f * curGetScore / nextNeedScore;
        TextSliderValue.text = string.Format("{0}/{1}", curGetScore, nextNeedScore);


        // The cup sprite is picked by the grade that RankingManager derives from the season total
        // score.
        RankImage.sprite = GenericResourceManager.Instance.GetCommonCupSprite(RankingManager.Instance.GetCurrentGradeByScore(info.RankSeasonTotalScore));
        TextCurScore.text = GameMsgManager.GetMsg("playerinfo", "player_rank_score", info.RankSeasonTotalScore);
        TextTotalNum.text = GameMsgManager.GetMsg("playerinfo", "player_total_num", info.RankSeasonMatchedCount);
        TextWinNum.text = GameMsgManager.GetMsg("playerinfo", "player_win_streak", info.RankSeasonMatchWinCount);

        // Zero matches shows 0 instead of dividing by zero; otherwise the rate is truncated, so 7
        // wins in 9 matches shows 77.
        int perNum = info.RankSeasonMatchedCount == 0 ? 0 : (int)((info.RankSeasonMatchWinCount / (float)info.RankSeasonMatchedCount) * 100f);
        TextWinPer.text = GameMsgManager.GetMsg("playerinfo", "player_win_rate", perNum);
    }

    /// <summary>
    /// Returns null without reading its arguments.
    /// </summary>
    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        return null;
    }

    public void UpdatePanel(PlayerOverviewInfo curInfo)
    {
        // When the overview is the local player's own, the full local render is used instead and
        // this method stops.
        if (curInfo.CurOverViewID == InfoManager.Instance.CurPlayerInfo.PlayerID)
        {
            UpdatePanel();
            return;
        }


        // Only the fields below are rewritten; the bonus texts and RankImage keep whatever the
        // previous render set.
        ImgageSkin.sprite = GenericResourceManager.Instance.GetPlayerMat(curInfo.PlayerSkinTag);
        TextPlayerName.text = curInfo.Name;
        TextPlayerID.text = curInfo.CurOverViewID.ToString();


        IsVipActiveGO.SetActive(curInfo.Vip > 0);

        // The level is derived from the overview's total GameExp, because there is no PlayerInfo
        // to ask.
        int playerLv = PlayerLevelConfig.Instance.GetCurrentPlayerLevel(curInfo.GameExp);
        TextLv.text = playerLv.ToString();
        int nearExp = PlayerLevelConfig.Instance.GetNearExp(playerLv);
        int lastExp = PlayerLevelConfig.Instance.GetNearExp(playerLv - 1);

        TextExp.text = string.Format("{0}/{1}", curInfo.GameExp - lastExp, nearExp - lastExp);
        ExpSlider.value = (float)(curInfo.GameExp - lastExp) / (float)(nearExp - lastExp);



        if (curInfo.BestPokemonInfo != null)
        {
            ImageFrame.sprite = GenericResourceManager.Instance.GetPokeAwakeBGSec(curInfo.BestPokemonInfo.PokeAwake);
            int textureTag = curInfo.BestPokemonInfo.PokeTag * 10 + curInfo.BestPokemonInfo.PokeRank;
            ImageHeadIcon.sprite = GenericResourceManager.Instance.GetIcon(textureTag.ToString());



            ClientPokeConfigData clientData = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(curInfo.BestPokemonInfo.PokeTag);
            if (clientData != null)
            {
                string nameKey = clientData.GetNameByRank(curInfo.BestPokemonInfo.PokeRank);
                TextPokeName.text = GameMsgManager.GetMsg("pockmon_name", nameKey);
            }

            // Power is shown exactly as it came in the overview rather than being computed.
            TextPokePower.text = curInfo.BestPokemonInfo.PokePower.ToString();
        }


        // This path reports the matchmaking score and adventure match counts, where the local path
        // uses the ranked-season values.
        TextCurScore.text = GameMsgManager.GetMsg("playerinfo", "player_rank_score", curInfo.MatchmakingTotalScore);
        TextTotalNum.text = GameMsgManager.GetMsg("playerinfo", "player_total_num", curInfo.AdventureMatchedCount);
        TextWinNum.text = GameMsgManager.GetMsg("playerinfo", "player_win_streak", curInfo.AdventureMatchWinCount);

        int perNum = curInfo.AdventureMatchedCount == 0 ? 0 : (int)((curInfo.AdventureMatchWinCount / (float)curInfo.AdventureMatchedCount) * 100f);
        TextWinPer.text = GameMsgManager.GetMsg("playerinfo", "player_win_rate", perNum);





        TextAchiLv.text = GameMsgManager.GetMsg("playerinfo", "player_achi_lv", CurClientData.GetLvByScore(curInfo.TaskAchievementScore));
        ImageAchiIcon.sprite = CurClientData.GetSpriteByScore(curInfo.TaskAchievementScore);



        int curGetScore = curInfo.TaskAchievementScore;
        int nextNeedScore = CurClientData.GetNearScore(curGetScore);

        // The same float division as the local path: 1f keeps fractional progress.
        SliderAchi.value = 1f * curGetScore / nextNeedScore;
        TextSliderValue.text = string.Format("{0}/{1}", curGetScore, nextNeedScore);


    }



}
