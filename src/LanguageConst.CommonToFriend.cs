public partial class LanguageConst
{
    /// <summary>
    /// Holds string keys shared across screens. Each member is a public const, so its value is
    /// copied into every calling assembly at compile time, and a changed value reaches those
    /// callers only after they are rebuilt. No two constants in this class share a value.
    /// </summary>
    public class COMMON
    {
        /// <summary>
        /// NAME holds the group identifier "common" next to the keys. It is an ordinary const, so
        /// nothing in the type ties it to the members below other than being declared in the same
        /// nested class.
        /// </summary>
        public const string NAME = "common";
        /// <summary>
        /// Most keys here are the constant name in lowercase, but this value keeps mixed case. Any
        /// code that compares keys by exact text must use it as written. The same holds for
        /// PURCHUS_FAIL_DESC_RANKINGGOLD, PURCHUS_SUCCESS and PURCHUS_FAIL.
        /// </summary>
        public const string RANKINGWAITINGPANEL_TIME_DESC = "RankingWaitingPanel_time_desc";
        public const string BATTLE_SCENE_PASS_HINT = "battle_scene_pass_hint";
        public const string CHEST_EMPTY = "chest_empty";
        public const string CLIENT_RECONNECT_FAIL_TIP = "client_reconnect_fail_tip";
        public const string COMMON_ALREADY_GET = "common_already_get";
        public const string COMMON_GET_FALSE = "common_get_false";
        public const string COMMON_PURCHUS_FALSE = "common_purchus_false";
        /// <summary>
        /// 续费银币不足
        /// </summary>
        public const string COMMON_RENEW_FALSE = "common_renew_false";
        /// <summary>
        /// 升级银币不足
        /// </summary>
        public const string COMMON_LVUP_FALSE = "common_lvup_false";
        /// <summary>
        /// This is the success counterpart of COMMON_RENEW_FALSE. The two values differ only in
        /// their last word, so each outcome has its own key.
        /// </summary>
        public const string COMMON_RENEW_TRUE = "common_renew_true";
        public const string DAY_NUM = "day_num";
        /// <summary>
        /// 道具数量前缀
        /// </summary>
        public const string ITEM_COUNT_PREFIX = "item_count_prefix";
        /// <summary>
        /// The quality keys differ only in the trailing digit, 1 to 4. No constant here ends in 0
        /// or 5, so a quality outside 1 to 4 has no matching key in this class.
        /// </summary>
        public const string ITEM_QUALITY_1 = "item_quality_1";
        public const string ITEM_QUALITY_2 = "item_quality_2";
        public const string ITEM_QUALITY_3 = "item_quality_3";
        public const string ITEM_QUALITY_4 = "item_quality_4";
        public const string LOGIN_LOCK_HINT_SERVER_MAINTAINING = "login_lock_hint_server_maintaining";
        public const string NEWPLAYER_TRAINER = "newplayer_trainer";
        public const string PURCHUS_FAIL_DESC_COPPER = "purchus_fail_desc_copper";
        public const string PURCHUS_FAIL_DESC_GOLD = "purchus_fail_desc_gold";
        public const string PURCHUS_FAIL_DESC_RANKINGGOLD = "purchus_fail_desc_rankingGold";
        /// <summary>
        /// The five RENAME_ keys each stand for a separate outcome. A new rename outcome needs its
        /// own constant, because none of these values is built from parts.
        /// </summary>
        public const string RENAME_DUPLICATE_TIP = "rename_duplicate_tip";
        public const string RENAME_FAIL_TIP = "rename_fail_tip";
        public const string RENAME_LIMIT_MSG = "rename_limit_msg";
        public const string RENAME_SENSITIVE_TIP = "rename_sensitive_tip";
        public const string RENAME_SUCCESSFUL_TIP = "rename_successful_tip";
        public const string RESERCH_CONFIRM_DIAMOND = "reserch_confirm_diamond";
        public const string RESERCH_CONFIRM_KEY = "reserch_confirm_key";
        /// <summary>
        /// DESC1 and DESC2 are two whole keys, not one key with a number added at run time. The
        /// chest scan keys and the friend invite waiting keys use the same pairing.
        /// </summary>
        public const string REWARD_PANEL_DESC1 = "reward_panel_desc1";
        public const string REWARD_PANEL_DESC2 = "reward_panel_desc2";
        public const string SALE_OFF = "sale_off";
        public const string TEAM_SEAT_LOCK_DESC = "team_seat_lock_desc";
        public const string TEXT_CHEST_OPEN_FALSE = "text_chest_open_false";
        public const string TEXT_CHEST_OPENED = "text_chest_opened";
        public const string TEXT_CHESTSCAN_TIME_DESC1 = "text_chestscan_time_desc1";
        public const string TEXT_CHESTSCAN_TIME_DESC2 = "text_chestscan_time_desc2";
        public const string TEXT_RANKING_LOADING_POWERHINT = "text_ranking_loading_powerhint";
        public const string TEXT_RANKING_SUCCESS_PANEL = "text_ranking_success_panel";
        public const string TEXT_SELECT_TEAMER_FALSE = "text_select_teamer_false";
        public const string TEXT_TEAM_NULL_DESC = "text_team_null_desc";
        /// <summary>
        /// The elapsed-time keys give four "last than" thresholds (minute, hour, day, month) and
        /// one "more than one month" case. The month boundary is the only span that has keys on
        /// both sides.
        /// </summary>
        public const string TIME_LAST_THAN_ONE_DAY = "time_last_than_one_day";
        public const string TIME_LAST_THAN_ONE_HOUR = "time_last_than_one_hour";
        public const string TIME_LAST_THAN_ONE_MIN = "time_last_than_one_min";
        public const string TIME_LAST_THAN_ONE_MONTH = "time_last_than_one_month";
        public const string TIME_MORE_THAN_ONE_MONTH = "time_more_than_one_month";
        /// <summary>
        /// The unit keys cover day, hour, minute and second, plus a separate less-hour key. There
        /// is no week, month or year unit among them.
        /// </summary>
        public const string TIME_UNIT_DAY = "time_unit_day";
        public const string TIME_UNIT_HOUR = "time_unit_hour";
        public const string TIME_UNIT_LESS_HOUR = "time_unit_less_hour";
        public const string TIME_UNIT_MINUTE = "time_unit_minute";
        public const string TIME_UNIT_SECOND = "time_unit_second";
        public const string TIPS_BATTLE_FAIL_DESC = "tips_battle_fail_desc";
        public const string TIPS_GET_REWARD_FALSE = "tips_get_reward_false";
        public const string TRAIN_PLAN_LEVEL_LIMIT = "train_plan_level_limit";
        public const string TRAIN_PLAN_PURCHUS_SUCCESS = "train_plan_purchus_success";
        /// <summary>
        /// 时间要求更长
        /// </summary>
        public const string TRAIN_PLAN_TIME_TIPS = "train_plan_time_tips";
        public const string VIP_OUT_LET_LIMIT = "vip_out_let_limit";
        public const string VIP_OUT_LET_PURCHUS_COMFIRM = "vip_out_let_purchus_comfirm";

        /// <summary>
        /// 购买成功
        /// </summary>
        public const string PURCHUS_SUCCESS = "Purchus_success";
        /// <summary>
        /// 购买失败
        /// </summary>
        public const string PURCHUS_FAIL = "Purchus_fail";
        /// <summary>
        /// The error description keys run from 1 to 6 with no gaps and no zero entry. An index of
        /// 0, or one above 6, matches nothing in this class.
        /// </summary>
        public const string ERROR_DESC_1 = "error_desc_1";
        public const string ERROR_DESC_2 = "error_desc_2";
        public const string ERROR_DESC_3 = "error_desc_3";
        public const string ERROR_DESC_4 = "error_desc_4";
        public const string ERROR_DESC_5 = "error_desc_5";
        public const string ERROR_DESC_6 = "error_desc_6";
        // 道馆排行榜数据丢失
        public const string GYM_DATA_LOST = "gym_data_lost";
        /// <summary>
        /// 下载资源完成后将会关闭游戏，请尽快完成设置并重启游戏。
        /// </summary>
        public const string DOWNLOAD_REMIND_DESC = "download_remind_desc";
        public const string GENERAL_LV = "general_lv";
    }

    /// <summary>
    /// Holds the keys for daily mission names and details. The numbers in the summaries, such as 21
    /// research runs or 300000 silver coins, belong to the text those summaries describe. The
    /// constants hold only key strings, so changing a mission target elsewhere leaves these values
    /// untouched.
    /// </summary>
    public class DAILY_MISSION
    {
        /// <summary>
        /// DAILY_MISSION_NAME_1 and DAILY_MISSION_SIGNIN carry the same summary, as do
        /// DAILY_MISSION_DETAIL_END_TRAIN and DAILY_MISSION_NAME_7. Their values still differ, so
        /// each pair names two separate entries. The numbered name keys run from 1 to 9 with no
        /// gaps.
        /// </summary>
        public const string NAME = "daily_mission";
        /// <summary>
        /// 完成一场对战
        /// </summary>
        public const string DAILY_MISSION_DETAIL_COMPLETE_BATTLE = "daily_mission_detail_complete_battle";
        /// <summary>
        /// 完成21次精灵球研究
        /// </summary>
        public const string DAILY_MISSION_DETAIL_COMPLETE_POKEMON_BALL_RESEARCH = "daily_mission_detail_complete_pokemon_ball_research";
        /// <summary>
        /// 完成50次胜利
        /// </summary>
        public const string DAILY_MISSION_DETAIL_COMPLETE_VICTORY = "daily_mission_detail_complete_victory";
        /// <summary>
        /// 获得100个任务奖励
        /// </summary>
        public const string DAILY_MISSION_DETAIL_EARN_QUEST_REWARD = "daily_mission_detail_earn_quest_reward";
        /// <summary>
        /// 完成一次培养
        /// </summary>
        public const string DAILY_MISSION_DETAIL_END_TRAIN = "daily_mission_detail_end_train";
        /// <summary>
        /// 花费300000银币
        /// </summary>
        public const string DAILY_MISSION_DETAIL_USE_COPPER = "daily_mission_detail_use_copper";
        /// <summary>
        /// 花费2000晶钻
        /// </summary>
        public const string DAILY_MISSION_DETAIL_USE_GOLD = "daily_mission_detail_use_gold";
        /// <summary>
        /// 赢得一场对战
        /// </summary>
        public const string DAILY_MISSION_DETAIL_WIN_BATTLE = "daily_mission_detail_win_battle";
        /// <summary>
        /// 每日登录
        /// </summary>
        public const string DAILY_MISSION_NAME_1 = "daily_mission_name_1";
        /// <summary>
        /// 胜利经验夜晚
        /// </summary>
        public const string DAILY_MISSION_NAME_2 = "daily_mission_name_2";
        /// <summary>
        /// 胜利金币白天
        /// </summary>
        public const string DAILY_MISSION_NAME_3 = "daily_mission_name_3";
        /// <summary>
        /// 胜利金币夜晚
        /// </summary>
        public const string DAILY_MISSION_NAME_4 = "daily_mission_name_4";
        /// <summary>
        /// 胜利树果白天
        /// </summary>
        public const string DAILY_MISSION_NAME_5 = "daily_mission_name_5";
        /// <summary>
        /// 胜利树果夜晚
        /// </summary>
        public const string DAILY_MISSION_NAME_6 = "daily_mission_name_6";
        /// <summary>
        /// 完成一次培养
        /// </summary>
        public const string DAILY_MISSION_NAME_7 = "daily_mission_name_7";
        /// <summary>
        /// 赠送好友4次
        /// </summary>
        public const string DAILY_MISSION_NAME_8 = "daily_mission_name_8";
        /// <summary>
        /// 获得完美奖励
        /// </summary>
        public const string DAILY_MISSION_NAME_9 = "daily_mission_name_9";
        /// <summary>
        /// 发送给好友礼物
        /// </summary>
        public const string DAILY_MISSION_SEND_MESSAGE = "daily_mission_send_message";
        /// <summary>
        /// 每日登录
        /// </summary>
        public const string DAILY_MISSION_SIGNIN = "daily_mission_signin";
        /// <summary>
        /// 每日签到(Vip)
        /// </summary>
        public const string DAILY_MISSION_SIGNIN_VIP = "daily_mission_signin_vip";
        /// <summary>
        /// 查看一场回放
        /// </summary>
        public const string DAILY_MISSION_WATCH_PLAYBACK = "daily_mission_watch_playback";
    }

    /// <summary>
    /// Holds the keys for friend, invite, search and chat messages, under the same const rules as
    /// the other groups. This is a nested type of a partial class, so its name must stay unique
    /// across every part of LanguageConst.
    /// </summary>
    public class FRIEND
    {
        public const string NAME = "friend";
        /// <summary>
        /// The add and delete actions each have a confirm key here and a desc key further down.
        /// Each stage of an action is therefore looked up by its own distinct value.
        /// </summary>
        public const string ADD_FRIEND_CONFIRM = "add_friend_confirm";
        public const string ADD_FRIEND_REQ_TIP = "add_friend_req_tip";
        public const string DEL_FRIEND_CONFIRM = "del_friend_confirm";
        public const string FRIEND_INVITE_CANCEL_TIP = "friend_invite_cancel_tip";
        public const string FRIEND_INVITE_DISTANCE_TIP = "friend_invite_distance_tip";
        /// <summary>
        /// 对方不是你的好友,不能组队
        /// </summary>
        public const string FRIEND_INVITE_FAIL_NOT_FRIEND = "friend_invite_fail_not_friend";
        /// <summary>
        /// FRIEND_INVITE_FAIL_TIP, FRIEND_INVITE_FAIL_NOT_FRIEND and INVITE_FAIL_DESC are three
        /// different keys. Only the last has no friend prefix, in either its name or its value.
        /// </summary>
        public const string FRIEND_INVITE_FAIL_TIP = "friend_invite_fail_tip";
        public const string FRIEND_INVITE_REFUSE_TIP = "friend_invite_refuse_tip";
        public const string FRIEND_INVITE_REQUEST_TIP = "friend_invite_request_tip";
        public const string FRIEND_INVITE_SUCCESSFUL_TIP = "friend_invite_successful_tip";
        public const string FRIEND_INVITE_WAITING_DESC1 = "friend_invite_waiting_desc1";
        public const string FRIEND_INVITE_WAITING_DESC2 = "friend_invite_waiting_desc2";
        public const string SEARCH_ERROR_ALREADY_FRIEND = "search_error_already_friend";
        /// <summary>
        /// 未找到该精灵训练师,请检查输入内容是否正确。
        /// </summary>
        public const string SEARCH_ERROR_NULL = "search_error_null";
        /// <summary>
        /// Each search failure case has its own key: not found, none, self, and already a friend.
        /// The three TIP and ERROR forms do not follow one naming pattern, so each must be matched
        /// exactly.
        /// </summary>
        public const string SEARCH_ERROR_TIP_NONE = "search_error_tip_none";
        public const string SEARCH_ERROR_TIP_SELF = "search_error_tip_self";
        /// <summary>
        /// There are exactly three status keys: online, outline and playing. A status outside these
        /// three has no key in this class.
        /// </summary>
        public const string STATUS_ONLINE = "status_online";
        public const string STATUS_OUTLINE = "status_outline";
        public const string STATUS_PLAYING = "status_playing";
        public const string TITLE_CHAT = "title_chat";
        /// <summary>
        /// 添加好友成功
        /// </summary>
        public const string ADD_FRIEND_DESC = "add_friend_desc";
        /// <summary>
        /// 删除好友成功
        /// </summary>
        public const string DEL_FRIEND_DESC = "del_friend_desc";
        /// <summary>
        /// 低于50级的玩家无法与全服玩家对话 
        /// </summary>
        public const string CHAT_LIMIT_DESC = "chat_limit_desc";
        /// <summary>
        /// 对方因离线或其他原因无法接受邀请。
        /// </summary>
        public const string INVITE_FAIL_DESC = "invite_fail_desc";

        /// <summary>
        /// The levels in the CHAT_LIMIT_DESC and FRIEND_LEVEL_NOT_ENOUGH summaries (50 and 40)
        /// appear only in those summaries, and no constant here holds a level. The
        /// FRIEND_UNKONW_ERROR summary contains a {0} placeholder. With string.Format-style
        /// formatting, that placeholder takes its value from the first argument.
        /// </summary>
        public const string ENTER_CHAT_INFO = "enter_chat_info";
        /// <summary>
        /// 请先选择一位好友。
        /// </summary>
        public const string PLEASE_SLT_A_FRIEND_FIRST = "please_slt_a_friend_first";
        /// <summary>
        /// 未知系统错误：操作失败。error = {0}
        /// </summary>
        public const string FRIEND_UNKONW_ERROR = "friend_unkonw_error";
        /// <summary>
        /// 由于不当发言影响游戏体验，聊天功能暂时被禁止。
        /// </summary>
        public const string FRIEND_CAN_NOT_SPEAK = "friend_can_not_speak";
        /// <summary>
        /// 40级后解锁好友聊天功能
        /// </summary>
        public const string FRIEND_LEVEL_NOT_ENOUGH = "friend_level_not_enough";
        /// <summary>
        /// 请求过快请稍后再发
        /// </summary>
        public const string FRIEND_IN_CDS = "friend_in_cds";
    }
}
