public partial class LanguageConst {
	public partial class ITEM_DESC {
		/// <summary>
		/// The constructor is empty, so creating an ITEM_DESC instance runs no code and sets no
		/// fields here.
		/// </summary>
		public ITEM_DESC() {
		}
	}
	
	/// <summary>
	/// MAIL holds only compile-time string constants. C# copies each const value into every
	/// assembly that references it at build time, so changing a value here takes effect elsewhere
	/// only after those callers are rebuilt. NAME is the group's own key, and its value is the
	/// class name in lower case, as in every nested class in this file.
	/// </summary>
	public class MAIL {
		public const string NAME = "mail";
		/// <summary>
		/// The fail and success keys differ only in their middle word. Both are plain strings, so
		/// passing one where the other is meant compiles without error and simply yields the other
		/// key.
		/// </summary>
		public const string MAIL_DEL_FAIL_TIP = "mail_del_fail_tip";
		public const string MAIL_DEL_SUCCESSFUL_TIP = "mail_del_successful_tip";
		/// <summary>
		/// The empty public constructor has nothing to set up. Const members are implicitly static,
		/// so callers read MAIL.NAME or MAIL.MAIL_DEL_FAIL_TIP directly, and an instance gives
		/// access to nothing more.
		/// </summary>
		public MAIL() {
		}
	}
	
	/// <summary>
	/// MALL follows the same pattern as the other nested classes. Each constant name is mostly its
	/// value upper-cased, with a few keys that keep capitals inside the value. Because callers
	/// receive the string and never the name, a value must be copied exactly, including its case.
	/// </summary>
	public class MALL {
		public const string NAME = "mall";
		/// <summary>
		/// This value begins with a capital letter and spells "Eqic" exactly as shown. The four
		/// chest keys are the only values in MALL that start upper-case, so lower-casing a key
		/// before use would no longer match these strings.
		/// </summary>
		public const string EQIC_CHEST = "Eqic_chest";
		public const string LEGEND_CHEST = "Legend_chest";
		public const string NORMAL_CHEST = "Normal_chest";
		public const string RARE_CHEST = "Rare_chest";
		/// <summary>
		/// The duration key stands apart from the numbered intro keys. It carries no number, so
		/// code that walks the intro keys by index will not reach it.
		/// </summary>
		public const string MALL_ACTIVE_POKEBALL_DURATION = "mall_active_pokeball_duration";
		/// <summary>
		/// The intro keys run 1 to 3 with no zero entry. An index counted from zero has to be
		/// shifted by one before it matches a suffix here.
		/// </summary>
		public const string MALL_ACTIVE_POKEBALL_INTRO_1 = "mall_active_pokeball_intro_1";
		public const string MALL_ACTIVE_POKEBALL_INTRO_2 = "mall_active_pokeball_intro_2";
		public const string MALL_ACTIVE_POKEBALL_INTRO_3 = "mall_active_pokeball_intro_3";
		public const string MALL_BALL_FIRST_BUY_DISCOUNT = "mall_ball_first_buy_discount";
		public const string MALL_BANK_LABEL = "mall_bank_label";
		/// <summary>
		/// The MALL_COPPER_NUM keys form an unbroken run from 1 to 6, six keys in all. A value of 0
		/// or 7 has no constant in this class.
		/// </summary>
		public const string MALL_COPPER_NUM_1 = "mall_copper_num_1";
		public const string MALL_COPPER_NUM_2 = "mall_copper_num_2";
		public const string MALL_COPPER_NUM_3 = "mall_copper_num_3";
		public const string MALL_COPPER_NUM_4 = "mall_copper_num_4";
		public const string MALL_COPPER_NUM_5 = "mall_copper_num_5";
		public const string MALL_COPPER_NUM_6 = "mall_copper_num_6";
		public const string MALL_GOLD_EXCHANGE_LABEL = "mall_gold_exchange_label";
		public const string MALL_MEMBER_FEATURE_LABEL = "mall_member_feature_label";
		public const string MALL_POKEBALL_LABEL = "mall_pokeball_label";
		/// <summary>
		/// The MALL_DISCOUNT_ITEM suffixes fall into three separate runs: 1–4, 101–104 and 111–117,
		/// fifteen keys in total. Numbers between the runs, such as 5, 105 or 110, have no constant
		/// here.
		/// </summary>
		public const string MALL_DISCOUNT_ITEM_1 = "mall_discount_item_1";
		public const string MALL_DISCOUNT_ITEM_2 = "mall_discount_item_2";
		public const string MALL_DISCOUNT_ITEM_3 = "mall_discount_item_3";
		public const string MALL_DISCOUNT_ITEM_4 = "mall_discount_item_4";
		public const string MALL_DISCOUNT_ITEM_101 = "mall_discount_item_101";
		public const string MALL_DISCOUNT_ITEM_102 = "mall_discount_item_102";
		public const string MALL_DISCOUNT_ITEM_103 = "mall_discount_item_103";
		public const string MALL_DISCOUNT_ITEM_104 = "mall_discount_item_104";
		public const string MALL_DISCOUNT_ITEM_111 = "mall_discount_item_111";
		public const string MALL_DISCOUNT_ITEM_112 = "mall_discount_item_112";
		public const string MALL_DISCOUNT_ITEM_113 = "mall_discount_item_113";
		public const string MALL_DISCOUNT_ITEM_114 = "mall_discount_item_114";
		public const string MALL_DISCOUNT_ITEM_115 = "mall_discount_item_115";
		public const string MALL_DISCOUNT_ITEM_116 = "mall_discount_item_116";
		public const string MALL_DISCOUNT_ITEM_117 = "mall_discount_item_117";
		public const string MALL_SPECIAL_ITEM_LABEL = "mall_special_item_label";
		/// <summary>
		/// The value keeps an upper-case T inside "limitTime", but the all-capitals constant name
		/// hides that. Rebuilding this key by lower-casing the name would give a different string
		/// than the one declared.
		/// </summary>
		public const string MALL_SPECIAL_ITEM_LIMITTIME_LONG = "mall_special_item_limitTime_long";
		public const string MALL_SPECIAL_ITEM_LIMITTIME_SHORT = "mall_special_item_limitTime_short";
		public const string MALL_SPECIAL_ITEM_LONGTIME = "mall_special_item_longtime";
		/// <summary>
		/// This is a single key with no numeric suffix, unlike the numbered runs elsewhere in MALL.
		/// </summary>
		public const string MALL_SPECIAL_ITEM_MAX_BUYCOUNT = "mall_special_item_max_buycount";
		public const string MALL_SPECIAL_SHOP_LABEL = "mall_special_shop_label";
		public const string MALL_VIP_ENDTIME = "mall_vip_endtime";
		/// <summary>
		/// The VIP feature keys run 1 to 3, like the pokeball intro keys. An index from 0 must
		/// again be shifted by one to match.
		/// </summary>
		public const string MALL_VIP_FEATURE_1 = "mall_vip_feature_1";
		public const string MALL_VIP_FEATURE_2 = "mall_vip_feature_2";
		public const string MALL_VIP_FEATURE_3 = "mall_vip_feature_3";
		/// <summary>
		/// The month-card and week-card cost keys are two distinct strings. Swapping them compiles
		/// without complaint and simply selects the other key.
		/// </summary>
		public const string MALL_VIP_MONTHCARD_COST = "mall_vip_monthcard_cost";
		public const string MALL_VIP_NONE = "mall_vip_none";
		public const string MALL_VIP_WEEKCARD_COST = "mall_vip_weekcard_cost";
		public MALL() {
		}
	}
	
