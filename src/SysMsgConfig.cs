/*
 * Defines small data classes, each filled by its constructor from one LitJson JsonData node: item
 * text, sign-in and first-purchase rewards, chest contents, daily-mission trace targets, team and
 * pokemon selections, level experience, rank chapters and grade rewards, and battle buffs. Many
 * scalar fields come from Util.GetJsonData with a key constant and a string default, then
 * int.Parse, so a non-numeric value throws FormatException out of the constructor. Display text
 * goes through GameMsgManager lookups before it is stored. The classes share no state and do not
 * call one another.
 */
using System.Collections.Generic;
using LitJson;
/// <summary>
/// Text for one system item; the tag comes from the caller, not from the node.
/// </summary>
public class SysItemConfigData
{
    #region constant
    public const string kName = "name";
    public const string kShortDesc = "short_desc";
    public const string kDesc = "desc";
    public const string kIcon = "icon";
    public const string kQuality = "quality";

    #endregion
    #region value
    public int ItemTag;
    public string ItemName;
    public string ItemShortDes;
    public string ItemDes;
    public string ItemIconName;
    public GameConst.ItemPowerRank ItemPowerRank;

    #endregion
    public SysItemConfigData()
    {

    }
    public SysItemConfigData(JsonData data,int itemTag)
    {
        ItemTag = itemTag;
        // Name, short description and description are read as keys and replaced by
        // GameMsgManager.GetSysItemMsg results; the icon name is stored as read.
        ItemName = Util.GetJsonData(data, SysItemConfigData.kName, string.Empty);
        ItemName = GameMsgManager.GetSysItemMsg(ItemName);
        ItemShortDes = Util.GetJsonData(data, SysItemConfigData.kShortDesc, string.Empty);
        ItemShortDes = GameMsgManager.GetSysItemMsg(ItemShortDes);
        ItemDes = Util.GetJsonData(data, SysItemConfigData.kDesc, string.Empty);
        ItemDes = GameMsgManager.GetSysItemMsg(ItemDes);
        ItemIconName = Util.GetJsonData(data, SysItemConfigData.kIcon, string.Empty);
        // quality defaults to "1" when absent, and the parsed integer is cast straight to
        // ItemPowerRank.
        ItemPowerRank = (GameConst.ItemPowerRank)(int.Parse(Util.GetJsonData(data, SysItemConfigData.kQuality, "1")));
    }

}

public class SignInRewardConfigData
{
    #region constant
    public const string kRewardTag = "reward_Tag";
    public const string kRewardNum = "num";
    #endregion
    #region value
    public string RewardTag;
    public int RewardItemNum;
    #endregion

    /// <summary>
    /// reward_Tag is kept as a string; num defaults to 1 when absent.
    /// </summary>
    public SignInRewardConfigData(JsonData data)
    {
        RewardTag = Util.GetJsonData(data, SignInRewardConfigData.kRewardTag, string.Empty);
        RewardItemNum = int.Parse(Util.GetJsonData(data, SignInRewardConfigData.kRewardNum, "1"));
    }
}

public class SignInRewardContinueConfigData
{
    #region constant
    public const string kRewardTagPrex = "reward_";
    public const string kRewardNumPrex = "num_";
    #endregion
    #region value
    public List<keyValueData> kvDatas = new List<keyValueData>();
    #endregion
    /// <summary>
    /// jsonData is an array whose element i carries keys numbered i + 1: element 0 needs reward_1
    /// and num_1, and element 2 needs reward_3 and num_3. Values are parsed through ToString, and
    /// kvDatas keeps array order.
    /// </summary>
    public SignInRewardContinueConfigData(JsonData jsonData)
    {
        for (int i = 0; i < jsonData.Count; i++)
        {
            keyValueData _kvData;
            _kvData = new keyValueData();
            _kvData.RewardItemID = int.Parse(jsonData[i][string.Format("{0}{1}", kRewardTagPrex, i + 1)].ToString());
            _kvData.RewardItemNum = int.Parse(jsonData[i][string.Format("{0}{1}", kRewardNumPrex, i + 1)].ToString());
            kvDatas.Add(_kvData);
        }
    }

