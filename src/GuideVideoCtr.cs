/*
 * Plays the intro video into the main scene controller's render texture, which a RawImage
 * displays. After a fixed PlayTimeSec delay it dispatches the video-done guide event and, when
 * AutoJumpEle is set, finishes the guide element; that delay is a timer and is not tied to when
 * playback ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// 指引视频播放
/// </summary>
public class GuideVideoCtr : ImplMonoBehaviour
{
    public GuideElement CurGuideEle;

    public VideoPlayer CurVideo;

    /// <summary>
    /// 显示视频画面的RawImage
    /// </summary>
    public RawImage VideoImage;

    /// <summary>
    /// 视频播放长度
    /// </summary>
    public float PlayTimeSec = 57f;

    /// <summary>
    /// 是否调用GuideElement.FinishGuide
    /// </summary>
    public bool AutoJumpEle = true;

    /// <summary>
    /// 设置视频渲染纹理及赋值RawImage
    /// </summary>
    protected override void Start()
    {
        base.Start();

        if(null != this.CurVideo)
        {
            this.CurVideo.targetTexture = InfoManager.Instance.CurMainScCtr.renderTexture;
            // VideoImage is assigned only inside this check, so it must be set whenever CurVideo
            // is.
            this.VideoImage.texture = InfoManager.Instance.CurMainScCtr.renderTexture;
        }
    }

    /// <summary>
    /// 播放剧情视频
    /// </summary>
    public void PlayVedio()
    {
        if(null != this.CurVideo)
        {
            // Rebinds the texture when none is set, e.g. if PlayVedio runs before Start.
            if(null == this.CurVideo.targetTexture)
            {
                this.CurVideo.targetTexture = InfoManager.Instance.CurMainScCtr.renderTexture;
            }

            VideoClip curClip = Resources.Load<VideoClip>("video_begin");
            this.CurVideo.clip = curClip;
            
            this.CurVideo.Play();

            //PlayTimeSec秒后 跳过引导
            Loom.QueueOnMainThreadWithDely(()=> 
            {
                // With no guide element, neither the event nor the finish happens.
                if(null != this.CurGuideEle)
                {
                    GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kGuideVideoDone);

                    if(this.AutoJumpEle)
                    {
                        this.CurGuideEle.FinishGuide();
                    }
                }
            }, this.PlayTimeSec);

        }
    }
}