	/// <summary>
	/// NUMBER_PATTERN holds NUM_0 through NUM_10 plus NUM_2_SPECIAL, twelve keys besides NAME. They
	/// are declared in string order, so num_10 sits between num_1 and num_2. Declaration order has
	/// no effect on const values.
	/// </summary>
	public class NUMBER_PATTERN {
		public const string NAME = "number_pattern";
		public const string NUM_0 = "num_0";
		public const string NUM_1 = "num_1";
		/// <summary>
		/// NUM_10 is the highest numbered key, so the plain run covers 0 to 10 inclusive, eleven
		/// keys. A larger number has no constant here.
		/// </summary>
		public const string NUM_10 = "num_10";
		public const string NUM_2 = "num_2";
		/// <summary>
		/// NUM_2_SPECIAL is a separate key from NUM_2, and both exist side by side. Code choosing
		/// the key for 2 therefore has two different strings available and must name the one it
		/// wants.
		/// </summary>
		public const string NUM_2_SPECIAL = "num_2_special";
		public const string NUM_3 = "num_3";
		public const string NUM_4 = "num_4";
		public const string NUM_5 = "num_5";
		public const string NUM_6 = "num_6";
		public const string NUM_7 = "num_7";
		public const string NUM_8 = "num_8";
		public const string NUM_9 = "num_9";
		public NUMBER_PATTERN() {
		}
	}
	
