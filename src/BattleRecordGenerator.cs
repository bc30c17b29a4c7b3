/*
 * Records a running battle by listening for server gameplay messages and writing each one,
 * Base64-encoded, into a JSON document that a LitJson JsonWriter builds piece by piece, then saves
 * that document compressed to a file. BeginRecordBattleData resets, registers the listeners and
 * writes the opening fields. Each callback then appends one entry, and FinishRecordBattleData
 * closes the document, saves it and resets. Each entry stays open in the writer until the next
 * message or the tail arrives, because only then is its action_time written.
 */
using System;
using System.IO;
using System.Text;

using UnityEngine;
using LitJson;
using Sproto;

/// <summary>
/// 战斗记录数据生成器
/// </summary>
public class BattleRecordGenerator
{
    /// <summary>
    /// 是否在记录
    /// </summary>
    private bool _isStartRecord;

    /// <summary>
    /// 缓存的json数据
    /// </summary>
    private JsonWriter _cachedRecordWriter;

    /// <summary>
    /// Time.time when recording began or when the latest message arrived. Only the final entry's
    /// measured action_time is taken from it.
    /// </summary>
    private float _cachedActionTime;

    /// <summary>
    /// Counts the entries written so far and gives the action_index of the next one. When it is
    /// above zero, an entry is still open in the writer and waiting for its action_time.
    /// </summary>
    private int _cachedActionIndex;

    /// <summary>
    /// This needs both the flag and a writer, so it turns false as soon as Reset clears either one.
    /// </summary>
    public bool IsRecording
    {
        get { return this._isStartRecord && this._cachedRecordWriter != null; }
    }

    /// <summary>
    /// 添加战斗事件
    /// </summary>
    void AddBattleEvent()
    {
        // Every message type here goes to the same callback. WriteRecordBody looks up the event
        // name as a type nested in Protocol.s2c, so it can only record events whose names match
        // such a type. Keep this list in step with RemoveBattleEvent.
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_startup>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_standby_complete>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_update_profile>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_enter_idle>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gamplay_update_process_area>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_game_complete>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_draw_card>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_use_card>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_damage>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_recover>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_gain_energy>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_use_finish>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_startround>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_pokemon_death>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_buff_affect>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_discard_card>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_chill>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_delay>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_withered>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_lost>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_purify>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_dispel>(this.OnBattleEventCallback);
    }

    /// <summary>
    /// 移除战斗事件
    /// </summary>
    void RemoveBattleEvent()
    {
        // Mirrors AddBattleEvent entry for entry. Reset calls this every time, including at the
        // start of BeginRecordBattleData.
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_startup>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_standby_complete>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_update_profile>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_enter_idle>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gamplay_update_process_area>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_game_complete>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_draw_card>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_use_card>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_damage>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_recover>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_gain_energy>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_use_finish>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_startround>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_pokemon_death>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_buff_affect>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_discard_card>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_chill>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_delay>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_withered>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_lost>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_purify>(this.OnBattleEventCallback);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_dispel>(this.OnBattleEventCallback);
    }

    /// <summary>
    /// 开始记录
    /// </summary>
    public void BeginRecordBattleData()
    {
        // Resetting first drops listeners and the writer from any earlier recording, so calling
        // this twice does not register each handler twice or mix two documents.
        this.Reset();
        this._isStartRecord = true;

        this._cachedActionTime = UnityEngine.Time.time;
        this._cachedActionIndex = 0;
        this._cachedRecordWriter = new JsonWriter();
        this.AddBattleEvent();

        // Opens the root object and the record_data array that all entries are appended into.
        this.WriteRecordHeader();

        Debug.LogError("-----begin record battle data-----");
    }

