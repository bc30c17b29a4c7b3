/*
 * Wraps a legacy Animation on a UI widget. PlayAnim plays or cross-fades a named clip, and Update
 * fires OnAnimComplete once a started clip stops. Each time it is enabled, it can reset scale,
 * position and alpha to the default fields. It also turns off child ScrollRects for half a second
 * and then restores their earlier enabled state. In Awake, an empty AnimItemName becomes the
 * GameObject's name.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Object = UnityEngine.Object;

/// <summary>
/// UIWidget动画
/// </summary>
public class UIWidgetAnimItem : ImplMonoBehaviour
{
    [Tooltip("留空则默认为GameObject的名字")]
    public string AnimItemName = string.Empty;

    public Animation AnimWidget;
    public bool ResetScaleOnEnable;
    public Vector3 DefaultScale = Vector3.one;
    public bool ResetPosOnEnable;
    public Vector3 DefaultPos = Vector3.zero;
    public Space PosSpace;
    public bool ResetAlphaOnEnable;
    public float DefaultAlpha;

    ///缩放的GameObject
    public Transform ScaleGOTrans;

    /// 位移的GameObject
    public Transform PosGOTrans;

    private string _lastPlayingAnimClipName;
    private ScrollRect[] _cachedScrollRectArray;

    private bool _triggerPlaying = false;

    /// <summary>
    /// 是否开始播放动画
    /// </summary>
    private bool _beginPlayAnim = false;

    public UnityEvent OnAnimComplete = new UnityEvent();
    private bool _updateingScrollRectStat;

    public string LastPlayingAnimClipName
    {
        get { return _lastPlayingAnimClipName; }
    }

    public void Init()
    {
        CacheAnimController();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        CacheAnimController();

        if (ResetScaleOnEnable)
        {
            if (null != ScaleGOTrans)
            {
                ScaleGOTrans.localScale = DefaultScale;
            }
            else
            {
                // A missing ScaleGOTrans only logs a warning, while a missing PosGOTrans skips the
                // position reset silently.
                DYLogger.LogWarning("ScaleGOTrans cannot be null");
            }
        }
        if (ResetPosOnEnable && null != PosGOTrans)
        {
            if (PosSpace == Space.World)
            {
                PosGOTrans.position = DefaultPos;
            }
            else
            {
                // For a RectTransform, local space means anchoredPosition3D, so DefaultPos is
                // measured from the anchors, not the parent pivot.
                if (PosGOTrans is RectTransform)
                {
                    (PosGOTrans as RectTransform).anchoredPosition3D = DefaultPos;
                }
                else
                {
                    PosGOTrans.localPosition = DefaultPos;
                }
            }
        }
        if (ResetAlphaOnEnable)
        {
            Util.SetWidgetAlpha(gameObject, DefaultAlpha);
        }
        UpdateScrollRectStat();
    }

    protected override void Awake()
    {
        base.Awake();
        if (string.IsNullOrEmpty(AnimItemName))
        {
            AnimItemName = name;
        }
        Init();
    }

    private void CacheAnimController()
    {
        if (null == AnimWidget)
        {
            AnimWidget = GetComponent<Animation>();
        }
    }

    private void UpdateScrollRectStat()
    {
        // The guard stops a second enable within the half second from recording the already
        // disabled states as the ones to restore. It also keeps the cached array matching the
        // saved states.
        if (_updateingScrollRectStat)
        {
            return;
        }

        _cachedScrollRectArray = GetComponentsInChildren<ScrollRect>();
        if (null != _cachedScrollRectArray)
        {
            // States are saved before disabling, so each ScrollRect goes back to its own earlier
            // state rather than all being enabled.
            var tempScrollInertiaStat = new bool[_cachedScrollRectArray.Length];
            for (int i = 0, n = _cachedScrollRectArray.Length; i < n; i++)
            {
                tempScrollInertiaStat[i] = _cachedScrollRectArray[i].enabled;
                _cachedScrollRectArray[i].enabled = false;
            }

            _updateingScrollRectStat = true;
            // The queued callback, given a delay of 0.5f, restores the saved states and clears the
            // guard.
            Loom.QueueOnMainThreadWithDely(() =>
            {
                for (int i = 0, n = _cachedScrollRectArray.Length; i < n; i++)
                {
                    // ScrollRects destroyed in the meantime compare equal to null and are skipped.
                    if (null == _cachedScrollRectArray[i])
                    {
                        continue;
                    }

                    _cachedScrollRectArray[i].enabled = tempScrollInertiaStat[i];
                }
                _updateingScrollRectStat = false;
            }, 0.5f);
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="animName"></param>
    /// <returns></returns>
    public bool PlayAnim(string animName)
    {
        // Returns false without changing anything when there is no Animation or no clip with that
        // name.
        bool rst = null != AnimWidget && null != AnimWidget.GetClip(animName);
        if (rst)
        {
            if (AnimWidget.isPlaying)
            {
                AnimWidget.CrossFade(animName, 0.2f);
            }
            else
            {
                AnimWidget.Play(animName);
            }
            _lastPlayingAnimClipName = animName;
            _beginPlayAnim = true;
        }
        return rst;
    }

    private void CheckAnimPlayingUpdate()
    {
        if (null == AnimWidget)
        {
            return;
        }

        if (!_beginPlayAnim)
        {
            return;
        }

        // Completion takes two observations in Update: one frame with isPlaying true, then a later
        // frame with it false. A clip that ends before any Update sees it playing fires no event.
        if (!_triggerPlaying && AnimWidget.isPlaying)
        {
            _triggerPlaying = true;
        }
        else if (_triggerPlaying && !AnimWidget.isPlaying)
        {
            OnAnimComplete.Invoke();
            _triggerPlaying = false;
            _beginPlayAnim = false;
        }
    }

    private void Update()
    {
        CheckAnimPlayingUpdate();
    }
}
