/*
 * Holds the game's long-lived sprite tables, filled in the Unity Inspector, and turns numeric
 * tags, rank enums and names into sprites. A single instance is kept in a static field. Awake
 * claims that field and marks the object to survive scene loads, and Init builds one from the
 * "common" UI prefab only when none exists yet. Most getters build a key such as a prefixed tag
 * and do a linear search of one array, while the shared private GetSprite overloads search from
 * the end. Item icons for two tag ranges are read through ResourceManager by GetSpriteInBundle
 * instead, and a card container is created lazily on first request.
 */
using UnityEngine;

/// <summary>
/// 管理一些长驻内存资源,如精灵头像等
/// </summary>

public class GenericResourceManager : ImplMonoBehaviour {
    /// <summary>
    /// Each array below is a name-to-sprite table set in the Inspector; lookups compare names with
    /// ordinal string equality, so case and exact spelling must match the keys the getters build.
    /// </summary>
    [Header("通用图集")]
    public GenericSpriteItem[] GenericSprite;
    [Header("系统道具图集")]
    public GenericSpriteItem[] SysItemSprites;
    [Header("精灵球图标")]
    public GenericSpriteItem[] GenericPokemonBallSprite;
    [Header("精灵头像")]
    public GenericHeadIconItem[] GenericPokemonHeadSprite;
    [Header("精灵特色图标")]
    public GenericSpriteItem[] PokeSpeciSprite;
    [Header("主角小智模型贴图")]
    public GenericSpriteItem[] PlayerMats;
    [Header("冒险模式buff图标")]
    public GenericSpriteItem[] AdventureBuffIcon;
    [Header("精灵战斗buff图标")]
    public GenericSpriteItem[] BuffIcon;
    [Header("特训卡池图标")]
    public GenericSpriteItem[] TrainDIcon;
    [Header("排位赛关卡选择")]
    public GenericSpriteItem[] ChapterBGSprite;
    [Header("公告板委托任务图标")]
    public GenericSpriteItem[] EntrusTaskSprite;
    [Header("图鉴技能描述类型图标")]
    public GenericSpriteItem[] SkillDesIcon;
    [Header("养成道具图标")]
    public GenericSpriteItem[] PropSpriteIcon;
    [Header("养成道具背景图标")]
    public GenericSpriteItem[] PropSpriteFrameIcon;
    [Header("系统图标")]
    public GenericSpriteItem[] SystemIcon;
    [Header("单人道馆主原画")]
    public GenericSpriteItem[] SigPabelBadgeOwnerIcon;
    [Header("成就任务图标")]
    public GenericSpriteItem[] AchievementIcon;
    [Header("商城相关图标")]
    public GenericSpriteItem[] MallIcon;
    [Header("每日任务图标")]
    public GenericSpriteItem[] DailyMissionIcon;
    [Header("活动-新手奖励图标")]
    public GenericSpriteItem[] SevenDayMissioIcon;
    [Header("通用奖杯图标")]
    public GenericSpriteItem[] GeneralCupIcon;


    [Space(10)]
    public GenericObjectItem[] GenericObject;
    public GenericTexItem[] CardBackTex;

    /// <summary>
    /// Backing field for Instance, set by the first Awake and by Init.
    /// </summary>
    static GenericResourceManager _instance;
    public static GenericResourceManager Instance {
        get {
            return _instance;
        }
    }

    /// <summary>
    /// Created on the first GetCardContainer call and reused afterwards.
    /// </summary>
    CardContainer _cardContainer;

    [Header("精灵卡牌索引容器")]
    public GameObject CardContainerPrefab;

    /// <summary>
    /// base.Awake runs first in every case. A second instance logs an error and returns without
    /// taking over, so the first one stays in Instance. DontDestroyOnLoad keeps the claiming
    /// instance alive across scene loads.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        if (null != _instance) {
            DYLogger.LogError("can not have mult instance ", _instance.gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(_instance);
    }

    /// <summary>
    /// Does nothing when an instance already exists; otherwise it instantiates the "common" UI
    /// prefab through UIManager and stores the returned component.
    /// </summary>
    public static void Init() {
        if (null != Instance)
            return;
        _instance = UIManager.Instance.CreateUIPrefab<GenericResourceManager>("common");
    }