    /// <summary>
    /// 结束记录
    /// </summary>
    public void FinishRecordBattleData()
    {
        // With no recording running there is no writer to close, so the method stops here.
        if (!this.IsRecording)
        {
            return;
        }

        // The order matters: the tail must close the JSON before SaveRecordData serialises it, and
        // Reset comes last because it nulls the writer.
        this.WriteRecordTail();
        this.SaveRecordData();
        this.Reset();

        // This resets the whole manager, so finishing a recording also resets the replay player
        // and calls Reset on this generator a second time.
        BattleRecordMgr.Instance.Reset();
    }

    public void Reset()
    {
        this.RemoveBattleEvent();
        this._isStartRecord = false;
        this._cachedRecordWriter = null;
    }

    /// <summary>
    /// 写入头部
    /// </summary>
    void WriteRecordHeader()
    {
        // Writes {"record_player_id": id, "record_data": [ and leaves the array open. These are
        // the keys BattleRecordData reads back.
        this._cachedRecordWriter.WriteObjectStart();
        this._cachedRecordWriter.WritePropertyName("record_player_id");
        this._cachedRecordWriter.Write(InfoManager.Instance.PlayerID);

        this._cachedRecordWriter.WritePropertyName("record_data");
        this._cachedRecordWriter.WriteArrayStart();
    }

    /// <summary>
    /// 写入协议数据
    /// </summary>
    /// <param name="protocolName"></param>
    /// <param name="protocolData"></param>
    void WriteRecordBody(string protocolName, SprotoTypeBase protocolData)
    {
        try
        {
            // The type and tag lookups run before anything is written. If either throws, the catch
            // below logs it, this message is skipped and the index does not advance.
            Type protocolType = Type.GetType("Protocol", true).GetNestedType("s2c").GetNestedType(protocolName);
            int protocolTag = Protocol.Instance.Protocol[protocolType];

            // Closes the previous entry with a fixed action_time instead of measured time. The
            // value depends on the new message: the float value of 0.3 if it is
            // gameplay_standby_complete, otherwise 0.2. For example, if message A is followed by
            // gameplay_standby_complete, A gets 0.3, and the standby entry gets 0.2 when any other
            // message follows it.
            if (this._cachedActionIndex > 0)
            {
                if (String.Equals(protocolName, "gameplay_standby_complete"))
                {
                    this._cachedRecordWriter.WritePropertyName("action_time");
                    this._cachedRecordWriter.Write(0.30000001192092896);

                    // Updating this on every arrival means the last entry's measured time counts
                    // only from the most recent message.
                    this._cachedActionTime = UnityEngine.Time.time;

                    this._cachedRecordWriter.WriteObjectEnd();
                }
                else
                {
                    this._cachedRecordWriter.WritePropertyName("action_time");
                    this._cachedRecordWriter.Write(0.20000000298023224);

                    this._cachedActionTime = UnityEngine.Time.time;

                    this._cachedRecordWriter.WriteObjectEnd();
                }
            }

            this._cachedRecordWriter.WriteObjectStart();
            this._cachedRecordWriter.WritePropertyName("action_index");
            this._cachedRecordWriter.Write(this._cachedActionIndex);

            this._cachedRecordWriter.WritePropertyName("protocol_name");
            this._cachedRecordWriter.Write(protocolName);

            this._cachedRecordWriter.WritePropertyName("protocol_tag");
            this._cachedRecordWriter.Write(protocolTag);

            // A null message is stored as an empty string, which BattleRecordActionData turns back
            // into null.
            string protocolDataBase64String = protocolData != null ? Convert.ToBase64String(protocolData.encode()) : string.Empty;
            this._cachedRecordWriter.WritePropertyName("protocol_data");
            this._cachedRecordWriter.Write(protocolDataBase64String);
            // The index advances only after the whole entry has been written, and the entry is
            // left open for the next call or the tail.
            this._cachedActionIndex++;
        }
        catch (Exception e)
        {
            DYLogger.LogErrorFormat("WriteRecordBody fail at {0}\n expotion\n{1}\n stackTrace\n{2}", protocolName, e.Message, e.StackTrace);
        }
    }

