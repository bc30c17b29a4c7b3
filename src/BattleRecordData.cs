/*
 * Turns saved record JSON text into a player id, an end time and an array of
 * BattleRecordActionData, one for each record_data element, and lets callers fetch an action by
 * position or by protocol name. Any exception during parsing is logged rather than thrown, so an
 * instance can come back only partly filled.
 */
using System;

using LitJson;

/// <summary>
/// 战斗记录数据
/// </summary>
public class BattleRecordData
{
    public BattleRecordData(string rawRecordData)
    {
        try
        {
            JsonData recordJsonData = JsonMapper.ToObject(rawRecordData);
            this.RecordPlayerID = Util.GetJsonData(recordJsonData, "record_player_id", 0);
            this.EndTime = Util.GetJsonData(recordJsonData, "dump_time_cur", 0f);

            // 战斗action数据
            JsonData actionArray = recordJsonData["record_data"];
            int actionCount = actionArray.Count;
            this.RecordActionArray = new BattleRecordActionData[actionCount];

            // If an element fails to parse, the array keeps its full length and the entries from
            // that index on stay default, with IsAvailable false.
            for (int i = 0; i < actionCount; i++)
            {
                BattleRecordActionData action = new BattleRecordActionData(actionArray[i]);
                this.RecordActionArray[i] = action;
            }
        }
        catch (Exception e)
        {
            DYLogger.LogErrorFormat("parse battleRecordData fail! {0}\n{1}", e.Message, e.StackTrace);
        }
    }

    public int RecordPlayerID
    {
        get;
        private set;
    }

    public string FilePath
    {
        get;
        private set;
    }

    public string FileName
    {
        get;
        private set;
    }

    public float EndTime
    {
        get;
        private set;
    }

    public BattleRecordActionData[] RecordActionArray
    {
        get;
        private set;
    }

    /// <summary>
    /// This is zero when parsing failed before the array was created.
    /// </summary>
    public int RecordActionCount
    {
        get { return this.RecordActionArray != null ? this.RecordActionArray.Length : 0; }
    }

    /// <summary>
    /// An index at or past the end gives a default entry instead of an exception.
    /// </summary>
    public BattleRecordActionData GetAction(int index)
    {
        if (this.RecordActionArray != null && index < this.RecordActionArray.Length)
        {
            return this.RecordActionArray[index];
        }

        return default(BattleRecordActionData);
    }
    
    /// <summary>
    /// Scans from index 0 and returns the first exact name match, so a later entry with the same
    /// name is never returned here.
    /// </summary>
    public BattleRecordActionData GetAction(string proName)
    {
        if (this.RecordActionArray == null)
        {
            return default(BattleRecordActionData);
        }

        for (int i = 0; i < this.RecordActionArray.Length; i++)
        {
            if (this.RecordActionArray[i].ProtocolName == proName)
            {
                return this.RecordActionArray[i];
            }
        }

        return default(BattleRecordActionData);
    }

    /// <summary>
    /// Parsing does not fill FilePath or FileName; only these setters do.
    /// </summary>
    public void SetFilePath(string path)
    {
        this.FilePath = path;
    }

    public void SetFileName(string name)
    {
        this.FileName = name;
    }
}
