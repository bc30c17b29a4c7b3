public partial class LanguageConst{
    /// <summary>
    /// name:技能描述
    /// </summary>
    public partial class SKILL_DESC {
    }
    /// <summary>
    /// name:skin
    /// </summary>
    public class SKIN {
        /// <summary>
        /// Each value is its constant's name in lower case. These are const, so their values are
        /// compiled into the code that uses them; changing a value needs those callers rebuilt.
        /// </summary>
        public const string NAME = "skin";
		/// <summary>
		/// Three SKIN_NAME keys and three matching SKIN_UNLOCK keys, numbered 1 to 3. The same
		/// number pairs a name with its unlock text.
		/// </summary>
		public const string SKIN_NAME_1 = "skin_name_1";
		public const string SKIN_NAME_2 = "skin_name_2";
		public const string SKIN_NAME_3 = "skin_name_3";
		public const string SKIN_UNLOCK_1 = "skin_unlock_1";
		public const string SKIN_UNLOCK_2 = "skin_unlock_2";
		public const string SKIN_UNLOCK_3 = "skin_unlock_3";
    }
    /// <summary>
    /// name:solo_mission
    /// </summary>
    public class SOLO_MISSION {
        /// <summary>
        /// Holds several numbered key families, each in lower case and spelled exactly as its
        /// constant.
        /// </summary>
        public const string NAME = "solo_mission";
		public const string BADGE_DESC_1 = "badge_desc_1";
		public const string BADGE_UNLOCK_LABLE = "badge_unlock_lable";
		/// <summary>
		/// BAGGE_NAME_TEXT runs from 1 to 15 with no gaps. Member order does not matter for const
		/// fields, so 15 sitting between 6 and 7 changes nothing.
		/// </summary>
		public const string BAGGE_NAME_TEXT_1 = "bagge_name_text_1";
		public const string BAGGE_NAME_TEXT_10 = "bagge_name_text_10";
		public const string BAGGE_NAME_TEXT_11 = "bagge_name_text_11";
		public const string BAGGE_NAME_TEXT_12 = "bagge_name_text_12";
		public const string BAGGE_NAME_TEXT_13 = "bagge_name_text_13";
		public const string BAGGE_NAME_TEXT_14 = "bagge_name_text_14";
		public const string BAGGE_NAME_TEXT_2 = "bagge_name_text_2";
		public const string BAGGE_NAME_TEXT_3 = "bagge_name_text_3";
		public const string BAGGE_NAME_TEXT_4 = "bagge_name_text_4";
		public const string BAGGE_NAME_TEXT_5 = "bagge_name_text_5";
		public const string BAGGE_NAME_TEXT_6 = "bagge_name_text_6";
		public const string BAGGE_NAME_TEXT_15 = "bagge_name_text_15";
		public const string BAGGE_NAME_TEXT_7 = "bagge_name_text_7";
		public const string BAGGE_NAME_TEXT_8 = "bagge_name_text_8";
		public const string BAGGE_NAME_TEXT_9 = "bagge_name_text_9";
		public const string BAGGE_REMAIN_NUM_LABLE = "bagge_remain_num_lable";
		/// <summary>
		/// LEGUE_NAME_TEXT runs from 1 to 6, followed by two unlock labels.
		/// </summary>
		public const string LEGUE_NAME_TEXT_1 = "legue_name_text_1";
		public const string LEGUE_NAME_TEXT_2 = "legue_name_text_2";
		public const string LEGUE_NAME_TEXT_3 = "legue_name_text_3";
		public const string LEGUE_NAME_TEXT_4 = "legue_name_text_4";
		public const string LEGUE_NAME_TEXT_5 = "legue_name_text_5";
		public const string LEGUE_NAME_TEXT_6 = "legue_name_text_6";
		public const string LEGUE_UNLOCK_LABEL = "legue_unlock_label";
		public const string LEGUE_UNLOCK_REMAIN_LABLE = "legue_unlock_remain_lable";
		public const string MISION_UNLOCK_NOTIFY_LABLE = "mision_unlock_notify_lable";
		/// <summary>
		/// Two runs of ten keys: 10101 to 10110 and 10201 to 10210.
		/// </summary>
		public const string MISSION_NAME_TEXT_10101 = "mission_name_text_10101";
		public const string MISSION_NAME_TEXT_10102 = "mission_name_text_10102";
		public const string MISSION_NAME_TEXT_10103 = "mission_name_text_10103";
		public const string MISSION_NAME_TEXT_10104 = "mission_name_text_10104";
		public const string MISSION_NAME_TEXT_10105 = "mission_name_text_10105";
		public const string MISSION_NAME_TEXT_10106 = "mission_name_text_10106";
		public const string MISSION_NAME_TEXT_10107 = "mission_name_text_10107";
		public const string MISSION_NAME_TEXT_10108 = "mission_name_text_10108";
		public const string MISSION_NAME_TEXT_10109 = "mission_name_text_10109";
		public const string MISSION_NAME_TEXT_10110 = "mission_name_text_10110";
		public const string MISSION_NAME_TEXT_10201 = "mission_name_text_10201";
		public const string MISSION_NAME_TEXT_10202 = "mission_name_text_10202";
		public const string MISSION_NAME_TEXT_10203 = "mission_name_text_10203";
		public const string MISSION_NAME_TEXT_10204 = "mission_name_text_10204";
		public const string MISSION_NAME_TEXT_10205 = "mission_name_text_10205";
		public const string MISSION_NAME_TEXT_10206 = "mission_name_text_10206";
		public const string MISSION_NAME_TEXT_10207 = "mission_name_text_10207";
		public const string MISSION_NAME_TEXT_10208 = "mission_name_text_10208";
		public const string MISSION_NAME_TEXT_10209 = "mission_name_text_10209";
		public const string MISSION_NAME_TEXT_10210 = "mission_name_text_10210";
		/// <summary>
		/// MISSION_OPPONENT_NAME_TEXT covers 1 to 10 with no gaps.
		/// </summary>
		public const string MISSION_OPPONENT_NAME_TEXT_1 = "mission_opponent_name_text_1";
		public const string MISSION_OPPONENT_NAME_TEXT_10 = "mission_opponent_name_text_10";
		public const string MISSION_OPPONENT_NAME_TEXT_2 = "mission_opponent_name_text_2";
		public const string MISSION_OPPONENT_NAME_TEXT_3 = "mission_opponent_name_text_3";
		public const string MISSION_OPPONENT_NAME_TEXT_4 = "mission_opponent_name_text_4";
		public const string MISSION_OPPONENT_NAME_TEXT_5 = "mission_opponent_name_text_5";
		public const string MISSION_OPPONENT_NAME_TEXT_6 = "mission_opponent_name_text_6";
		public const string MISSION_OPPONENT_NAME_TEXT_7 = "mission_opponent_name_text_7";
		public const string MISSION_OPPONENT_NAME_TEXT_8 = "mission_opponent_name_text_8";
		public const string MISSION_OPPONENT_NAME_TEXT_9 = "mission_opponent_name_text_9";
		/// <summary>
		/// Two word families: 1001 to 1010, which is ten keys, and 101001 to 101011, which is
		/// eleven.
		/// </summary>
		public const string MISSION_OPPONENT_WORD_1001 = "mission_opponent_word_1001";
		public const string MISSION_OPPONENT_WORD_1002 = "mission_opponent_word_1002";
		public const string MISSION_OPPONENT_WORD_1003 = "mission_opponent_word_1003";
		public const string MISSION_OPPONENT_WORD_1004 = "mission_opponent_word_1004";
		public const string MISSION_OPPONENT_WORD_1005 = "mission_opponent_word_1005";
		public const string MISSION_OPPONENT_WORD_1006 = "mission_opponent_word_1006";
		public const string MISSION_OPPONENT_WORD_1007 = "mission_opponent_word_1007";
		public const string MISSION_OPPONENT_WORD_1008 = "mission_opponent_word_1008";
		public const string MISSION_OPPONENT_WORD_1009 = "mission_opponent_word_1009";
		public const string MISSION_OPPONENT_WORD_1010 = "mission_opponent_word_1010";
		public const string MISSION_OPPONENT_WORD_101001 = "mission_opponent_word_101001";
		public const string MISSION_OPPONENT_WORD_101002 = "mission_opponent_word_101002";
		public const string MISSION_OPPONENT_WORD_101003 = "mission_opponent_word_101003";
		public const string MISSION_OPPONENT_WORD_101004 = "mission_opponent_word_101004";
		public const string MISSION_OPPONENT_WORD_101005 = "mission_opponent_word_101005";
		public const string MISSION_OPPONENT_WORD_101006 = "mission_opponent_word_101006";
		public const string MISSION_OPPONENT_WORD_101007 = "mission_opponent_word_101007";
		public const string MISSION_OPPONENT_WORD_101008 = "mission_opponent_word_101008";
		public const string MISSION_OPPONENT_WORD_101009 = "mission_opponent_word_101009";
		public const string MISSION_OPPONENT_WORD_101010 = "mission_opponent_word_101010";
		public const string MISSION_OPPONENT_WORD_101011 = "mission_opponent_word_101011";
		/// <summary>
		/// A single key in this group with no number suffix apart from the two labels.
		/// </summary>
		public const string MISSION_POKEMON_LOST = "mission_pokemon_lost";
    }
    /// <summary>
    /// name:技能强度
    /// </summary>
    public class STRENTH {
        /// <summary>
        /// Key strings for this group's text, most prefixed TEXT_. The value of each is the
        /// lower-case form of the constant's name.
        /// </summary>
        public const string NAME = "strenth";
		public const string TEXT_ADD = "text_add";
		public const string TEXT_ARMOR_MODIFY_ADD = "text_armor_modify_add";
		public const string TEXT_ARMOR_MODIFY_REDUCE = "text_armor_modify_reduce";
		public const string TEXT_COST_MODIFY_ADD = "text_cost_modify_add";
		public const string TEXT_COST_MODIFY_REDUCE = "text_cost_modify_reduce";
		/// <summary>
		/// TEXT_DMG_LIST runs from 1 to 8. Only a single key is shown for the extra, per-status and
		/// sputtering variants.
		/// </summary>
		public const string TEXT_DMG_EXTRA_LIST_1 = "text_dmg_extra_list_1";
		public const string TEXT_DMG_LIST_1 = "text_dmg_list_1";
		public const string TEXT_DMG_LIST_2 = "text_dmg_list_2";
		public const string TEXT_DMG_LIST_3 = "text_dmg_list_3";
		public const string TEXT_DMG_LIST_4 = "text_dmg_list_4";
		public const string TEXT_DMG_LIST_5 = "text_dmg_list_5";
		public const string TEXT_DMG_LIST_6 = "text_dmg_list_6";
		public const string TEXT_DMG_LIST_7 = "text_dmg_list_7";
		public const string TEXT_DMG_LIST_8 = "text_dmg_list_8";
		/// <summary>
		/// ADD and REDUCE keys come in pairs for damage, cost, armor and heal modifiers.
		/// </summary>
		public const string TEXT_DMG_MODIFY_1_ADD = "text_dmg_modify_1_add";
		public const string TEXT_DMG_MODIFY_1_REDUCE = "text_dmg_modify_1_reduce";
		public const string TEXT_DMG_MODIFY_PER_STATUS_1 = "text_dmg_modify_per_status_1";
		public const string TEXT_HEAL = "text_heal";
		public const string TEXT_HEAL_MODIFY_ADD = "text_heal_modify_add";
		public const string TEXT_HEAL_MODIFY_REDUCE = "text_heal_modify_reduce";
		public const string TEXT_KILL_HP = "text_kill_hp";
		public const string TEXT_LIFE = "text_life";
		public const string TEXT_MAX_HP_MODIFY = "text_max_hp_modify";
		public const string TEXT_POINT = "text_point";
		/// <summary>
		/// The random-damage keys come as a MIN and MAX pair, both with suffix 1.
		/// </summary>
		public const string TEXT_RANDOM_DMG_MAX_1 = "text_random_dmg_max_1";
		public const string TEXT_RANDOM_DMG_MIN_1 = "text_random_dmg_min_1";
		public const string TEXT_RECOVER = "text_recover";
		public const string TEXT_SPUTTERING_DMG_LIST_1 = "text_sputtering_dmg_list_1";
    }
    /// <summary>
    /// name:text_awake_mission
    /// </summary>
    public class TEXT_AWAKE_MISSION {
        /// <summary>
        /// Keys for this group, including four COST_5 keys numbered 1 to 4.
        /// </summary>
        public const string NAME = "text_awake_mission";
		public const string COST_5_1 = "cost_5_1";
		public const string COST_5_2 = "cost_5_2";
		public const string COST_5_3 = "cost_5_3";
		public const string COST_5_4 = "cost_5_4";
		/// <summary>
		/// The PROGRESS_1 keys each name a condition. Two conditions also have a _2 variant:
		/// COMPLETE_BATTLE and WIN_BATTLE.
		/// </summary>
		public const string PROGRESS_1_COMPLETE_BATTLE = "progress_1_complete_battle";
		public const string PROGRESS_1_COMPLETE_BATTLE_2 = "progress_1_complete_battle_2";
		public const string PROGRESS_1_COMPLETE_MISSION = "progress_1_complete_mission";
		public const string PROGRESS_1_COMPLETE_PRACTICE = "progress_1_complete_practice";
		public const string PROGRESS_1_COMPLETE_TRAIN = "progress_1_complete_train";
		public const string PROGRESS_1_COMPLETE_VICTORY = "progress_1_complete_victory";
		public const string PROGRESS_1_POKEMON_DEFEAT = "progress_1_pokemon_defeat";
		public const string PROGRESS_1_SELF_ALIVE = "progress_1_self_alive";
		public const string PROGRESS_1_WIN_BATTLE = "progress_1_win_battle";
		public const string PROGRESS_1_WIN_BATTLE_2 = "progress_1_win_battle_2";
		public const string PROGRESS_1_WIN_BATTLE_AND_ALIVE = "progress_1_win_battle_and_alive";
		public const string RANK_3 = "rank_3";
		public const string SKILL_2 = "skill_2";
		public const string STRENTH_4 = "strenth_4";
    }
    /// <summary>
    /// name:训练
    /// </summary>
    public class TRAIN {
        /// <summary>
        /// Keys for this group. Each value is the constant's name in lower case.
        /// </summary>
        public const string NAME = "train";
		public const string TRAIN_BUY_DOUBLE_CARD_DES = "train_buy_double_card_des";
		public const string TRAIN_DOUBLE_TIMES = "train_double_times";
		public const string TRAIN_MAKE_SURE_POKE = "train_make_sure_poke";
		public const string TRAIN_REMAIN_NUM_LABEL = "train_remain_num_label";
		public const string TRAIN_THREE_TIMES = "train_three_times";
		public const string TRAIN_USE_DOUBLE_CARD = "train_use_double_card";
		/// <summary>
		/// DIF_TAG runs from 1 to 5 with no gaps.
		/// </summary>
		public const string DIF_TAG_1 = "dif_tag_1";
		public const string DIF_TAG_2 = "dif_tag_2";
		public const string DIF_TAG_3 = "dif_tag_3";
		public const string DIF_TAG_4 = "dif_tag_4";
		public const string DIF_TAG_5 = "dif_tag_5";
    }
}
