/// <summary>
/// The game's shared enumerations. Values that come from the server or the config tables are the
/// numbers those send; the others only need to be distinct.
/// </summary>
public class GameConst
{
    #region 系统
    /// <summary>
    /// The main screen's systems, for red dots and unlocks. RedPointController walks the values
    /// 0..N-1, so they stay without gaps.
    /// </summary>
    public enum SysTag
    {
        kSign,
        kFirstRecharge,
        kDailyMission,
        kMail,
        kFriend,
        kLibrary,
        kShop,
        kBoard,
        kArena,
        kAchievement,
        kPratics,
        KTrainPlan,
        kNewHand,
        kVipOutlet,
        kTradeUnion,
    }

    /// <summary>
    /// The kind of a system message the server sends (system_message_tag).
    /// </summary>
    public enum SystemNotifyMsgType
    {
    }

    /// <summary>
    /// The server's answer to a rename; RenameSensitive..RenameSuccess is the range the name
    /// panel handles.
    /// </summary>
    public enum UpdatePlayerNameResult
    {
        RenameSensitive = -2,
        RenameDuplicated = -1,
        RenameSuccess = 0,
    }

    /// <summary>
    /// Chat channel of a message (the server's channel number).
    /// </summary>
    public enum ChannelType
    {
        kChannelNone = 0,
        kChannelFriend = 1,
        kChannelGlobal = 2,
    }

    /// <summary>
    /// Server item tags the code names: item 2 is gold.
    /// </summary>
    public enum ServerSystemItemType
    {
        Gold = 2,
    }
    #endregion

    #region 道具
    /// <summary>
    /// Rarity, as the tables' "quality" and "rarity" give it: 1 white to 5 orange.
    /// </summary>
    public enum ItemPowerRank
    {
        kWhite = 1,
        kGreen = 2,
        kBlue = 3,
        kPurple = 4,
        kOrange = 5,
    }

    public enum RewardItemType
    {
        SysItem,
        CardItem,
    }

    public enum EquipType
    {
        None = 0,
    }

    /// <summary>
    /// Item sprites kept in the common bundle.
    /// </summary>
    public enum InABResT
    {
        kSkillItem,
        kPokemonPiece,
    }
    #endregion

    #region 商城 支付
    /// <summary>
    /// The mall page MallPanel switches to (first argument of EventEnum.OnUpdateMallBuyGold).
    /// </summary>
    public enum MallPageType
    {
        VipMembber = 1,
        CopperOrder = 2,
        BankOrder = 3,
    }

    /// <summary>
    /// Kind of a payment offer (the server's payment_type).
    /// </summary>
    public enum PaymentType
    {
        None = 0,
        Normal = 1,
        Vip = 2,
        Favour = 3,
        VipOutLet = 4,
    }
    #endregion

    #region 战斗
    /// <summary>
    /// Game mode of a battle (the server's game_mode).
    /// </summary>
    public enum GameMode
    {
        kMatchmakingNormal = 1,
        kMatchmakingBeginnerSolo = 2,
        kMatchmakingMissionSolo = 4,
        kMatchmakingTrainSolo = 5,
        kMatchmakingPracticeSolo = 3,
    }

    /// <summary>
    /// What the player may do now (the server's available action).
    /// </summary>
    public enum BattleAction
    {
        kIdleUse = 1,
        kContinue = 2,
    }

    /// <summary>
    /// Buff kinds; a buff's config tag is 10000 plus its value.
    /// </summary>
    public enum BuffTag
    {
        kBuffPowerUp = 1,
        kBuffPowerDown,
        kBuffArmorUp,
        kBuffArmorDown,
        kBuffHealUp,
        kBuffHealDown,
        kBuffCostUp,
        kBuffCostDown,
        kBuffMaxHpUp,
        kBuffRecover,
        kBuffPosion,
        kBuffCurse,
        kBuffFrightfulPersence,
        kBuffReflectDamage,
        kBuffInviolability,
        kBuffDaze,
        kBuffDisabled,
        kBuffShiled,
        kBuffTaunt,
        kBuffStealth,
        kBuffDoubleAttack,
        kBuffSilence,
        kBuffInvincicle,
        kBuffImmune,
    }