	/// <summary>
	/// PLAYERINFO keys mostly begin with "player_", but the title key begins with "playerinfo_". A
	/// key's prefix therefore does not always equal this class's NAME plus an underscore.
	/// </summary>
	public class PLAYERINFO {
		public const string NAME = "playerinfo";
		public const string PLAYER_ACHI_LV = "player_achi_lv";
		public const string PLAYER_CARD_ADD = "player_card_add";
		/// <summary>
		/// The constant name and its value share the exact spelling "charateristic". A text search
		/// for either one finds the other.
		/// </summary>
		public const string PLAYER_CHARATERISTIC_TIPS = "player_charateristic_tips";
		public const string PLAYER_EVOL_ADD = "player_evol_add";
		public const string PLAYER_EXP_ADD = "player_exp_add";
		public const string PLAYER_GOLD_ADD = "player_gold_add";
		/// <summary>
		/// The three level-achievement chest keys share a stem and differ only in their ending:
		/// none, _preview or _title. Each must be used whole.
		/// </summary>
		public const string PLAYER_LEVEL_ACHIEVEMENT_CHEST = "player_level_achievement_chest";
		public const string PLAYER_LEVEL_ACHIEVEMENT_CHEST_PREVIEW = "player_level_achievement_chest_preview";
		public const string PLAYER_LEVEL_ACHIEVEMENT_CHEST_TITLE = "player_level_achievement_chest_title";
		public const string PLAYER_LEVEL_POKEMON_PREVIEW = "player_level_pokemon_preview";
		public const string PLAYER_LEVEL_POKEMON_PREVIEW_TITLE = "player_level_pokemon_preview_title";
		public const string PLAYER_LEVEL_REWARD = "player_level_reward";
		public const string PLAYER_LEVEL_SYSTEM_UNLOCK_PREVIEW = "player_level_system_unlock_preview";
		public const string PLAYER_LEVEL_UNLOCK_POKEMON = "player_level_unlock_pokemon";
		public const string PLAYER_LEVEL_UNLOCK_POKEMON_MORE = "player_level_unlock_pokemon_more";
		public const string PLAYER_RANK_SCORE = "player_rank_score";
		public const string PLAYER_SKIN_CHANGE_BUTTON = "player_skin_change_button";
		public const string PLAYER_STATISTICS = "player_statistics";
		public const string PLAYER_TOTAL_NUM = "player_total_num";
		/// <summary>
		/// The PLAYER_UNLOCK_SYSTEM_NAME keys form an unbroken run from 1 to 15. They are listed in
		/// string order, so 10 to 15 appear between 1 and 2. No key exists for 0 or 16.
		/// </summary>
		public const string PLAYER_UNLOCK_SYSTEM_NAME_1 = "player_unlock_system_name_1";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_10 = "player_unlock_system_name_10";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_11 = "player_unlock_system_name_11";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_12 = "player_unlock_system_name_12";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_13 = "player_unlock_system_name_13";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_14 = "player_unlock_system_name_14";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_15 = "player_unlock_system_name_15";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_2 = "player_unlock_system_name_2";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_3 = "player_unlock_system_name_3";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_4 = "player_unlock_system_name_4";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_5 = "player_unlock_system_name_5";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_6 = "player_unlock_system_name_6";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_7 = "player_unlock_system_name_7";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_8 = "player_unlock_system_name_8";
		public const string PLAYER_UNLOCK_SYSTEM_NAME_9 = "player_unlock_system_name_9";
		public const string PLAYER_WIN_PERFECT = "player_win_perfect";
		public const string PLAYER_WIN_RATE = "player_win_rate";
		public const string PLAYER_WIN_STREAK = "player_win_streak";
		/// <summary>
		/// PLAYERINFO_TITLE is the only key here with the "playerinfo_" prefix. It lies outside
		/// every numbered run in the class.
		/// </summary>
		public const string PLAYERINFO_TITLE = "playerinfo_title";
		public PLAYERINFO() {
		}
	}
	
	/// <summary>
	/// POCKMON_NAME uses NAME for the group key "pockmon_name", spelled exactly as shown. The
	/// NAME_-prefixed constants are the entries of the group, so NAME and, say, NAME_1010 are
	/// different kinds of key despite the shared prefix.
	/// </summary>
	public class POCKMON_NAME {
		public const string NAME = "pockmon_name";
		/// <summary>
		/// The entry suffixes are four-digit numbers from 1010 to 1380 with gaps, 74 entries in
		/// all. For example, 1010–1012 is followed directly by 1020, and 1050 has no constant, so
		/// the list does not describe a complete numeric range.
		/// </summary>
		public const string NAME_1010 = "name_1010";
		public const string NAME_1011 = "name_1011";
		public const string NAME_1012 = "name_1012";
		public const string NAME_1020 = "name_1020";
		public const string NAME_1030 = "name_1030";
		public const string NAME_1031 = "name_1031";
		public const string NAME_1032 = "name_1032";
		public const string NAME_1040 = "name_1040";
		public const string NAME_1041 = "name_1041";
		public const string NAME_1042 = "name_1042";
		public const string NAME_1060 = "name_1060";
		public const string NAME_1061 = "name_1061";
		public const string NAME_1062 = "name_1062";
		public const string NAME_1070 = "name_1070";
		public const string NAME_1071 = "name_1071";
		public const string NAME_1072 = "name_1072";
		public const string NAME_1080 = "name_1080";
		public const string NAME_1081 = "name_1081";
		public const string NAME_1082 = "name_1082";
		public const string NAME_1090 = "name_1090";
		public const string NAME_1091 = "name_1091";
		public const string NAME_1092 = "name_1092";
		public const string NAME_1100 = "name_1100";
		public const string NAME_1101 = "name_1101";
		public const string NAME_1110 = "name_1110";
		public const string NAME_1111 = "name_1111";
		public const string NAME_1112 = "name_1112";
		public const string NAME_1120 = "name_1120";
		public const string NAME_1121 = "name_1121";
		public const string NAME_1130 = "name_1130";
		public const string NAME_1131 = "name_1131";
		public const string NAME_1140 = "name_1140";
		public const string NAME_1141 = "name_1141";
		public const string NAME_1160 = "name_1160";
		public const string NAME_1161 = "name_1161";
		public const string NAME_1162 = "name_1162";
		public const string NAME_1170 = "name_1170";
		public const string NAME_1171 = "name_1171";
		public const string NAME_1172 = "name_1172";
		public const string NAME_1180 = "name_1180";
		public const string NAME_1181 = "name_1181";
		public const string NAME_1190 = "name_1190";
		public const string NAME_1191 = "name_1191";
		public const string NAME_1200 = "name_1200";
		public const string NAME_1201 = "name_1201";
		public const string NAME_1202 = "name_1202";
		public const string NAME_1210 = "name_1210";
		public const string NAME_1211 = "name_1211";
		public const string NAME_1212 = "name_1212";
		public const string NAME_1230 = "name_1230";
		public const string NAME_1231 = "name_1231";
		public const string NAME_1232 = "name_1232";
		public const string NAME_1240 = "name_1240";
		public const string NAME_1241 = "name_1241";
		/// <summary>
		/// 1250, 1270 and 1280 each stand alone with no neighbouring number in the 1250–1280 span.
		/// Suffixes are not grouped in threes throughout the class.
		/// </summary>
		public const string NAME_1250 = "name_1250";
		public const string NAME_1270 = "name_1270";
		public const string NAME_1280 = "name_1280";
		public const string NAME_1290 = "name_1290";
		public const string NAME_1291 = "name_1291";
		public const string NAME_1292 = "name_1292";
		public const string NAME_1310 = "name_1310";
		public const string NAME_1311 = "name_1311";
		public const string NAME_1312 = "name_1312";
		public const string NAME_1330 = "name_1330";
		public const string NAME_1331 = "name_1331";
		public const string NAME_1340 = "name_1340";
		public const string NAME_1341 = "name_1341";
		public const string NAME_1350 = "name_1350";
		public const string NAME_1351 = "name_1351";
		public const string NAME_1360 = "name_1360";
		public const string NAME_1361 = "name_1361";
		public const string NAME_1370 = "name_1370";
		public const string NAME_1371 = "name_1371";
		public const string NAME_1380 = "name_1380";
		public POCKMON_NAME() {
		}
	}
	