    /// <summary>
    /// A struct, so an entry read from kvDatas is a copy; changing it does not change the list.
    /// </summary>
    public struct keyValueData
    {
        public int RewardItemID;
        public int RewardItemNum;
    }
}

public class BaseChestRewardConfigData
{
    #region constant
    public const string kCopperMin = "copper_min";
    public const string kCopperMax = "copper_max";
    public const string kCardNum = "card";
    public const string kBlueCardMinNum = "blue_minimum";
    public const string kPurCardMinNum = "grey_minimum";
    public const string kGoldCardMinNum = "orange_minimum";
    public const string kIcon = "icon";
    #endregion
    #region value
    public int CopperMin;
    public int CopperMax;
    public int CardNum;
    public int BlueCardMinNum;
    public int PurCardMinNum;
    public int GoldCardMinNum;
    public string ChestIconName;
    #endregion
    /// <summary>
    /// Copper bounds and card count default to 1 when absent; the three card minimums default to 0.
    /// </summary>
    public BaseChestRewardConfigData(JsonData data)
    {
        ChestIconName = Util.GetJsonData(data, BaseChestRewardConfigData.kIcon, string.Empty);
        CopperMin = int.Parse(Util.GetJsonData(data, BaseChestRewardConfigData.kCopperMin, "1"));
        CopperMax = int.Parse(Util.GetJsonData(data, BaseChestRewardConfigData.kCopperMax, "1"));
        CardNum = int.Parse(Util.GetJsonData(data, BaseChestRewardConfigData.kCardNum, "1"));
        BlueCardMinNum = int.Parse(Util.GetJsonData(data, BaseChestRewardConfigData.kBlueCardMinNum, "0"));
        PurCardMinNum = int.Parse(Util.GetJsonData(data, BaseChestRewardConfigData.kPurCardMinNum, "0"));
        GoldCardMinNum = int.Parse(Util.GetJsonData(data, BaseChestRewardConfigData.kGoldCardMinNum, "0"));
    }
}

public class DailyMissionTraceData
{
    #region value
    public SysType traceModule;
    public string traceOption = string.Empty;
    public string missionDesc = string.Empty;
    #endregion

    /// <summary>
    /// Reads the description at jsonData[taskCheckPoint][taskChecker], then maps taskCheckPoint to
    /// a traceOption string and a SysType used to trace the mission.
    /// </summary>
    public DailyMissionTraceData(JsonData jsonData,string taskCheckPoint,string taskChecker)
    {
        try
        {
            //获取任务描述文字
            if(null == jsonData[taskCheckPoint])
            {
                UnityEngine.Debug.LogError("没有找到CheckPoint!");
                return;
            }

            // A null value at either level logs an error and returns from the constructor, so the
            // switch below is skipped and traceOption stays empty.
            if (null != jsonData[taskCheckPoint] && null == jsonData[taskCheckPoint][taskChecker])
            {
                UnityEngine.Debug.LogError("没有找到Checker!");
                return;
            }

            missionDesc = jsonData[taskCheckPoint][taskChecker].ToString();
        }
        catch (System.Exception e)
        {
            // Any other exception while reading is only logged as a warning; construction
            // continues to the switch with missionDesc left empty.
            UnityEngine.Debug.LogWarning(e.Message);
        }

        // Unknown checkpoints fall to default, leaving traceOption empty and traceModule at the
        // default value of SysType.
        switch (taskCheckPoint)
        {
            case "end_matchmaing_battle":
                traceOption = "RankingPanel";
                traceModule = SysType.kRank;
                break;
            case "end_train_battle":
                traceOption = "TrainPanel";
                traceModule = SysType.kTrain;
                break;
            case "earn_quest_reward":
                traceOption = "AnnouncementPanel";
                traceModule = SysType.kAnnounce;
                break;
            case "earn_sign_reward":
                traceOption = "SignInPanelNew";
                traceModule = SysType.kSigin;
                break;
            case "msgserver_send_message":
                traceOption = "ChatFriendPanel";
                traceModule = SysType.kFriend;
                break;
            case "notify_watch_playback":
                traceOption = "CRecordPlayPanel";
                traceModule = SysType.kSociaty;
                break;
            default:
                break;
        }
    }
}