    public enum BattleBehaTag
    {
        kDrill = 1,
        kDelay,
        kWithered,
        kLost,
        kPurify,
        kDispel,
    }

    public enum BattleMindBehaType
    {
        kMaxLifeUp = 1,
    }

    /// <summary>
    /// Who a skill's damage, heal or behaviour reaches (the skill table's "type"; 1 is the target
    /// the player picks).
    /// </summary>
    public enum DamageTargeAndType
    {
        kSltTarge = 1,
        kSelf,
        kAllEnermy,
        kAllAlly,
        kAllExceptSelf,
        kFriendExceptSelf,
        kEmyExceptTarget,
        kFriendExceptTarget,
        KEmyHightHp,
        KEmyLowHp,
        kEmyHightSp,
        kEmyLowSp,
        kAllyHightHp,
        kAllyLowHp,
        kAllyHightSp,
        kAllyLowSp,
    }

    public enum DamageType
    {
        kDamageTypeTire = 1,
    }

    /// <summary>
    /// Damage kinds of a creature skill's damage list (the server's damage type numbers).
    /// </summary>
    public class DmgType
    {
        public const int kDmgTypeAttack = 1;
    }

    /// <summary>
    /// Damage kinds of the skill texts' tokens (N, P, C, F, T, R, K, I).
    /// </summary>
    public enum SkillType
    {
        kDmgTypeNormal = 1,
        kDmgTypePhysics,
        kDmgTypeCrit,
        kDmgTypeFire,
        kDmgTypeThunder,
        kDmgTypeRock,
        kDmgTypePokerDragon,
        kDmgTypeIce,
    }

    /// <summary>
    /// The digit that BattleUtil.GetEffectNumber puts at the hundred-thousands of an effect
    /// number, so each value is one digit.
    /// </summary>
    public enum SkillEffectPrefix
    {
        kGongJi = 1,
        kFaShu = 2,
        kShouJi = 3,
        kLuJing = 4,
    }

    /// <summary>
    /// A creature's pose in battle.
    /// </summary>
    public enum SpringState
    {
        kBattleIdle,
        kComa,
        kDot,
    }
    #endregion

    #region 精灵
    /// <summary>
    /// A creature's role (the creature table's "poke_type").
    /// </summary>
    public enum PokeType
    {
        kDamage = 1,
        kTank,
        kSupport,
        kLegend,
    }

    /// <summary>
    /// A creature's speciality icon; the value is the number in the sprite's name.
    /// </summary>
    public enum PokeIconTag
    {
    }

    /// <summary>
    /// Effect kinds of the creature library texts (the table's "appear_type"; 0 is none, and the
    /// damage kinds 1-4 follow the strength table's damage types).
    /// </summary>
    public enum PokeLibIType
    {
        None = 0,
        NormalDmg = 1,
        PosionDmg = 2,
        CurseDmg = 3,
        FrightFuPressDmg = 4,
        FatigueDmg,
        ReflectDmg,
        KillDmg,
        InviolabilityDmg,
        ArmorUp,
        ArmorDown,
        PowerUp,
        PowerDown,
        HealUp,
        HealDown,
        CostUp,
        CostDown,
        Heal,
        Recover,
        ExDmg,
        ExPerStatueDmg,
        RandomMaxDmg,
        RandomMinDmg,
        ExSputterDmg,
        BuffDaze,
        BuffDisabled,
        BuffShiled,
        BUffTaunt,
        BuffStealth,
        BuffDoubleAttack,
        BuffSilence,
        BuffInvincicle,
        BuffImmune,
        PosionTakeEffect,
        Drill,
        Delay,
        Withered,
        Lost,
        Purify,
        Dispel,
        Enrage,
        DrawCard,
        GetEneryPoint,
        Clearn,
        DisCard,
        LifeIncrease,
        MaxHpModify,
        KillLine,
        kLevelThird,
        kDefaultEff,
    }
    #endregion
}