	/// <summary>
	/// POKEMON_CHARACTERISTIC holds three numbered families: ADV_1–12, DIS_1–12 and SPECIAL_1–19,
	/// forty-three keys besides NAME. Each family is sorted by string, so 10 to 12 come before 2.
	/// </summary>
	public class POKEMON_CHARACTERISTIC {
		public const string NAME = "pokemon_characteristic";
		/// <summary>
		/// ADV and DIS both run from 1 to 12. A given number therefore has a key in each of these
		/// two families.
		/// </summary>
		public const string ADV_1 = "adv_1";
		public const string ADV_10 = "adv_10";
		public const string ADV_11 = "adv_11";
		public const string ADV_12 = "adv_12";
		public const string ADV_2 = "adv_2";
		public const string ADV_3 = "adv_3";
		public const string ADV_4 = "adv_4";
		public const string ADV_5 = "adv_5";
		public const string ADV_6 = "adv_6";
		public const string ADV_7 = "adv_7";
		public const string ADV_8 = "adv_8";
		public const string ADV_9 = "adv_9";
		public const string DIS_1 = "dis_1";
		public const string DIS_10 = "dis_10";
		public const string DIS_11 = "dis_11";
		public const string DIS_12 = "dis_12";
		public const string DIS_2 = "dis_2";
		public const string DIS_3 = "dis_3";
		public const string DIS_4 = "dis_4";
		public const string DIS_5 = "dis_5";
		public const string DIS_6 = "dis_6";
		public const string DIS_7 = "dis_7";
		public const string DIS_8 = "dis_8";
		public const string DIS_9 = "dis_9";
		/// <summary>
		/// SPECIAL runs to 19, while ADV and DIS stop at 12. A number from 13 to 19 has a SPECIAL
		/// key but no ADV or DIS key in this class.
		/// </summary>
		public const string SPECIAL_1 = "special_1";
		public const string SPECIAL_10 = "special_10";
		public const string SPECIAL_11 = "special_11";
		public const string SPECIAL_12 = "special_12";
		public const string SPECIAL_13 = "special_13";
		public const string SPECIAL_14 = "special_14";
		public const string SPECIAL_15 = "special_15";
		public const string SPECIAL_16 = "special_16";
		public const string SPECIAL_17 = "special_17";
		public const string SPECIAL_18 = "special_18";
		public const string SPECIAL_19 = "special_19";
		public const string SPECIAL_2 = "special_2";
		public const string SPECIAL_3 = "special_3";
		public const string SPECIAL_4 = "special_4";
		public const string SPECIAL_5 = "special_5";
		public const string SPECIAL_6 = "special_6";
		public const string SPECIAL_7 = "special_7";
		public const string SPECIAL_8 = "special_8";
		public const string SPECIAL_9 = "special_9";
		public POKEMON_CHARACTERISTIC() {
		}
	}
	
