/*
 * Keeps downloadable resource files and one kernel file in step with a remote server. For
 * resources it loads the local manifest (cached JSON under persistent data, else the compressed
 * copy in StreamingAssets), fetches the remote version and compressed manifest, deletes stale
 * files, downloads changed files one at a time, checks each by SHA1, re-saves the manifest after
 * every good file and extracts zips. For the kernel it compares remote kernel_info JSON with a
 * fixed local version and downloads one MD5-checked file. Work runs on Loom background threads and
 * user callbacks are queued to the main thread; steps pass results through instance fields, so
 * InitDownloadInfo must finish before DoUpdateResource and InitKernelInfo before the six-argument
 * UpdateKernel.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using System.Net;

public class UpdateManager : Manager
{
    /// <summary>
    /// Progress states kept in _curUpdateStat, which starts as kStandBy, the zero value; the shown
    /// code moves it through kParsingConfigs, kSuspend, kDownloading, kUncpmpressing and
    /// kCompleted.
    /// </summary>
    public enum UpdateStat
    {
        kStandBy,
        kSuspend,
        kDownloading,
        kParsingConfigs,
        kUncpmpressing,
        kCompleted,
        kError,
    }

    /// <summary>
    /// One entry of the remote manifest: hash is compared with the SHA1 of the downloaded file,
    /// length feeds the progress total and the already-complete check in DownloadRemoteFile,
    /// skippable files are never queued, and version (the entry's bundle_version) is compared with
    /// the local version in GenerateDownloadURL.
    /// </summary>
    public class DownloadFileInfo
    {
        public string hash;
        public int length;
        public string path;
        public bool skippable;
        public string version;

    }

    /// <summary>
    /// Private, so the only instance is the one Instance creates.
    /// </summary>
    private UpdateManager()
    {

    }

    public UpdateStat CurUpdateStat
    {
        get
        {
            return _curUpdateStat;
        }
    }

    /// <summary>
    /// Created lazily on first access and kept in _instance for the rest of the run.
    /// </summary>
    public static UpdateManager Instance 
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UpdateManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Caches the persistent data path in a field; path builders such as
    /// GetLocalInformationFilePath read it later, including from the background threads where
    /// SaveLocalDownloadInfo runs, so Init must run before any update call.
    /// </summary>
    public override IManager Init()
    {
        _persistentDataPath = Application.persistentDataPath;

        return base.Init();
    }

    // Update Kernel
    public void UpdateKernel(Action<int> updateStart, Action<float> updateProcess, Action<bool> updateComplete)
    {
        // Fetches kernel info first; the download only starts when the callback brings a non-empty
        // version and URL and a positive length, which InitKernelInfo sends only when the remote
        // kernel version differs from the local one; otherwise updateComplete gets false.
        InitKernelInfo((string newVersion, string kernelURL, int length) =>
        {
            if (!string.IsNullOrEmpty(newVersion) && !string.IsNullOrEmpty(kernelURL) && length > 0)
            {
                // Only the start notification is queued to the main thread here; progress and
                // completion below are called directly from the download callbacks.
                Loom.QueueOnMainThread(() =>
                {
                    if (updateStart != null)
                        updateStart(length);
                });

                // Progress counts bytes already on disk, matching DownloadRemoteFile, which
                // appends to an existing file. Example: 400 bytes left over, length 1000, a
                // 100-byte read reports (400 + 100) / 1000 = 0.5.
                int done = File.Exists(Util.GetKernelFilePath()) ? (int)new FileInfo(Util.GetKernelFilePath()).Length : 0; // the bytes a broken download left
                DownloadRemoteFile(kernelURL, Util.GetKernelFilePath(), (int count) =>
                {
                    if (updateProcess != null)
                        updateProcess((float)(done += count) / length);
                },
               () =>
               {
                   // A file whose MD5 differs from the hash in kernel_info is deleted, so the next
                   // attempt starts from zero instead of appending to bad data.
                   string md5file = Util.md5file(Util.GetKernelFilePath());
                   bool downSucess = md5file == _remoteKernelHash;
                   if(!downSucess )
                   {
                       Debug.LogWarning("file md5: " + _remoteKernelHash +" real md5: "+ md5file);
                       File.Delete(Util.GetKernelFilePath());
                   }
                   if (updateComplete != null)
                       updateComplete(downSucess);
               }, length);
            }
            else
            {
                if (updateComplete != null)
                    updateComplete(false);
            }
        });
    }

    /// <summary>
    /// Same download as the overload above, but with values supplied by the caller, usually from
    /// the InitKernelInfo callback. The hash check still reads _remoteKernelHash, which only
    /// LoadRemoteKernelInfo sets, so InitKernelInfo must have completed first.
    /// </summary>
    public void UpdateKernel(string newVersion, string kernelURL, int length, Action<int> updateStart, Action<float> updateProcess, Action<bool> updateComplete)
    {
        if (!string.IsNullOrEmpty(newVersion) && !string.IsNullOrEmpty(kernelURL) && length > 0)
        {
            
            Loom.QueueOnMainThread(() =>
            {
                if (updateStart != null)
                    updateStart(length);
            });


            int done = File.Exists(Util.GetKernelFilePath()) ? (int)new FileInfo(Util.GetKernelFilePath()).Length : 0; // the bytes a broken download left
            DownloadRemoteFile(kernelURL, Util.GetKernelFilePath(), (int count) =>
            {
                // The ratio is computed on the read-callback thread and the captured value is
                // queued, so each main-thread call reports the figure of its own read.
                float progress = (float)(done += count) / length;
                Loom.QueueOnMainThread(() =>
                {
                    if (updateProcess != null)
                        updateProcess(progress);
                });

            },
            () =>
            {
              
                // On mismatch the file is deleted so no later call resumes from corrupt bytes;
                // updateComplete runs on whichever thread finished the download.
                string currMd5 = Util.md5file(Util.GetKernelFilePath());
                bool isDownLoadSucess = currMd5 == _remoteKernelHash;
                if (!isDownLoadSucess)
                {
                    Debug.LogWarning("file md5: " + _remoteKernelHash + " real md5: " + currMd5);
                    File.Delete(Util.GetKernelFilePath());
                }
                else
                {
                    Debug.Log("Surcessful");
                }

                if (updateComplete != null)
                    updateComplete(isDownLoadSucess);
            },

             length);
        }
        else
        {
            if (updateComplete != null)
                updateComplete(false);
        }
    }

    /// <summary>
    /// Loads the local manifest in a coroutine, then on a background thread fetches kernel_info and
    /// compares versions; the callback always runs on the main thread with either (null, null, 0)
    /// or the remote version, URL and length.
    /// </summary>
    public void InitKernelInfo(Action<string, string, int> initCallback)
    {
        Loom.Instance.StartCoroutine(LoadLocalDownloadInfo(() =>
        {
            Loom.RunAsync(() =>
            {
                DYLogger.Log(string.Format("---{0}---", "1.0.0"));
                // The local side of the comparison is a fixed string, not a value read from the
                // local manifest.
                int localGameVersion = Util.GetVersionValue("1.0.0");
                DYLogger.Log(string.Format("local gameVersion is: {0}", localGameVersion));

                // A failed request or unreadable JSON is reported as (null, null, 0), the same as
                // "no update".
                if (!LoadRemoteKernelInfo())
                {
                    DYLogger.LogError("no kernel version file found!");
                    if (initCallback != null)
                        Loom.QueueOnMainThread(() =>
                        {
                            initCallback(null, null, 0);
                        });
                    return;
                }

                int remoteKernelVersion = Util.GetVersionValue(_remoteKernelVersion);
                DYLogger.LogError(string.Format("remote kernelVersion is: {0}", remoteKernelVersion));
                // Only equality suppresses the update: any difference, higher or lower, returns
                // the remote values, so a remote value below the local one still triggers a
                // download.
                if (remoteKernelVersion == localGameVersion)
                {
                    DYLogger.LogFormat("remoteverison({0}) == localversion({1})", _remoteVersion, _localversion);
                    if (initCallback != null)
                        Loom.QueueOnMainThread(() =>
                        {
                            initCallback(null, null, 0);
                        });
                    return;
                }

                if (initCallback != null)
                    Loom.QueueOnMainThread(() =>
                    {
                        initCallback(_remoteKernelVersion, _remoteKernelURL, _remoteKernelLength);
                    });
            });
        }));
    }

    //Update Resources
    public void UpdateResource(Action<int> updateStart, Action<float> updateProcess, Action<bool> updateComplete)
    {
        // The init callback fires only when at least one file needs downloading; every early exit
        // of InitDownloadInfo calls updateComplete itself instead.
        InitDownloadInfo((Dictionary<string, string> downloadURL) =>
        {
            DoUpdateResource(updateStart, updateProcess, updateComplete);
        }, updateComplete);
    }
    /// <summary>
    /// Public entry for a download list already prepared by InitDownloadInfo; the work itself runs
    /// on a background thread.
    /// </summary>
    public void DoUpdateResource(Action<int> updateStart, Action<float> updateProcess, Action<bool> updateComplete)
    {
        // Without a prepared list the update is reported as failed (false), which also skips zip
        // extraction.
        if (_downloadUrlDic == null)
        {
            DYLogger.LogError("DoUpdateResource fail, get download url fail, please call InitDownloadInfo() first ");
            DoUpdateResourceCallback(updateComplete, false);
            return;
        }

        Loom.RunAsync(() =>
        {
            DoUpdateResource(_downloadUrlDic, updateStart, updateProcess, updateComplete);
        });
    }

    /// <summary>
    /// Builds the download list. Failures to reach the version or manifest, a remote version below
    /// the local one, and an empty list all finish through DoUpdateResourceCallback with true, so
    /// callers continue with local content in those cases.
    /// </summary>
    public void InitDownloadInfo(Action<Dictionary<string, string>> initCallback, Action<bool> updateComplete)
    {
        DYLogger.Log("----------LoadLocalDownloadInfo start " + Time.realtimeSinceStartup);

        Loom.Instance.StartCoroutine(LoadLocalDownloadInfo(() =>
        {

            DYLogger.Log("----------LoadLocalDownloadInfo end " + Time.realtimeSinceStartup);

            Loom.RunAsync(() =>
            {

                if (!LoadRemoteVersionInfo())
                {
                    DYLogger.LogError("no version file found!");
                    DoUpdateResourceCallback(updateComplete, true);
                    return;
                }

                // Equal versions continue on purpose: individual file hashes may still differ and
                // are checked below.
                int remoteVersion = Util.GetVersionValue(_remoteVersion);
                int localVersion = Util.GetVersionValue(_localversion);
                if (remoteVersion < localVersion)
                {
                    DYLogger.LogFormat("remoteverison({0}) < localversion({1})", _remoteVersion, _localversion);
                    DoUpdateResourceCallback(updateComplete, true);
                    return;
                }

                if (!LoadRemoteDownloadInfo())
                {
                    DYLogger.LogError("no information found!");
                    DoUpdateResourceCallback(updateComplete, true);
                    return;
                }

                // Stale files are deleted before downloading because DownloadRemoteFile appends to
                // any existing file as if it were a partial download.
                ClearUnsedCacheFile();

                Dictionary<string, string> downloadURL = GenerateDownloadURL();
                if (downloadURL.Count <= 0)
                {
                    DYLogger.Log("no files need to be download");
                    DoUpdateResourceCallback(updateComplete, true);
                    return;
                }

                foreach (var key in downloadURL.Keys)
                {
                    DYLogger.LogFormat("cur download URL key: {0}, value: {1}",key,downloadURL[key]);
                }

                // Stored so DoUpdateResource and GetNeedDownLoadFileSize can read the list later.
                _downloadUrlDic = downloadURL;

                if (initCallback != null)
                    Loom.QueueOnMainThread(() =>
                    {
                        initCallback(downloadURL);
                    });
               
            }
              );
        }
        ));
    }
    /// <summary>
    /// Sums manifest lengths of the queued files; it returns 0 until InitDownloadInfo has stored a
    /// list, and keys missing from the remote manifest add nothing.
    /// </summary>
    public int GetNeedDownLoadFileSize()
    {
        int needDownLoadSize = 0;
        Dictionary<string, string> curDownList = _downloadUrlDic;
        if (curDownList != null)
        {
            DownloadFileInfo downFileInfo;
            foreach (string key in curDownList.Keys)
            {
                if (_remoteFileHash.TryGetValue(key, out downFileInfo))
                {
                    needDownLoadSize += downFileInfo.length;
                }
            }
        }
        return needDownLoadSize;
    }

    /// <summary>
    /// Coroutine that fills _localversion and _localFileHash, preferring the cached manifest
    /// written by SaveLocalDownloadInfo and falling back to the manifest shipped in StreamingAssets
    /// when no cache exists yet.
    /// </summary>
    IEnumerator LoadLocalDownloadInfo(Action completeHandle)
    {
        string parInfoPath = string.Format("{0}/{1}/", _persistentDataPath, Util.GetPlatformString());
        string infoCachePath = GetLocalInformationFilePath();

        string infoPackagePath = Util.GetStreamingAssetsFilePath("information");

        DYLogger.Log("infoCachePath is: " + infoCachePath + " infoPackagePath is: " + infoPackagePath);
        SetUpdateStat(UpdateStat.kParsingConfigs);
        int tempCacheVersion = 0;

        int tempPackageVersion = 0;

        string tempCacheVersionStr = string.Empty;
        string tempPackageVersionStr = string.Empty;


        Dictionary<string, string> tempCacheFileHash = new Dictionary<string, string>();
        Dictionary<string, string> tempPackageFileHash = new Dictionary<string, string>();


        // The platform folder must exist before SaveLocalDownloadInfo writes into it later.
        if (!Directory.Exists(parInfoPath))
        {
            Directory.CreateDirectory(parInfoPath);
        }
        // No cache means nothing has been downloaded yet, so the shipped manifest describes what
        // is on disk.
        if (!File.Exists(infoCachePath))
        {
            yield return Loom.Instance.StartCoroutine(ParsePackageInfoFile(infoPackagePath,
                (packageFileHash, packageVersionStr, packageVersion) =>
                {
                    tempPackageFileHash = packageFileHash;
                    tempPackageVersionStr = packageVersionStr;
                    tempPackageVersion = packageVersion;
                }));

            _localversion = tempPackageVersionStr;
            _localFileHash = tempPackageFileHash;
        }
        else
        {
            ParseCacheInfoFile(infoCachePath, ref tempCacheFileHash, ref tempCacheVersionStr, ref tempCacheVersion);
            _localversion = tempCacheVersionStr;
            _localFileHash = tempCacheFileHash;
        }

        Debug.LogFormat("当前本地保存的version:{0}", _localversion);
        foreach (string key in _localFileHash.Keys)
        {
            Debug.LogFormat("当前本地保存的FileHasjKey:{0}----本地保存的FileHashValue:", key, _localFileHash[key]);
        }

        // The handler runs before kSuspend is set; both callers only schedule background work
        // here.
        if (completeHandle != null)
            completeHandle();
        SetUpdateStat(UpdateStat.kSuspend);
        yield return null;
    }

    /// <summary>
    /// Reads the cached manifest as plain UTF-8 JSON {version, file_list:[{path, hash}]}. An empty
    /// file parses nothing; a duplicate path makes Add throw, which is logged, leaving the entries
    /// before it and no version string.
    /// </summary>
    private void ParseCacheInfoFile(string infoCachePath, ref Dictionary<string, string> tempCacheFileHash, ref string tempCacheVersionStr, ref int tempCacheVersion)
    {
        FileStream fs = null;
        try
        {
            if (Directory.Exists(Path.GetDirectoryName(infoCachePath))
                && File.Exists(infoCachePath))
            {
                fs = File.OpenRead(infoCachePath);
                Byte[] buffer = new Byte[fs.Length];
                if (fs.Read(buffer, 0, (int)fs.Length) > 0)
                {
                    Encoding ucode = Encoding.UTF8;
                    JsonData node = JsonMapper.ToObject(ucode.GetString(buffer));
                    if (node != null)
                    {
                        JsonData fileInfoNode = node["file_list"];
                        for (int i = 0; i < fileInfoNode.Count; i++)
                        {
                            tempCacheFileHash.Add(fileInfoNode[i]["path"].ToString(), fileInfoNode[i]["hash"].ToString());
                        }

                        // The version is read after the file list, so any failure in the list
                        // leaves the version outputs untouched.
                        tempCacheVersionStr = node["version"].ToString();
                        tempCacheVersion = Util.GetVersionValue(tempCacheVersionStr);
                        DYLogger.Log("cache version: " + tempCacheVersionStr);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
        finally
        {
            if (fs != null)
            {
                fs.Close();
            }
        }
    }

    /// <summary>
    /// Loads the shipped manifest through WWW, which StreamingAssets may need, and hands results to
    /// the callback because a coroutine cannot return values.
    /// </summary>
    IEnumerator ParsePackageInfoFile(string infoPackagePath, Action<Dictionary<string, string>, string, int> parseCallback)
    {
        Dictionary<string, string> tempPackageFileHash = new Dictionary<string, string>();
        string tempPackageVersionStr = string.Empty;
        int tempPackageVersion = 0;
        bool loadPackageDone = false;

        JsonData tempPackageInfoNode = null;
        JsonData tempFileListNode = null;
        yield return Loom.Instance.StartCoroutine(Util.GetWWWFile(infoPackagePath, null, (WWW www) =>
        {
            if (string.IsNullOrEmpty(www.error))
            {
                byte[] buffer = www.bytes;
                byte[] result = null;
                try
                {
                    // Unlike the cache, the shipped manifest is compressed; a decompression
                    // failure is logged and the callback then receives an empty dictionary and
                    // empty version.
                    result = Util.DecompressData(buffer, 0, buffer.Length);

                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                }
                if (result != null)
                {
                    tempPackageInfoNode = JsonMapper.ToObject(Encoding.UTF8.GetString(result));
                }

                if (tempPackageInfoNode != null)
                {
                    tempFileListNode = tempPackageInfoNode["file_list"];
                    for (int i = 0; i < tempFileListNode.Count; i++)
                    {
                        tempPackageFileHash.Add(tempFileListNode[i]["path"].ToString(), tempFileListNode[i]["hash"].ToString());
                    }

                    tempPackageVersionStr = tempPackageInfoNode["version"].ToString();
                    tempPackageVersion = Util.GetVersionValue(tempPackageVersionStr);

                    DYLogger.Log("package version: " + tempPackageVersionStr);
                }
            }
            else
            {
                DYLogger.LogErrorFormat("Get Package File Error: {0}\nPackage path:{1}", www.error, infoPackagePath);
            }
            loadPackageDone = true;
        }));

        // Keeps the coroutine waiting until the WWW callback has set the flag, so parseCallback
        // always sees the parsed values.
        while (!loadPackageDone)
        {
            yield return null;
        }
        if (parseCallback != null)
        {
            parseCallback(tempPackageFileHash, tempPackageVersionStr, tempPackageVersion);
        }
    }

    /// <summary>
    /// Blocking HTTP GET, meant for a background thread; the whole response body becomes
    /// _remoteVersion, with no trimming or parsing.
    /// </summary>
    private bool LoadRemoteVersionInfo()
    {
        string versionURL = GetRemoteVersionFileURL();
        SetUpdateStat(UpdateStat.kParsingConfigs);
        try
        { 
            DYLogger.Log("LoadRemoteVersionInfo " + versionURL);
            HttpWebResponse response = Util.CreateGetHttpResponse(versionURL, 0, 0);
            Stream stream = response.GetResponseStream();
            StreamReader reader = new StreamReader(stream);
            _remoteVersion = reader.ReadToEnd();
            DYLogger.Log("get remote version=" + _remoteVersion);
        }
        catch (Exception ex)
        {
            DYLogger.LogError("LoadRemoteVersionInfo fail\n" + ex);
            return false;
        }
        SetUpdateStat(UpdateStat.kSuspend);
        return true;
    }

    /// <summary>
    /// Blocking GET of the kernel_info JSON; the four fields it sets are what InitKernelInfo and
    /// UpdateKernel use later.
    /// </summary>
    private bool LoadRemoteKernelInfo()
    {
        string remoteKernelInfoUrl = GetRemoteKernelInfoURL();
        DYLogger.Log("--start load remote kernel info! url is: " + remoteKernelInfoUrl);
        try
        {
            DYLogger.Log("LoadRemoteKernelInfo " + remoteKernelInfoUrl);
            HttpWebResponse response = Util.CreateGetHttpResponse(remoteKernelInfoUrl, 0, 0);
            Stream stream = response.GetResponseStream();
            StreamReader reader = new StreamReader(stream);
            string kernelJsonStr = reader.ReadToEnd();
            JsonData jsonObj = JsonMapper.ToObject(kernelJsonStr);
            // Each cast throws if the field is missing or of another JSON type; the catch turns
            // that into false.
            _remoteKernelVersion = (string)jsonObj["version"];
            _remoteKernelURL = (string)jsonObj["url"];
            _remoteKernelLength = (int)jsonObj["length"];
            _remoteKernelHash = (string)jsonObj["hash"];

            DYLogger.Log("get remote version=" + _remoteKernelVersion + " url=" + _remoteKernelURL);
        }
        catch (Exception ex)
        {
            DYLogger.LogError("LoadRemoteVersionInfo fail\n" + ex);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Downloads the compressed manifest in 1 KB chunks, decompresses it and rebuilds
    /// _remoteFileHash; it also overwrites _remoteVersion with the manifest's own version.
    /// </summary>
    private bool LoadRemoteDownloadInfo()
    {
        string infoURL = GetRemoteInformationFileURL();
        SetUpdateStat(UpdateStat.kParsingConfigs);
        try
        {
            DYLogger.Log("LoadRemoteDownloadInfo " + infoURL);
            HttpWebResponse response = Util.CreateGetHttpResponse(infoURL, 0, 0);
            Stream stream = response.GetResponseStream();

            byte[] buffer = new byte[1024];
            ByteBuffer binaryResult = ByteBuffer.Create();
            int bytesRead = 0;
            while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                binaryResult.WriteBytes(buffer, 0, bytesRead);
            }

            Byte[] getBytes = binaryResult.ToBytes();
            // An empty body leaves _remoteFileHash as it was and still returns true, because Clear
            // only runs inside this branch.
            if (getBytes.Length > 0)
            {
                Byte[] info = Util.DecompressData(getBytes, 0, getBytes.Length);

                JsonData downloadInfo = JsonMapper.ToObject(System.Text.Encoding.UTF8.GetString(info));
                _remoteVersion = (string)downloadInfo["version"];
                JsonData fileListNode = downloadInfo["file_list"];
                _remoteFileHash.Clear();
                for (int i = 0; i < fileListNode.Count; i++)
                {
                    DownloadFileInfo downloadFileInfo = new DownloadFileInfo();
                    downloadFileInfo.hash = (string)fileListNode[i]["hash"];
                    downloadFileInfo.length = (int)fileListNode[i]["length"];
                    downloadFileInfo.path = (string)fileListNode[i]["path"];
                    downloadFileInfo.skippable = (bool)fileListNode[i]["skippable"];
                    downloadFileInfo.version = (string)fileListNode[i]["bundle_version"];
                    string path = downloadFileInfo.path;
                    // Entries whose path resolves outside the download folder are logged and left
                    // out, so no later step downloads or deletes them.
                    if (!IsInsideDownloadFolder(path))
                    {
                        DYLogger.LogErrorFormat("skip file outside download folder: {0}", path);
                        continue;
                    }
                    // A duplicate path makes Add throw; the catch returns false with the
                    // dictionary partly filled.
                    _remoteFileHash.Add(path, downloadFileInfo);
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
            return false;
        }
        SetUpdateStat(UpdateStat.kSuspend);
        return true;
    }

    /// <summary>
    /// Resolves both the download root and the candidate to full paths and compares by ordinal
    /// prefix. The added trailing separator stops a sibling folder such as "root2" matching "root".
    /// Example: root "/data/game/" and path "../x" resolve to "/data/x", so it is rejected. Empty
    /// input or any exception gives false.
    /// </summary>
    private static bool IsInsideDownloadFolder(string relativePath)
    {
        if (string.IsNullOrEmpty(relativePath))
            return false;
        try
        {
            string basePath = Util.GetDownloadedFilePath(string.Empty);
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Util.GetDownloadedFilePath(relativePath));
            return fullPath.StartsWith(baseFull, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Maps each relative path to the URL to fetch. Returns empty when the local version is higher
    /// than the remote one; otherwise it queues every non-skippable entry that is new locally or
    /// whose hash changed.
    /// </summary>
    private Dictionary<string, string> GenerateDownloadURL()
    {
        Dictionary<string, string> downloadURL = new Dictionary<string, string>();
        int localVersion = Util.GetVersionValue(_localversion);
        int remoteVersion = Util.GetVersionValue(_remoteVersion);
        DYLogger.Log("local version: " + localVersion + " remote version: " + remoteVersion);
        if (localVersion > remoteVersion)
        {
            DYLogger.LogErrorFormat("This should be a warning!That local's version({0}) is greater then remote's({1})?!\nso now skip the bundle check", _localversion, _remoteVersion);
            return downloadURL;
        }

        foreach (var key in _remoteFileHash.Keys)
        {
            DYLogger.Log("cur remote file hash" + key);
            var curDownloadInfo = _remoteFileHash[key];
            DYLogger.Log("cur remote downloadInfo skippable : " + curDownloadInfo.skippable);
            if (curDownloadInfo.skippable) // it is unnecessary to download it.
                continue;
            DYLogger.Log("remote version: " + Util.GetVersionValue(curDownloadInfo.version) + "local version" + localVersion);
            // Example: if GetVersionValue gives 90 for the entry's bundle_version and 100 for the
            // local version, the entry is skipped even when its hash differs.
            if (Util.GetVersionValue(curDownloadInfo.version) < localVersion)
            {
                DYLogger.Log("cur remote downloadInfo version less then local vsersion!remote version: " + Util.GetVersionValue(curDownloadInfo.version) + "local version" + localVersion);
                continue;
            }
            if (!_localFileHash.ContainsKey(key))
            {
                // URLs use _remoteVersion as a folder segment, see GetURLForFile.
                downloadURL.Add(key, GetURLForFile(key, _remoteVersion));
            }
            else if (_localFileHash[key] != curDownloadInfo.hash)
            {
                downloadURL.Add(key, GetURLForFile(key, _remoteVersion));
            }
        }
        return downloadURL;
    }

    /// <summary>
    /// Deletes files present in both manifests with different hashes; paths only in the local
    /// manifest are kept. Their entries stay in _localFileHash, so GenerateDownloadURL still sees
    /// the mismatch and re-queues them.
    /// </summary>
    private void ClearUnsedCacheFile(Action<float> processHandle = null, List<string> needRemoveFileList = null)
    {
        if (needRemoveFileList == null)
        {
            needRemoveFileList = new List<string>();
            foreach (var key in _localFileHash.Keys)
            {
                if (!_remoteFileHash.ContainsKey(key))
                {
                    continue;
                }

                if (_localFileHash[key] != _remoteFileHash[key].hash)
                {
                    needRemoveFileList.Add(key);
                }
            }
        }

        int totalCount = needRemoveFileList.Count;
        for (int i = 0; i < totalCount; ++i)
        {
            // Entries are relative paths; Util.GetDownloadedFilePath turns them into on-disk
            // locations, and a missing file is ignored.
            string filePath = Util.GetDownloadedFilePath(needRemoveFileList[i]);
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            Loom.QueueOnMainThread(() =>
            {
                if (processHandle != null)
                {
                    processHandle((float)i / totalCount);
                }
            });
        }
    }

    /// <summary>
    /// Streams url into path. An existing file is treated as a partial download: if its length
    /// already equals remoteFileLength, completion runs at once; otherwise writing continues at its
    /// end and its length is passed to the request. Both callbacks are called without null checks
    /// on the streaming path.
    /// </summary>
    private void DownloadRemoteFile(string url, string path, Action<int> processHandle, Action completeHandle, int remoteFileLength)
    {
        string localFilePath = path;
        int length = 0;
        FileStream fs;
        if (File.Exists(localFilePath))
        {
            fs = File.OpenWrite(localFilePath);
            length = (int)fs.Length;
            DYLogger.LogFormat("Download>>>File({0}) exist\n downLoad length={1} ", localFilePath, length);
            if (length == remoteFileLength)
            {
                fs.Close();
                if (completeHandle != null)
                {
                    completeHandle();
                }

                return;
            }

            // OpenWrite starts at position 0, so seeking by the length from Current places the
            // stream at the end of the existing bytes.
            fs.Seek(length, SeekOrigin.Current);

        }
        else
        {
            if (!Directory.Exists(Path.GetDirectoryName(localFilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(localFilePath));
            }
            // CreateNew throws if the file appears between the check and here.
            fs = new FileStream(localFilePath, FileMode.CreateNew);
            DYLogger.LogFormat("Download>>>Begin DownLoad File={0}", url);
        }

        byte[] buffer = new byte[1024];
        // Each path in the body breaks, so the request is made once; reads then continue
        // asynchronously through the callback.
        while (true)
        {
            try
            {
                var response = Util.CreateGetHttpResponse(url, 0, length);
                Stream reader = response.GetResponseStream();

                AsyncCallback callback = null;
                // Each completed read writes its bytes and starts the next read; a zero-byte read
                // means the stream ended, so the file is closed and completion runs on that
                // callback's thread.
                callback = (result) =>
                {
                    int readLength = reader.EndRead(result);
                    fs.Write(buffer, 0, readLength);
                    length += readLength;
                    if (readLength > 0)
                    {
                        reader.BeginRead(buffer, 0, buffer.Length, callback, null);
                        processHandle(readLength);
                    }
                    else
                    {
                        fs.Close();
                        completeHandle();
                    }
                };

                reader.BeginRead(buffer, 0, buffer.Length, callback, null);
                break;
            }
            catch (Exception ex)
            {
                // A failed request ends this download: the file is closed and the completion
                // check (the hash) decides what follows.
                Debug.LogException(ex);
                fs.Close();
                completeHandle();
                break;
            }
        }
    }

    /// <summary>
    /// A true result first extracts downloaded zips on the calling thread; the kCompleted state and
    /// the user callback are then queued to the main thread, whatever the result.
    /// </summary>
    private void DoUpdateResourceCallback(Action<bool> completeHanle, bool result)
    {
        if (result)
        {
            UncompressDownloadResource();
        }
        Loom.QueueOnMainThread(() =>
        {
            SetUpdateStat(UpdateStat.kCompleted);
            if (completeHanle != null)
            {
                completeHanle(result);
            }
        });
    }

    private void DoUpdateResourceProcess(Action<float> processHandle, float process)
    {
        Loom.QueueOnMainThread(() =>
        {
            if (processHandle != null)
            {
                processHandle(process);
            }
        });
    }

    /// <summary>
    /// Checks the file at keyList[index] after its download and moves index on. Returns true once
    /// index equals downloadFileCount, after marking the local version as the remote one and saving
    /// the manifest; otherwise the caller downloads keyList[index], the next file or the same one
    /// again.
    /// </summary>
    private bool DoUpdateResourceCompleteOne(ref int index, ref int completeLength, int downloadFileCount, List<string> keyList, Action<bool> completeHandle)
    {
        bool checkResult = false;
        FileStream fs = null;
        try
        {
            string key = keyList[index];
            string downloadedPath = Util.GetDownloadedFilePath(key);
            fs = File.OpenRead(downloadedPath);
            Byte[] buffer = new Byte[fs.Length];
            fs.Read(buffer, 0, buffer.Length);
            // Resource files are checked by SHA1 against the manifest, while the kernel file uses
            // MD5.
            string hashStr = Util.SHA1HashString(buffer);
            checkResult = hashStr == _remoteFileHash[key].hash;

            if (checkResult)
            {
                if (_localFileHash.ContainsKey(key))
                {
                    _localFileHash[key] = _remoteFileHash[key].hash;
                }
                else
                {
                    _localFileHash.Add(key, _remoteFileHash[key].hash);
                }

                // The manifest is saved after each good file, so an interrupted run keeps the
                // progress of every verified file.
                SaveLocalDownloadInfo();

                if (downloadedPath.EndsWith(".zip"))
                {
                    _cachedZipFileList.Add(downloadedPath);
                }

                DYLogger.Log("Download>>>success one : " + keyList[index]);
                index++;
            }
            else if (kDownloadErrorTryCount-- > 0)
            {
                // The retry counter is one instance field, never reset, so five re-downloads in
                // all are allowed: the post-decrement tests 5, 4, 3, 2, 1, then fails at 0.
                DYLogger.LogWarningFormat("Download>>unsuccess : {0}\ndownloaded hash:{1}\nremote hash:{2}\ntry again now", key, hashStr, _remoteFileHash[key].hash);
                if (File.Exists(downloadedPath))
                {
                    File.Delete(downloadedPath);
                }

                // Removes the bad file's bytes from progress. Example: total 1000, done 600, bad
                // file 200 bytes, so done falls to 400 and the next report starts from 0.4.
                completeLength -= buffer.Length;
                //retry, so do not change the index
            }
            else
            {
                // With the retries used up the file is given up, index moves on, and the whole
                // update reports false at the end.
                _updateResourceAllSucceed = false;
                DYLogger.LogError("Download>>unsuccess : " + keyList[index]
                    + "\n need downLoad again!!");
                index++;
            }
        }
        catch (Exception ex)
        {
            // An exception, such as a missing file, leaves index unchanged, so the caller fetches
            // the same file again.
            Debug.LogException(ex);
        }
        finally
        {
            if (fs != null)
            {
                fs.Close();
            }
        }


        if (index == downloadFileCount)
        {
            _localversion = _remoteVersion;
            SaveLocalDownloadInfo();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Downloads the queued files strictly one after another: each completion verifies the file and
    /// then starts the next download. The list is never empty here, because InitDownloadInfo
    /// returns early for an empty one, and every key exists in _remoteFileHash, because the list is
    /// built from it.
    /// </summary>
    private void DoUpdateResource(Dictionary<string, string> downloadURL, Action<int> startHandle, Action<float> processHandle, Action<bool> completeHandle)
    {
        SetUpdateStat(UpdateStat.kDownloading);
        _updateResourceAllSucceed = true;

        int totalLength = 0;
        int completeLength = 0;

        List<string> keyList = new List<string>();
        DYLogger.Log("Download file List Start>>>=====================================");
        foreach (string key in downloadURL.Keys)
        {
            string downloadedPath = Util.GetDownloadedFilePath(key);
            keyList.Add(key);
            totalLength += _remoteFileHash[key].length;
            // Bytes left by an earlier run count as done, matching the append in
            // DownloadRemoteFile. Example: files of 300 and 700 bytes with 100 on disk start at
            // 100 / 1000 = 0.1.
            if (File.Exists(downloadedPath))
            {
                FileInfo fileInfo = new FileInfo(downloadedPath);
                completeLength += (int)fileInfo.Length;
            }
            DYLogger.Log("File: " + key + "\n" + downloadURL[key]);
        }
        DYLogger.Log("Download file List End>>>=====================================");
        int index = 0;
        Action completeCallback = null;
        Action<int> processCallback = null;
        int downloadFileCount = downloadURL.Count;
        Loom.QueueOnMainThread(() =>
            {
                if (startHandle != null)
                {
                    startHandle(totalLength);
                }
            });


        // Called per read with its byte count; the ratio is queued to the main thread.
        processCallback = (int length) =>
        {
            completeLength += length;
            DoUpdateResourceProcess(processHandle, (float)completeLength / totalLength);
        };

        // Declared after processCallback and assigned before use, so the lambda can pass itself to
        // DownloadRemoteFile for the next file.
        completeCallback = () =>
        {
            if (DoUpdateResourceCompleteOne(ref index, ref completeLength,
                downloadFileCount, keyList, completeHandle))
            {
                DoUpdateResourceCallback(completeHandle, _updateResourceAllSucceed);
            }
            else
            {
                DownloadRemoteFile(downloadURL[keyList[index]], Util.GetDownloadedFilePath(keyList[index]),
                    processCallback, completeCallback, _remoteFileHash[keyList[index]].length);
            }
        };

        DownloadRemoteFile(downloadURL[keyList[index]], Util.GetDownloadedFilePath(keyList[index]),
            processCallback, completeCallback, _remoteFileHash[keyList[index]].length);
    }

    /// <summary>
    /// Extracts zips recorded by verified downloads into the download root and deletes them, then
    /// scans the whole root recursively and extracts any other zip into its own folder, deleting it
    /// too.
    /// </summary>
    private void UncompressDownloadResource()
    {
        SetUpdateStat(UpdateStat.kUncpmpressing);
        DYLogger.Log("--------UncompressDownloadResource begin");
        string persistentDataPath = Util.GetDownloadedFilePath(string.Empty);
        if (_cachedZipFileList != null)
        {
            for (int i = 0, iMax = _cachedZipFileList.Count; i < iMax; ++i)
            {
                var file = _cachedZipFileList[i];
                Util.Decompress(file, persistentDataPath);
                File.Delete(file);
                DYLogger.Log("ExtractZip(cached) " + file);
            }
        }

        if (!Directory.Exists(persistentDataPath))
        {
            return;
        }
        DirectoryInfo dirInfo = new DirectoryInfo(persistentDataPath);
        FileInfo[] allFiles = dirInfo.GetFiles("*", SearchOption.AllDirectories);
        foreach (var file in allFiles)
        {
            string fileName = file.FullName;
            if (file.Extension.EndsWith(".zip"))
            {
                Util.Decompress(fileName, file.Directory.FullName);
                File.Delete(fileName);
                DYLogger.Log("ExtractZip " + fileName);
            }
        }
        DYLogger.Log("--------UncompressDownloadResource end");
        SetUpdateStat(UpdateStat.kSuspend);
    }

    /// <summary>
    /// Rewrites the cache manifest as uncompressed UTF-8 JSON in the format ParseCacheInfoFile
    /// reads. If writing fails after the delete, no cache remains and the next
    /// LoadLocalDownloadInfo falls back to the shipped manifest.
    /// </summary>
    private void SaveLocalDownloadInfo()
    {
        string infoPath = GetLocalInformationFilePath();
        FileStream fs = null;
        try
        {
            if (!Directory.Exists(Path.GetDirectoryName(infoPath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(infoPath));
            }
            if (File.Exists(infoPath))
            {
                File.Delete(infoPath);
            }
            JsonData node = new JsonData();
            node["version"] = _localversion;
            JsonData fileListNode = new JsonData();
            foreach (string key in _localFileHash.Keys)
            {
                JsonData fileInfoNode = new JsonData();
                fileInfoNode["path"] = key;
                fileInfoNode["hash"] = _localFileHash[key];
                fileListNode.Add(fileInfoNode);
            }
            node["file_list"] = fileListNode;

            // CreateNew relies on the delete above having removed any earlier file.
            fs = new FileStream(infoPath, FileMode.CreateNew);
            Byte[] info = System.Text.Encoding.UTF8.GetBytes(node.ToJson());
            fs.Write(info, 0, info.Length);
            fs.Close();
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);

            Debug.LogError("SaveLocalDownloadInfo at " + infoPath);
        }
        finally
        {
            if (fs != null)
            {
                fs.Close();
            }
        }
    }

    /// <summary>
    /// Remote metadata URLs share the form {kRemoteResInfoFileUrl}/{channel}/{platform}/{name},
    /// with channel and platform lower-cased.
    /// </summary>
    private string GetRemoteInformationFileURL()
    {

        return string.Format("{0}/{1}/{2}/{3}", Const.kRemoteResInfoFileUrl, Const.kChannelName.ToLower(), Util.GetPlatformString().ToLower(), "information");
    }


    private string GetRemoteVersionFileURL()
    {
        return string.Format("{0}/{1}/{2}/{3}", Const.kRemoteResInfoFileUrl, Const.kChannelName.ToLower(), Util.GetPlatformString().ToLower(), "version");
    }

    private string GetRemoteKernelInfoURL()
    {
        return string.Format("{0}/{1}/{2}/{3}", Const.kRemoteResInfoFileUrl, Const.kChannelName.ToLower(), Util.GetPlatformString().ToLower(), "kernel_info");
    }

    private string FormatRemoteKernelDownURL(string urlInJson)
    {
        return string.Format("{0}/{1}/{2}/{3}", Const.kRemoteResInfoFileUrl, Const.kChannelName.ToLower(), Util.GetPlatformString().ToLower(), urlInJson);
    }


    private string GetLocalInformationFilePath()
    {
        return string.Format("{0}/{1}/{2}", _persistentDataPath, Util.GetPlatformString(), "information");
    }

    /// <summary>
    /// Builds {kRemoteResUrl}/{channel}/{platform}/{version/}{path}?{timestamp}. Example: version
    /// "1.2.0" and path "ui/a.bundle" give ".../1.2.0/ui/a.bundle?" plus the timestamp; an empty
    /// version leaves out the folder segment. The timestamp query makes each generated URL differ
    /// from earlier ones.
    /// </summary>
    private string GetURLForFile(string relativePath, string versionValue)
    {
        if (!string.IsNullOrEmpty(versionValue))
        {
            versionValue = versionValue + "/";
        }
        else
        {
            versionValue = string.Empty;
        }
        return string.Format("{0}/{1}/{2}/{3}{4}?{5}", Const.kRemoteResUrl, Const.kChannelName.ToLower(), Util.GetPlatformString().ToLower(), versionValue, relativePath, Util.GetLoclUnixTimeStamp());
    }


    private string GetURLForFile(string relativePath)
    {
        return GetURLForFile(relativePath, string.Empty);
    }

    /// <summary>
    /// Only stores the value; nothing is notified of the change.
    /// </summary>
    private void SetUpdateStat(UpdateStat stat)
    {
        if (_curUpdateStat != stat)
        {
            _curUpdateStat = stat;
        }
    }

    /// <summary>
    /// Relative path to hash of the files the local manifest records; the source of every saved
    /// manifest.
    /// </summary>
    private Dictionary<string, string> _localFileHash = new Dictionary<string, string>();

    /// <summary>
    /// Relative path to remote manifest entry, rebuilt by each LoadRemoteDownloadInfo.
    /// </summary>
    private Dictionary<string, DownloadFileInfo> _remoteFileHash = new Dictionary<string, DownloadFileInfo>();
    /// <summary>
    /// Full paths of verified zip downloads waiting for UncompressDownloadResource.
    /// </summary>
    private List<string> _cachedZipFileList = new List<string>();

    // version information of local resource file
    private string _localversion;
    private string _remoteVersion;

    // kernel information
    private string _remoteKernelVersion;
    private string _remoteKernelURL;
    private string _remoteKernelHash;
    private int _remoteKernelLength;
    /// <summary>
    /// Relative path to URL, set only when InitDownloadInfo finds files to download.
    /// </summary>
    private Dictionary<string, string> _downloadUrlDic;
    private UpdateStat _curUpdateStat;
    private static UpdateManager _instance;
    private bool _updateResourceAllSucceed = true;
    /// <summary>
    /// Shared retry budget for hash mismatches, see DoUpdateResourceCompleteOne.
    /// </summary>
    private int kDownloadErrorTryCount = 5;
    private string _persistentDataPath = string.Empty;

    #region static function
    /// <summary>
    /// Returns true when no server info is selected or its IsTimeTout flag is set; otherwise
    /// returns its ReviewStatus.
    /// </summary>
    public static bool CheckVerifyStatus()
    {
        if (ServerSltHelper.Ins.CurServerInfo != null)
        {
            if (ServerSltHelper.Ins.CurServerInfo.IsTimeTout)
                return true;
            else
                return ServerSltHelper.Ins.CurServerInfo.ReviewStatus;
        }
        else if (ServerSltHelper.Ins.CurServerInfo == null)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion
}