    /// <summary>
    /// 写入尾部
    /// </summary>
    void WriteRecordTail()
    {
        // Closes the last open entry with measured time. For example, if the last message arrived
        // at Time.time 10.0 and recording finishes at 12.5, the entry gets 2.5. If nothing was
        // recorded, no entry is open and only the array is closed.
        if (this._cachedActionIndex > 0)
        {
            this._cachedRecordWriter.WritePropertyName("action_time");
            this._cachedRecordWriter.Write((double)(UnityEngine.Time.time - this._cachedActionTime));
            this._cachedActionTime = UnityEngine.Time.time;

            this._cachedRecordWriter.WriteObjectEnd();
        }

        this._cachedRecordWriter.WriteArrayEnd();

        this._cachedRecordWriter.WritePropertyName("dump_time_cur");
        // Seconds since Util.GetUnixBaseDateTime, computed from local DateTime.Now and written as
        // a double converted from a float. BattleRecordData reads it back as EndTime.
        float curTime = (float)(DateTime.Now - Util.GetUnixBaseDateTime()).TotalSeconds;
        this._cachedRecordWriter.Write((double)curTime);

        this._cachedRecordWriter.WritePropertyName("watch_count_cur");

        // The watch count is always written as zero when a record is created.
        this._cachedRecordWriter.Write(0d);

        this._cachedRecordWriter.WriteObjectEnd();
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    void SaveRecordData()
    {
        // Logs the entire JSON text before any file work, so the data is still visible even if
        // saving fails.
        DYLogger.LogError("SaveRecordData data:\n" + this._cachedRecordWriter.ToString());

        try
        {
            string jsonString = this._cachedRecordWriter.ToString();
            string recordDir = BattleRecordMgr.Instance.AssetCachesDir;

            if (!Directory.Exists(recordDir))
            {
                Util.CreateDir(recordDir, true);
            }

            // 格式record_file_时_分_秒.rd
            string fileName = string.Format("record_file_{0}_{1}_{2}.rd", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            string filePath = Path.Combine(recordDir, fileName);
            // Both replacements apply to the whole path, directory included.
            filePath = filePath.Replace("\\", "/");
            filePath = filePath.Replace(" ", "-");
            // Strips the three-character ".rd" so a suffix can be inserted. For example,
            // record_file_9_5_7.rd becomes record_file_9_5_7_1.rd, then _2 and so on, until a name
            // is free.
            string basePath = filePath.Substring(0, filePath.Length - 3);
            for (int i = 1; File.Exists(filePath); i++)
            {
                filePath = basePath + "_" + i + ".rd";
            }

            // CreateNew throws if the file already exists. Names use only hour, minute and second,
            // so a repeat name is possible; it gets a numeric suffix above, so an earlier
            // recording is kept.
            using (FileStream fs = new FileStream(filePath, FileMode.CreateNew))
            {
                // The file holds UTF-8 JSON passed through Util.CompressData, not plain text, so
                // the JSON must be recovered from that form before BattleRecordData can parse it.
                var buff = Encoding.UTF8.GetBytes(jsonString);
                buff = Util.CompressData(buff, 0, buff.Length);
                fs.Write(buff, 0, buff.Length);
                fs.Close();
            }

            DYLogger.Log("SaveRecordData at file " + filePath);
        }
        catch (Exception e)
        {
            // Failures are only logged. FinishRecordBattleData still resets afterwards, so the
            // recorded data is dropped when saving fails.
            DYLogger.LogError(e);
        }
    }

    /// <summary>
    /// A first argument that is not a SprotoTypeBase becomes null and is saved as empty
    /// protocol_data. The return value is always null.
    /// </summary>
    private object OnBattleEventCallback(string eventName, params object[] args)
    {
        this.WriteRecordBody(eventName, args[0] as SprotoTypeBase);

        return null;
    }
}