	/// <summary>
	/// POKEMON_LIBRARY mixes several value prefixes, including "text_", "pokemon_" and
	/// "cardBreak_". Code cannot tell a key belongs to this class from its prefix alone.
	/// </summary>
	public class POKEMON_LIBRARY {
		public const string NAME = "pokemon_library";
		/// <summary>
		/// The value keeps an internal capital B in "cardBreak", which the upper-case constant name
		/// does not show. Lower-casing the name would not reproduce this string.
		/// </summary>
		public const string CARDBREAK_LV_UP = "cardBreak_lv_up";
		public const string POKEMON_UNLOCK_NOTIFICATION = "pokemon_unlock_notification";
		public const string TEXT_AWAKE = "text_awake";
		public const string TEXT_BREAK_COST_TEXT = "text_break_cost_text";
		public const string TEXT_CARD_UPGRADE_MAX_LEVEL = "text_card_upgrade_max_level";
		public const string TEXT_CARD_UPGRADE_MAX_PLAYER_LEVEL = "text_card_upgrade_max_player_level";
		public const string TEXT_EVOLUTION_POKE_LV = "text_evolution_poke_lv";
		public const string TEXT_EVOLUTION_POKE_RANK = "text_evolution_poke_rank";
		public const string TEXT_EVOLUTION_POKE_STR = "text_evolution_poke_str";
		public const string TEXT_FAILURE_GENERAL = "text_failure_general";
		public const string TEXT_LEVEL = "text_level";
		public const string TEXT_LOCK = "text_lock";
		public const string TEXT_POKEMON_AWAKE_LIFE_DES = "text_pokemon_awake_life_des";
		public const string TEXT_POKEMON_AWAKE_SKILL_DES = "text_pokemon_awake_skill_des";
		/// <summary>
		/// TEXT_POKEMON_LOCK_101 through _138 form an unbroken run of 38 keys. A number outside
		/// 101–138 has no numbered lock key here.
		/// </summary>
		public const string TEXT_POKEMON_LOCK_101 = "text_pokemon_lock_101";
		public const string TEXT_POKEMON_LOCK_102 = "text_pokemon_lock_102";
		public const string TEXT_POKEMON_LOCK_103 = "text_pokemon_lock_103";
		public const string TEXT_POKEMON_LOCK_104 = "text_pokemon_lock_104";
		public const string TEXT_POKEMON_LOCK_105 = "text_pokemon_lock_105";
		public const string TEXT_POKEMON_LOCK_106 = "text_pokemon_lock_106";
		public const string TEXT_POKEMON_LOCK_107 = "text_pokemon_lock_107";
		public const string TEXT_POKEMON_LOCK_108 = "text_pokemon_lock_108";
		public const string TEXT_POKEMON_LOCK_109 = "text_pokemon_lock_109";
		public const string TEXT_POKEMON_LOCK_110 = "text_pokemon_lock_110";
		public const string TEXT_POKEMON_LOCK_111 = "text_pokemon_lock_111";
		public const string TEXT_POKEMON_LOCK_112 = "text_pokemon_lock_112";
		public const string TEXT_POKEMON_LOCK_113 = "text_pokemon_lock_113";
		public const string TEXT_POKEMON_LOCK_114 = "text_pokemon_lock_114";
		public const string TEXT_POKEMON_LOCK_115 = "text_pokemon_lock_115";
		public const string TEXT_POKEMON_LOCK_116 = "text_pokemon_lock_116";
		public const string TEXT_POKEMON_LOCK_117 = "text_pokemon_lock_117";
		public const string TEXT_POKEMON_LOCK_118 = "text_pokemon_lock_118";
		public const string TEXT_POKEMON_LOCK_119 = "text_pokemon_lock_119";
		public const string TEXT_POKEMON_LOCK_120 = "text_pokemon_lock_120";
		public const string TEXT_POKEMON_LOCK_121 = "text_pokemon_lock_121";
		public const string TEXT_POKEMON_LOCK_122 = "text_pokemon_lock_122";
		public const string TEXT_POKEMON_LOCK_123 = "text_pokemon_lock_123";
		public const string TEXT_POKEMON_LOCK_124 = "text_pokemon_lock_124";
		public const string TEXT_POKEMON_LOCK_125 = "text_pokemon_lock_125";
		public const string TEXT_POKEMON_LOCK_126 = "text_pokemon_lock_126";
		public const string TEXT_POKEMON_LOCK_127 = "text_pokemon_lock_127";
		public const string TEXT_POKEMON_LOCK_128 = "text_pokemon_lock_128";
		public const string TEXT_POKEMON_LOCK_129 = "text_pokemon_lock_129";
		public const string TEXT_POKEMON_LOCK_130 = "text_pokemon_lock_130";
		public const string TEXT_POKEMON_LOCK_131 = "text_pokemon_lock_131";
		public const string TEXT_POKEMON_LOCK_132 = "text_pokemon_lock_132";
		public const string TEXT_POKEMON_LOCK_133 = "text_pokemon_lock_133";
		public const string TEXT_POKEMON_LOCK_134 = "text_pokemon_lock_134";
		public const string TEXT_POKEMON_LOCK_135 = "text_pokemon_lock_135";
		public const string TEXT_POKEMON_LOCK_136 = "text_pokemon_lock_136";
		public const string TEXT_POKEMON_LOCK_137 = "text_pokemon_lock_137";
		public const string TEXT_POKEMON_LOCK_138 = "text_pokemon_lock_138";
		/// <summary>
		/// TEXT_POKEMON_LOCK_DEFAULT is the one lock key with a word instead of a number. It does
		/// not fall inside the 101–138 run.
		/// </summary>
		public const string TEXT_POKEMON_LOCK_DEFAULT = "text_pokemon_lock_default";
		public const string TEXT_POKEMON_POWER_OVERVIEW = "text_pokemon_power_overview";
		/// <summary>
		/// The constant name repeats the value's spelling, "strenght" and "lable", letter for
		/// letter. A search by either finds the other.
		/// </summary>
		public const string TEXT_POKEMON_STRENGHT_MAX_LABLE = "text_pokemon_strenght_max_lable";
		public const string TEXT_PROP_LV_MAX = "text_prop_lv_max";
		public const string TEXT_PROP_LV_MAX_DESC = "text_prop_lv_max_desc";
		public const string TEXT_STRENGTH_BTN_LABEL = "text_strength_btn_label";
		public const string TEXT_STROKE_CARD_UPGRADE_LABEL = "text_stroke_card_upgrade_label";
		public const string TEXT_UNLOCK_AWAKE = "text_unlock_awake";
		public const string TEXT_UNLOCK_EVOLUTION = "text_unlock_evolution";
		public const string TEXT_UNLOCK_ITEM = "text_unlock_item";
		public const string TEXT_UNLOCK_STRENGTH = "text_unlock_strength";
		/// <summary>
		/// "upgrate" is spelled identically in name and value for this key and the next one.
		/// </summary>
		public const string TEXT_UPGRATE_COST_TEXT = "text_upgrate_cost_text";
		public const string TEXT_UPGRATE_EQUIPMENT = "text_upgrate_equipment";
		public const string TEXT_JUEXING = "text_juexing";
		/// <summary>
		/// TEXT_MAX is a bare key, distinct from TEXT_PROP_LV_MAX and TEXT_CARD_MAXLV, which share
		/// the word but are separate strings.
		/// </summary>
		public const string TEXT_MAX = "text_max";
		public const string TEXT_AWAKE_DONE = "text_awake_done";
		public const string TEXT_AWAKE_IN_LEVEL = "text_awake_in_level";
		public const string TEXT_CARD_MAXLV = "text_card_maxlv";
		public POKEMON_LIBRARY() {
		}
	}
	
