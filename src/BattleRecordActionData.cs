/*
 * Holds one action read back from a saved battle record: its index, protocol name and tag, the
 * server message rebuilt from Base64 bytes, and its stored time.
 */
using LitJson;
using System;
using Sproto;

public struct BattleRecordActionData
{
    public int ActionIndex;
    public string ProtocolName;
    public int ProtocolTag;
    public SprotoTypeBase ProtocolData;
    public float ActionTime;

    public BattleRecordActionData(JsonData rawData)
    {
        this.ActionIndex = Util.GetJsonData(rawData, "action_index", 0);
        this.ProtocolName = Util.GetJsonData(rawData, "protocol_name", string.Empty);
        this.ProtocolTag = Util.GetJsonData(rawData, "protocol_tag", 0);
        string protocolData = Util.GetJsonData(rawData, "protocol_data", string.Empty);
        // An empty or missing protocol_data leaves ProtocolData null, which matches the empty
        // string the recorder writes for a null message.
        if (string.IsNullOrEmpty(protocolData))
        {
            this.ProtocolData = null;
        }
        else
        {
            byte[] stringToEncodeBytes = Convert.FromBase64String(protocolData);
            this.ProtocolData = Protocol.Instance.Protocol.GenRequest(this.ProtocolTag, stringToEncodeBytes, 0);
        }

        this.ActionTime = Util.GetJsonData(rawData, "action_time", 0f);
    }

    /// <summary>
    /// This is false for a default struct, which BattleRecordData.GetAction returns when nothing
    /// matches.
    /// </summary>
    public bool IsAvailable
    {
        get
        {
            return !string.IsNullOrEmpty(ProtocolName);
        }
    }
}
