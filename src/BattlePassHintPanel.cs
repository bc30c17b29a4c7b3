using UnityEngine;

using UnityEngine.UI;

public class BattlePassHintPanel : BaseUI {

	public Button ClickLeftBtn;
	public Text content;
	private bool autoDestroy;
	private float countTime;
	public float MaxLimitTime = 5f;
	public bool AutoDestroy{
		get{return autoDestroy;
		}
		set{
			autoDestroy = value;
		}
	}
	/// <summary>
	/// The countdown runs only while AutoDestroy is set. countTime is never reset here, so a
	/// reopened panel continues from the time already counted.
	/// </summary>
	void Update(){

		if (!autoDestroy)return;

		SetCounterDown ();

	}
	protected override void InitEvent()
	{
		base.InitEvent();

		ClickLeftBtn.onClick.AddListener (() => {
			Show(false);	
		});

	}

	void SetCounterDown(){
		countTime +=  Time.deltaTime;
		if(countTime > MaxLimitTime)Show(false);

	}

}
