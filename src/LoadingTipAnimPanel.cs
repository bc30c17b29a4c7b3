/*
 * Loading indicator whose animation can be delayed and which can hide itself. Update counts down
 * the show delay and each keyed auto-hide timer by Time.deltaTime. Expired timers ask UIManager to
 * hide the loading tip by their key. Hiding the panel resets the delay and clears the timers.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadingTipAnimPanel :BaseUI
{
    public GameObject AnimGO;
    public GameObject ImgNetWorkLinkingGO;
    private List<DelayAutoHideTimer> _delayAutoHideTimers;

    private float _delayShowTime = -1;

    public void SetDelayShowTime(float value)
    {
        // A value of 0 or less shows the animation at once. For example, 0.5 hides it, and Update
        // shows it about 0.5 s later; after that, the negative value stops further checks.
        ShowAnimGO(value <= 0);
        _delayShowTime = value;
    }

    public void SetAutoHideTime(string key,float value)
    {
        if (null == _delayAutoHideTimers)
        {
            _delayAutoHideTimers = new List<DelayAutoHideTimer>();
        }
        // Duplicate keys each get their own timer.
        _delayAutoHideTimers.Add(new DelayAutoHideTimer(key,value));
    }

    public void ShowAnimGO(bool show)
    {
        AnimGO.SetActive(show);
    }
    public void ShowNetwordLinkingGO(bool show)
    {
        ImgNetWorkLinkingGO.SetActive(show);
    }

    void CheckDelayShowUpdate()
    {
        if(_delayShowTime < 0)
            return;
        _delayShowTime -= Time.deltaTime;
        if (_delayShowTime < 0)
        {
            ShowAnimGO(true);
        }
    }

    void CheckAutoHideUpdate()
    {
        if(null == _delayAutoHideTimers)
            return;
        for (int i = _delayAutoHideTimers.Count - 1; i >= 0; i--)
        {
            // A timer is removed on the frame after it drops below zero, and iterating backwards
            // keeps RemoveAt from skipping entries.
            if (_delayAutoHideTimers[i].AutoHideTime < 0)
            {
                UIManager.Instance.HideLoadingTipAnim(_delayAutoHideTimers[i].Key);
                _delayAutoHideTimers.RemoveAt(i);
            }
            else
            {
                _delayAutoHideTimers[i].AutoHideTime -= Time.deltaTime;
            }
        }
    }

    void Update()
    {
        CheckDelayShowUpdate();
        CheckAutoHideUpdate();
    }

    protected override void Reset()
    {
        base.Reset();
        _delayShowTime = -1;
        if(null != _delayAutoHideTimers)
            _delayAutoHideTimers.Clear();
    }

    public override void Show(bool show)
    {
        base.Show(show);
        if (!show)
        {
            Reset();
        }
    }

    private class DelayAutoHideTimer
    {
        public string Key { get; private set; }
        public float AutoHideTime;
        public DelayAutoHideTimer(string key, float time)
        {
            Key = key;
            AutoHideTime = time;
        }
    }
}