	/// <summary>
	/// POKEMON_LIBRARY_TEXT keys mostly end either in a number after an underscore or in the word
	/// "extra". One value begins with a capital letter. The trailing number does not make keys
	/// unique on its own.
	/// </summary>
	public class POKEMON_LIBRARY_TEXT {
		public const string NAME = "pokemon_library_text";
		/// <summary>
		/// This value starts with an upper-case S, unlike the lower-case constant values around it.
		/// The string must be copied exactly, not rebuilt from the constant name.
		/// </summary>
		public const string SPU_DMG_40 = "Spu_dmg_40";
		public const string ARMOR_DOWN_EXTRA = "armor_down_extra";
		public const string BUKEQINFAN_27 = "bukeqinfan_27";
		public const string CHAOFENG_20 = "chaofeng_20";
		public const string CHIXUHUIFU_23 = "chixuhuifu_23";
		public const string DEBUFF_EXTRA = "debuff_extra";
		public const string DRAW_44 = "draw_44";
		public const string DU_EXTRA = "du_extra";
		/// <summary>
		/// The DU_ keys share a stem, and each ending (extra, extra_armor_down, extra_heal,
		/// extra_times, times) names a separate string.
		/// </summary>
		public const string DU_EXTRA_ARMOR_DOWN = "du_extra_armor_down";
		public const string DU_EXTRA_HEAL = "du_extra_heal";
		public const string DU_EXTRA_TIMES = "du_extra_times";
		public const string DU_TIMES = "du_times";
		public const string DUFA_26 = "dufa_26";
		public const string ENERGY_EXTRA_ATTACK = "energy_extra_attack";
		public const string ENRAGE_EXTRA = "enrage_extra";
		public const string ENRAGE_EXTRA_LIFE = "enrage_extra_life";
		/// <summary>
		/// The EX_ suffixes are five-digit numbers from 10010 to 10104 with gaps, fourteen keys.
		/// For example, 10044 is followed by 10087, and 10102 has no constant.
		/// </summary>
		public const string EX_10010 = "ex_10010";
		public const string EX_10014 = "ex_10014";
		public const string EX_10016 = "ex_10016";
		public const string EX_10044 = "ex_10044";
		public const string EX_10087 = "ex_10087";
		public const string EX_10094 = "ex_10094";
		public const string EX_10095 = "ex_10095";
		public const string EX_10096 = "ex_10096";
		public const string EX_10097 = "ex_10097";
		public const string EX_10098 = "ex_10098";
		public const string EX_10099 = "ex_10099";
		public const string EX_10100 = "ex_10100";
		public const string EX_10101 = "ex_10101";
		public const string EX_10104 = "ex_10104";
		public const string EX_DMG_38 = "ex_dmg_38";
		public const string FANTANSHANGHAI_5 = "fantanshanghai_5";
		public const string HIT_EXTRA = "hit_extra";
		public const string HUDUN_19 = "hudun_19";
		/// <summary>
		/// This key and JIANSHAOGONGJI_12 both end in 12 but are different strings. In this class
		/// the trailing number alone does not single out a key.
		/// </summary>
		public const string JIANSHAOFANGYU_12 = "jianshaofangyu_12";
		public const string JIANSHAOFEIYONG_16 = "jianshaofeiyong_16";
		public const string JIANSHAOGONGJI_12 = "jianshaogongji_12";
		public const string JIANSHAOZHILIAO_14 = "jianshaozhiliao_14";
		public const string JINGHUA_33 = "jinghua_33";
		public const string JINU_43 = "jinu_43";
		public const string KILL_EXTRA = "kill_extra";
		public const string KUWEI_31 = "kuwei_31";
		public const string LIFEINCREASE_35 = "lifeincrease_35";
		public const string MIANYI_28 = "mianyi_28";
		public const string POWER_DOWN_EXTRA = "power_down_extra";
		public const string POWER_EXTRA = "power_extra";
		/// <summary>
		/// POWER_EXTRA, POWER_EXTRA_1 and POWER_EXTRA_2 are three separate keys. The unnumbered one
		/// is not an alias for either numbered one.
		/// </summary>
		public const string POWER_EXTRA_1 = "power_extra_1";
		public const string POWER_EXTRA_2 = "power_extra_2";
		public const string POWER_UP_EXTRA = "power_up_extra";
		public const string PUTONGSHANGHAI_1 = "putongshanghai_1";
		public const string QISHI_EXTRA_ATTACK = "qishi_extra_attack";
		public const string QISHIXIONGMENG_4 = "qishixiongmeng_4";
		public const string QUSAN_34 = "qusan_34";
		/// <summary>
		/// The max and min keys end in 41 and 42, consecutive numbers for a pair of keys that are
		/// separate strings.
		/// </summary>
		public const string RAN_DMG_MAX_41 = "ran_dmg_max_41";
		public const string RAN_DMG_MIN_42 = "ran_dmg_min_42";
		public const string SHUIMIAN_18 = "shuimian_18";
		public const string TAKEENERGY_45 = "takeenergy_45";
		public const string TANHUAN_EXTRA = "tanhuan_extra";
		public const string TANHUAN_EXTRA_2 = "tanhuan_extra_2";
		/// <summary>
		/// The TARGET_ suffixes are 1, 2, 4, 6 and 11–16, ten keys in all. A number such as 3 or 5
		/// has no TARGET constant.
		/// </summary>
		public const string TARGET_1 = "target_1";
		public const string TARGET_11 = "target_11";
		public const string TARGET_12 = "target_12";
		public const string TARGET_13 = "target_13";
		public const string TARGET_14 = "target_14";
		public const string TARGET_15 = "target_15";
		public const string TARGET_16 = "target_16";
		public const string TARGET_4 = "target_4";
		public const string TARGET_6 = "target_6";
		/// <summary>
		/// TARGET_2 is declared after TARGET_6, out of the string order used for the other TARGET
		/// keys. Const declaration order has no effect on values or lookups by name.
		/// </summary>
		public const string TARGET_2 = "target_2";
		public const string ZENGJIAFANGYU_9 = "zengjiafangyu_9";
		public const string ZENGJIAFEIYONG_15 = "zengjiafeiyong_15";
		public const string ZENGJIAGONGJI_11 = "zengjiagongji_11";
		public const string ZENGJIAZHILIAO_13 = "zengjiazhiliao_13";
		public const string ZENGJIAZUIDASHENGMINGZHI_36 = "zengjiazuidashengmingzhi_36";
		public const string ZHILIAO_22 = "zhiliao_22";
		public const string ZHONGDU_2 = "zhongdu_2";
		public const string YANCHI_30 = "yanchi_30";
		public const string ZUZHOU_3 = "zuzhou_3";
		public POKEMON_LIBRARY_TEXT() {
		}
	}
	
