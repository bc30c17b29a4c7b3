/*
 * Abstract base for dialogs that show text and can run a countdown from Update. While the counter
 * is enabled, an update callback fires about every CountTimeGap seconds. A finish callback fires
 * once, when elapsed time passes the effective duration, and then the counter stops. The effective
 * duration _cachedCountTimeDuration starts from CountTimeDuration and is lengthened for long text
 * by UpdateDuration; a value of -1 means the counter never finishes. DestroySelf removes the
 * dialog through UIManager and then raises OnDestroyEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class DialogBase : BasePopupPanel
{
	public enum DialogResult
	{
		None,
		Yes,
		No
	}

	// 弹出的对话框结果回调，返回对话框结果及对话框参数列表
	// 1-对话框结果，是另外需要携带的一个key-value值，可根据实际情况确认如何使用
	public delegate void DialogHandler(DialogResult result, params object[] args);

	// 弹框消失后的回调
	public event System.Action OnDestroyEvent;

	/// <summary>
	/// Must be assigned, because SetContent and UpdateDuration read its text without a null check.
	/// </summary>
	public Text LabelContent;

	/// <summary>
	/// Count gap，可根据不同的对话框来设置不同的Gap
	/// </summary>
	public float CountTimeGap = 1;

	/// <summary>
	/// 是否开启时间计数器
	/// </summary>
	protected bool _countTimeEnable;

	/// <summary>
	/// 计数器的时间计数，用于计算gap
	/// </summary>
	protected float _cacheTimeCount;

    /// <summary>
    /// 计数器的时间计数
    /// </summary>
    protected float _counterTime;

    public float CounterTime 
    {
        get
        {
            return _counterTime;
        }
    }

	/// <summary>
	/// 计数器更新
	/// </summary>
	protected System.Action _counterUpdateHandler;

	/// <summary>
	/// 计数器完成
	/// </summary>
	protected System.Action _counterFinishHandler;

	/// <summary>
	/// 计数器总的计数
	/// </summary>
	public float CountTimeDuration = 30;

	/// <summary>
	/// 自动增加计数器的文本限制，超过此文本限制，后每多一个限制字符增加 IncreaseTimeTextGap
	/// </summary>
	[Tooltip("超过AutoCountTimeTextLimit字后自动增长时间")]
	public int AutoIncreaseTimeTextLimit = 10;

	/// <summary>
	/// 增加计数器时间的每个文本限制，超过后，每多一个字符，自动增加 IncreaseTimeTextGap 的时间
	/// </summary>
	[Tooltip("每多一个字(中文字符),增加IncreaseTimeTextGap秒")]
	public float IncreaseTimeTextGap = 0.2f;

	/// <summary>
	/// 缓存设置的时间，方便后面的重置调用
	/// </summary>
	protected float _cachedCountTimeDuration;

	protected override void Start()
	{
		base.Start();

		// SetCountTimeDuration also writes CountTimeDuration, so rebuilding from it here keeps a
		// duration that was set before Start.
		_cachedCountTimeDuration = CountTimeDuration;
		UpdateDuration();
	}

	public virtual void Init(string content)
	{
		SetContent (content);
	}

	public virtual void SetContent(string content)
	{
		LabelContent.text = content;

		UpdateDuration ();
	}

	public virtual void SetCountTimeDuration(float duration)
	{
		_cachedCountTimeDuration = duration;
		CountTimeDuration = duration;

		UpdateDuration ();
	}

	public virtual void DestroySelf()
	{
		UIManager.Instance.DestroyDialog(this);

		if (OnDestroyEvent != null)
		{
            OnDestroyEvent();
		}
	}

	protected virtual void Update()
	{
		if (_countTimeEnable)
		{
			_cacheTimeCount += Time.deltaTime;
			// The gap timer is reset to 0 rather than reduced by the gap, so leftover time is
			// dropped. With a gap of 1 at 60 fps, updates come roughly every 1.02 seconds.
			if (_cacheTimeCount > CountTimeGap)
			{
				OnCounterUpdate();
                _cacheTimeCount = 0;
			}

			_counterTime += Time.deltaTime;
			// With a duration of -1, finish never fires and update callbacks keep coming until the
			// counter is disabled.
			if (_counterTime > _cachedCountTimeDuration && _cachedCountTimeDuration != -1)
			{
				OnCounterFinish();
				// Turning the counter off right after finishing makes the finish callback fire
				// only once.
				_countTimeEnable = false;
			}
		}
	}

	protected virtual void OnCounterUpdate()
	{
		if (_counterUpdateHandler != null)
		{
            _counterUpdateHandler();
		}
	}

	protected virtual void OnCounterFinish()
	{
		if (_counterFinishHandler != null)
		{
            _counterFinishHandler();
		}
	}

	/// <summary>
	/// The duration, the handlers and the reset to zero are applied even when countTimeEnable is
	/// false, so the counter can be armed now and enabled later.
	/// </summary>
	public virtual void SetTimeCounter(bool countTimeEnable, float countDuration,
                                       System.Action updateHandler, System.Action finishHandler)
	{
		_countTimeEnable = countTimeEnable;

		SetCountTimeDuration (countDuration);

		_counterUpdateHandler = updateHandler;
		_counterFinishHandler = finishHandler;

		_cacheTimeCount = 0;
		_counterTime = 0;
	}

	/// <summary>
	/// Uses the current CountTimeDuration, which defaults to 30 seconds.
	/// </summary>
	public virtual void SetTimeCounter(bool countTimeEnable,
                                       System.Action updateHandler, System.Action finishHandler)
	{
		SetTimeCounter(countTimeEnable, CountTimeDuration, updateHandler, finishHandler);
	}

	/// <summary>
	/// Only lengthens the duration. For example, with a limit of 10, a gap of 0.2, 25 characters of
	/// text and a duration of 30, the result is 30 + 15 × 0.2 = 33. Text at or under the limit
	/// leaves the cached value as it was. Length counts UTF-16 chars.
	/// </summary>
	protected virtual void UpdateDuration()
	{
		if (string.IsNullOrEmpty(LabelContent.text))
		{
			return;
		}
		int overTextCount = LabelContent.text.Length - AutoIncreaseTimeTextLimit;
		if (overTextCount > 0 && CountTimeDuration != -1)
		{
			_cachedCountTimeDuration = CountTimeDuration + overTextCount * IncreaseTimeTextGap;
		}
	}
}