public class SelectTeamEditConfigData
{
    #region constant
    public const string kName = "name";
    public const string kNameChild = "name_";
    public const string kCard = "card";
    public const string kCardChild = "card_";

    #endregion
    #region value
    public int PockmonTag;
    /// <summary>
    /// Both lists start empty at construction and are only appended to.
    /// </summary>
    public List<string> RankNameList = new List<string>();
    public List<int> SkillCardIDList = new List<int>();
    #endregion

    public SelectTeamEditConfigData()
    {

    }
    /// <summary>
    /// The name object is read with keys name_0 to name_{n-1}, skipping empty names, while the card
    /// object is read with card_1 to card_n. For three names and two cards, that is name_0, name_1
    /// and name_2, then card_1 and card_2.
    /// </summary>
    public SelectTeamEditConfigData(JsonData jsonData,int pockmonTag)
    {
        PockmonTag = pockmonTag;
        for (int i = 0; i < jsonData[kName].Count; i++)
        {
            string name = jsonData[kName][string.Format("{0}{1}", kNameChild, i)].ToString();
            if (!string.IsNullOrEmpty(name))
            {
                RankNameList.Add(name);
            }
        }

        for (int i = 0; i < jsonData[kCard].Count; i++)
        {
            int skillCardTag = int.Parse(jsonData[kCard][string.Format("{0}{1}", kCardChild, i+1)].ToString());
            SkillCardIDList.Add(skillCardTag);
        }
    }
}

public class FirstPurchuseConfigData
{
    #region constant
    public const string KRewardTag = "reward_id";
    public const string kRewardNum = "num";
    #endregion
    #region value
    public int RewardTag;
    public int RewardItemNum;
    #endregion

    /// <summary>
    /// reward_id has no numeric default, so it must be present and numeric; num defaults to 1.
    /// </summary>
    public FirstPurchuseConfigData(JsonData data)
    {
        RewardTag = int.Parse(Util.GetJsonData(data, FirstPurchuseConfigData.KRewardTag, string.Empty));
        RewardItemNum = int.Parse(Util.GetJsonData(data, FirstPurchuseConfigData.kRewardNum, "1"));
    }
}

public class TrainPlanConfigData
{
    #region const
    public const string kLevel = "level_";
    #endregion

    #region  Value
    public int LevelCost;
    #endregion

    /// <summary>
    /// Reads the single key level_ exactly as written, defaulting to 1.
    /// </summary>
    public TrainPlanConfigData(JsonData data)
    {
        LevelCost = int.Parse(Util.GetJsonData(data, kLevel, "1"));   
    }
}

public class PokemonSelectConfigData
{
    #region constant
    public const string kName = "name";
    public const string kNameChild = "name_";
    public const string kCard = "card";
    public const string kCardChild = "card_";
    #endregion
    #region value
    public int PockmonTag;
    public List<string> RankNameList = new List<string>();
    public List<int> SkillCardIDList = new List<int>();
    #endregion

    public PokemonSelectConfigData()
    {

    }
    /// <summary>
    /// Same layout as SelectTeamEditConfigData: names from name_0 upward with empty names skipped,
    /// cards from card_1 upward.
    /// </summary>
    public PokemonSelectConfigData(JsonData jsonData,int pockmonTag)
    {
        PockmonTag = pockmonTag;
        for (int i = 0; i < jsonData[kName].Count; i++)
        {
            string name = jsonData[kName][string.Format("{0}{1}", kNameChild, i)].ToString();
            if (!string.IsNullOrEmpty(name))
            {
                RankNameList.Add(name);
            }
        }

        for (int i = 0; i < jsonData[kCard].Count; i++)
        {
            int skillCardTag = int.Parse(jsonData[kCard][string.Format("{0}{1}", kCardChild, i+1)].ToString());
            SkillCardIDList.Add(skillCardTag);
        }
    }
}

