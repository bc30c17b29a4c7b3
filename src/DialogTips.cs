/*
 * Tip dialog with a togglable background image. Setting AutoDestroy to true starts the inherited
 * counter with the current CountTimeDuration and destroys the dialog when the counter finishes.
 */
using UnityEngine;

public class DialogTips : DialogBase
{
	public GameObject ImageBG;

	private bool _isAutoDestroy;

	public bool AutoDestroy
	{
		get
		{
			return _isAutoDestroy;
		}
		set
		{
			_isAutoDestroy = value;

			if (_isAutoDestroy)
			{
                SetTimeCounter(true, null,
                    () =>
				{
					DestroySelf();
				});
			}
		}
	}

	protected override void InitEvent()
	{
	}

	protected override void RemoveEvent()
	{
	}

	public void ShowImageBG(bool show)
	{
		ImageBG.SetActive (show);
	}

	public override void DestroySelf()
	{
		base.DestroySelf ();
	}
}
