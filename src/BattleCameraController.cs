/*
 * Plays named animation clips on the main camera and resets the camera to a default pose. Start
 * caches the camera's Animation component, which later playback and clip length queries rely on.
 */
using UnityEngine;
using System;

public class BattleCameraController : ImplMonoBehaviour
{
	public Transform MainCamDefaultPos;
	private Animation MainCameAni;

	private BattleSceneController _controller;

	public void Init(BattleSceneController col)
	{
		_controller = col;
	}

	protected override void Start()
	{
		base.Start();
		Init();
		InitEvent();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		RemoveEvent();
	}

	public void Init()
	{
		MainCameAni = Camera.main.GetComponent<Animation>();
	}

	#region Init Ui

	private void InitEvent()
	{

	}

	private void RemoveEvent()
	{
	}
	#endregion

	/// <summary>
	/// Plays the clip alone, then calls doneHandler after the clip length plus delay. With no
	/// Animation, it logs an error and the handler is never called.
	/// </summary>
	public void PlayMainCameraAni(string aniName, float delay, Action doneHandler)
	{
		if (MainCameAni == null)
		{
			Debug.LogError("MainCam Animation Is Null");
			return;
		}
		MainCameAni.Play(aniName, PlayMode.StopAll);
		var clipLength = MainCameAni.GetClip(aniName).length;
		Loom.QueueOnMainThreadWithDely(delegate ()
		{
			if (doneHandler != null)
			{
				doneHandler();
			}
		}, clipLength + delay);
	}

	public void ResetMainCamPos()
	{
		// Falls back to a scene object named CameraDftPos and keeps it for later calls.
		if (null == MainCamDefaultPos)
		{
			MainCamDefaultPos = GameObject.Find("CameraDftPos").transform;
		}
		Camera.main.transform.position = MainCamDefaultPos.position;
		Camera.main.transform.rotation = MainCamDefaultPos.rotation;
	}

	/// <summary>
	/// Returns 0 when no Animation was cached.
	/// </summary>
	public float GetAniLengthByName(string name)
	{
		if(MainCameAni == null)
		{
			return 0;
		}

		return MainCameAni.GetClip(name).length;
	}
}
