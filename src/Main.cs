/*
 * Drives the client's launch sequence. Start checks for Android expansion files, then the splash
 * tween runs, then Facebook and constant setup, then a kernel update check and a resource update
 * check, each gated by a confirm dialog. Declining either dialog ends in OnUpdateComplete(false),
 * which quits the app. A true completion initialises Kernel, fetches the server list and loads
 * LoginScene or ShellScene. OnUpdateStart, OnUpdateProcess and Update share the download size,
 * progress and timing fields to drive the slider and a text with percent and per-second speed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;


public class Main : MonoBehaviour
{
    public string CheckLoadingTipStr = "Loading";
    /// <summary>
    /// Filled with the formatted total size, the rounded percent and the speed string, in that
    /// order.
    /// </summary>
    public string LoadingTipStr = "Update resource ({0},{1}%,{2})";
    public Slider SliderBar;
    public Text TextLoadingTip;
    public GameObject TextLoadingTipGO;
    public GameObject SliderGO;

    [Header("Android OBB")]
    public GameObject AndroidOBBDownloadGO;

    public Object[] DependentObjs; //加载器加载时依赖这些对象
    public GameObject SplashLayoutGO;
    public DOTweenSequence SplashSequence;
    public DialogConfirmable ConfirmDownloadPanel;
    public DialogQuitApPanel DiaQuitAppPanel;
    string _needDownloadFileSizeStr = string.Empty;
    string _updateResSpeedStr = "0B/S";
    int _needDownloadFileSize;
    /// <summary>
    /// Bytes counted as downloaded at the previous one-second sample; Update subtracts it to get
    /// the speed.
    /// </summary>
    int _prevSecDownloadFileSize;
    float _updateResProgress;
    float _cacheDownloadTime;

    /// <summary>
    /// Set once Init's Facebook callback has started constant loading; until then Update does
    /// nothing.
    /// </summary>
    bool _beginInit;

    private bool downloadStarted = false;
    private string uri;
    private string expPath;

    void Start()
    {
        AndroidOBBHandle();
    }

    /// <summary>
    /// Init runs immediately when there is no splash sequence, otherwise once the tween reports
    /// completion.
    /// </summary>
    private void DoSplashSequence()
    {
        if (null == SplashSequence) {
            Init();
        }
        else {
            SplashSequence.OnDoTweenCommpleteAction += (obj) => {
                Init();
            };
        }
    }

    void Init()
    {
        // Everything else in Init waits for the Facebook SDK callback.
        FBSdkHelper.Ins.InitFB(() => {
        FBLogEHelper.Ins.ActiveApp();
        Util.GetDownloadedFilePath(string.Empty);
        // 确认是否下载面板确认方法
        ShowConfirmDownloadPanel(false, null);
        DiaQuitAppPanel.Show(false);
        Const.Init(() => {
            //检查是否有客户端更新，更新则下载覆盖，重启以生效覆盖的资源
            UpdateManager.Instance.Init();
            //------常量初始化完后再检查客户端更新
            System.Action kenerlUpdateFinsh = () =>
            {
                // Runs only when no new kernel is offered: fetches the resource list, hides the
                // splash and asks before downloading; OnUpdateComplete is also passed as
                // InitDownloadInfo's second callback.
                UpdateManager.Instance.InitDownloadInfo((fileMap)=>{
                    if (null!=SplashLayoutGO)
                    {
                        SplashLayoutGO.SetActive(false);
                    }
                    ShowConfirmDownloadPanel(true, (diaResult, args) =>
                    {
                        if (diaResult == DialogBase.DialogResult.Yes)
                        {
                            UpdateManager.Instance.DoUpdateResource(OnUpdateStart, OnUpdateProcess, OnUpdateComplete);
                        }
                        else
                        {
                            // Declining passes false, which quits the app.
                            OnUpdateComplete(false);
                        }
                    });
                },OnUpdateComplete);
            };

            //先检查主程序更新
            UpdateManager.Instance.InitKernelInfo((newVersion,kernelUrl, kernelLangth) =>
            {
                // A kernel update is offered only when version, URL and a positive length are all
                // present.
                if (!string.IsNullOrEmpty(newVersion) && !string.IsNullOrEmpty(kernelUrl) && kernelLangth > 0)
                {
                    DYLogger.Log(string.Format("Has RemoteKernel! new version is: {0},kernelUrl is: {1},kernel length is: {2}", newVersion, kernelUrl, kernelLangth));
                    if (null != SplashLayoutGO)
                    {
                        SplashLayoutGO.SetActive(false);
                    }
                    ShoeKernelDownloadPanel(true, (DialogBase.DialogResult result , object[] args)=>{
                        if (result == DialogBase.DialogResult.Yes)
                        {
                            UpdateManager.Instance.UpdateKernel(newVersion, kernelUrl, kernelLangth, OnUpdateStart, OnUpdateProcess, (r)=>{
                                DYLogger.Log("--update kernel result is " + r + " --");
                                // Whatever result r the kernel download reports is only logged;
                                // the quit-app panel is then shown, posted to the main thread.
                                Loom.QueueOnMainThread(()=>{
                                    DiaQuitAppPanel.Show(true);
                                });
                            });
                        }
                        else
                        {
                            OnUpdateComplete(false);
                        }
                    }, kernelLangth, "New Kernel available({0}), download and restart to continue");
                }
                else
                {
                    DYLogger.Log("----Kernel Update Finish!----");
                    kenerlUpdateFinsh();
                }
            });
        }
        );
        _beginInit = true;  
        });
    }

    void InitGame()
    {
        Kernel.Instance.Init(()=>{
            string url = string.Empty;
            url = ServerSltHelper.Ins.FormalUrl;
            //获取服务器信息
            ServerSltHelper.Ins.UpdateSeverList(url, () => {
                // Unverified builds load LoginScene additively and hide the slider once it is
                // loaded; otherwise ShellScene loads with Sh_Mg's LoadingBG set.
                if (!CheckVerifyStatus()) {
                    SceneManager.Instance.LoadSceneAdditive("LoginScene", false, (DieScene) => {
                        ShowSlider(false);
                    });
                }
                else {
                    Sh_Mg.Ins.LoadingBG = true;
                    SceneManager.Instance.LoadSceneAsync("ShellScene");
                }
            });
        });
    }

    bool CheckVerifyStatus()
    {
        return UpdateManager.CheckVerifyStatus();
    }

    void OnUpdateStart(int downLoadSize)
    {
         _needDownloadFileSize = downLoadSize;
        _needDownloadFileSizeStr = Util.GetFormatFileSize(downLoadSize);
        // Resets the timing baseline, so the first speed sample covers the first second after the
        // download starts.
        _cacheDownloadTime = Time.realtimeSinceStartup;
        TextLoadingTipGO.SetActive(true);
        SliderBar.value = 0;
        ShowSlider(true);
        DYLogger.Log("----------OnUpdateResStart " + Time.realtimeSinceStartup+ "downSizeFileSize: "+_needDownloadFileSize.ToString());
    }

    void OnUpdateProcess(float progress)
    {
        _updateResProgress = progress;
        // The slider tweens to the new value over half a second instead of jumping.
        SliderBar.DOValue(progress, 0.5f);
        UpdateLoadingTip();
    }

    void OnUpdateComplete(bool complete)
    {
        DYLogger.Log("----------OnUpdateComplete " + Time.realtimeSinceStartup);
        // false quits the app instead of starting the game.
        if (!complete)
        {
            Application.Quit();
            return;
        }
        InitGame();
    }

    #region Logic
    void ShowSlider(bool show)
    {
        SliderGO.SetActive(show);
    }

    void UpdateLoadingTip()
    {
        if (null != TextLoadingTip) {
            if (_updateResProgress == 0)
            {
                string str = CheckLoadingTipStr;
                // Animated dots while progress is still 0: (frameCount / 30) % 3 yields 0 to 2 and
                // the loop adds one more dot than that, so frame 75 gives 2 and "Loading..."; the
                // count changes every 30 frames.
                for (int i = ((Time.frameCount / 30) % 3); i >= 0; --i)
                {
                    str += ".";
                }
                TextLoadingTip.text = str;
            }
            else
            {
                // Percent is rounded to a whole number, so progress 0.456 shows 46.
                var strPro = Mathf.Round(_updateResProgress * 100);
                TextLoadingTip.text = string.Format(LoadingTipStr, _needDownloadFileSizeStr, strPro, _updateResSpeedStr);
            }
        }
    }

    void ShowConfirmDownloadPanel(bool show, DialogBase.DialogHandler dialogHandler, string Tips = "Download asstes {0}?")
    {
        if (show) {
            // The size shown comes from UpdateManager, not from the caller.
            string content = string.Format(Tips, Util.GetFormatFileSize(UpdateManager.Instance.GetNeedDownLoadFileSize()));
            ConfirmDownloadPanel.Init(content, dialogHandler);
        }
        ConfirmDownloadPanel.Show(show);
    }

    /// <summary>
    /// Uses the same dialog object as the resource prompt, filled with the kernel size and text.
    /// </summary>
    void ShoeKernelDownloadPanel(bool show, DialogBase.DialogHandler dialogHandler, int cursize, string Tips = "Download kernel {0}?")
    {
        if (show)
        {
            string content = string.Format(Tips, Util.GetFormatFileSize(cursize));
            ConfirmDownloadPanel.Init(content, dialogHandler);
        }
        ConfirmDownloadPanel.Show(show);
    }

    void AndroidOBBHandle()
    {
        AndroidOBBDownloadGO.SetActive(false);

        Debug.Log("Start Android OBB download");
        if (!GooglePlayDownloader.RunningOnAndroid()) {
            DoSplashSequence();
            return;
        }

        expPath = GooglePlayDownloader.GetExpansionFilePath();

        Debug.Log("Get exp path " + (expPath == null));

        // With no expansion path there is nothing to wait for, so the splash starts directly.
        if (expPath == null) {
            DoSplashSequence();
            return;
        }

        string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);

        string patchPath = GooglePlayDownloader.GetPatchOBBPath(expPath);

        Debug.Log("mainPath " + (mainPath == null));
        Debug.Log("patchPath " + (patchPath == null));

        // A missing main OBB shows the download button; DelayInit is started either way.
        if (mainPath == null)
        {
            SplashLayoutGO.SetActive(false);
            AndroidOBBDownloadGO.SetActive(true);
            AndroidOBBDownloadGO.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                Debug.Log("Start Fetch OBB");
                GooglePlayDownloader.FetchOBB();
            });
        }

        StartCoroutine(DelayInit());
    }

    /// <summary>
    /// Polls every half second until the main OBB path exists, then hides the download UI and
    /// starts the splash; even when the path already exists, the first check waits 0.5 seconds.
    /// </summary>
    IEnumerator DelayInit()
    {
        var mainPath = string.Empty;
        do {
            yield return new WaitForSeconds(0.5f);
            mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
        } while (mainPath == null);

        Debug.Log("Delay Init");
        AndroidOBBDownloadGO.SetActive(false);
        DoSplashSequence();
    }
    #endregion

    void Update()
    {
        if (!_beginInit)
        {
            return;
        }
        //更新进度
        if (Time.realtimeSinceStartup - _cacheDownloadTime > 1)
        {
            // Before OnUpdateStart the total is 0, so the computed speed stays zero.
            int curdownloadSize = (int)(_needDownloadFileSize * _updateResProgress);
            _updateResSpeedStr = string.Format("{0}/S", Util.GetFormatFileSize(curdownloadSize - _prevSecDownloadFileSize));
            _prevSecDownloadFileSize = curdownloadSize;
            _cacheDownloadTime = Time.realtimeSinceStartup;

            UpdateLoadingTip();
        }
    }
}