    /// <summary>
    /// The container is instantiated from CardContainerPrefab under this object's transform, passed
    /// once to AssetManager.InitContainer and marked to survive scene loads. Later calls return the
    /// same object while it is alive; a destroyed Unity object compares equal to null, so it would
    /// be recreated.
    /// </summary>
    public CardContainer GetCardContainer() {
        if (_cardContainer == null) {
            _cardContainer = Util.Instantiate<CardContainer>(CardContainerPrefab, transform);
            AssetManager.Instance.InitContainer<CardContainer>(_cardContainer);
            DontDestroyOnLoad(_cardContainer.gameObject);
        }
        return _cardContainer;
    }

    /// <summary>
    /// Searches GenericSprite by exact name and returns null on a miss.
    /// </summary>
    public Sprite GetSprite(string name) {
        return GetSprite(name, GenericSprite);
    }

    public Sprite GetSystemIcon(int tag)
    {
        // For example, tag 7 gives "sysItem_Icon_7". This uses the same prefix as GetSysItemIcon
        // but searches SystemIcon, returning the first match or null.
        string name = string.Format("sysItem_Icon_{0}", tag);
        for (int i = 0; i < SystemIcon.Length; i++)
        {
            if (SystemIcon[i].name == name)
            {
                return SystemIcon[i].sprite;
            }
        }
        return null;
    }

    public Sprite GetSpeciSprite(string name) {
        return GetSprite(name, PokeSpeciSprite);
    }

    /// <summary>
    /// An unknown id yields the table's first entry instead of null.
    /// </summary>
    public Sprite GetIcon(string id) {
        return GetSprite(id, GenericPokemonHeadSprite);
    }

    public Sprite GetChapterBG(string name)
    {
        return GetSprite(name, ChapterBGSprite);
    }

    public Sprite GetPokemonBallSprite(string name) {
        return GetSprite(name, GenericPokemonBallSprite);
    }


    public Sprite GetEntrusTaskSprite(string name) {
        return GetSprite(name, EntrusTaskSprite);
    }

    public Sprite GetMallSprite(string name)
    {
        // Takes the exact sprite name; the tag-based mall getters below search the same MallIcon
        // array with their own prefixes.
        return GetSprite(name, MallIcon);
    }

    /// <summary>
    /// 每日任务
    /// </summary>
    public Sprite GetDailyTaskSprite(int taskID) {
        // For example, taskID 12 gives "task_icon_12"; the first match wins, and null is returned
        // if there is none.
        string name = string.Format("task_icon_{0}",taskID);
        for (int i = 0; i < DailyMissionIcon.Length; i++)
        {
            if (DailyMissionIcon[i].name == name)
            {
                return DailyMissionIcon[i].sprite;
            }
        }
        return null;
    }


    /// <summary>
    /// 新手任务
    /// </summary>
    public Sprite GetNewHandTaskSprite(int taskID)
    {
        // Uses its own prefix and array, so a task id shared with daily tasks maps to a different
        // sprite.
        string name = string.Format("sevenday_task_icon_{0}", taskID);
        for (int i = 0; i < SevenDayMissioIcon.Length; i++)
        {
            if (SevenDayMissioIcon[i].name == name)
            {
                return SevenDayMissioIcon[i].sprite;
            }
        }
        return null;
    }

    public Sprite GetCommonCupSprite(int grade)
    {
        // For example, grade 3 looks for "cup_3" in GeneralCupIcon.
        string name = string.Format("cup_{0}", grade);
        for (int i = 0; i < GeneralCupIcon.Length; i++)
        {
            if (GeneralCupIcon[i].name == name)
            {
                return GeneralCupIcon[i].sprite;
            }
        }

        return null;
    }

    public Sprite GetCopperExSprite(int copperID)
    {
        // The copper, VIP feature and special discount getters share MallIcon and differ only in
        // prefix, so their key sets must stay distinct within that array.
        string name = string.Format("mall_copper_Icon_{0}",copperID);
        for (int i = 0; i < MallIcon.Length; i++)
        {
            if (MallIcon[i].name == name)
            {
                return MallIcon[i].sprite;
            }
        }

        return null;
    }

    public Sprite GetVipFeatureSprite(int featureID)
    {
        string name = string.Format("mall_feature_Icon_{0}", featureID);
        for (int i = 0; i < MallIcon.Length; i++)
        {
            if (MallIcon[i].name == name)
            {
                return MallIcon[i].sprite;
            }
        }
        return null;
    }