	/// <summary>
	/// PRACTICE_GROUND holds an unbroken run of PRACTICE_NAME keys from 1 to 21, in string order,
	/// plus two unnumbered level-description keys.
	/// </summary>
	public class PRACTICE_GROUND {
		public const string NAME = "practice_ground";
		public const string LV_DES = "lv_des";
		public const string PRACTICE_NAME_1 = "practice_name_1";
		public const string PRACTICE_NAME_10 = "practice_name_10";
		public const string PRACTICE_NAME_11 = "practice_name_11";
		public const string PRACTICE_NAME_12 = "practice_name_12";
		public const string PRACTICE_NAME_13 = "practice_name_13";
		public const string PRACTICE_NAME_14 = "practice_name_14";
		public const string PRACTICE_NAME_15 = "practice_name_15";
		public const string PRACTICE_NAME_16 = "practice_name_16";
		public const string PRACTICE_NAME_17 = "practice_name_17";
		public const string PRACTICE_NAME_18 = "practice_name_18";
		public const string PRACTICE_NAME_19 = "practice_name_19";
		public const string PRACTICE_NAME_2 = "practice_name_2";
		public const string PRACTICE_NAME_20 = "practice_name_20";
		public const string PRACTICE_NAME_21 = "practice_name_21";
		public const string PRACTICE_NAME_3 = "practice_name_3";
		public const string PRACTICE_NAME_4 = "practice_name_4";
		public const string PRACTICE_NAME_5 = "practice_name_5";
		public const string PRACTICE_NAME_6 = "practice_name_6";
		public const string PRACTICE_NAME_7 = "practice_name_7";
		public const string PRACTICE_NAME_8 = "practice_name_8";
		public const string PRACTICE_NAME_9 = "practice_name_9";
		/// <summary>
		/// UNLOCK_LV_DES and LV_DES share the ending "lv_des" but are separate strings. Neither one
		/// falls back to the other.
		/// </summary>
		public const string UNLOCK_LV_DES = "unlock_lv_des";
		public PRACTICE_GROUND() {
		}
	}
	
