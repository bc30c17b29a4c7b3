/*
 * Holds one equipment entry with its tag, level, count and slot index, built from values or from
 * the server's equipment record, and looks up its name index in the client equipment config.
 */
using static Protocol.c2s;
using static Protocol.s2c;
using System;

public class PockmonEquipItemInfo
{
    public int Index;

    public int EquipTag;

    /// <summary>
    /// Defaults to -1, and neither constructor sets it.
    /// </summary>
    public int OwenerPokeTag = -1;

    public int Level;

    public int Num;

    public bool hasInUp;//是否正在上装

    /// <summary>
    /// Leaves Index at 0, since only the protocol constructor sets it.
    /// </summary>
    public PockmonEquipItemInfo(int equipTag,int lv,int num)
    {
        EquipTag = equipTag;
        Level = lv;
        Num = num;
    }

    public PockmonEquipItemInfo(SprotoType.s2c.system_notify_player_base_info.request.equipment_info info)
    {
        EquipTag = (int)info.equip_tag;
        Level = (int)info.level;
        Num = (int)info.num;
        Index = (int)info.index;
    }
    public int NameIndex
    {
        get
        {
            // Returns 0 when the config has no entry for EquipTag.
            EquipClientConfigData configdata = EquipmentClientConfig.Ins.GetEquipClientData(EquipTag);
            var index = configdata == null ? 0 : EquipmentClientConfig.Ins.GetEquipClientData(EquipTag).NameIndex;
            return index;
        }
    }
}