    public Sprite GetSpecialDiscountSprite(int itemTag)
    {
        string name = string.Format("mall_spe_sale_{0}", itemTag);
        for (int i = 0; i < MallIcon.Length; i++)
        {
            if (MallIcon[i].name == name)
            {
                return MallIcon[i].sprite;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取与物品Tag对应的图标资源
    /// </summary>
    /// <param name="tag">物品Tag</param>
    public Sprite GetSysItemIcon(int tag)
    {
        // Tags 10001–10328 and 20001–20041, both ends included, never touch SysItemSprites. They
        // go through GetSpriteInBundle, which reports a missing asset with its own error and not
        // with the warning below.
        if (tag >= 10001 && tag <= 10328)
        {
            //技能道具资源准备工作放入资源分包中
            return GetSpriteInBundle(tag, GameConst.InABResT.kSkillItem);
        }
        else if (tag >= 20001 && tag <= 20041)
        {
            return GetSpriteInBundle(tag, GameConst.InABResT.kPokemonPiece);
        }
        // All other tags search SysItemSprites forward; for example, tag 30002 looks for
        // "sysItem_Icon_30002".
        string name = string.Format("sysItem_Icon_{0}", tag);
        for (int i = 0; i < SysItemSprites.Length; i++)
        {
            if (SysItemSprites[i].name == name)
            {
                return SysItemSprites[i].sprite;
            }
        }
        // A miss is logged together with the tag, and the method returns null.
        Debug.LogWarning("System Icon Not Found Tag: "+tag);
        return null;
    }

    public Sprite GetSysItemBG(GameConst.ItemPowerRank power)
    {
        // Maps the four item power ranks to background sprites in GenericSprite; a rank without a
        // case passes an empty name to the lookup.
        string name = string.Empty;
        switch (power)
        {
            case GameConst.ItemPowerRank.kWhite:
                name = "general_frame_whitebg";
                break;
            case GameConst.ItemPowerRank.kBlue:
                name = "general_frame_bluebg";
                break;
            case GameConst.ItemPowerRank.kPurple:
                name = "general_frame_purplebg";
                break;
            case GameConst.ItemPowerRank.kOrange:
                name = "general_frame_orangebg";
                break;
        }
        return GetSprite(name);
    }

    public Sprite GetPokeAwakeBG(int awake)
    {
        // Awake levels 0–6 select white, green, cyan, blue, purple, orange and red backgrounds in
        // that order; values outside 0–6 pass an empty name.
        string name = string.Empty;
        switch (awake)
        {
            case 0:
                name = "general_frame_whitebg";
                break;
            case 1:
                name = "general_frame_greenbg";
                break;
            case 2:
                name = "general_frame_cyanbg";
                break;
            case 3:
                name = "general_frame_bluebg";
                break;
            case 4:
                name = "general_frame_purplebg";
                break;
            case 5:
                name = "general_frame_orangebg";
                break;
            case 6:
                name = "general_frame_redbg";
                break;
        }
        return GetSprite(name);
    }

    public Sprite GetPokeAwakeBGSec(int awake)
    {
        // Uses the same 0–6 colour order as GetPokeAwakeBG but returns frame sprites; its mapping
        // is identical to GetPokeAwakeFrame.
        string name = string.Empty;
        switch (awake)
        {
            case 0:
                name = "general_frame_whiteframe";
                break;
            case 1:
                name = "general_frame_greenframe";
                break;
            case 2:
                name = "general_frame_cyanframe";
                break;
            case 3:
                name = "general_frame_blueframe";
                break;
            case 4:
                name = "general_frame_purpleframe";
                break;
            case 5:
                name = "general_frame_orangeframe";
                break;
            case 6:
                name = "general_frame_redframe";
                break;
        }
        return GetSprite(name);
    }

    public Sprite GetSysItemFrame(GameConst.ItemPowerRank power)
    {
        // Frame counterpart of GetSysItemBG, using the same four-rank mapping.
        string name = string.Empty;
        switch (power)
        {
            case GameConst.ItemPowerRank.kWhite:
                name = "general_frame_whiteframe";
                break;
            case GameConst.ItemPowerRank.kBlue:
                name = "general_frame_blueframe";
                break;
            case GameConst.ItemPowerRank.kPurple:
                name = "general_frame_purpleframe";
                break;
            case GameConst.ItemPowerRank.kOrange:
                name = "general_frame_orangeframe";
                break;
        }
        return GetSprite(name);
    }

    public Sprite GetPokeAwakeFrame(int awake)
    {
        string name = string.Empty;
        switch (awake)
        {
            case 0:
                name = "general_frame_whiteframe";
                break;
            case 1:
                name = "general_frame_greenframe";
                break;
            case 2:
                name = "general_frame_cyanframe";
                break;
            case 3:
                name = "general_frame_blueframe";
                break;
            case 4:
                name = "general_frame_purpleframe";
                break;
            case 5:
                name = "general_frame_orangeframe";
                break;
            case 6:
                name = "general_frame_redframe";
                break;
        }
        return GetSprite(name);
    }

    public Sprite GetCardFrame(int rank) {
        // Card ranks start at 1, not 0: 1 is white through 4 orange, and 5 selects the ex frame.
        string name = string.Empty;
        switch (rank) {
            case 1:
                name = "card_frame_white";
                break;
            case 2:
                name = "card_frame_blue";
                break;
            case 3:
                name = "card_frame_purple";
                break;
            case 4:
                name = "card_frame_orange";
                break;
            case 5:
                name = "card_frame_ex";
                break;
        }
        return GetSprite(name);
    }

    public Sprite GetCard_Rarity_SysItem_Frame(int rank)
    {
        // Takes the same 1-based rank as GetCardFrame but returns the general item frames, and it
        // has no case for rank 5.
        string name = string.Empty;
        switch (rank)
        {
            case 1:
                name = "general_frame_whiteframe";
                break;
            case 2:
                name = "general_frame_blueframe";
                break;
            case 3:
                name = "general_frame_purpleframe";
                break;
            case 4:
                name = "general_frame_orangeframe";
                break;
        }
        return GetSprite(name);
    }

    public Sprite GetSysPanelItemBG(GameConst.ItemPowerRank rank) {
        // Panel item backgrounds for the four power ranks, looked up in GenericSprite.
        string name = string.Empty;
        switch (rank) {
            case GameConst.ItemPowerRank.kWhite:
                name = "general_panel_item_white";
                break;
            case GameConst.ItemPowerRank.kBlue:
                name = "general_panel_item_blue";
                break;
            case GameConst.ItemPowerRank.kPurple:
                name = "general_panel_item_purple";
                break;
            case GameConst.ItemPowerRank.kOrange:
                name = "general_panel_item_orange";
                break;
        }
        return GetSprite(name);
    }

    public Sprite GetChestOpenFrame(GameConst.ItemPowerRank rank) {
        // Chest card frames for the four power ranks, looked up in GenericSprite.
        string name = string.Empty;
        switch (rank) {
            case GameConst.ItemPowerRank.kWhite:
                name = "general_chest_card_frame_white";
                break;
            case GameConst.ItemPowerRank.kBlue:
                name = "general_chest_card_frame_blue";
                break;
            case GameConst.ItemPowerRank.kPurple:
                name = "general_chest_card_frame_purple";
                break;
            case GameConst.ItemPowerRank.kOrange:
                name = "general_chest_card_frame_orange";
                break;
        }
        return GetSprite(name);
    }

    public Sprite GetPokeSuperIcon(GameConst.PokeIconTag iconTag) {
        // The key is the enum's integer value; a tag whose value is 3 looks up "SpeciSprite_3" in
        // PokeSpeciSprite.
        string spriteName = "SpeciSprite_" + ((int)iconTag);
        return GetSpeciSprite(spriteName);
    }

    public Sprite GetPlayerMat(int skinTag) {
        // For example, skinTag 2 looks for "skin_2" in PlayerMats.
        string name = string.Format("skin_{0}", skinTag);
        for (int i = 0; i < PlayerMats.Length; i++) {
            if (PlayerMats[i].name == name) {
                return PlayerMats[i].sprite;
            }
        }
        return null;
    }

    public Sprite GetExploreBuffIcon(int buffTag) {
        // For example, buffTag 5 looks for "explore_buff_5" in AdventureBuffIcon, which is kept
        // separate from the battle buff table below.
        string name = string.Format("explore_buff_{0}", buffTag);
        for (int i = 0; i < AdventureBuffIcon.Length; i++) {
            if (AdventureBuffIcon[i].name == name) {
                return AdventureBuffIcon[i].sprite;
            }
        }
        return null;
    }

    public Sprite GetBattleBuffIcon(int buffTag) {
        // For example, buffTag 5 looks for "battle_buffIcon_5" in BuffIcon.
        string name = string.Format("battle_buffIcon_{0}", buffTag);
        for (int i = 0; i < BuffIcon.Length; i++) {
            if (BuffIcon[i].name == name) {
                return BuffIcon[i].sprite;
            }
        }
        return null;
    }


    public Sprite GetTrainIcon(int tag) {
        // For example, tag 1 looks for "train_icon_1" in TrainDIcon.
        string name = string.Format("train_icon_{0}", tag);
        for (int i = 0; i < TrainDIcon.Length; i++) {
            if (TrainDIcon[i].name == name) {
                return TrainDIcon[i].sprite;
            }
        }
        return null;
    }


    /// <summary>
    /// Unlike most icon getters, this one takes the full sprite name and adds no prefix.
    /// </summary>
    public Sprite GetSkillDesIcon(string spriteName) {
        for (int i = 0; i < SkillDesIcon.Length; i++) {
            if (SkillDesIcon[i].name == spriteName) {
                return SkillDesIcon[i].sprite;
            }
        }

        return null;
    }


    public Sprite GetPropIcon(int equipTag) {
        string name = string.Format("prop_icon_{0}", equipTag);
        for (int i = 0; i < PropSpriteIcon.Length; i++) {
            if (PropSpriteIcon[i].name == name) {
                return PropSpriteIcon[i].sprite;
            }
        }
        return null;
    }

    public Sprite GetPropFrameIcon(int equipLv) {
        string name = string.Empty;
        name = "frame_white";
        for (int i = 0; i < PropSpriteFrameIcon.Length; i++) {
            if (PropSpriteFrameIcon[i].name == name) {
                return PropSpriteFrameIcon[i].sprite;
            }
        }
        return null;
    }

    public Sprite GetPropFrameCornorIcon(int equipLv) {
        string name = string.Empty;
        name = "general_pokemon_frame_level_white";
        for (int i = 0; i < GenericSprite.Length; i++) {
            if (GenericSprite[i].name == name) {
                return GenericSprite[i].sprite;
            }
        }
        return null;
    }


    public Sprite GetFrameIcon(GameConst.ItemPowerRank rank) {
        string name = string.Empty;
        // Searches PropSpriteFrameIcon, not GenericSprite, so these "frame_*" keys are separate
        // from the "general_frame_*" keys.
        switch (rank) {
            case GameConst.ItemPowerRank.kWhite:
                name = "frame_white";
                break;
            case GameConst.ItemPowerRank.kBlue:
                name = "frame_blue";
                break;
            case GameConst.ItemPowerRank.kPurple:
                name = "frame_purple";
                break;
            case GameConst.ItemPowerRank.kOrange:
                name = "frame_orange";
                break;
        }
        return GetSprite(name, PropSpriteFrameIcon);
    }

    public Sprite GetAchiIcon(int dift) {
        string basestr = "achi_figt_";
        // For example, dift 2 gives "achi_figt_2"; the background variant below inserts "bg_" and
        // searches the same AchievementIcon array.
        string name = $"{basestr}{dift}";
        for (int i = 0; i < AchievementIcon.Length; i++) {
            if (AchievementIcon[i].name == name) {
                return AchievementIcon[i].sprite;
            }
        }
        return null;
    }

    public Sprite GetAchiDifBGIcion(int dft) {
        string name = $"achi_figt_bg_{dft}";
        for (int i = 0; i < AchievementIcon.Length; i++) {
            if (AchievementIcon[i].name == name) {
                return AchievementIcon[i].sprite;
            }
        }
        return null;
    }

    public Sprite GetSingleGymMaster(int badgeTag) {
        // For example, badgeTag 4 looks for "gym_master_4" in SigPabelBadgeOwnerIcon.
        string name = string.Format("gym_master_{0}", badgeTag);
        for (int i = 0; i < SigPabelBadgeOwnerIcon.Length; i++) {
            if (SigPabelBadgeOwnerIcon[i].name == name) {
                return SigPabelBadgeOwnerIcon[i].sprite;
            }
        }
        return null;
    }

    /// <summary>
    /// Shared lookup for name-keyed tables. A null array returns null, and the scan runs from the
    /// last element down, so if two entries share a name the later one wins, unlike the forward
    /// loops in the getters above.
    /// </summary>
    Sprite GetSprite(string name, GenericSpriteItem[] spriteArray) {
        if (spriteArray != null) {
            for (int i = spriteArray.Length - 1; i >= 0; i--) {

                GenericSpriteItem spriteItem = spriteArray[i];
                if (spriteItem.name == name) {
                    return spriteItem.sprite;
                }
            }
        }
        return null;
    }


    /// <summary>
    /// Id-keyed variant for head icons with the same backward scan; on a miss it does not return
    /// null.
    /// </summary>
    Sprite GetSprite(string id, GenericHeadIconItem[] spriteArray) {
        if (spriteArray != null) {
            for (int i = spriteArray.Length - 1; i >= 0; i--) {

                GenericHeadIconItem spriteItem = spriteArray[i];
                if (spriteItem.id == id) {
                    return spriteItem.sprite;
                }
            }
        }
        //配错的ID返还一个闪电的位置
        return spriteArray[0].sprite;
    }

    /// <summary>
    /// Texture counterpart of the name-keyed GetSprite: a null array or no match gives null, and
    /// with duplicate names the last entry wins.
    /// </summary>
    Texture GetTex(string name, GenericTexItem[] texArray) {
        if (texArray != null) {
            for (int i = texArray.Length - 1; i >= 0; i--) {

                GenericTexItem texItem = texArray[i];
                if (texItem.name == name) {
                    return texItem.tex;
                }
            }
        }
        return null;
    }


    /// <summary>
    /// 获取从独立包种的技能资源,
    /// 因为外围有缓存，用完之后不用释放资源
    /// </summary>
    public Sprite GetSpriteInBundle(int itemTag, GameConst.InABResT resT)
    {
        // Builds the asset name from the tag. Skill items keep the tag, so 10005 gives
        // "pokemon_skill_item_10005.png". Pieces are renumbered: 20005 becomes 100 + 20005 − 20000
        // = 105, giving "pokemon_piece_105.png". Any other resT leaves the name empty.
        string spriteName = string.Empty;
        switch(resT)
        {
            case GameConst.InABResT.kSkillItem:
                spriteName = string.Format("pokemon_skill_item_{0}.png", itemTag);
                break;
            case GameConst.InABResT.kPokemonPiece:
                spriteName = string.Format("pokemon_piece_{0}.png", 100 + itemTag - 20000);
                break;
        }
        
        // Fetches the asset from ResourceManager under "common"; a null result logs an error and
        // returns null.
        Object obj = ResourceManager.Instance.GetLoadedAsset("common", spriteName);
        if (obj == null)
        {
            Debug.LogError("asset not find!!!!");
            return null;
        }
        Sprite spr = obj as Sprite;
        // If the asset is a Texture2D instead of a Sprite, a sprite covering the whole texture is
        // built with its pivot at the bottom-left corner (Vector2.zero). Any other asset type
        // leaves spr null.
        if(spr == null)
        {
            Debug.LogWarning("Direct Create Sprite For Tag : "+ itemTag);
            Texture2D tex = obj as Texture2D;
            if(tex != null)
            {
                spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
            }
        }
        return spr;
    }
    
    /// <summary>
    /// Inspector entry pairing a head icon sprite with its id string.
    /// </summary>
    [System.Serializable]
    public struct GenericHeadIconItem {
        public string id;
        public Sprite sprite;

        public GenericHeadIconItem(string id, Sprite sprite) {
            this.id = id;
            this.sprite = sprite;
        }
    }

    [System.Serializable]
    public struct GenericObjectItem {
        public string name;
        public GameObject data;
    }

    /// <summary>
    /// Serializable so that arrays of these appear in the Inspector as name and sprite pairs.
    /// </summary>
    [System.Serializable]
    public struct GenericSpriteItem {
        public string name;
        public Sprite sprite;
    }

    [System.Serializable]
    public struct GenericTexItem {
        public string name;
        public Texture tex;
    }
}
