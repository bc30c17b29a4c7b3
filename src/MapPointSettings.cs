/*
 * Scene component holding designer-set map points: spawn, PvP centre and portal points, portal and
 * PvP prefabs, and named tables of events, event prefabs, patrol routes and portals. Each public
 * getter passes its name to a linear search over the matching array. The search returns the first
 * entry whose key equals the name, or null when none does.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 配置场景关卡信息层，便于设计将数据初始化添加其中。
/// </summary>
public class MapPointSettings : MonoBehaviour {

    /// <summary>
    /// Links an area name to the scene object where that event is placed; it is searched by
    /// GetEventPos.
    /// </summary>
    [Serializable]
    public struct MapEventTrigger//场景事件位置
    {
        public string EventAreaName;
        public GameObject EventObj;
    }
    /// <summary>
    /// Links an event tag to the prefab used for that event's icon; it is searched by
    /// GetEventPrefab.
    /// </summary>
    [Serializable]
    public struct MapEventPrefab//场景事件对应的小图标UI位置
    {
        public string EventTag;
        public GameObject EventPrefab;
    }
    /// <summary>
    /// 玩家的出生点
    /// </summary>
    [Header("玩家的出生点位置")]
    public GameObject OriginPlayerPoint;

    /// <summary>
    /// 地图机制-对战中心
    /// </summary>
    [Header("PVP对战中心点位置")]
    public GameObject PvPCenterPoint;

    /// <summary>
    /// pve场景中对战的传送点
    /// </summary>
    [Header("PVP对战中心传送点位置")]
    public GameObject PvPCenterPortalPoint;

    /// <summary>
    /// 地图机制-传送门
    /// </summary>
    [Header("地图机制-传送门预制")]
    public GameObject MapPortalPrefab;

    /// <summary>
    /// 地图机制-对战中心
    /// </summary>
    [Header("地图机制-对战中心预制")]
    public GameObject PvPCenterPrefab;

    [Header("玩家自动寻路随机点位置[废除]")]
    public GameObject[] AutoFindingPoints;

    /// <summary>
    /// 地图机制-场景触发器-事件列表
    /// </summary>
    [Header("事件Pos对应事件位置-固定位置，非巡逻")]
    public MapEventTrigger[] mapEventTriggers;

    /// <summary>
    /// 地图机制-场景触发器-事件列表
    /// </summary>
    [Header("事件Tag对应事件预制")]
    public MapEventPrefab[] mapEventPrefabs;

    

    /// <summary>
    /// Links a patrol tag to an ordered set of points; GetEventPatrolPoints returns the array as
    /// configured.
    /// </summary>
    [Serializable]
    public struct MapEventPatrol
    {
        public string EventPatrolTag;
        public Transform[] EventPatrolPoints;
    }

    [Header("事件巡逻标识对应信息")]
    public MapEventPatrol[] mapEventPatrols;

    /// <summary>
    /// A single portal ID names both ends, so GetPortalPos and GetPortalDestnation read the same
    /// entry.
    /// </summary>
    [Serializable]
    public struct MapPortalTrigger
    {
        public string PortalID;
        public GameObject PortalLocation;
        public GameObject PortalDestnation;
    }

    [Header("传送门标识对应传送位置")]
    public MapPortalTrigger[] mapPortalTriggers;

    //获取事件名
    public GameObject GetEventPos(string name)
    {
        // This overload passes the inspector array to the searching overload of the same name.
        return GetEventPos(name,mapEventTriggers);
    }

    public GameObject GetEventPrefab(string name)
    {
        return GetEventPrefab(name, mapEventPrefabs);
    }
    public GameObject GetPortalPos(string name)
    {
        return GetPortalPos(name,mapPortalTriggers);
    }
    public GameObject GetPortalDestnation(string name)
    {
        return GetPortalDestnation(name, mapPortalTriggers);
    }
    public List<Transform> GetEventPatrolPoints(string name)
    {
        Transform[] tempPatrolPoints = GetEventPatrolPoints(name, mapEventPatrols);
        // If no patrol entry matches, the lookup returns null, and the List constructor throws
        // ArgumentNullException on it.
        List<Transform> patrolPoints = new List<Transform>(tempPatrolPoints);

        return patrolPoints;
    }

    /// <summary>
    /// 找到具体场景中的事件初始化位置
    /// </summary>
    public GameObject GetEventPos(string name,MapEventTrigger[] triggers)
    {
        // The first matching entry wins, so a duplicated area name makes every later entry with
        // that name unreachable.
        for (int i = 0; i < triggers.Length; i++)
        {
            if (triggers[i].EventAreaName == name)
                return triggers[i].EventObj;
        }
        return null;
    }

    /// <summary>
    /// 找到具体场景中的事件预制
    /// </summary>
    public GameObject GetEventPrefab(string name, MapEventPrefab[] prefabs)
    {
        for (int i = 0; i < prefabs.Length; i++)
        {
            if (prefabs[i].EventTag == name)
                return prefabs[i].EventPrefab;
        }
        return null;
    }

    /// <summary>
    /// 与FindGameObjectInMap类似，找资源下的预制地图标记
    /// </summary>
    public GameObject GetPortalPos(string name, MapPortalTrigger[] triggers)
    {
        for (int i = 0; i < triggers.Length; i++)
        {
            if (triggers[i].PortalID == name)
                return triggers[i].PortalLocation;
        }
        return null;
    }

    /// <summary>
    /// Same match as GetPortalPos on PortalID, but returns the destination object.
    /// </summary>
    public GameObject GetPortalDestnation(string name, MapPortalTrigger[] triggers)
    {
        for (int i = 0; i < triggers.Length; i++)
        {
            if (triggers[i].PortalID == name)
                return triggers[i].PortalDestnation;
        }
        return null;
    }

    /// <summary>
    /// 获取静态场景物体下的事件组成的路径方便于随机生成逡巡
    /// </summary>
    public Transform[] GetEventPatrolPoints(string name, MapEventPatrol[] patrols)
    {
        // An array is returned as stored, not copied, so changes made to it by a caller reach this
        // component's configuration.
        for (int i = 0; i < patrols.Length; i++)
        {
            if (patrols[i].EventPatrolTag == name)
                return patrols[i].EventPatrolPoints;
        }
        return null;
    }
}
