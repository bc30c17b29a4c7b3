/*
 * Counts down whole seconds on a Text, formatted by Util.GetFormatTime using the hour, minute and
 * second parts chosen in Init. Init must run before Update because it fetches the Text.
 * StartCountDown sets the seconds left and an optional callback. Update adds up frame time, steps
 * down once per second, turns the text WarningColor near the end, and runs the callback once at
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 倒计时
/// </summary>
[RequireComponent(typeof(Text))]
public class UICountDownCV : BaseUI
{
    public enum TimeShowFormat
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        Unknown,
        /// <summary>
        /// 时分秒
        /// </summary>
        All,
        /// <summary>
        /// 分秒
        /// </summary>
        MinuteAndSecond,
        /// <summary>
        /// 秒
        /// </summary>
        OnlySecond
    }
    private float intervalTime = 1.0f;

    /// <summary>
    /// 文本显示样式
    /// </summary>
    [Tooltip("文本显示样式,All-时分秒,MAS-显示分秒,OnlySec-只显示秒")]
    public TimeShowFormat TimeShowStyle = TimeShowFormat.All;

    [Header("警告显示时间")]
    public int WarningTimes;
    [Header("警告颜色")]
    public Color WarningColor = Color.red;

    bool hour, minute, second;
    Text countDownText;
    int leftTimes;
    float startTime;
    bool isStop;
    UnityEngine.Events.UnityAction countDownAction;

    public override void Init()
    {
        countDownText = GetComponent<Text>();
        // Unknown matches no case, so all three flags keep their default false.
        switch (TimeShowStyle)
        {
            case TimeShowFormat.All:
                hour = minute = second = true;
                break;
            case TimeShowFormat.MinuteAndSecond:
                hour = false;
                minute = second = true;
                break;
            case TimeShowFormat.OnlySecond:
                hour = minute = false;
                second = true;
                break;
        }
    }

    public void StartCountDown(int leftTime, UnityEngine.Events.UnityAction action = null)
    {
        leftTimes = leftTime;
        countDownAction = action;
        isStop = false;
    }

    public void StopCountDown()
    {
        isStop = true;
        countDownText.text = string.Empty;
        countDownAction = null;
    }
    void Update()
    {
        if (leftTimes > 0 && !isStop)
        {
            startTime += Time.deltaTime;
            // Resetting startTime to 0 drops any overshoot, so each tick comes on the first frame
            // at or past one second.
            if (startTime >= intervalTime)
            {
                // This checks the value before the decrement. With WarningTimes 5, the color
                // changes on the tick from 5 to 4 and is never set back.
                if (WarningTimes > 0 && leftTimes > 0 && leftTimes <= WarningTimes)
                {
                    countDownText.color = WarningColor;
                }
                leftTimes--;
                startTime = 0;
            }
            countDownText.text = Util.GetFormatTime(leftTimes, hour, minute, second);
        }
        else
        {
            if (countDownAction != null)
            {
                // The callback is cleared before it runs, so it fires only once even if it starts
                // a new countdown.
                UnityEngine.Events.UnityAction action = countDownAction;
                countDownAction = null;
                action();
            }
            // This branch also runs after StopCountDown or before any start, so the empty text set
            // by StopCountDown is replaced by a zero time on the next frame.
            countDownText.text = Util.GetFormatTime(0, hour, minute, second);
        }
    }
}
