/*
 * Holds one item's tag, count and expiry time, set from plain values or from the server's player
 * item record.
 */
using static Protocol.c2s;
using static Protocol.s2c;

/// <summary>
/// 物品信息
/// </summary>
public class PlayerItemInfo
{
    /// <summary>
    /// 物品的唯一ID标签
    /// </summary>
    public int ItemTag;
    /// <summary>
    /// 物品的数量
    /// </summary>
    public int ItemNum;
    /// <summary>
    /// 物品过期时间 
    /// </summary>
    public int OutData;
    public PlayerItemInfo()
    {
    }
    public PlayerItemInfo(int tag,int num)
    {
        ItemTag = tag;
        ItemNum = num;
    }

    /// <summary>
    /// Copies the three protocol fields with int casts; only this constructor sets OutData, and the
    /// other constructors leave it at 0.
    /// </summary>
    public PlayerItemInfo(SprotoType.s2c.system_notify_player_base_info.request.player_item_info info)
    {
        ItemTag = (int)info.item_tag;
        ItemNum = (int)info.num;
        OutData = (int)info.outdate;
    }
}