	/// <summary>
	/// RANKING values use several prefixes: "chapter_", "ranking_", "tips_" and "stadium_". The
	/// class a key is declared in cannot be recovered from the key text itself.
	/// </summary>
	public class RANKING {
		public const string NAME = "ranking";
		/// <summary>
		/// The CHAPTER title keys run 1 to 9 with no zero. The ranking level keys below start at 0,
		/// so the two runs need different offsets when derived from the same index.
		/// </summary>
		public const string CHAPTER_1_TITLE = "chapter_1_title";
		public const string CHAPTER_2_TITLE = "chapter_2_title";
		public const string CHAPTER_3_TITLE = "chapter_3_title";
		public const string CHAPTER_4_TITLE = "chapter_4_title";
		public const string CHAPTER_5_TITLE = "chapter_5_title";
		public const string CHAPTER_6_TITLE = "chapter_6_title";
		public const string CHAPTER_7_TITLE = "chapter_7_title";
		public const string CHAPTER_8_TITLE = "chapter_8_title";
		public const string CHAPTER_9_TITLE = "chapter_9_title";
		/// <summary>
		/// The two chapter-unlock keys differ only in desc versus tips. Both sit outside the
		/// numbered chapter run.
		/// </summary>
		public const string CHAPTER_UNLOCK_LEVEL_DESC = "chapter_unlock_level_desc";
		public const string CHAPTER_UNLOCK_LEVEL_TIPS = "chapter_unlock_level_tips";
		public const string RANKING_ACTIVITY_TIME = "ranking_activity_time";
		public const string RANKING_INFO_RATE_TEXT = "ranking_info_rate_text";
		public const string RANKING_INFO_TIME_TEXT = "ranking_info_time_text";
		public const string RANKING_INFO_TOTALNUM_TEXT = "ranking_info_totalnum_text";
		public const string RANKING_INFO_TOTALWIN_TEXT = "ranking_info_totalwin_text";
		/// <summary>
		/// RANKING_LEVEL_NAME_TEXT runs from 0 to 5, six keys. For example, a zero-based index of 5
		/// maps to the last key, and 6 has none.
		/// </summary>
		public const string RANKING_LEVEL_NAME_TEXT_0 = "ranking_level_name_text_0";
		public const string RANKING_LEVEL_NAME_TEXT_1 = "ranking_level_name_text_1";
		public const string RANKING_LEVEL_NAME_TEXT_2 = "ranking_level_name_text_2";
		public const string RANKING_LEVEL_NAME_TEXT_3 = "ranking_level_name_text_3";
		public const string RANKING_LEVEL_NAME_TEXT_4 = "ranking_level_name_text_4";
		public const string RANKING_LEVEL_NAME_TEXT_5 = "ranking_level_name_text_5";
		/// <summary>
		/// The "purchus" spelling in this value is shared by three other keys in this class, the
		/// two purchase-text keys and the x4 tip. Each must be matched letter for letter.
		/// </summary>
		public const string RANKING_MALL_PURCHUS_NUM = "ranking_mall_purchus_num";
		public const string RANKING_MALL_SOLDOUT = "ranking_mall_soldout";
		public const string RANKING_PURCHUS_FALSE_TEXT = "ranking_purchus_false_text";
		public const string RANKING_PURCHUS_TEXT = "ranking_purchus_text";
		public const string RANKING_REWARD_CHEST_CHANGE = "ranking_reward_chest_change";
		public const string RANKING_REWARD_CHEST_FULL = "ranking_reward_chest_full";
		public const string RANKING_REWARD_NUM_TEXT = "ranking_reward_num_text";
		public const string RANKING_SEASON_DESC_YEAR_MONTH_DAY = "ranking_season_desc_year_month_day";
		public const string RANKING_SELECT_POKEMON_ALREADY_SELECT = "ranking_select_pokemon_already_select";
		public const string RANKING_WAITING_REWARD_NUM = "ranking_waiting_reward_num";
		public const string TIPS_PURCHUS_X4_SUCCESS = "tips_purchus_x4_success";
		public const string STADIUM_MALL_RARE = "stadium_mall_rare";
		public RANKING() {
		}
	}
	
	/// <summary>
	/// SIGN holds three keys besides NAME. None is numbered, so each is used only by its own
	/// constant.
	/// </summary>
	public class SIGN {
		public const string NAME = "sign";
		public const string TEXT_TOTAL_SIGN_NUM = "text_total_sign_num";
		public const string TIPS_GET_TOTAL_REWARD_FALSE = "tips_get_total_reward_false";
		public const string TIPS_SIGN_FALSE = "tips_sign_false";
		public SIGN() {
		}
	}
}