public class PokemonLVConfigData
{
    public List<int> PokemonLvExp = new List<int>();
    /// <summary>
    /// Every value, under any key, is parsed as an integer and appended in the order jsonData.Keys
    /// yields the keys; list positions follow that order, not the key text.
    /// </summary>
    public PokemonLVConfigData(JsonData jsonData)
    {
        foreach (string key in jsonData.Keys)
        {
            string Exp = jsonData[key].ToString();
            PokemonLvExp.Add(int.Parse(Exp));
        }
    }
}

public class RankChapterSelectConfigData
{
    #region constant
    public const string kTitle = "title";
    public const string kSpriteName = "image";
    public const string kLevel = "level";
    public const string kReward = "reward";
    public const string kScene = "scene";
    public const string kRewardID = "reward_id";
    public const string kRewardDoubleDay = "double_day";
    #endregion
    #region value
    public string titie;
    public string spriteName;
    public int level;
    public string sceneName;
    public List<KeyValueData> kvDatas = new List<KeyValueData>();
    #endregion

    /// <summary>
    /// level has no numeric default and must parse; scene defaults to null rather than to an empty
    /// string.
    /// </summary>
    public RankChapterSelectConfigData(JsonData data)
    {
        titie = Util.GetJsonData(data, kTitle, string.Empty);
        spriteName = Util.GetJsonData(data, kSpriteName, string.Empty);
        level = int.Parse(Util.GetJsonData(data, kLevel, string.Empty));
        sceneName = Util.GetJsonData(data, kScene, null);
        kvDatas.Clear();
        // reward is an array; each element gives reward_id and double_day as integers, stored in
        // array order.
        for (int i = 0; i < data[kReward].Count; i++)
        {
            KeyValueData _kvData;
            _kvData = new KeyValueData();
            _kvData.RewardItemID = int.Parse(data[kReward][i][kRewardID].ToString());
            _kvData.DoubleDayTime = int.Parse(data[kReward][i][kRewardDoubleDay].ToString());
            kvDatas.Add(_kvData);
        }
    }
    public struct KeyValueData
    {
        public int RewardItemID;
        public int DoubleDayTime;
    }
}

public class RankGradeRewardConfigData
{
    #region constant
    public const string KRewardTagPrefx = "tag";
    public const string kRewardNumPrefx = "num";
    public const string kRewardLevelPrefx = "level_";
    #endregion
    #region value
    public List<KeyValueData> kvDatas = new List<KeyValueData>();
    #endregion
    /// <summary>
    /// data is an array whose elements each hold tag and num; the Prefx constants are used here as
    /// whole keys.
    /// </summary>
    public RankGradeRewardConfigData(JsonData data)
    {
        kvDatas.Clear();
        for (int i = 0; i < data.Count; i++)
        {
            KeyValueData _kvData;
            _kvData = new KeyValueData();
            _kvData.RewardTag = int.Parse(data[i][RankGradeRewardConfigData.KRewardTagPrefx].ToString());
            _kvData.RewardNum = int.Parse(data[i][RankGradeRewardConfigData.kRewardNumPrefx].ToString());
            kvDatas.Add(_kvData);
        }
    }
    public struct KeyValueData
    {
        public int RewardTag;
        public int RewardNum;
    }
}

public class BattleBuffConfigData
{
    public const int KBuffIndex = 10000;
    #region constant
    public const string kBuffName = "name";
    public const string kBuffDes = "desc";

    #endregion
    #region value
    public int BuffTagIntter;
    public GameConst.BuffTag BuffTag;
    public string BuffName;
    public string BuffDes;
    #endregion

    public BattleBuffConfigData(JsonData jsonData,int tag)
    {
        BuffTagIntter = tag;
        // The enum value is the raw tag minus KBuffIndex: tag 10003 becomes BuffTag 3, while
        // BuffTagIntter keeps 10003.
        BuffTag = (GameConst.BuffTag)((int)tag- KBuffIndex);
        // Name and description are read as keys and replaced by GameMsgManager.GetBuffMsg results.
        BuffName = Util.GetJsonData(jsonData, kBuffName, string.Empty);
        BuffName = GameMsgManager.GetBuffMsg(BuffName);
        BuffDes = Util.GetJsonData(jsonData, kBuffDes, string.Empty);
        BuffDes =GameMsgManager.GetBuffMsg(BuffDes);
    }
}
