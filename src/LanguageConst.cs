public partial class LanguageConst
{
    /// <summary>
    /// Groups the string keys used for single mode, each written as a compile-time const. C# copies
    /// a const value into every assembly that references it, so a changed value only reaches other
    /// assemblies once they are rebuilt. LanguageConst is partial, so its other parts cannot
    /// declare a nested class with the same name, such as SINGLEMODE.
    /// </summary>
    public class SINGLEMODE
    {
        /// <summary>
        /// NAME is written in PascalCase, while every other value in this class is lowercase with
        /// underscores. Keep that split when adding keys, because anything that compares these
        /// strings exactly sees "SingleMode" and "singlemode" as different values.
        /// </summary>
        public const string NAME = "SingleMode";
        /// <summary>
        /// Apart from NAME, each value here is its constant's name in lowercase. For example,
        /// SINGLEMODE_BEGINNER_GYM becomes "singlemode_beginner_gym". Renaming the identifier does
        /// not change the string, so the value must be edited on its own if the key itself has to
        /// change.
        /// </summary>
        public const string SINGLEMODE_BEGINNER_GYM = "singlemode_beginner_gym";
        /// <summary>
        /// The level keys run without a gap from 101001 to 101011, eleven constants in all. Code
        /// that builds a key by joining "singlemode_beginner_level_" with a number finds a matching
        /// constant only inside that range; 101012, for example, has no constant here.
        /// </summary>
        public const string SINGLEMODE_BEGINNER_LEVEL_101001 = "singlemode_beginner_level_101001";
        public const string SINGLEMODE_BEGINNER_LEVEL_101002 = "singlemode_beginner_level_101002";
        public const string SINGLEMODE_BEGINNER_LEVEL_101003 = "singlemode_beginner_level_101003";
        public const string SINGLEMODE_BEGINNER_LEVEL_101004 = "singlemode_beginner_level_101004";
        public const string SINGLEMODE_BEGINNER_LEVEL_101005 = "singlemode_beginner_level_101005";
        public const string SINGLEMODE_BEGINNER_LEVEL_101006 = "singlemode_beginner_level_101006";
        public const string SINGLEMODE_BEGINNER_LEVEL_101007 = "singlemode_beginner_level_101007";
        public const string SINGLEMODE_BEGINNER_LEVEL_101008 = "singlemode_beginner_level_101008";
        public const string SINGLEMODE_BEGINNER_LEVEL_101009 = "singlemode_beginner_level_101009";
        public const string SINGLEMODE_BEGINNER_LEVEL_101010 = "singlemode_beginner_level_101010";
        public const string SINGLEMODE_BEGINNER_LEVEL_101011 = "singlemode_beginner_level_101011";
        /// <summary>
        /// The three star-count keys are listed in alphabetical order of their values (one, three,
        /// two), not in numeric order. An added star key can go wherever the reader expects it,
        /// because member order has no effect on a const.
        /// </summary>
        public const string SINGLEMODE_ONE_STAR_TEXT = "singlemode_one_star_text";
        public const string SINGLEMODE_THREE_STAR_TEXT = "singlemode_three_star_text";
        public const string SINGLEMODE_TWO_STAR_TEXT = "singlemode_two_star_text";
    }

    /// <summary>
    /// Groups the guide keys. NAME is PascalCase like SINGLEMODE's, while the keys below are
    /// lowercase.
    /// </summary>
    public class GUIDEDES
    {
        public const string NAME = "GuideDes";
        /// <summary>
        /// The guide keys carry two numbers, and only the pairs listed exist: 0_1, 1_1, 1_2, 1_4,
        /// 2_2, 2_4, 3_4 and 4_4. A key built from any other pair, such as "guide_1_3", matches
        /// none of these constants.
        /// </summary>
        public const string GUIDE_0_1 = "guide_0_1";
        public const string GUIDE_1_1 = "guide_1_1";
        public const string GUIDE_1_2 = "guide_1_2";
        public const string GUIDE_1_4 = "guide_1_4";
        public const string GUIDE_2_2 = "guide_2_2";
        public const string GUIDE_2_4 = "guide_2_4";
        public const string GUIDE_3_4 = "guide_3_4";
        public const string GUIDE_4_4 = "guide_4_4";
        /// <summary>
        /// GUIDE_BISHA is the only guide key with a word in place of the two numbers, so a loop
        /// that formats "guide_{a}_{b}" never reaches it.
        /// </summary>
        public const string GUIDE_BISHA = "guide_bisha";
    }

    /*充值*/
    public class PAYMENT
    {
        /// <summary>
        /// Groups the payment keys. As in the guide and single-mode groups, NAME is PascalCase.
        /// </summary>
        public const string NAME = "Payment";
        /// <summary>
        /// The numbered sub keys start at 3 and run without a gap to 8. No pay_sub_1 or pay_sub_2
        /// exists here, so a key made from those numbers has no matching constant.
        /// </summary>
        public const string PAY_SUB_3 = "pay_sub_3";
        public const string PAY_SUB_4 = "pay_sub_4";
        public const string PAY_SUB_5 = "pay_sub_5";
        public const string PAY_SUB_6 = "pay_sub_6";
        public const string PAY_SUB_7 = "pay_sub_7";
        public const string PAY_SUB_8 = "pay_sub_8";
        /// <summary>
        /// The three result keys (success, failed, timeout) differ only in their last word. That
        /// lets each outcome of a payment call pick its own text by key.
        /// </summary>
        public const string PAYMENT_SUCCESS = "payment_success";
        public const string PAYMENT_FAILED = "payment_failed";
        public const string PAYMENT_TIMEOUT = "payment_timeout";
    }


    /*
     *七日任务
     */
    public class SEVENDAYMISSION
    {
        /// <summary>
        /// NAME is PascalCase here as well, but the mission keys below have no group prefix:
        /// "chest_full" rather than "sevendaymission_chest_full". Their values do not show which
        /// group they belong to.
        /// </summary>
        public const string NAME = "SevenDayMission";
        public const string CHEST_FULL = "chest_full";
        /// <summary>
        /// Missions 1 to 7 each have three keys, COUNT, DESC and DETAIL_DESC, and the pattern has
        /// no gaps. That makes 21 mission constants plus CHEST_FULL. Adding a mission 8 means
        /// adding all three keys, or else code that formats "mission_{n}_{suffix}" for every suffix
        /// will ask for a key that has no constant.
        /// </summary>
        public const string MISSION_1_COUNT = "mission_1_count";
        public const string MISSION_1_DESC = "mission_1_desc";
        public const string MISSION_1_DETAIL_DESC = "mission_1_detail_desc";
        public const string MISSION_2_COUNT = "mission_2_count";
        public const string MISSION_2_DESC = "mission_2_desc";
        public const string MISSION_2_DETAIL_DESC = "mission_2_detail_desc";
        public const string MISSION_3_COUNT = "mission_3_count";
        public const string MISSION_3_DESC = "mission_3_desc";
        public const string MISSION_3_DETAIL_DESC = "mission_3_detail_desc";
        public const string MISSION_4_COUNT = "mission_4_count";
        public const string MISSION_4_DESC = "mission_4_desc";
        public const string MISSION_4_DETAIL_DESC = "mission_4_detail_desc";
        public const string MISSION_5_COUNT = "mission_5_count";
        public const string MISSION_5_DESC = "mission_5_desc";
        public const string MISSION_5_DETAIL_DESC = "mission_5_detail_desc";
        public const string MISSION_6_COUNT = "mission_6_count";
        public const string MISSION_6_DESC = "mission_6_desc";
        public const string MISSION_6_DETAIL_DESC = "mission_6_detail_desc";
        /// <summary>
        /// Mission 7 is the last numbered mission. A key formatted with n greater than 7 matches
        /// none of these constants.
        /// </summary>
        public const string MISSION_7_COUNT = "mission_7_count";
        public const string MISSION_7_DESC = "mission_7_desc";
        public const string MISSION_7_DETAIL_DESC = "mission_7_detail_desc";
    }

    /*成就*/
    public class ACHIEVEMENT
    {
        /// <summary>
        /// Unlike the groups above, NAME here is all lowercase and equal to the class name in
        /// lowercase. From here to the end of the file, the NAME values follow that lowercase
        /// style, apart from BATTLEBUFFNAME.
        /// </summary>
        public const string NAME = "achievement";
        /// <summary>
        /// The description keys run without a gap from 101 to 134, which is 34 constants. Each one
        /// has a name key with the same number further down. Adding an achievement means adding a
        /// matching pair, so a lookup built from one number finds both strings.
        /// </summary>
        public const string ACHIEVE_DES_101 = "achieve_des_101";
        public const string ACHIEVE_DES_102 = "achieve_des_102";
        public const string ACHIEVE_DES_103 = "achieve_des_103";
        public const string ACHIEVE_DES_104 = "achieve_des_104";
        public const string ACHIEVE_DES_105 = "achieve_des_105";
        public const string ACHIEVE_DES_106 = "achieve_des_106";
        public const string ACHIEVE_DES_107 = "achieve_des_107";
        public const string ACHIEVE_DES_108 = "achieve_des_108";
        public const string ACHIEVE_DES_109 = "achieve_des_109";
        public const string ACHIEVE_DES_110 = "achieve_des_110";
        public const string ACHIEVE_DES_111 = "achieve_des_111";
        public const string ACHIEVE_DES_112 = "achieve_des_112";
        public const string ACHIEVE_DES_113 = "achieve_des_113";
        public const string ACHIEVE_DES_114 = "achieve_des_114";
        public const string ACHIEVE_DES_115 = "achieve_des_115";
        public const string ACHIEVE_DES_116 = "achieve_des_116";
        public const string ACHIEVE_DES_117 = "achieve_des_117";
        public const string ACHIEVE_DES_118 = "achieve_des_118";
        public const string ACHIEVE_DES_119 = "achieve_des_119";
        public const string ACHIEVE_DES_120 = "achieve_des_120";
        public const string ACHIEVE_DES_121 = "achieve_des_121";
        public const string ACHIEVE_DES_122 = "achieve_des_122";
        public const string ACHIEVE_DES_123 = "achieve_des_123";
        public const string ACHIEVE_DES_124 = "achieve_des_124";
        public const string ACHIEVE_DES_125 = "achieve_des_125";
        public const string ACHIEVE_DES_126 = "achieve_des_126";
        public const string ACHIEVE_DES_127 = "achieve_des_127";
        public const string ACHIEVE_DES_128 = "achieve_des_128";
        public const string ACHIEVE_DES_129 = "achieve_des_129";
        public const string ACHIEVE_DES_130 = "achieve_des_130";
        public const string ACHIEVE_DES_131 = "achieve_des_131";
        public const string ACHIEVE_DES_132 = "achieve_des_132";
        public const string ACHIEVE_DES_133 = "achieve_des_133";
        /// <summary>
        /// 134 is the last description number. It pairs with ACHIEVE_NAME_134 at the end of this
        /// class.
        /// </summary>
        public const string ACHIEVE_DES_134 = "achieve_des_134";

        /// <summary>
        /// The name keys repeat the numbers of the description keys above one for one, from 101 to
        /// 134, and differ only in "name" where those have "des".
        /// </summary>
        public const string ACHIEVE_NAME_101 = "achieve_name_101";
        public const string ACHIEVE_NAME_102 = "achieve_name_102";
        public const string ACHIEVE_NAME_103 = "achieve_name_103";
        public const string ACHIEVE_NAME_104 = "achieve_name_104";
        public const string ACHIEVE_NAME_105 = "achieve_name_105";
        public const string ACHIEVE_NAME_106 = "achieve_name_106";
        public const string ACHIEVE_NAME_107 = "achieve_name_107";
        public const string ACHIEVE_NAME_108 = "achieve_name_108";
        public const string ACHIEVE_NAME_109 = "achieve_name_109";
        public const string ACHIEVE_NAME_110 = "achieve_name_110";
        public const string ACHIEVE_NAME_111 = "achieve_name_111";
        public const string ACHIEVE_NAME_112 = "achieve_name_112";
        public const string ACHIEVE_NAME_113 = "achieve_name_113";
        public const string ACHIEVE_NAME_114 = "achieve_name_114";
        public const string ACHIEVE_NAME_115 = "achieve_name_115";
        public const string ACHIEVE_NAME_116 = "achieve_name_116";
        public const string ACHIEVE_NAME_117 = "achieve_name_117";
        public const string ACHIEVE_NAME_118 = "achieve_name_118";
        public const string ACHIEVE_NAME_119 = "achieve_name_119";
        public const string ACHIEVE_NAME_120 = "achieve_name_120";
        public const string ACHIEVE_NAME_121 = "achieve_name_121";
        public const string ACHIEVE_NAME_122 = "achieve_name_122";
        public const string ACHIEVE_NAME_123 = "achieve_name_123";
        public const string ACHIEVE_NAME_124 = "achieve_name_124";
        public const string ACHIEVE_NAME_125 = "achieve_name_125";
        public const string ACHIEVE_NAME_126 = "achieve_name_126";
        public const string ACHIEVE_NAME_127 = "achieve_name_127";
        public const string ACHIEVE_NAME_128 = "achieve_name_128";
        public const string ACHIEVE_NAME_129 = "achieve_name_129";
        public const string ACHIEVE_NAME_130 = "achieve_name_130";
        public const string ACHIEVE_NAME_131 = "achieve_name_131";
        public const string ACHIEVE_NAME_132 = "achieve_name_132";
        public const string ACHIEVE_NAME_133 = "achieve_name_133";
        public const string ACHIEVE_NAME_134 = "achieve_name_134";
    }

    /*公告*/
    public class ANNOUNCEMENT
    {
        /// <summary>
        /// NAME is lowercase. SP_POKEMON_DESC below is the only key in this class that does not
        /// start with "announce_" or "pockmon_".
        /// </summary>
        public const string NAME = "announcement";
        /// <summary>
        /// This value keeps its capital letters ("SP_Pokemon_desc") instead of being the lowercase
        /// form of the constant name. A lookup that compares strings exactly must use this casing.
        /// </summary>
        public const string SP_POKEMON_DESC = "SP_Pokemon_desc";
        /// <summary>
        /// The value repeats the constant name's spelling letter for letter. Any edit to the
        /// spelling has to be made in the string and in the identifier separately.
        /// </summary>
        public const string ANNOUNCE_COMFIRM_DESC = "announce_comfirm_desc";
        public const string ANNOUNCE_DEL_DESC = "announce_del_desc";
        public const string ANNOUNCE_DEL_FAIL = "announce_del_fail";
        public const string ANNOUNCE_RENEW_DESC = "announce_renew_desc";
        public const string ANNOUNCE_RENEW_FAIL = "announce_renew_fail";
        public const string ANNOUNCE_RENEW_SUCCESS = "announce_renew_success";
        public const string ANNOUNCE_REWARD_FAIL = "announce_reward_fail";
        public const string ANNOUNCE_SELECT_DESC = "announce_select_desc";
        /// <summary>
        /// The five select-description keys share the prefix "announce_select_desc" and differ only
        /// in their suffixes. Keep that shared prefix if a new variant is added next to them.
        /// </summary>
        public const string ANNOUNCE_SELECT_DESC_ALREADY_USE = "announce_select_desc_already_use";
        public const string ANNOUNCE_SELECT_DESC_GUDING = "announce_select_desc_guding";
        public const string ANNOUNCE_SELECT_DESC_LV_FALSE = "announce_select_desc_lv_false";
        public const string ANNOUNCE_SELECT_DESC_NULL = "announce_select_desc_null";
        public const string ANNOUNCE_SELECT_DESC_NULL_FALSE = "announce_select_desc_null_false";
        public const string ANNOUNCE_TEAM_FULL = "announce_team_full";
        public const string ANNOUNCE_TEAM_NUM_ADD_DESC = "announce_team_num_add_desc";
        public const string ANNOUNCE_TEAM_NUM_ADD_FAIL = "announce_team_num_add_fail";
        public const string ANNOUNCE_TEAM_NUM_ADD_SUCCESS = "announce_team_num_add_success";
        public const string ANNOUNCE_TEAM_NUM_DESC = "announce_team_num_desc";
        public const string ANNOUNCE_TIME_TEXT1 = "announce_time_text1";
        public const string ANNOUNCE_TIME_TEXT2 = "announce_time_text2";
        /// <summary>
        /// Titles are numbered 1 to 81 with no gaps. They are listed in ordinal string order of
        /// their values, so 10 through 19 come before 2, and 80 and 81 come before 9. A new title
        /// such as 82 goes after 81 and before 9 if this order is kept.
        /// </summary>
        public const string ANNOUNCE_TITLE_1 = "announce_title_1";
        public const string ANNOUNCE_TITLE_10 = "announce_title_10";
        public const string ANNOUNCE_TITLE_11 = "announce_title_11";
        public const string ANNOUNCE_TITLE_12 = "announce_title_12";
        public const string ANNOUNCE_TITLE_13 = "announce_title_13";
        public const string ANNOUNCE_TITLE_14 = "announce_title_14";
        public const string ANNOUNCE_TITLE_15 = "announce_title_15";
        public const string ANNOUNCE_TITLE_16 = "announce_title_16";
        public const string ANNOUNCE_TITLE_17 = "announce_title_17";
        public const string ANNOUNCE_TITLE_18 = "announce_title_18";
        public const string ANNOUNCE_TITLE_19 = "announce_title_19";
        /// <summary>
        /// In string order, "announce_title_2" comes after "announce_title_19" because the
        /// character '2' sorts after '1'. That is why title 2 sits here and not after title 1.
        /// </summary>
        public const string ANNOUNCE_TITLE_2 = "announce_title_2";
        public const string ANNOUNCE_TITLE_20 = "announce_title_20";
        public const string ANNOUNCE_TITLE_21 = "announce_title_21";
        public const string ANNOUNCE_TITLE_22 = "announce_title_22";
        public const string ANNOUNCE_TITLE_23 = "announce_title_23";
        public const string ANNOUNCE_TITLE_24 = "announce_title_24";
        public const string ANNOUNCE_TITLE_25 = "announce_title_25";
        public const string ANNOUNCE_TITLE_26 = "announce_title_26";
        public const string ANNOUNCE_TITLE_27 = "announce_title_27";
        public const string ANNOUNCE_TITLE_28 = "announce_title_28";
        public const string ANNOUNCE_TITLE_29 = "announce_title_29";
        public const string ANNOUNCE_TITLE_3 = "announce_title_3";
        public const string ANNOUNCE_TITLE_30 = "announce_title_30";
        public const string ANNOUNCE_TITLE_31 = "announce_title_31";
        public const string ANNOUNCE_TITLE_32 = "announce_title_32";
        public const string ANNOUNCE_TITLE_33 = "announce_title_33";
        public const string ANNOUNCE_TITLE_34 = "announce_title_34";
        public const string ANNOUNCE_TITLE_35 = "announce_title_35";
        public const string ANNOUNCE_TITLE_36 = "announce_title_36";
        public const string ANNOUNCE_TITLE_37 = "announce_title_37";
        public const string ANNOUNCE_TITLE_38 = "announce_title_38";
        public const string ANNOUNCE_TITLE_39 = "announce_title_39";
        public const string ANNOUNCE_TITLE_4 = "announce_title_4";
        public const string ANNOUNCE_TITLE_40 = "announce_title_40";
        public const string ANNOUNCE_TITLE_41 = "announce_title_41";
        public const string ANNOUNCE_TITLE_42 = "announce_title_42";
        public const string ANNOUNCE_TITLE_43 = "announce_title_43";
        public const string ANNOUNCE_TITLE_44 = "announce_title_44";
        public const string ANNOUNCE_TITLE_45 = "announce_title_45";
        public const string ANNOUNCE_TITLE_46 = "announce_title_46";
        public const string ANNOUNCE_TITLE_47 = "announce_title_47";
        public const string ANNOUNCE_TITLE_48 = "announce_title_48";
        public const string ANNOUNCE_TITLE_49 = "announce_title_49";
        public const string ANNOUNCE_TITLE_5 = "announce_title_5";
        public const string ANNOUNCE_TITLE_50 = "announce_title_50";
        public const string ANNOUNCE_TITLE_51 = "announce_title_51";
        public const string ANNOUNCE_TITLE_52 = "announce_title_52";
        public const string ANNOUNCE_TITLE_53 = "announce_title_53";
        public const string ANNOUNCE_TITLE_54 = "announce_title_54";
        public const string ANNOUNCE_TITLE_55 = "announce_title_55";
        public const string ANNOUNCE_TITLE_56 = "announce_title_56";
        public const string ANNOUNCE_TITLE_57 = "announce_title_57";
        public const string ANNOUNCE_TITLE_58 = "announce_title_58";
        public const string ANNOUNCE_TITLE_59 = "announce_title_59";
        public const string ANNOUNCE_TITLE_6 = "announce_title_6";
        public const string ANNOUNCE_TITLE_60 = "announce_title_60";
        public const string ANNOUNCE_TITLE_61 = "announce_title_61";
        public const string ANNOUNCE_TITLE_62 = "announce_title_62";
        public const string ANNOUNCE_TITLE_63 = "announce_title_63";
        public const string ANNOUNCE_TITLE_64 = "announce_title_64";
        public const string ANNOUNCE_TITLE_65 = "announce_title_65";
        public const string ANNOUNCE_TITLE_66 = "announce_title_66";
        public const string ANNOUNCE_TITLE_67 = "announce_title_67";
        public const string ANNOUNCE_TITLE_68 = "announce_title_68";
        public const string ANNOUNCE_TITLE_69 = "announce_title_69";
        public const string ANNOUNCE_TITLE_7 = "announce_title_7";
        public const string ANNOUNCE_TITLE_70 = "announce_title_70";
        public const string ANNOUNCE_TITLE_71 = "announce_title_71";
        public const string ANNOUNCE_TITLE_72 = "announce_title_72";
        public const string ANNOUNCE_TITLE_73 = "announce_title_73";
        public const string ANNOUNCE_TITLE_74 = "announce_title_74";
        public const string ANNOUNCE_TITLE_75 = "announce_title_75";
        public const string ANNOUNCE_TITLE_76 = "announce_title_76";
        public const string ANNOUNCE_TITLE_77 = "announce_title_77";
        public const string ANNOUNCE_TITLE_78 = "announce_title_78";
        public const string ANNOUNCE_TITLE_79 = "announce_title_79";
        public const string ANNOUNCE_TITLE_8 = "announce_title_8";
        public const string ANNOUNCE_TITLE_80 = "announce_title_80";
        public const string ANNOUNCE_TITLE_81 = "announce_title_81";
        /// <summary>
        /// Title 9 comes last because, in string order, "9" sorts after every key that starts with
        /// 1 to 8, including 80 and 81.
        /// </summary>
        public const string ANNOUNCE_TITLE_9 = "announce_title_9";
        /// <summary>
        /// The two level-demand keys are spelled "pockmon" in both the identifier and the value.
        /// Their text has to be looked up with this exact spelling.
        /// </summary>
        public const string POCKMON_LV_DEMAND1 = "pockmon_lv_demand1";
        public const string POCKMON_LV_DEMAND2 = "pockmon_lv_demand2";
    }

    /*Buff的Desc*/
    public class BUFF_DESC
    {
        /// <summary>
        /// NAME is lowercase with an underscore, the same style as the keys, and matches the class
        /// name in lowercase.
        /// </summary>
        public const string NAME = "buff_desc";
        /// <summary>
        /// Buff tags 10001 to 10024 each have a DESC key and a NAME key, which is 48 constants with
        /// no gaps. The value keeps the constant's word order, with the number between "buff_tag_"
        /// and the suffix, so a key is built as "buff_tag_{id}_desc" or "buff_tag_{id}_name".
        /// </summary>
        public const string BUFF_TAG_10001_DESC = "buff_tag_10001_desc";
        public const string BUFF_TAG_10001_NAME = "buff_tag_10001_name";
        public const string BUFF_TAG_10002_DESC = "buff_tag_10002_desc";
        public const string BUFF_TAG_10002_NAME = "buff_tag_10002_name";
        public const string BUFF_TAG_10003_DESC = "buff_tag_10003_desc";
        public const string BUFF_TAG_10003_NAME = "buff_tag_10003_name";
        public const string BUFF_TAG_10004_DESC = "buff_tag_10004_desc";
        public const string BUFF_TAG_10004_NAME = "buff_tag_10004_name";
        public const string BUFF_TAG_10005_DESC = "buff_tag_10005_desc";
        public const string BUFF_TAG_10005_NAME = "buff_tag_10005_name";
        public const string BUFF_TAG_10006_DESC = "buff_tag_10006_desc";
        public const string BUFF_TAG_10006_NAME = "buff_tag_10006_name";
        public const string BUFF_TAG_10007_DESC = "buff_tag_10007_desc";
        public const string BUFF_TAG_10007_NAME = "buff_tag_10007_name";
        public const string BUFF_TAG_10008_DESC = "buff_tag_10008_desc";
        public const string BUFF_TAG_10008_NAME = "buff_tag_10008_name";
        public const string BUFF_TAG_10009_DESC = "buff_tag_10009_desc";
        public const string BUFF_TAG_10009_NAME = "buff_tag_10009_name";
        public const string BUFF_TAG_10010_DESC = "buff_tag_10010_desc";
        public const string BUFF_TAG_10010_NAME = "buff_tag_10010_name";
        public const string BUFF_TAG_10011_DESC = "buff_tag_10011_desc";
        public const string BUFF_TAG_10011_NAME = "buff_tag_10011_name";
        public const string BUFF_TAG_10012_DESC = "buff_tag_10012_desc";
        public const string BUFF_TAG_10012_NAME = "buff_tag_10012_name";
        public const string BUFF_TAG_10013_DESC = "buff_tag_10013_desc";
        public const string BUFF_TAG_10013_NAME = "buff_tag_10013_name";
        public const string BUFF_TAG_10014_DESC = "buff_tag_10014_desc";
        public const string BUFF_TAG_10014_NAME = "buff_tag_10014_name";
        public const string BUFF_TAG_10015_DESC = "buff_tag_10015_desc";
        public const string BUFF_TAG_10015_NAME = "buff_tag_10015_name";
        public const string BUFF_TAG_10016_DESC = "buff_tag_10016_desc";
        public const string BUFF_TAG_10016_NAME = "buff_tag_10016_name";
        public const string BUFF_TAG_10017_DESC = "buff_tag_10017_desc";
        public const string BUFF_TAG_10017_NAME = "buff_tag_10017_name";
        public const string BUFF_TAG_10018_DESC = "buff_tag_10018_desc";
        public const string BUFF_TAG_10018_NAME = "buff_tag_10018_name";
        public const string BUFF_TAG_10019_DESC = "buff_tag_10019_desc";
        public const string BUFF_TAG_10019_NAME = "buff_tag_10019_name";
        public const string BUFF_TAG_10020_DESC = "buff_tag_10020_desc";
        public const string BUFF_TAG_10020_NAME = "buff_tag_10020_name";
        public const string BUFF_TAG_10021_DESC = "buff_tag_10021_desc";
        public const string BUFF_TAG_10021_NAME = "buff_tag_10021_name";
        public const string BUFF_TAG_10022_DESC = "buff_tag_10022_desc";
        public const string BUFF_TAG_10022_NAME = "buff_tag_10022_name";
        public const string BUFF_TAG_10023_DESC = "buff_tag_10023_desc";
        public const string BUFF_TAG_10023_NAME = "buff_tag_10023_name";
        public const string BUFF_TAG_10024_DESC = "buff_tag_10024_desc";
        /// <summary>
        /// 10024 is the last buff tag. A key formatted with a higher id matches none of these
        /// constants.
        /// </summary>
        public const string BUFF_TAG_10024_NAME = "buff_tag_10024_name";
    }

    /*按钮点击提示*/
    public class BUTTON_CLICK_TIPS
    {
        /// <summary>
        /// NAME is lowercase and equal to the class name in lowercase. The keys below use several
        /// prefixes (friend_, ranking_, sign_, skill_, star_, sys_, test_, text_) instead of one
        /// shared prefix.
        /// </summary>
        public const string NAME = "button_click_tips";
        /// <summary>
        /// The two friend button keys differ only in their last word, chat or fight.
        /// </summary>
        public const string FRIEND_BUTTON_CHAT = "friend_button_chat";
        public const string FRIEND_BUTTON_FIGHT = "friend_button_fight";
        public const string RANKING_FIRST_WIN_BUTTON = "ranking_first_win_button";
        public const string SIGN_BUTTON_GET_REWARD = "sign_button_get_reward";
        public const string SIGN_BUTTON_SIGN = "sign_button_sign";
        public const string SKILL_CARD_INFO = "skill_card_info";
        public const string SKILL_DETAIL_BUTTON_UNLOCK = "skill_detail_button_unlock";
        public const string STAR_CHEST_BUTTON_RENEW = "star_chest_button_renew";
        public const string SYS_CANNOT_UNLOCK_MIND_ACHIEVEMENT = "sys_cannot_unlock_mind_achievement";//尚未开放
        /// <summary>
        /// Each key in this run shares the prefix "sys_cannot_unlock_mind_" and ends in one word
        /// for a feature. There are ten, running from achievement to train in alphabetical order,
        /// and each identifier spells that word the same way as its value.
        /// </summary>
        public const string SYS_CANNOT_UNLOCK_MIND_DAILY = "sys_cannot_unlock_mind_daily";
        public const string SYS_CANNOT_UNLOCK_MIND_FRIEND = "sys_cannot_unlock_mind_friend";
        public const string SYS_CANNOT_UNLOCK_MIND_GONGGAO = "sys_cannot_unlock_mind_gonggao";
        public const string SYS_CANNOT_UNLOCK_MIND_MALL = "sys_cannot_unlock_mind_mall";
        public const string SYS_CANNOT_UNLOCK_MIND_MONIZHAN = "sys_cannot_unlock_mind_monizhan";
        public const string SYS_CANNOT_UNLOCK_MIND_POKEMON = "sys_cannot_unlock_mind_pokemon";
        public const string SYS_CANNOT_UNLOCK_MIND_RANKING = "sys_cannot_unlock_mind_ranking";
        public const string SYS_CANNOT_UNLOCK_MIND_SIGIN = "sys_cannot_unlock_mind_sigin";
        public const string SYS_CANNOT_UNLOCK_MIND_SOCIETY = "sys_cannot_unlock_mind_society";
        public const string SYS_CANNOT_UNLOCK_MIND_TRAIN = "sys_cannot_unlock_mind_train";
        /// <summary>
        /// These last three keys do not share the prefixes of the keys above them. Like the rest of
        /// the class, each value is its constant's name in lowercase.
        /// </summary>
        public const string TEST_CONFIG = "test_config";
        public const string TEXT_EXPLORE_AUTO_UNCHECK = "text_explore_auto_uncheck";
        public const string TEXT_FUNCTION_FALSE = "text_function_false";
    }

    /*宝箱*/
    public class CHEST
    {
        /// <summary>
        /// NAME is lowercase. The four keys below start with "text_", not with the group name.
        /// </summary>
        public const string NAME = "chest";
        /// <summary>
        /// The plain key and the key ending in "_desc" share the stem "text_point_chest_num". The
        /// two star-chest tips differ only in their trailing digit, 1 or 2.
        /// </summary>
        public const string TEXT_POINT_CHEST_NUM = "text_point_chest_num";
        public const string TEXT_POINT_CHEST_NUM_DESC = "text_point_chest_num_desc";
        public const string TEXT_STAR_CHEST_TIPS1 = "text_star_chest_tips1";
        public const string TEXT_STAR_CHEST_TIPS2 = "text_star_chest_tips2";
    }

    /*战斗UI的描述文本*/
    public class BATTLEBUFFNAME
    {
        /// <summary>
        /// NAME is PascalCase here, unlike the lowercase NAME of BATTLE below. Most values in this
        /// class keep capital letters after "battle_buff_", so they are not simply the constant
        /// names in lowercase.
        /// </summary>
        public const string NAME = "BattleBuffName";
        /// <summary>
        /// The value writes Cost with a capital letter, while the identifier is all capitals. A
        /// lookup that compares strings exactly must use this mixed casing.
        /// </summary>
        public const string BATTLE_BUFF_COST = "battle_buff_Cost";
        public const string BATTLE_BUFF_DAZE = "battle_buff_Daze";
        public const string BATTLE_BUFF_DISABLED = "battle_buff_Disabled";
        public const string BATTLE_BUFF_DOUBLE_ATTACK = "battle_buff_Double_Attack";
        public const string BATTLE_BUFF_FRIGHTFUL_PRESENCE = "battle_buff_Frightful_Presence";
        public const string BATTLE_BUFF_HOT = "battle_buff_Hot";
        public const string BATTLE_BUFF_IMMUNE = "battle_buff_Immune";
        public const string BATTLE_BUFF_INVINCIBLE = "battle_buff_Invincible";
        public const string BATTLE_BUFF_MAXHP = "battle_buff_MaxHp";
        public const string BATTLE_BUFF_REFLECT = "battle_buff_Reflect";
        /// <summary>
        /// The identifier and the value spell "Sheild" the same way. A lookup needs this exact
        /// spelling and casing.
        /// </summary>
        public const string BATTLE_BUFF_SHEILD = "battle_buff_Sheild";
        public const string BATTLE_BUFF_SILENCE = "battle_buff_Silence";
        public const string BATTLE_BUFF_STEALTH = "battle_buff_Stealth";
        public const string BATTLE_BUFF_TAUNT = "battle_buff_Taunt";
        /// <summary>
        /// From armor on, the suffixes are lowercase. This class therefore has two casing styles,
        /// and only the exact stored string matches.
        /// </summary>
        public const string BATTLE_BUFF_ARMOR = "battle_buff_armor";
        public const string BATTLE_BUFF_CURSE = "battle_buff_curse";
        public const string BATTLE_BUFF_HEAL = "battle_buff_heal";
        public const string BATTLE_BUFF_INVIOLABILITY = "battle_buff_inviolability";
        public const string BATTLE_BUFF_POISON = "battle_buff_poison";
        /// <summary>
        /// The constants are sorted by ordinal order of their values. Capital letters sort before
        /// lowercase ones, which is why Cost through Taunt come before armor through power.
        /// </summary>
        public const string BATTLE_BUFF_POWER = "battle_buff_power";
    }

    public class BATTLE
    {
        /// <summary>
        /// NAME is lowercase. Many keys here start with "battle_" as the BATTLEBUFFNAME values do,
        /// and BATTLE_BUFF_LIMIT below even starts with "battle_buff_". So the value prefix alone
        /// does not tell which class a key belongs to.
        /// </summary>
        public const string NAME = "battle";
        /// <summary>
        /// This value is all lowercase, and it matches none of the values in BATTLEBUFFNAME even
        /// though both start with "battle_buff_".
        /// </summary>
        public const string BATTLE_BUFF_LIMIT = "battle_buff_limit";
        public const string BATTLE_CARD_GET_FALSE_DESC = "battle_card_get_false_desc";
        public const string BATTLE_CARD_USE_FAIL_COST_TEXT = "battle_card_use_fail_cost_text";
        public const string BATTLE_CARD_USE_FAIL_HIDE = "battle_card_use_fail_hide";
        public const string BATTLE_CARD_USE_FAIL_TAUNT = "battle_card_use_fail_taunt";
        /// <summary>
        /// The identifier and the value share the spelling "roud". The string has to be looked up
        /// exactly as written.
        /// </summary>
        public const string BATTLE_CARD_USE_ROUD_FAIL_TEXT = "battle_card_use_roud_fail_text";
        public const string BATTLE_COMPLETE_TIPS = "battle_complete_tips";
        public const string BATTLE_FEE_NOT_ENOUGH = "battle_fee_not_enough";
        public const string BATTLE_FIRST_STATE_DESC = "battle_first_state_desc";
        public const string BATTLE_GAME_START = "battle_game_start";
        /// <summary>
        /// This key and BATTLE_SPENOUTH_BUT_NOT_AVILABLE_ACTION below both end in
        /// "not_avilable_action", spelled the same way in identifier and value. They are separate
        /// keys and can resolve to different text.
        /// </summary>
        public const string BATTLE_NOT_AVILABLE_ACTION = "battle_not_avilable_action";
        public const string BATTLE_PLEASE_PICK_A_TUNT_POKE = "battle_please_pick_a_tunt_poke";
        public const string BATTLE_POKE_CAN_NOT_SLT = "battle_poke_can_not_slt";
        public const string BATTLE_ROUND_COUNTER = "battle_round_counter";
        public const string BATTLE_ROUND_EVE_TEXT = "battle_round_eve_text";
        public const string BATTLE_ROUND_FATAL_BATTLE_TEXT = "battle_round_fatal_battle_text";
        public const string BATTLE_ROUND_TIRES_TEXT = "battle_round_tires_text";
        public const string BATTLE_SECOND_STATE_DESC = "battle_second_state_desc";
        public const string BATTLE_SP_NOT_ENOUGH = "battle_sp_not_enough";
        public const string BATTLE_THIRD_STATE_DESC = "battle_third_state_desc";
        /// <summary>
        /// The two turn-end keys differ only in their trailing digit, so a key built as
        /// "battle_turn_end_{n}" matches a constant only when n is 1 or 2.
        /// </summary>
        public const string BATTLE_TURN_END_1 = "battle_turn_end_1";
        public const string BATTLE_TURN_END_2 = "battle_turn_end_2";
        public const string BATTLE_WAIT_POKE_ACTION_READY = "battle_wait_poke_action_ready";
        /// <summary>
        /// The last four keys come after BATTLE_WAIT_POKE_ACTION_READY and are not in alphabetical
        /// order with the keys above. Member order has no effect on a const, so this changes no
        /// behaviour.
        /// </summary>
        public const string BATTLE_SPENOUTH_BUT_NOT_AVILABLE_ACTION = "battle_spenouth_but_not_avilable_action";
        public const string BATTLE_HANDCARD_USE_FAIL = "battle_handcard_use_fail";
        public const string BATTLE_MY_TURN = "battle_my_turn";
        /// <summary>
        /// This key pairs with BATTLE_MY_TURN. The identifier and the value share the spelling
        /// "enery", and a lookup must use that exact string.
        /// </summary>
        public const string BATTLE_ENERY_TURN = "battle_enery_turn";
    }
}
