/********************************************************************
	filename: 	TimerManager

	purpose:	计时器管理器
*********************************************************************/

using UnityEngine;
using System;
using System.Collections.Generic;


public class TimerManager : MonoBehaviour, IManager
{
	/// <summary>
	/// Stays null until Init runs; until then, every add, cancel and lookup call does nothing.
	/// </summary>
	private Timer					_curTimer;
	private static TimerManager		_instance;

	/// <summary>
	/// The first access creates a GameObject kept across scene loads and attaches this component.
	/// It does not call Init.
	/// </summary>
	public	static TimerManager		Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("#TimeManager");
				DontDestroyOnLoad(go);

				_instance = go.AddComponent<TimerManager>();
			}

			return _instance;
		}
	}

	/// <summary>
	/// Replaces any existing Timer, along with the tasks it held, with a new one. Returns the
	/// singleton, which can be a different object from the one Init was called on.
	/// </summary>
	public IManager Init()
	{
		_curTimer = new Timer();
		
		return Instance;
	}
	
	///定时触发器，计时器会调用该方法，目标对象会自动执行
	///name:触发器的名称，可为空，空则系统自动生成
	///duration:触发器执行时长
	///callBack:回调函数
	public void AddTimerTrigger(string name, float duration, Action callBack)
	{
		AddTimerTrigger(name,Time.time, duration, callBack);
	}
	/// <summary>
	/// 添加定时措施
	/// </summary>
	/// <param name="name">名称</param>
	/// <param name="startTime">计时开始时间</param>
	/// <param name="duration">计时持续时间</param>
	/// <param name="callBack">回调方法</param>
	public void AddTimerTrigger(string name,float startTime, float duration, Action callBack)
	{
		TimerTask task = new TimerTask(name,startTime,duration, callBack);
		AddTimerTask(task);
	}
	/// <summary>
	/// 添加定时措施
	/// </summary>
	/// <param name="name">名称</param>
	/// <param name="startTime">计时开始时间</param>
	/// <param name="duration">计时持续时间</param>
	/// <param name="callBack">回调方法</param>
	/// <param name="interval">间隔时间</param>
	public void AddTimerTrigger(string name, float startTime, float duration, float interval, Action callBack)
	{
		// Builds an interval task that does not repeat.
		TimerTask task = new TimerTask(name, startTime, duration, interval, callBack, false);
		AddTimerTask(task);
	}
	
	/// <summary>
	/// 添加定时措施
	/// </summary>
	/// <param name="name">名称</param>
	/// <param name="startTime">计时开始时间</param>
	/// <param name="duration">计时持续时间</param>
	/// <param name="callBack">回调方法</param>
	/// <param name="isRepeating">重复状态</param>
	/// <param name="interval">间隔时间</param>
	public void AddTimerTrigger(string name, float startTime, float duration, float interval, bool isRepeating, Action callBack)
	{
		TimerTask task = new TimerTask(name, startTime, duration, interval, callBack, isRepeating);
		AddTimerTask(task);
	}

	/// <summary>
	/// 添加单个计时器任务
	/// </summary>
	public  void  AddTimerTask(TimerTask task)
	{
		if(_curTimer!=null&&task!=null)
		{
			_curTimer.StartTimeTask(task);
		}
	}
	
	public void AddTimerTask(List<TimerTask> tasks)
	{
		if(_curTimer!=null&&tasks!=null)
		{
			_curTimer.StartTimeTask(tasks);
		}	
	}

	/// <summary>
	/// Cancels only the first task with a matching name; an unknown name does nothing.
	/// </summary>
	public void CancelTimerTask(string name)
	{
		TimerTask task =  GetTimerTaksByName(name);
		if(task!=null)
		{
			CancelTimerTask(task);
		}
	}

	public void CancelTimerTask(TimerTask task)
	{
		if(_curTimer!=null&&task!=null)
		{
			_curTimer.CancelTimeTask(task);
		}
	}
	/// <summary>
	/// Linear scan of the timer's current tasks; returns null when none match or before Init.
	/// </summary>
	public TimerTask GetTimerTaksByName(string name)
	{
		TimerTask task = null;
		if(_curTimer!=null&&_curTimer.CurrentTasks.Count>0)
		{
			for(int i =0;i<_curTimer.CurrentTasks.Count;i++)
			{
				if(_curTimer.CurrentTasks[i].name == name)
				{
					task = _curTimer.CurrentTasks[i];
					break;
				}
			}
		}
		return task;
	}
    /// <summary>
    /// Unlike the other members, this dereferences _curTimer directly, so Init must have run first.
    /// </summary>
    public void Reset() { _curTimer.ResetTimer(); }	

	/// <summary>
	/// Runs every frame, and checks tasks only while the timer reports IsTiming.
	/// </summary>
	void Update()
	{
		if (_curTimer != null && _curTimer.IsTiming)
			_curTimer.CheckUpdateTimer();
	}
}
