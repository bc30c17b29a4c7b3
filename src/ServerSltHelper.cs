/*
 * Fetches the server route list over HTTP and keeps the parsed result for the rest of the client.
 * A lazily created single instance builds two request URLs in its constructor. UpdateSeverList
 * runs the fetch through a coroutine, parses the JSON body into a ServerDataInfo with its route
 * list, and then calls the caller's callback. The chosen route is stored separately through
 * SetCurSltSerInfo.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using UnityEngine;
using LitJson;

/// <summary>
/// Parsed server-list response; Roads holds one entry per route, in response order.
/// </summary>
public class ServerDataInfo
{

    public class ServerRoadInfo
    {
        public string Address;
        public string RoadLabel;
        public int RoadTag;
        public int Status;
    }

    public int Err;
    public bool ReviewStatus;
    public List<ServerRoadInfo> Roads;
    /// <summary>
    /// Set when the response body came back empty, which includes a failed request.
    /// </summary>
    public bool IsTimeTout;
}

public class ServerSltHelper
{
    private static ServerSltHelper _ins;
    private ServerDataInfo _curServerInfo;

    public string EditorUrl;
    public string FormalUrl;


    public ServerSltHelper()
    {
        EditorUrl = "http://192.168.1.101:19981/fetch_server_list?tester=true?platform=" + Util.GetPlatformString().ToLower() + "&" + "channel="
         + Const.kChannelName;
        // The formal URL lowercases the platform, channel and app version.
        FormalUrl = Const.kHavenServerUrl + "fetch_server_list?platform=" + Util.GetPlatformString().ToLower() + "&" + "channel="
             + Const.kChannelName.ToLower() + "&" + "version=" + Util.kAppVersion.ToLower();
    }

    public static ServerSltHelper Ins
    {
        get
        {
            if(_ins == null)
            {
                _ins = new ServerSltHelper();
            }
            return _ins;
        }
    }


    public ServerDataInfo CurServerInfo
    {
        get { return _curServerInfo; }
    }


    public ServerDataInfo.ServerRoadInfo CurSltSerInfo { get; private set; }


    public void UpdateSeverList(string fullUrl, Action loadDone)
    {
        Loom.Instance.StartCoroutine(LoadServerList(fullUrl, (listInfo) =>
        {
            DYLogger.Log("Fetch Url: " + fullUrl);
            DYLogger.Log("Server List:  " + listInfo);
            var rootData = JsonMapper.ToObject(listInfo);
            var serverInfo = new GenericProperty(rootData);
            rootData = default(JsonData);
            // Each call replaces the previous server info with a new object.
            _curServerInfo = new ServerDataInfo();
            _curServerInfo.IsTimeTout = string.IsNullOrEmpty(listInfo);
            _curServerInfo.Err = serverInfo["err"].AsInt();
            _curServerInfo.ReviewStatus = serverInfo["review_status"].AsBool();
            ServerDataInfo.ServerRoadInfo roadInfo = null;
            _curServerInfo.Roads = new List<ServerDataInfo.ServerRoadInfo>();
            var roads = serverInfo["roads"].AsList();
            // Each route keeps the response fields address, road_label, road_tag and status.
            for (int i = 0; i < roads.Count; i++)
            {
                roadInfo = new ServerDataInfo.ServerRoadInfo();
                roadInfo.Address = roads[i]["address"].AsString();
                roadInfo.RoadLabel = roads[i]["road_label"].AsString();
                roadInfo.RoadTag = roads[i]["road_tag"].AsInt();
                roadInfo.Status = roads[i]["status"].AsInt();
                _curServerInfo.Roads.Add(roadInfo);
            }

            if(loadDone != null)
            {
                loadDone();
            }
        }));
        
    }

    private IEnumerator LoadServerList(string fullUrl, Action<string> loadDone)
    {
        
        // The request and read run before the coroutine's only yield, so the callback runs during
        // the first step of StartCoroutine.
        string info = string.Empty;
        try
        {
            var response = Util.CreateGetHttpResponse(fullUrl, 0, 0);
            Stream responseStream = response.GetResponseStream();
            StreamReader reader = new StreamReader(responseStream);

            var listInfo = reader.ReadToEnd();

            info = listInfo;
        }
        catch (WebException wxe)
        {
            info = string.Empty;
            DYLogger.LogError(wxe);
        }

        if (loadDone != null)
        {
            loadDone(info);
        }
        yield return null;
    }


    public void SetCurSltSerInfo(ServerDataInfo.ServerRoadInfo info)
    {
        CurSltSerInfo = info;
    }
}
